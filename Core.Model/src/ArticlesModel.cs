/*
 * Keeps an in-memory list of articles and the distinct tags drawn from them. Each AddArticles call
 * appends its batch and then rebuilds the tag list from all stored articles. GetArticles throws
 * until a non-empty batch has been added, and GetTags also throws while no stored article carries
 * a tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Api.Model;

namespace Core.Model
{
    public class ArticlesModel : IArticlesModel
    {
        private List<Article> articles = new List<Article>();
        private List<Tag> tags = new List<Tag>();

        #region IArticlesModel
        public IEnumerable<Article> GetArticles()
        {
            if (AreArticlesLoaded)
            {
                return articles;
            }
            throw new InvalidOperationException("Call addArticles first");
        }

        public void AddArticles(IEnumerable<Article> articles)
        {
            if (articles == null)
            {
                throw new ArgumentNullException("articles");
            }
            if (articles.Count() == 0)
            {
                throw new ArgumentException("articles empty");
            }
            this.articles.AddRange(articles);
            UpdateTags();
        }

        void UpdateTags()
        {
            // Articles with a null Tags collection are skipped, so SelectMany does not throw on
            // them.
            var allTags = articles.Where(article => article.Tags != null)
                .SelectMany(article => article.Tags);

            // The tag list is replaced, not merged, and duplicates are removed by Tag's own
            // equality.
            tags = allTags.Distinct().ToList();
        }

        public IEnumerable<Tag> GetTags()
        {
            if (! (AreArticlesLoaded && AreTagsAvailable))
            {
                throw new InvalidOperationException("Call addArticles first");
            }
            return tags; 
        }

        public bool AreArticlesLoaded
        {
            get { return articles.Count > 0; }
        }
        
        public bool AreTagsAvailable
        {
            get { return tags.Count > 0; }
        }
        #endregion
    }
}
