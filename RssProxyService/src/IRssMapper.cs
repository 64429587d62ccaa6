/*
 * Contract for turning feed text or a parsed feed into articles, with per-item mapping exposed
 * separately.
 */
using System.Collections.Generic;
using System.ServiceModel.Syndication;
using Api.Model;

namespace RssProxyService
{
    public interface IRssMapper
    {
        Article MapSingleArticle(SyndicationItem syndicationItem);
        IEnumerable<Article> GetMappedItems(string rssString);
        IEnumerable<Article> GetMappedItems(SyndicationFeed feed);
    }
}
