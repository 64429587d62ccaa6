/*
 * View model for the details screen. It holds the article being shown, plus the content and
 * resource providers the view needs to render that article's items. Each of these raises a
 * property change notification when set, so bindings refresh. The providers are injected once in
 * the constructor. The article arrives later through OnNavigate, the INavigable<Article> entry
 * point. SelectTagCommand returns to the filtered articles screen by publishing a
 * ScreenActivateEvent that carries the chosen tag. The Loaded and Unloaded commands only toggle
 * IsActive.
 */
using System;
using Core.Infrastructure.Settings;
using Microsoft.Practices.Composite.Events;
using Core.Infrastructure.AnimationService;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Composite.Presentation.Commands;
using Core.Infrastructure.ScreenManager;
using Core.Infrastructure.EventArgs;
using Api.ContentProvider;
using Api.Model;
using ThemeLoader;
using Core.Infrastructure.Constants;

namespace Core.ScreenStore.ViewModel
{
    /// <summary>
    /// The ArticleDetails ViewModel, exposes an article together with its content and resource providers.
    /// </summary>
    public class ArticleDetailsViewModel : Core.Infrastructure.ViewModelBase.ViewModelBase, INavigable<Article>
    {




        #region Fields


        #region Private


        /// <summary>
        /// These are backing fields. Assign them through the properties below so change
        /// notifications are raised.
        /// </summary>
        private Article article;
        private IContentProvider provider;
        private IResourceProvider resourceProvider;

        #endregion


        #endregion


        #region Properties

        /// <summary>
        /// Returns the article.
        /// </summary>
        public Article Article
        {
            get
            {
                return this.article;
            }
            set
            {
                this.article = value;
                // The notification is raised even when the same article is assigned again.
                this.RaisePropertyChanged(() => this.Article);
            }
        }

        public IContentProvider ContentProvider
        {
            get
            {
                return this.provider;
            }
            set
            {
                this.provider = value;
                this.RaisePropertyChanged(() => this.ContentProvider);
            }
        }


        public IResourceProvider ResourceProvider
        {
            get
            {
                return this.resourceProvider;
            }
            set
            {
                this.resourceProvider = value;
                this.RaisePropertyChanged(() => this.ResourceProvider);
            }
        }

        public DelegateCommand<Tag> SelectTagCommand
        {
            get;
            private set;
        }

        #endregion

        #region Constructor

        public ArticleDetailsViewModel(
            IEventAggregator eventAggregator,
            IAnimationService animationService,
            IUnityContainer container,
            ISettings settings,
            IContentProvider provider,
            IResourceProvider resourceProvider

            )

            : base(eventAggregator, animationService, container, settings)
        {

            this.AnimationService = animationService;
            this.Settings = settings;

            // Loaded and Unloaded are base class commands; here each one only sets IsActive.
            this.Loaded = new DelegateCommand<Object>(OnLoad);
            this.Unloaded = new DelegateCommand<Object>(OnUnload);

            // The values go through the properties, not the fields, so change notifications fire
            // even during construction.
            this.ContentProvider = provider;
            this.ResourceProvider = resourceProvider;


            
            // CanSelectTag always returns true, so selecting a tag is never disabled.
            this.SelectTagCommand = new DelegateCommand<Tag>(tag => SelectTag(tag), tag => CanSelectTag(tag));

        }

        private Boolean CanSelectTag(Tag tag)
        {
            return true;
        }

        private void SelectTag(Tag tag)
        {

            // The tag travels as NavigationArgs to the filtered articles screen. ArticlesViewModel
            // accepts a Tag through OnNavigate(Tag) and filters its cached articles by it.
            ScreenEventArgs screenEventArgs = new ScreenEventArgs()
            {
                ScreenType = ScreenType.FilteredArticlesScreen,
                RegionName = RegionConstants.RegionMainArea,
                PerformAnimation = true,
                NavigationArgs = tag
            };

            // Publishing returns right away. Any screen switch is done by whatever subscribes to
            // ScreenActivateEvent.
            this.EventAggregator.GetEvent<ScreenActivateEvent>().Publish(screenEventArgs);
        }

        #endregion

        #region Methods

       

        #endregion

        #region ViewModelBase

        public override Boolean IsActive
        {
            get;
            set;
        }

        public override void OnUnload(object obj)
        {
            IsActive = false;
        }

        public override void OnLoad(object obj)
        {
            IsActive = true;
        }

        #endregion

        #region INavigable Members

        /// <summary>
        /// The argument is stored as given, null included, and setting the property raises the
        /// Article change notification.
        /// </summary>
        public void OnNavigate(Article args)
        {
            Article = args;
        }

        #endregion



    }
}
