/*
 * Downloads the configured feed URI with a fresh WebClient from the injected factory on each
 * request, gives the response text to the injected mapper, and reports the articles or the failure
 * through the caller's callback once the download completes.
 */
using System;
using System.ServiceModel.Syndication;
using System.Net;
using Api.Model;
using Core.ProxyService;

namespace RssProxyService
{
    public class RssProxyService : NotPaginatedProxyService
    {
        private string uri;
        private Func<WebClient> webClientFactory;
        private IRssMapper rssMapper;

        public RssProxyService(Func<WebClient> webClientFactory, string uri, IRssMapper rssMapper)
        {
            this.webClientFactory = webClientFactory;
            this.uri = uri;
            this.rssMapper = rssMapper;
        }

        public override void GetArticlesAsync(Action<ArticlesDownloadedEventArgs> callback)
        {
            base.GetArticlesAsync(callback);

            var webClient = webClientFactory();

            // Declared before it is assigned so that the lambda can refer to itself and
            // unsubscribe after the callback has run.
            DownloadStringCompletedEventHandler handler = null;

            handler = (s, e) => 
            {
                HandleResponse(callback, e);
                webClient.DownloadStringCompleted -= handler;
            };

            webClient.DownloadStringCompleted += handler;

            // A relative or malformed uri throws here, synchronously, before any download starts.
            webClient.DownloadStringAsync(new Uri(uri, UriKind.Absolute));
        }

        private void HandleResponse(Action<ArticlesDownloadedEventArgs> callback, DownloadStringCompletedEventArgs e)
        {
            ArticlesDownloadedEventArgs eventArgs;
            // An exception from the mapper becomes the error in the event args; download errors
            // and cancellation are passed through unchanged, and neither case carries any
            // articles.
            if (e.Error == null && !e.Cancelled)
            {
                try
                {
                    var mappedArticles = rssMapper.GetMappedItems(e.Result);
                    eventArgs = new ArticlesDownloadedEventArgs(null, false, e.UserState, mappedArticles);
                }
                catch (Exception ex)
                {
                    eventArgs = new ArticlesDownloadedEventArgs(ex, e.Cancelled, e.UserState, null);
                }
            }
            else
            {
                eventArgs = new ArticlesDownloadedEventArgs(e.Error, e.Cancelled, e.UserState, null);
            }

            callback(eventArgs);
        }
    }
}
