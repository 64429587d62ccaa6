using System.Linq;
using System.ServiceModel.Syndication;
using Api.Model;

namespace RssProxyService
{
    /// <summary>
    /// Maps photo feed entries to articles whose only item is the image taken from the entry's
    /// enclosure link.
    /// </summary>
    public class FlickerRssMapper : AbstractRssMapper
    {
        public override Article MapSingleArticle(SyndicationItem syndicationItem)
        {
            var article = new Article();

            article.Title = syndicationItem.Title.Text;
            article.PublishDate = syndicationItem.PublishDate.DateTime;
            article.UpdateDate = syndicationItem.LastUpdatedTime.DateTime;
            article.Tags = new[] { new Tag { Name = "Rss" }, new Tag { Name = "Flicker" } };

            var imageJpeg = new Item { Type = "image" };
            // The enclosure link is treated as the image source; other links on the entry are
            // ignored, and an entry without one gets no image.
            var imageLink = syndicationItem.Links.Where(link => link.RelationshipType == "enclosure").FirstOrDefault();
            imageJpeg.Value = imageLink != null ? imageLink.Uri.ToString() : null;

            // The same URI serves as the main image and as the single item, so both always agree.
            article.MainImageUri = imageJpeg.Value;

            article.Items = imageLink != null ? new System.Collections.Generic.List<Item> { imageJpeg } : new System.Collections.Generic.List<Item>();

            return article;
        }
    }
}
