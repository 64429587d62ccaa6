/*
 * Runs the RSS and Atom feed services, and the composite that merges them, against feeds from a
 * local FeedServer. The tests check how feed text maps to articles, items and tags, how download
 * failures surface, and how the composite combines its answers. Fetch turns each callback answer
 * into an awaitable result with a time limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using Core;
using Core.ProxyService;
using RssProxyService;
using Xunit;

namespace FeedReader.Tests
{
    /// <summary>
    /// The feed services wired as Config.RegisterServices wires them, against feeds served locally.
    /// </summary>
    public class FeedTests : IDisposable
    {
        /// <summary>
        /// The first item has two links and a publish date, while the second item has no date.
        /// </summary>
        private const string BlogFeed =
            "<rss version=\"2.0\"><channel><title>Blog</title><link>http://blog.example/</link><description>Posts</description>" +
            "<item><title>First post</title><link>http://blog.example/1</link><link>http://blog.example/other</link>" +
            "<description>Hello world</description><pubDate>Mon, 01 Jun 2026 10:00:00 GMT</pubDate></item>" +
            "<item><title>Second post</title><link>http://blog.example/2</link><description>Again</description></item>" +
            "</channel></rss>";

        /// <summary>
        /// Only the first entry has an enclosure link, so the second entry covers the case of an
        /// entry with no image.
        /// </summary>
        private const string PhotoFeed =
            "<feed xmlns=\"http://www.w3.org/2005/Atom\"><title>Photos</title><id>tag:photos</id><updated>2026-06-01T10:00:00Z</updated>" +
            "<entry><title>Sunset</title><id>tag:photo1</id><updated>2026-06-01T10:00:00Z</updated>" +
            "<link rel=\"alternate\" type=\"text/html\" href=\"http://photos.example/1\"/>" +
            "<link rel=\"enclosure\" type=\"image/jpeg\" href=\"http://photos.example/1.jpg\"/></entry>" +
            "<entry><title>Sketch</title><id>tag:photo2</id><updated>2026-06-01T10:00:00Z</updated>" +
            "<link rel=\"alternate\" type=\"text/html\" href=\"http://photos.example/2\"/></entry></feed>";

        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own server and port,
        /// which Dispose closes again.
        /// </summary>
        private readonly FeedServer server = new FeedServer(new Dictionary<string, string>
        {
            { "/blog", BlogFeed },
            { "/photos", PhotoFeed },
            { "/page", "<html><body>not a feed</body></html>" }
        });

        public void Dispose()
        {
            server.Dispose();
        }

        private ICoreProxyService Feed(string path, IRssMapper mapper)
        {
            return new RssProxyService.RssProxyService(() => new WebClient(), server.BaseUri + path, mapper);
        }

        private static async Task<ArticlesDownloadedEventArgs> Fetch(ICoreProxyService service)
        {
            // The callback may run on another thread, and TrySetResult ignores any later call.
            // WaitAsync fails the test with a TimeoutException after 20 seconds instead of
            // hanging.
            var answer = new TaskCompletionSource<ArticlesDownloadedEventArgs>();
            service.GetArticlesAsync(args => answer.TrySetResult(args));
            return await answer.Task.WaitAsync(TimeSpan.FromSeconds(20));
        }

        [Fact]
        public async Task BlogFeedBecomesArticles()
        {
            var articles = (await Fetch(Feed("blog", new RssMapper()))).Result.ToList();

            Assert.Equal(new[] { "First post", "Second post" }, articles.Select(a => a.Title));
            var first = articles[0];
            // DateTime equality compares ticks only, so this expects the 10:00 GMT time to stay
            // 10:00 rather than shift to local time.
            Assert.Equal(new DateTime(2026, 6, 1, 10, 0, 0), first.PublishDate);
            Assert.Equal(new[] { "text", "link" }, first.Items.Select(i => i.Type));
            // The description becomes a text item and only the first link becomes a link item; the
            // second link is dropped.
            Assert.Equal(new[] { "Hello world", "http://blog.example/1" }, first.Items.Select(i => i.Value));
            // RssMapper is expected to give each article the tags Rss and Adult, while
            // FlickerRssMapper below gives Rss and Flicker.
            Assert.Equal(new[] { "Rss", "Adult" }, first.Tags.Select(t => t.Name));
        }

        [Fact]
        public async Task PhotoEntryBecomesArticleWithItsEnclosureImage()
        {
            var articles = (await Fetch(Feed("photos", new FlickerRssMapper()))).Result.ToList();

            Assert.Equal(new[] { "Sunset", "Sketch" }, articles.Select(a => a.Title));
            Assert.Empty(articles[1].Items);
            Assert.Null(articles[1].MainImageUri);
            var article = articles[0];

            var image = Assert.Single(article.Items);
            Assert.Equal("image", image.Type);
            Assert.Equal("http://photos.example/1.jpg", image.Value);
            // The main image URI is the enclosure's href, the same text as the image item.
            Assert.Equal(image.Value, article.MainImageUri);
            Assert.Equal(new[] { "Rss", "Flicker" }, article.Tags.Select(t => t.Name));
        }

        [Fact]
        public async Task FailedDownloadReachesTheCallbackAsError()
        {
            var args = await Fetch(Feed("missing", new RssMapper()));

            // The server's 404 arrives as the WebException in Error rather than as a thrown
            // exception.
            var error = Assert.IsType<WebException>(args.Error);
            Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)error.Response).StatusCode);
            // Reading Result after a failure throws a TargetInvocationException whose inner
            // exception is that same Error object.
            var thrown = Assert.Throws<TargetInvocationException>(() => args.Result);
            Assert.Same(args.Error, thrown.InnerException);
        }

        [Fact]
        public async Task TextThatIsNotAFeedGivesNoArticles()
        {
            var args = await Fetch(Feed("page", new RssMapper()));

            // Well-formed markup that is not a feed is expected to give an empty list and no
            // error.
            Assert.Null(args.Error);
            Assert.Empty(args.Result);
        }

        [Fact]
        public async Task CompositeAnswersOnceWithTheArticlesOfEverySourceThatAnswered()
        {
            var answers = new List<ArticlesDownloadedEventArgs>();
            var composite = new CompositeProxyService.CompositeProxyService(
                Feed("blog", new RssMapper()), Feed("missing", new FlickerRssMapper()), new DesignProxyService());
            var done = new TaskCompletionSource<bool>();

            composite.GetArticlesAsync(args => { lock (answers) answers.Add(args); done.TrySetResult(true); });
            await done.Task.WaitAsync(TimeSpan.FromSeconds(20));
            // The extra 200 ms gives any second callback time to arrive before Assert.Single
            // counts the answers.
            await Task.Delay(200);

            var answer = Assert.Single(answers);
            Assert.Null(answer.Error);
            Assert.Equal(new[] { "First post", "Second post", "Switch driven development" },
                         answer.Result.Select(a => a.Title).OrderBy(t => t));
        }

        [Fact]
        public async Task CompositeReportsAnErrorOnlyWhenEverySourceFailed()
        {
            var composite = new CompositeProxyService.CompositeProxyService(
                Feed("missing", new RssMapper()), Feed("gone", new FlickerRssMapper()));

            var args = await Fetch(composite);

            // When no source succeeds, one error whose message begins "All services failed" is
            // expected.
            Assert.StartsWith("All services failed", args.Error.Message);
        }

        [Fact]
        public async Task EachCompositeRequestStartsFromFreshCounts()
        {
            var composite = new CompositeProxyService.CompositeProxyService(Feed("missing", new RssMapper()), new DesignProxyService());

            var first = await Fetch(composite);
            var second = await Fetch(composite);
            // Two requests run at once on the same composite, and each must still see its own
            // single success and single failure, so counts cannot be shared between requests.
            var overlapping = await Task.WhenAll(Fetch(composite), Fetch(composite));

            Assert.Single(first.Result);
            Assert.Single(second.Result);
            Assert.All(overlapping, args => Assert.Single(args.Result));
        }

        [Fact]
        public void SourcesWithoutPagingRejectAMissingCallbackAndPageRequests()
        {
            var clientsMade = 0;
            var feed = new RssProxyService.RssProxyService(() => { clientsMade++; return new WebClient(); }, server.BaseUri + "blog", new RssMapper());

            Assert.Throws<ArgumentNullException>(() => feed.GetArticlesAsync(null));
            Assert.Throws<ArgumentNullException>(() => new CompositeProxyService.CompositeProxyService(feed).GetArticlesAsync(null));
            // A null callback is rejected before any WebClient is made, so the factory is never
            // called.
            Assert.Equal(0, clientsMade);

            Assert.False(feed.IsPaginationSupported);
            // A feed without paging reports IsPaginationSupported as false and throws on a page
            // request.
            Assert.Throws<NotSupportedException>(() => feed.GetPaginatedArticlesAsync(1, 10, args => { }));
        }
    }
}
