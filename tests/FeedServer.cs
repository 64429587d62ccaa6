/*
 * Serves fixed texts over HTTP for tests: a path found in the given dictionary gets its text back
 * as UTF-8 XML, and any other path gets a 404. A background loop answers one request at a time
 * until Dispose closes the listener.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace FeedReader.Tests
{
    /// <summary>
    /// Serves the texts it is given on 127.0.0.1, at a free port; any other path answers 404.
    /// </summary>
    public sealed class FeedServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly IDictionary<string, string> pages;

        public string BaseUri { get; private set; }

        public FeedServer(IDictionary<string, string> pages)
        {
            this.pages = pages;
            // Port 0 lets the OS choose a free port, which is read back and released so that
            // HttpListener can bind to it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUri = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(BaseUri);
            listener.Start();
            Task.Run(Serve);
        }

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // Once Dispose closes the listener, GetContextAsync throws, and returning here
                // ends the loop.
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                string text;
                if (pages.TryGetValue(context.Request.Url.AbsolutePath, out text))
                {
                    var body = Encoding.UTF8.GetBytes(text);
                    context.Response.ContentType = "application/xml; charset=utf-8";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                // Closing the response sends it, so a 404 goes out with an empty body.
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
