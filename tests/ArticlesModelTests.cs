/*
 * Checks ArticlesModel's rules: each AddArticles call appends to the loaded articles in order,
 * tags are the distinct names across all articles in first-seen order, and reading articles before
 * any load, or tags when none exist, throws InvalidOperationException.
 */
using System;
using System.Linq;
using Api.Model;
using Core.Model;
using Xunit;

namespace FeedReader.Tests
{
    public class ArticlesModelTests
    {
        private static Article Tagged(string title, params string[] tags)
        {
            // Gives the article one Tag per given name, in the given order.
            return new Article { Title = title, Tags = tags.Select(name => new Tag { Name = name }).ToList() };
        }

        [Fact]
        public void ArticlesAccumulateAndTagsAreTheDistinctTagsOfAll()
        {
            var model = new ArticlesModel();

            model.AddArticles(new[] { Tagged("a", "Rss", "Adult"), new Article { Title = "untagged" } });
            model.AddArticles(new[] { Tagged("b", "Rss", "Flicker") });

            Assert.Equal(new[] { "a", "untagged", "b" }, model.GetArticles().Select(a => a.Title));
            // Rss comes in both batches but is listed only once, and the untagged article adds no
            // tag.
            Assert.Equal(new[] { "Rss", "Adult", "Flicker" }, model.GetTags().Select(t => t.Name));
        }

        [Fact]
        public void ReadingBeforeAnyLoadThrows()
        {
            var model = new ArticlesModel();

            Assert.False(model.AreArticlesLoaded);
            Assert.Throws<InvalidOperationException>(() => model.GetArticles());
            Assert.Throws<InvalidOperationException>(() => model.GetTags());
        }

        [Fact]
        public void NullOrEmptyInputIsRejected()
        {
            var model = new ArticlesModel();

            Assert.Throws<ArgumentNullException>(() => model.AddArticles(null));
            Assert.Throws<ArgumentException>(() => model.AddArticles(new Article[0]));
            // A rejected call must not mark the model as loaded.
            Assert.False(model.AreArticlesLoaded);
        }

        [Fact]
        public void ArticlesWithoutTagsLeaveNoTags()
        {
            var model = new ArticlesModel();

            model.AddArticles(new[] { new Article { Title = "untagged" } });

            Assert.True(model.AreArticlesLoaded);
            // Articles can be loaded while no tags are available, so the two flags are checked
            // separately.
            Assert.False(model.AreTagsAvailable);
            Assert.Throws<InvalidOperationException>(() => model.GetTags());
        }
    }
}
