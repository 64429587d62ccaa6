/*
 * Shows and hides screens in named regions, through the IViewInjector, in response to
 * ScreenActivateEvent and ScreenDeactivateEvent. Each screen is created once through the factory
 * registry, cached by ScreenType, and its View is injected into and removed from regions as screens
 * are shown and replaced; a shown screen's view model then gets the event's NavigationArgs.
 * A per-region record of the current screen decides what must leave before another is shown, and
 * the current screen's CanLeave can veto the switch. When an event asks for animation, removal
 * waits for the leave animation to finish, and showing runs an enter animation.
 */
using System;
using System.Collections.Generic;
using Core.Infrastructure.AnimationService;
using Core.Infrastructure.EventArgs;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Microsoft.Practices.Unity;
using Core.Infrastructure.Constants;

namespace Core.Infrastructure.ScreenManager
{
    public class ScreenManager
    {
        /// <summary>
        /// Current screen per region name, seeded with MainRegion as Empty; other regions get an
        /// entry the first time ShowScreen puts a screen in them, and entries are overwritten but
        /// never removed here.
        /// </summary>
        IDictionary<string, ScreenType> regionActiveScreen = new Dictionary<string, ScreenType>
                                                                    {
                                                                        {RegionConstants.RegionMainArea, ScreenType.Empty}
                                                                    };

        protected IUnityContainer Container { get; set; }
        protected IScreenFactoryRegistry ScreenFactoryRegistry { get; set; }
        protected IViewInjector ViewInjector { get; set; }
        public IAnimationService AnimationService { get; set; }
        protected IEventAggregator EventAggregator { get; set; }

        /// <summary>
        /// Cache of created screens, one IScreen per ScreenType, reused on every later activation
        /// and never emptied in this class.
        /// </summary>
        protected IDictionary<ScreenType, IScreen> ScreenCollection { get; set; }

        #region Public Constructors

        public ScreenManager(IUnityContainer container,
                             IScreenFactoryRegistry screenFactoryRegistry, 
                             IEventAggregator eventAggregator,
                             IViewInjector viewInjector,
                             IAnimationService animationService)
        {
            Container = container;
            ScreenFactoryRegistry = screenFactoryRegistry;
            EventAggregator = eventAggregator;
            ViewInjector = viewInjector;
            AnimationService = animationService;
            ScreenCollection = new Dictionary<ScreenType, IScreen>();
            SubscribeToEvents();
        }

        #endregion Public Constructors

        /// <summary>
        /// Creates and caches the screen without showing it; an unregistered type is ignored, as
        /// ActivateScreen ignores it.
        /// </summary>
        public void CreateScreenIfNeccessary(ScreenType screenType)
        {
            if (ScreenFactoryRegistry.IsRegistered(screenType))
            {
                EnsureScreenExists(screenType);
            }
        }

        #region Private Methods

        private void SubscribeToEvents()
        {
            // Handlers run on the UI thread because they change regions and views; the strong
            // subscriber reference keeps this manager subscribed even if nothing else holds it.
            EventAggregator.GetEvent<ScreenActivateEvent>().Subscribe(ActivateScreen, ThreadOption.UIThread, true,
                                                                      IsNotificationRelevant);
            EventAggregator.GetEvent<ScreenDeactivateEvent>().Subscribe(DeactivateScreen, ThreadOption.UIThread, true,
                                                                      IsNotificationRelevant);
        }

        /// <summary>
        /// Filter passed to both subscriptions; it accepts every event.
        /// </summary>
        private bool IsNotificationRelevant(ScreenEventArgs args)
        {
            return true;
        }


        /// <summary>
        /// Example: activating Authors in MainRegion while WelcomeScreen is current and can leave
        /// removes the WelcomeScreen view, then creates or reuses the Authors screen and adds and
        /// activates its view. Requests for unregistered types are dropped before anything changes.
        /// </summary>
        private void ActivateScreen(ScreenEventArgs args)
        {
            if (!ScreenFactoryRegistry.IsRegistered(args.ScreenType))
            {
                return;
            }

            //First check if a screen is already loaded and active, if this is, then warn it that its leaving.  it may be able to internally cancel the laod request
            ScreenType screenKey;
            // A region that has never been shown in has no entry and is treated as empty.
            if (!regionActiveScreen.TryGetValue(args.RegionName, out screenKey))
            {
                screenKey = ScreenType.Empty;
            }
            // With nothing current, the new screen is shown directly; otherwise the current screen
            // must leave first.
            if (screenKey != ScreenType.Empty && ScreenCollection.ContainsKey(screenKey))
            {
                IScreen screen = ScreenCollection[screenKey];
                // If the current screen refuses to leave, it is told to CleanUp and the requested
                // screen is not shown.
                if (screen.CanLeave())
                {
                    if(args.PerformAnimation)
                    {
                        // The switch happens in the completion callback, so the new screen appears
                        // only after the old view's leave animation ends.
                        AnimationService.LeaveUIElementAnimation(ScreenCollection[screenKey].View,
                                                         () =>
                                                             {
                                                                 // The old view stays cached for reuse, so its
                                                                 // Visibility is set back to Visible before it leaves
                                                                 // the region.
                                                                 ScreenCollection[screenKey].View.Visibility =
                                                                     System.Windows.Visibility.Visible;
                                                                 // The recorded screen may no longer be in the
                                                                 // region, for example after DeactivateScreen, which
                                                                 // removes the view but keeps the record; the
                                                                 // injector's RemoveAndDeactivateIfShould copes with that.
                                                                 ViewInjector.RemoveAndDeactivateIfShould(
                                                                     args.RegionName, ScreenCollection[screenKey].View);

                                                                 // Activating the screen that is already current also
                                                                 // works: its view is removed above, then the cached
                                                                 // screen is found here and its view is added again.
                                                                 EnsureScreenExists(args.ScreenType);
                                                                 ShowScreen(args.ScreenType, args.RegionName, args.PerformAnimation, args.NavigationArgs);
                                                             });
                    }
                    else
                    {
                        ScreenCollection[screenKey].View.Visibility =
                            System.Windows.Visibility.Visible;
                        ViewInjector.RemoveAndDeactivateIfShould(args.RegionName, ScreenCollection[screenKey].View);

                        EnsureScreenExists(args.ScreenType);
                        ShowScreen(args.ScreenType, args.RegionName, args.PerformAnimation, args.NavigationArgs);
                    }
                }
                else
                {
                    screen.CleanUp();
                }
            }
            else
            {
                // Creates the screen on first use; ShowScreen then adds its view to the requested
                // region.
                EnsureScreenExists(args.ScreenType);
                ShowScreen(args.ScreenType, args.RegionName, args.PerformAnimation, args.NavigationArgs);
            }
        }

        /// <summary>
        /// Removes whatever screen is recorded as current in args.RegionName; args.ScreenType is
        /// only checked for registration and need not match that screen.
        /// </summary>
        private void DeactivateScreen(ScreenEventArgs args)
        {
            if (!ScreenFactoryRegistry.IsRegistered(args.ScreenType))
            {
                return;
            }

            //First check if a screen is already loaded and active, if this is, then warn it that its leaving.  it may be able to internally cancel the laod request
            ScreenType screenKey;
            // Nothing is done for a region never shown in, or one whose current screen was never
            // created.
            if (!regionActiveScreen.TryGetValue(args.RegionName, out screenKey))
            {
                return;
            }
            if (screenKey == ScreenType.Empty || !ScreenCollection.ContainsKey(screenKey))
            {
                return;
            }

            IScreen screen = ScreenCollection[screenKey];
            // A screen that refuses to leave gets CleanUp and keeps its view in the region.
            if(screen.CanLeave())
            {
                if (args.PerformAnimation)
                {
                    // The view leaves the region only once the leave animation completes;
                    // Visibility is reset so the cached view shows normally when activated again.
                    AnimationService.LeaveUIElementAnimation(ScreenCollection[screenKey].View,
                                                     () =>
                                                         {
                                                             ScreenCollection[screenKey].View.Visibility =
                                                                 System.Windows.Visibility.Visible;

                                                             ViewInjector.RemoveAndDeactivateIfShould(
                                                                 args.RegionName, ScreenCollection[screenKey].View);
                                                         });
                }
                else
                {
                    // Without animation the view is deactivated and removed at once; the region's
                    // record still names this screen afterwards.
                    ViewInjector.RemoveAndDeactivateIfShould(args.RegionName, ScreenCollection[screenKey].View);
                }
            }
            else
            {
                screen.CleanUp();
            }
        }


        /// <summary>
        /// Returns the cached screen, or builds one from its registered factory and caches it; an
        /// unregistered type throws ArgumentOutOfRangeException, which callers avoid by checking
        /// IsRegistered first.
        /// </summary>
        private IScreen EnsureScreenExists(ScreenType screenKey)
        {
            IScreen screen = null;
            if (ScreenCollection.ContainsKey(screenKey))
            {
                screen = ScreenCollection[screenKey];
            }
            else
            {
                if (ScreenFactoryRegistry.IsRegistered(screenKey))
                {
                    screen = ScreenFactoryRegistry.Get(screenKey).CreateScreen();
                    ScreenCollection.Add(screenKey, screen);
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Screen not found");
                }
            }

            return screen;
        }

        /// <summary>
        /// Does nothing unless the screen has already been created; callers run EnsureScreenExists
        /// first. Once the view is shown, its view model is navigated to with navigationArgs.
        /// </summary>
        private void ShowScreen(ScreenType screenKey, string regionName, bool performAnimation, object navigationArgs)
        {
            if (!ScreenCollection.ContainsKey(screenKey))
            {
                return;
            }


            // Read once: a screen may restyle its view each time it hands it out.
            var view = ScreenCollection[screenKey].View;
            // A null name means MainRegion.
            regionName = regionName ?? RegionConstants.RegionMainArea;
            ViewInjector.InjectView(regionName, view);
            regionActiveScreen[regionName] = screenKey;

            // The enter animation runs after the view is already added and active, with no
            // completion work.
            if(performAnimation) AnimationService.EnterUIElementAnimation(view, () => { });

            Navigate(view.DataContext, navigationArgs);
        }

        /// <summary>
        /// Calls INavigable.OnNavigate() when navigationArgs is null, else
        /// INavigable&lt;T&gt;.OnNavigate(navigationArgs) for T = its type; a view model that is
        /// neither is left alone.
        /// </summary>
        private static void Navigate(object viewModel, object navigationArgs)
        {
            if (navigationArgs == null)
            {
                var navigable = viewModel as INavigable;
                if (navigable != null) navigable.OnNavigate();
                return;
            }

            var navigableType = typeof(INavigable<>).MakeGenericType(navigationArgs.GetType());
            if (navigableType.IsInstanceOfType(viewModel))
            {
                navigableType.GetMethod("OnNavigate").Invoke(viewModel, new[] { navigationArgs });
            }
        }

        #endregion
    }
}
