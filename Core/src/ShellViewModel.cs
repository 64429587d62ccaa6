/*
 * Drives the shell: it exposes the menu and the tag list for binding and turns menu clicks and tag
 * picks into ScreenActivateEvent messages for the main region. Tags arrive through
 * TagsLoadedEvent, which is subscribed in the constructor. The Loaded and Unloaded commands toggle
 * IsActive.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;
using Api.Model;
using Core.Infrastructure.AnimationService;
using Core.Infrastructure.EventArgs;
using Core.Infrastructure.Menu;
using Core.Infrastructure.ScreenManager;
using Core.Infrastructure.Settings;
using Core.Infrastructure.ViewModelBase;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Commands;
using Microsoft.Practices.Unity;
using Core.Infrastructure.Constants;

namespace Core
{
    public interface IShellViewModel
    {
        bool ShowMenu { get; set; }
        bool FullScreen { get; set; }
    }

    public class ShellViewModel : ViewModelBase, IShellViewModel  
	{           
        public DelegateCommand<Tag> ShowArticlesByTagCommand { get; private set; }
        public DelegateCommand<object> MenuClickCommand { get; protected set; }
        public DelegateCommand<object> ToogleFullScreen { get; set; }

        private IMenu menuData;
        public IMenu MenuData
        {
            get
            {
                return menuData;
            }
            set
            {
                menuData = value; 
                RaisePropertyChanged(() => MenuData);
            }
        }

        public override bool IsActive { get; set; }
		
        /// <summary>
        /// These are plain auto-properties, so changing them raises no PropertyChanged, unlike
        /// MenuData and Tags.
        /// </summary>
        public bool ShowMenu { get; set; }
        public bool FullScreen { get; set; }

        private IEnumerable<Tag> tags;
        public IEnumerable<Tag> Tags
        {
            get
            {
                return tags;
            }
            set
            {
                tags = value;
                RaisePropertyChanged(() => Tags);
            }
        }

		public ShellViewModel( IEventAggregator eventAggregator,
														IAnimationService animationService,
														IUnityContainer container,
														ISettings settings,
														IMenu menu
														) : base(eventAggregator, animationService, container, settings)
		{
      AnimationService = animationService;
      MenuData = menu;
      // Loaded and Unloaded come from the base class; here they only flip IsActive.
      Loaded = new DelegateCommand<object>(OnLoad);
			Unloaded = new DelegateCommand<object>(OnUnload);
      ToogleFullScreen = new DelegateCommand<object>(ChangeFullScreen);
      MenuClickCommand = new DelegateCommand<object>(MenuItemClicked);
      ShowArticlesByTagCommand = new DelegateCommand<Tag>(ShowArticlesByTag);

		   // Subscribed in the constructor, so each new ShellViewModel, including ones resolved by
		   // theme rebuilds, receives tags only from its construction on.
		   SubscribeToEvents();
		}

      private void SubscribeToEvents()
	    {
            EventAggregator.GetEvent<TagsLoadedEvent>().Subscribe(RefreshTags);
	    }

        /// <summary>
        /// Assigning through the Tags setter raises PropertyChanged, so bound tag lists refresh.
        /// </summary>
        public void RefreshTags(IEnumerable<Tag> tags)
        {
            Tags = tags;
        }

        /// <summary>
        /// Ignores null and anything that is not a MenuItem; otherwise it activates the item's
        /// screen.
        /// </summary>
        public void MenuItemClicked(object obj)
        {
           if (obj == null) return;
           var menuItem = obj as Core.Infrastructure.Menu.MenuItem;
                     
           if (menuItem == null) return;
           ActivateScreen(menuItem.ScreenType);
        }

        /// <summary>
        /// Publishes an animated activation for the main region; whatever subscribes to
        /// ScreenActivateEvent performs the switch.
        /// </summary>
        public void ActivateScreen(Infrastructure.ScreenManager.ScreenType screen)
        {
            var args = new ScreenEventArgs
                           	{
                           		ScreenType = screen,
                           		RegionName = RegionConstants.RegionMainArea,
                           		PerformAnimation = true
                           	};
            EventAggregator.GetEvent<ScreenActivateEvent>().Publish(args);
        }
				  
        /// <summary>
        /// Flips the host's full-screen flag, so repeated calls alternate between windowed and full
        /// screen.
        /// </summary>
        public void ChangeFullScreen(object obj)
        {
            Application.Current.Host.Content.IsFullScreen = !Application.Current.Host.Content.IsFullScreen;
        }

        public override void OnLoad(object obj)
        {
            IsActive = true;
        }

        public override void OnUnload(object obj)
        {
            IsActive = false;
        }

        /// <summary>
        /// Sends the same message as ActivateScreen, but it always targets the filtered articles
        /// screen and passes the tag as the navigation argument; for example, picking tag Rss opens
        /// that screen with the Rss tag.
        /// </summary>
        public void ShowArticlesByTag(Tag tag)
        {
            var args = new ScreenEventArgs
            {
                ScreenType =  ScreenType.FilteredArticlesScreen,
                RegionName = RegionConstants.RegionMainArea,
                PerformAnimation = true,
                NavigationArgs = tag
            };            
            EventAggregator.GetEvent<ScreenActivateEvent>().Publish(args);
        }
    }
}
