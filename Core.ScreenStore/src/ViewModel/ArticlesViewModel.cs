/*
 * View model for the article list screen. Navigation without arguments shows every article. While
 * the model reports none loaded, it downloads them through ICoreProxyService and caches them in
 * IArticlesModel; after that, it reads the cache. Navigation with a tag shows only the cached
 * articles that carry that tag. After a successful download, the model's tags are exposed through
 * Tags and also published as a TagsLoadedEvent for the rest of the application. Selecting an
 * article or a tag publishes a ScreenActivateEvent for the details or filtered screen. Selecting
 * an article is refused while IsBusy shows a download in progress.
 */
using System;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Commands;
using Microsoft.Practices.Unity;
using Core.Infrastructure.AnimationService;
using Core.Infrastructure.EventArgs;
using Core.Infrastructure.Settings;
using Core.Infrastructure.ScreenManager;
using Core.ProxyService;
using Core.Infrastructure.ErrorReportService;
using System.Collections.Generic;
using System.Linq;
using Api.Model;
using Core.Model;
using Core.Infrastructure.Constants;

namespace Core.ScreenStore.ViewModel
{

    /// <summary>
    /// The Articles ViewModel, uses the connectors to the server objects.
    /// </summary>
    public class ArticlesViewModel : Core.Infrastructure.ViewModelBase.ViewModelBase, INavigable, INavigable<Tag>
    {
        /// <summary>
        /// The service performs the download, articlesModel caches articles and derives tags, and
        /// errorReportService receives the failure message.
        /// </summary>
        ICoreProxyService service;
        IErrorReportService errorReportService;
        IArticlesModel articlesModel;
        /// <summary>
        /// Backing field for IsBusy: it becomes true when LoadArticles starts and false when its
        /// callback runs.
        /// </summary>
        Boolean isBusy;

        IEnumerable<Article> articles;
        IEnumerable<Tag> tags;


        #region ViewModel

        public override Boolean IsActive
        {
            get;
            set;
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

        public IEnumerable<Article> Articles
        {
            get
            {
                return this.articles;
            }
            set
            {
                this.articles = value;
                this.RaisePropertyChanged(() => this.Articles);
            }
        }

        public IEnumerable<Tag> Tags
        {
            get
            {
                return this.tags;
            }
            set
            {
                this.tags = value;
                this.RaisePropertyChanged(() => this.Tags);
            }
        }

        public DelegateCommand<Article> SelectArticleCommand
        {
            get;
            private set;
        }

        public DelegateCommand<Tag> SelectTagCommand
        {
            get;
            private set;
        }

        #endregion

        #region Constructor

        public ArticlesViewModel(   IEventAggregator eventAggregator,
                                    IAnimationService animationService,
                                    IUnityContainer container,
                                    ISettings settings,
                                    ICoreProxyService service,
                                    IErrorReportService errorReportService,
                                    IArticlesModel articlesModel
                                )

            : base(eventAggregator, animationService, container, settings)
        {
            this.AnimationService = animationService;
            this.Settings = settings;

            this.Loaded = new DelegateCommand<Object>(OnLoad);
            this.Unloaded = new DelegateCommand<Object>(OnUnload);

            this.service = service;
            this.errorReportService = errorReportService;
            this.articlesModel = articlesModel;

            // Selecting an article depends on CanSelectArticle, so it is refused during a
            // download. Tag selection has no CanExecute check and is always allowed.
            this.SelectArticleCommand = new DelegateCommand<Article>(article => SelectArticle(article), article => CanSelectArticle(article));
            this.SelectTagCommand = new DelegateCommand<Tag>(tag => SelectTag(tag));

        }

        #endregion

        #region Methods

        public void SelectArticle(Article article)
        {
            // The article travels as NavigationArgs to the detail screen; ArticleDetailsViewModel
            // accepts an Article through OnNavigate.
            ScreenEventArgs screenEventArgs = new ScreenEventArgs()
            {
                ScreenType = ScreenType.DetailScreen,
                RegionName = RegionConstants.RegionMainArea,
                PerformAnimation = true,
                NavigationArgs = article
            };

            this.EventAggregator.GetEvent<ScreenActivateEvent>().Publish(screenEventArgs);
        }

        public void SelectTag(Tag tag)
        {

            // The same request shape ArticleDetailsViewModel uses for tags, so both screens lead
            // to the same filtered list.
            ScreenEventArgs screenEventArgs = new ScreenEventArgs()
            {
                ScreenType = ScreenType.FilteredArticlesScreen,
                RegionName = RegionConstants.RegionMainArea,
                PerformAnimation = true,
                NavigationArgs = tag
            };

            this.EventAggregator.GetEvent<ScreenActivateEvent>().Publish(screenEventArgs);
        }

        public Boolean CanSelectArticle(Article article)
        {

            // The article argument is ignored; only the loading state decides.
            return !this.IsBusy;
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

        #region INavigable Members

        public void LoadArticles()
        {
            // Set before the request is sent, so CanSelectArticle returns false until the callback
            // clears it.
            this.IsBusy = true;

            // connect to asyncevent
            service.GetArticlesAsync(args =>
            {
                // Cleared first, for success and failure alike, so a failed load does not leave
                // article selection blocked.
                this.IsBusy = false;

                // A result is used only when there was no error and the call was not cancelled;
                // both other outcomes report the same message.
                if (args.Error == null && !args.Cancelled)
                {
                    this.Articles = args.Result;
                    // Caching the result lets later argument-less navigation and tag filtering
                    // read from the model instead of calling the service again.
                    articlesModel.AddArticles(args.Result);

                    // When the model reports no tags, Tags keeps its previous value and no event
                    // is published.
                    if (articlesModel.AreTagsAvailable)
                    {

                        IEnumerable<Tag> tags = articlesModel.GetTags();

                        // the tags must be available in the whole application, so they are published in the eventaggregator
                        this.Tags = tags;
                        // The same sequence that was just assigned to Tags is published, so
                        // listeners and this view see the same tags.
                        EventAggregator.GetEvent<TagsLoadedEvent>().Publish(tags);
                    }

                }
                else
                {
                    // cannot load articles
                    errorReportService.Report("Cannot load articles");
                }
            });

        }

        public void OnNavigate()
        {
            // On the first visit, Articles is filled later by the download callback. On later
            // visits, the cached list is assigned at once.
            if (!articlesModel.AreArticlesLoaded)
            {

                this.LoadArticles();
            }
            else
            {
                this.Articles = articlesModel.GetArticles();
            }
        }

        public void OnNavigate(Tag args)
        {
            // Where is deferred, so the filter runs each time Articles is enumerated. For example,
            // with cached articles A (tags x and y) and B (tag y), navigating with x yields only
            // A. Contains relies on Tag equality, so args must match a tag held by the article.
            this.Articles = this.articlesModel.GetArticles().Where(article =>
            {
                return article.Tags.Contains(args);
            });

        }



        #endregion

        
    }
}
