/*
 * Wraps the article details view and its view model as one screen for the screen manager. The
 * constructor sets the style key, registers ArticleDetailsView as the view type and attaches the
 * injected view model. The ArticleDetailsView property casts the base View back to that type.
 * Entering and leaving are never refused.
 */
using System;
using Core.Infrastructure.ScreenManager;
using Core.ScreenStore.View;
using Core.ScreenStore.ViewModel;
using ThemeLoader;

namespace Core.ScreenStore.Screen
{
    /// <summary>
    /// The screen wrapper for the article details view and viewmodel.
    /// </summary>
    public class ArticleDetailsScreen : ScreenBase
    {

        #region Properties

        protected ArticleDetailsView ArticleDetailsView
        {
            get
            {
                // The cast expects View to be the ArticleDetailsView registered in the
                // constructor; a View of any other type throws InvalidCastException.
                return (ArticleDetailsView)View;
            }
        }

        #endregion


        #region Constructor

        public ArticleDetailsScreen(ArticleDetailsViewModel viewModel, IResourceProvider resourceProvider)
            :
            base(resourceProvider)
        {

            this.StyleKey = "ArticleDetailsViewStyle";
            this.RegisterView<ArticleDetailsView>();
            this.ViewModel = viewModel;
        }

        #endregion

        #region Methods


        #endregion

        #region ScreenBase

        /// <summary>
        /// There is no precondition: this screen can always be entered.
        /// </summary>
        public override Boolean CanEnter()
        {
            return true;
        }

        public override Boolean CanLeave()
        {
            return true;
        }

        /// <summary>
		/// Frees all allocated memory for this screen.
		/// </summary>
		public override void CleanUp()
        {
        }

        #endregion

    }
}
