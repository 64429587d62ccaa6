/*
 * Sends one article request to every wrapped service and merges their answers into a single
 * callback. Each call gets a fresh instance whose counters and list collect the responses under a
 * shared lock. The callback fires after the last service answers.
 */
using System.Linq;
using System;
using System.Collections.Generic;

using Api.Model;
using Core.ProxyService;

namespace CompositeProxyService
{
    public class CompositeProxyService : NotPaginatedProxyService
    {
        private IEnumerable<ICoreProxyService> services;
        /// <summary>
        /// Set only on the per-call instance. The instance built by the constructor leaves it null.
        /// </summary>
        List<Article> articles;
        private int errorCount;
        private int requestCompleted;

        public CompositeProxyService(params ICoreProxyService[] services)
        {
            this.services = services;
        }

        public override void GetArticlesAsync(Action<ArticlesDownloadedEventArgs> callback)
        {
            //http://msdn.microsoft.com/en-us/library/hh191443.aspx#BKMK_UIandAsynchronousProgrammingInSilverlight
            base.GetArticlesAsync(callback);

            // Each call counts and gathers in an instance of its own, so answers still due to an
            // earlier call don't leak into this one.
            var request = new CompositeProxyService(services.ToArray()) { articles = new List<Article>() };

            // With no services, no response ever arrives and the callback is never invoked.
            foreach (var service in services)
            {
                request.SendRequestAsync(service, callback);
            }
        }

        private void SendRequestAsync(ICoreProxyService service, Action<ArticlesDownloadedEventArgs> finalCallback)
        {
            service.GetArticlesAsync(args => HandleSingleResponse(finalCallback, args));
        }

        /// <summary>
        /// Static, so a single lock guards the counters and lists of every instance.
        /// </summary>
        static readonly object syncRoot = new object();

        private void HandleSingleResponse(Action<ArticlesDownloadedEventArgs> finalCallback, ArticlesDownloadedEventArgs args)
        {
            lock (syncRoot)
            {
                ++requestCompleted;

                if (args.Error == null && !args.Cancelled)
                {
                    articles.AddRange(args.Result);
                }
                else
                {
                    ++errorCount;
                }

                // Checked first so that a run where every service failed reports an error rather
                // than an empty list. With three services and one failure, the third answer leaves
                // errorCount 1 and requestCompleted 3, so the articles from the other two are
                // delivered.
                if (errorCount == services.Count())
                {
                    var error = new ArticlesDownloadedEventArgs(new Exception("All services failed, cannot load any article"), false, null, null);
                    finalCallback(error);
                }
                else if (requestCompleted == services.Count())
                {
                    var result = new ArticlesDownloadedEventArgs(null, false, null, articles);
                    finalCallback(result);
                }
            }
        }
    }
}
