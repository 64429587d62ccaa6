/*
 * Carries an asynchronous article download's outcome: the articles plus the base class's error,
 * cancellation flag and user state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Api.Model;

namespace Core.ProxyService
{
    public class ArticlesDownloadedEventArgs : AsyncCompletedEventArgs
    {
        private IEnumerable<Article> articles;

        public IEnumerable<Article> Result
        {
            get
            {
                // Throws on a stored error or cancellation, so failed downloads never yield
                // articles.
                base.RaiseExceptionIfNecessary();
                return this.articles;
            }
        }


        public ArticlesDownloadedEventArgs(Exception error, bool cancelled, object userState, IEnumerable<Article> articles)
            : base(error, cancelled, userState)
        {
            this.articles = articles;
        }
        
    }
}
