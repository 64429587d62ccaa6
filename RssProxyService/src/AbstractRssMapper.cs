/*
 * Turns RSS or Atom text, or an already loaded feed, into articles by passing each feed item to
 * the subclass's MapSingleArticle; the string overload parses first and then hands the feed to the
 * other overload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Syndication;
using Api.Model;

namespace RssProxyService
{
    public abstract class AbstractRssMapper : IRssMapper
    {
        public abstract Article MapSingleArticle(SyndicationItem syndicationItem);

        public IEnumerable<Article> GetMappedItems (string rssString)
        {
            try
            {
                // Malformed XML or a null string throws here, and the caller gets an empty
                // sequence instead of an error.
                var feed = rssString.GetSyndicationFeed();
                return GetMappedItems(feed);
            }
            catch (Exception)
            {
                return Enumerable.Empty<Article>();
            }
        }
        public IEnumerable<Article> GetMappedItems(SyndicationFeed feed)
        {
            try
            {
                return feed.Items.Select(syndicationItem => MapSingleArticle(syndicationItem));
            }
            catch (Exception)
            {
                return Enumerable.Empty<Article>();
            }
        }
    }
}
