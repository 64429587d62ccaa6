/*
 * Wires the screen store into the application. It maps each screen type to a factory, registers
 * the welcome and exit view model interfaces in the Unity container, and opens the filtered
 * articles screen at startup. Initialize runs the base setup first and only then requests the
 * start page. Navigation happens by publishing a ScreenActivateEvent through the event aggregator,
 * not by touching a screen directly, so whichever subscriber handles that event performs the
 * switch. RegisterScreenFactories and RegisterViewsAndServices override ModuleBase hooks; this
 * class does not call them itself.
 */
using Core.Infrastructure.ModuleBase;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Composite.Events;
using Core.Infrastructure.AnimationService;
using Core.Infrastructure.EventArgs;
using Core.Infrastructure.ScreenManager;
using Core.Infrastructure.Settings;
using Core.ScreenStore.ScreenFactory;
using Core.ScreenStore.ViewModel;
using Core.ScreenStore.ViewModelInterface;
using Core.Infrastructure.Constants;

namespace Core.ScreenStore
{

    /// <summary>
    /// The screen store module, this module is activated when the application is started.
    /// </summary>
    public class ScreenStoreModule : ModuleBase
    {


        #region Fields

        /// <summary>
        /// These fields keep the constructor arguments. The overrides below work through the base
        /// Container and ScreenFactoryRegistry members instead.
        /// </summary>
        IUnityContainer _container;
        IScreenFactoryRegistry _screenFactoryRegistry;

        #endregion


        #region Properties
        protected IEventAggregator EventAggregator
        {
            get;
            set;
        }

        protected IAnimationService AnimationService
        {
            get;
            set;
        }

        public ISettings Settings
        {
            get;
            set;
        }

        #endregion

        #region Constructors

        public ScreenStoreModule(IUnityContainer container,
                                        IScreenFactoryRegistry screenFactoryRegistry,
                                        IEventAggregator eventAggregator,
                                        IAnimationService animationService,
                                        ISettings settings
                                        )
            : base(container, screenFactoryRegistry)
        {
            _container = container;
            _screenFactoryRegistry = screenFactoryRegistry;
            EventAggregator = eventAggregator;
            AnimationService = animationService;
            Settings = settings;
        }


        #endregion


        #region ModuleBase

        /// <summary>
        /// Initializes this moduleBase
        /// </summary>
        public override void Initialize()
        {
            // The base setup completes before the start page event is published, so the request is
            // made only after base initialization has returned.
            base.Initialize();
            this.LoadStartPage();
        }

        /// <summary>
        /// Loads the articles screen and starts this screen with his associated animation
        /// </summary>
        private void LoadStartPage()
        {
            // Navigate to the articles screen
            ScreenEventArgs screenEventArgs = new ScreenEventArgs()
            {
                ScreenType = ScreenType.FilteredArticlesScreen,
                RegionName = RegionConstants.RegionMainArea,
                PerformAnimation = true,

            };

            // The start request carries no NavigationArgs. The articles view model's argument-less
            // OnNavigate therefore shows the full list instead of a tag filter.
            this.EventAggregator.GetEvent<ScreenActivateEvent>().Publish(screenEventArgs);
        }


        /// <summary>
        /// Registers the screenfactories against this moduleBase
        /// </summary>
        protected override void RegisterScreenFactories()
        {
            // Each ScreenType is registered once. The three generic factories resolve their screen
            // class straight from the container. The welcome and exit screens use their own
            // factory types instead.
            ScreenFactoryRegistry.Register(ScreenType.FilteredArticlesScreen, typeof(GenericScreenFactory<Screen.ArticlesScreen>));
            ScreenFactoryRegistry.Register(ScreenType.DetailScreen, typeof(GenericScreenFactory<Screen.ArticleDetailsScreen>));
            ScreenFactoryRegistry.Register(ScreenType.ThemeSelect, typeof(GenericScreenFactory<Screen.ThemeSelectScreen>));
            ScreenFactoryRegistry.Register(ScreenType.WelcomeScreen, typeof(WelcomeScreenFactory));
            ScreenFactoryRegistry.Register(ScreenType.ExitScreen, typeof(ExitScreenFactory));
        }


        /// <summary>
        /// MVVM Objects are registered agains the unity container
        /// </summary>
        protected override void RegisterViewsAndServices()
        {
            // WelcomeScreen and ExitScreen resolve their view models through these interfaces.
            Container.RegisterType<IWelcomeViewModel, WelcomeViewModel>();
            Container.RegisterType<IExitViewModel, ExitViewModel>();
        }

        #endregion

    }
}
