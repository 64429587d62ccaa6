/*
 * Parses feed XML from a string or a text reader into a SyndicationFeed through an XmlReader;
 * parse errors propagate to the caller.
 */
using System.IO;
using System.ServiceModel.Syndication;
using System.Xml;

namespace RssProxyService
{
    public static class SyndicationFeedExtensions
    {
        public static SyndicationFeed GetSyndicationFeed(this string rssString)
        {
            return GetSyndicationFeed(new StringReader(rssString));
        }

        public static SyndicationFeed GetSyndicationFeed(TextReader textReader)
        {
            return SyndicationFeed.Load(XmlReader.Create(textReader));
        }
    }
}
