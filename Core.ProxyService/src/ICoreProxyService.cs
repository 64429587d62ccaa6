/*
 * Defines callback-based article fetching, whole or paged; IsPaginationSupported tells whether the
 * paged request is available.
 */
using System;

namespace Core.ProxyService
{
    public interface ICoreProxyService
    {
        void GetArticlesAsync(Action<ArticlesDownloadedEventArgs> callback);
        
        bool IsPaginationSupported { get; }

        void GetPaginatedArticlesAsync(int page, int count, Action<ArticlesDownloadedEventArgs> callback);
    }
}
