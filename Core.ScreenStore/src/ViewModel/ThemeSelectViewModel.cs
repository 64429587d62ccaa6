using System;
using System.Collections.Generic;
using System.Linq;
using Core.Infrastructure.Settings;
using Microsoft.Practices.Composite.Events;
using Core.Infrastructure.AnimationService;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Composite.Presentation.Commands;
using Core.Infrastructure.EventArgs;
using Core.Infrastructure.ScreenManager;
using Core.ProxyService;
using Core.Model;
using ThemeLoader;

namespace Core.ScreenStore.ViewModel
{
    /// <summary>
    /// The ThemeSelect ViewModel, downloads and applies the available themes.
    /// </summary>
    
    public class ThemeSelectViewModel : Core.Infrastructure.ViewModelBase.ViewModelBase
    {

        #region ViewModel

        private IThemeLoader themeLoader;
        private IThemeManager themeManager;
        private IEnumerable<ThemeModel> themes;
        private Core.Infrastructure.ErrorReportService.IErrorReportService errorReportService;
        private Boolean isBusy;

        

        public override Boolean IsActive
        {
            get;
            set;
        }

        public IEnumerable<ThemeModel> Themes
        {
            get
            {
                return themes;
            }

            private set
            {
                this.themes = value;
                this.RaisePropertyChanged(() => this.Themes);
            }
        }

        public Boolean IsBusy 
        {
            get
            {
                return isBusy;
            }
            set
            {
                isBusy = value;
                this.RaisePropertyChanged(() => this.IsBusy);
            }
        }

        public DelegateCommand<ThemeModel> SelectThemeCommand 
        { 
            get; 
            private set; 
        }

        #endregion

        #region Constructor

        public ThemeSelectViewModel(IEventAggregator eventAggregator,
                                    IAnimationService animationService,
                                    IUnityContainer container,
                                    ISettings settings,
                                    IThemeLoader themeLoader,
                                    IThemeManager themeManager,
                                    IEnumerable<ThemeModel> themesInfo,
                                    Core.Infrastructure.ErrorReportService.IErrorReportService errorReportService
                                )
            : base(eventAggregator, animationService, container, settings)
        {
            this.AnimationService = animationService;
            this.Settings = settings;

            this.themeLoader = themeLoader;
            this.themeManager = themeManager;
            this.errorReportService = errorReportService;

            this.Loaded = new DelegateCommand<Object>(OnLoad);
            this.Unloaded = new DelegateCommand<Object>(OnUnload);
            
            this.Themes = themesInfo;
            
            this.SelectThemeCommand = new DelegateCommand<ThemeModel>(theme => SelectTheme(theme), theme => CanSelectTheme(theme));
        }

        #endregion

        #region Methods


        /// <summary>
        /// A method to select a theme
        /// </summary>
        /// <param name="theme">The theme to select</param>
        public void SelectTheme(ThemeModel theme)
        {
            // save to check just to be sure
            if (!CanSelectTheme(theme))
            {
                // Thrown while a download is in progress, because IsBusy makes CanSelectTheme
                // false.
                throw new InvalidOperationException("Call CanSelectTheme first, to determine if it can be called");
            }

            // if this one is already loaded, apply the theme
            if (theme.IsLoaded)
            {
                // A theme that is already loaded reuses its cached Styles, with no download.
                this.themeManager.ApplyTheme(theme.Styles);

            }      
            else // othwise try to load it
            {
                // Set before the download starts so that no second selection can begin until the
                // callback runs.
                IsBusy = true;

                this.themeLoader.DownloadTheme(theme.ZippedThemeFilePath, theme.ResourcePath, e => ThemeDownloadComplete(theme, e));
            }

        }

        public Boolean CanSelectTheme(ThemeModel theme)
        {
            return !IsBusy;
        }

        /// <summary>
        /// When the theme has been downloaded it is parsed and ready to use
        /// </summary>
        private void ThemeDownloadComplete(ThemeModel theme, ThemeDownloadedEventArgs e)
        {
            // Cleared on both the success and the error path, so a failure does not lock theme
            // selection.
            IsBusy = false;


            if (e.Error == null)
            {
                // set its loaded style
                theme.IsLoaded = true;
                // Caches the result so that choosing the same theme again skips the download.
                theme.Styles = e.Result;

                // change this style        
                this.themeManager.ApplyTheme(e.Result);

            }
            else // if the theme has failed loading, remove it from the available list, and give a message to the user

            {
                this.HandleThemeLoadError(theme);
            }




        }

        /// <summary>
        /// When the theme has failed loading, it removes the theme from the list and gives an error message to the user.
        /// </summary>
        /// <param name="themeToRemove">The theme which failed loading, to remove</param>
        private void HandleThemeLoadError(ThemeModel themeToRemove)
        {
            
            // make a new list of themes
            Themes =  Themes.Where(theme =>
            {
                // Compares by reference, so only the ThemeModel instance that failed is removed,
                // even if another has equal data.
                return (theme != themeToRemove); // return themes which are not the same one

            }).ToList();

            errorReportService.Report("Cannot load style, style will be removed from list");
        }



        #endregion

        #region Event handlers & other overrides

        public override void OnUnload(object obj)
        {
            this.IsActive = false;
        }

        public override void OnLoad(object obj)
        {
            this.IsActive = true;
        }

        #endregion

    }
}
