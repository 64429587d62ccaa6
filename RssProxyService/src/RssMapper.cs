/*
 * Maps a generic feed item to an article tagged Rss and Adult, copying the title and publish date
 * only when present and building content items from the summary and first link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Syndication;
using Api.Model;

namespace RssProxyService
{
    public class RssMapper : AbstractRssMapper
    {
        public override Article MapSingleArticle(SyndicationItem syndicationItem)
        {
            var article = new Article();

            article.Tags = new[] { new Tag { Name = "Rss" }, new Tag { Name = "Adult" } };

            if (syndicationItem.Title != null)
            {
                article.Title = syndicationItem.Title.Text;
            }

            // A missing publish date comes through as the default value, so it is skipped and
            // PublishDate is left unset on the article.
            if (syndicationItem.PublishDate.DateTime != default(DateTime))
            {
                article.PublishDate = syndicationItem.PublishDate.DateTime;
            }

            article.Items = GetArticleItems(syndicationItem);

            return article;
        }

        private IEnumerable<Item> GetArticleItems(SyndicationItem syndicationItem)
        {
            var items = new List<Item>();

            if (syndicationItem.Summary != null)
            {
                items.Add(new Item { Type = "text", Value = syndicationItem.Summary.Text });
            }

            // Only the first link is kept, and it follows the summary item, so an entry with
            // neither summary nor links yields an empty list.
            if (syndicationItem.Links.Count > 0)
            {
                items.Add(new Item { Type = "link", Value = syndicationItem.Links.FirstOrDefault().Uri.ToString() });
            }

            return items;
        }
    }
}
