/*
 * Base for article services without paging: pagination is reported unsupported and paged requests
 * throw NotSupportedException.
 */
using System;

namespace Core.ProxyService
{
    public abstract class NotPaginatedProxyService : ICoreProxyService
    {
        public bool IsPaginationSupported { get { return false; } }

        public void GetPaginatedArticlesAsync(int page, int count, Action<ArticlesDownloadedEventArgs> callback)
        {
            throw new NotSupportedException();
        }

        public virtual void GetArticlesAsync(Action<ArticlesDownloadedEventArgs> callback)
        {
            // Overriding implementations can call base first to reject a null callback; the base
            // itself fetches nothing.
            if (callback == null)
            {
                throw new ArgumentNullException("callback");
            }
        }
    }
}
