/*
 * A contract for an article store that takes articles in batches and derives tags from them.
 */
using System.Collections.Generic;
using Api.Model;

namespace Core.Model
{
    public interface IArticlesModel
    {
        bool AreArticlesLoaded { get; }
        IEnumerable<Article> GetArticles();
        void AddArticles(IEnumerable<Article> articles);

        bool AreTagsAvailable { get; }
        IEnumerable<Tag> GetTags(); 
    }
}
