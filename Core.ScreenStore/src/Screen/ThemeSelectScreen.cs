/*
 * Wraps the theme selection view and its view model as one screen. The constructor sets the style
 * key, registers ThemeSelectView as the view type and attaches the injected view model. The
 * ThemeSelectView property casts the base View back to that type. Entering and leaving are never
 * refused.
 */
using System;
using Core.Infrastructure.ScreenManager;
using Core.ScreenStore.View;
using Core.ScreenStore.ViewModel;
using ThemeLoader;

namespace Core.ScreenStore.Screen
{
    /// <summary>
    /// The screen wrapper for the theme select view and viewmodel.
    /// </summary>
    public class ThemeSelectScreen : ScreenBase
    {

        #region Properties

        protected ThemeSelectView ThemeSelectView
        {
            get
            {
                // The cast expects View to be the ThemeSelectView registered in the constructor; a
                // View of any other type throws InvalidCastException.
                return (ThemeSelectView)View;
            }
        }

        #endregion


        #region Constructor

        public ThemeSelectScreen(ThemeSelectViewModel themeSelectViewModel, IResourceProvider resourceProvider)
            :
            base(resourceProvider)
        {

            this.StyleKey = "ThemeSelectViewStyle";
            this.RegisterView<ThemeSelectView>();
            this.ViewModel = themeSelectViewModel;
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
