/*
 * Wires the application into the Unity container: it registers themes, services, the screen
 * manager and view models, builds the shell and loads the module catalog from XAML. The shell view
 * is kept in the ShellView property and placed as the only child of the root Grid. The view
 * injector and the theme callback find it again as that Grid's first child. SetupShellViewModel
 * reads ShellView, so CreateAndSetRootVisual must have run before it.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using Core.Infrastructure.AnimationService;
using Core.Infrastructure.ErrorReportService;
using Core.Infrastructure.Menu;
using Core.Infrastructure.ScreenManager;
using Core.Infrastructure.Settings;
using Core.Model;
using CompositeProxyService;
using Core.ProxyService;
using DefaultContentProvider;
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Unity;
using RssProxyService;
using ThemeLoader;
using ThemeManager = ThemeLoader.ThemeManager;

namespace Core
{
	public interface IConfig
	{
		ShellView ShellView { get; set; }
		void RegisterScreenManeger(IUnityContainer container);
		IUnityContainer CreateUnityContainer();
		void RegisterThemeLoaders(IUnityContainer container);
		void RegisterServices(IUnityContainer container);
		IModuleCatalog CreateModuleCatalog(string uri);
		void Initialize(IUnityContainer container);
		DependencyObject CreateAndSetRootVisual(IUnityContainer container);
		void SetupShellViewModel(IUnityContainer container);
	}

	public class Config : IConfig
	{
		/// <summary>
		/// Resolves a new shell, styles it from the current application resources and makes it the
		/// root Grid's single child; this requires the root visual to be a Grid.
		/// </summary>
		public DependencyObject CreateAndSetRootVisual(IUnityContainer container)
		{
			if (container == null)
			{
				throw new ArgumentNullException("Unity container must be set");
			}

			ShellView = container.Resolve<ShellView>();
			ShellView.Style = Application.Current.Resources["ShellViewStyle"] as Style;
			var grid = Application.Current.RootVisual as Grid;

			grid.Children.Clear();
			grid.Children.Add(ShellView);
			// Builds the template now, so MainRegion exists before the first view is injected.
			ShellView.ApplyTemplate();

			return ShellView;
		}

		public IModuleCatalog CreateModuleCatalog(string uri)
		{
			if (string.IsNullOrEmpty(uri))
			{
				throw new ArgumentNullException("Path to module catalog must be set");
			}

			// Relative resource path such as /Core;component/ModuleCatalog.xaml, which names a
			// XAML resource inside an assembly.
			var moduleCatalogUri = new Uri(uri, UriKind.Relative);
			return CreateModuleCatalog(moduleCatalogUri);
		}

		public IModuleCatalog CreateModuleCatalog(Uri uri)
		{
			return ModuleCatalog.CreateFromXaml(uri);
		}

		public void Initialize(IUnityContainer container)
		{
			if (container == null)
			{
				throw new ArgumentNullException("Unity container must be specified");
			}

			// Registered without a lifetime manager, so each resolve of IShellViewModel builds a
			// new ShellViewModel.
			container.RegisterType<IShellViewModel, ShellViewModel>();
			container.RegisterType<IMenu, Infrastructure.Menu.Menu>();
		}

		public ShellView ShellView { get; set; }

    public void RegisterThemeLoaders(IUnityContainer container)
    {         
      var themes = new List<ThemeModel>
				                {
					                  new ThemeModel
						                  {
							                  Name = "Orginal",
							                  ZippedThemeFilePath = "CompressedThemes/ApplicationStyles.zip",
							                  ResourcePath = "ApplicationStyles.xaml",
						                  },
					                  new ThemeModel
						                  {
							                  Name = "Metro",
							                  ZippedThemeFilePath = "CompressedThemes/MetroStyles.zip",
							                  ResourcePath = "MetroStyles.xaml",
						                  }
				                };

				// Rebuilds the shell after a theme change: it empties the old shell's region,
				// creates and restyles a new shell from the resources now current, and gives it a
				// newly resolved view model.
				var callback = new Action(
					delegate
						{
							var grid = Application.Current.RootVisual as Grid;
							var shellView = grid.Children[0] as ShellView;
							shellView.MainRegion.Content = null;
							
							var control = CreateAndSetRootVisual(container) as Control;
							control.DataContext = container.Resolve<IShellViewModel>();       
						});

        // Reads Application.Current.Resources on each call rather than capturing the dictionary
        // once.
        var resourceProvider =
            new DelegateResourceProvider(
                () => (Application.Current.Resources));

        container.RegisterInstance(typeof(IResourceProvider), resourceProvider);

				var themeManager = new ThemeManager(resourceProvider, callback);
        
        container.RegisterInstance(typeof(IThemeManager), themeManager);

				// Each theme entry gives a name, its zipped file and the XAML resource inside that
				// file.
				container.RegisterInstance(typeof(IEnumerable<ThemeModel>), themes);
        container.RegisterType<IThemeLoader, ThemeLoader.ThemeLoader>(new ContainerControlledLifetimeManager());
    }

    public void RegisterScreenManeger(IUnityContainer container)
    {
			if (container == null)
			{
				throw new ArgumentNullException("Unity container must be specified");
			}	
			container.RegisterType<IScreenFactoryRegistry, ScreenFactoryRegistry>(new ContainerControlledLifetimeManager());
			container.RegisterType<ScreenManager>(new ContainerControlledLifetimeManager());
			// Resolving at once creates the singleton ScreenManager here, during registration,
			// instead of on first use.
			container.Resolve<ScreenManager>();
    }

		public IUnityContainer CreateUnityContainer()
    {
        return new UnityContainer();
    }

    public void RegisterServices(IUnityContainer container)
    {
			// The region is looked up on every call, so injection follows whichever shell is first
			// in the root Grid at that moment, including one rebuilt by the theme callback.
			var viewInjector = new ContentControlViewInjector(() => { var grid = Application.Current.RootVisual as Grid;
																																var shellView = grid.Children[0] as ShellView; 
																																return shellView.MainRegion; });

      container.RegisterInstance<IViewInjector>(viewInjector);
      container.RegisterType<IAnimationService, AnimationService>(new ContainerControlledLifetimeManager());
      container.RegisterType<ISettings, Settings>(new ContainerControlledLifetimeManager());

	    // Both RSS proxies receive the same factory, and it returns a new WebClient on each call.
	    Func<WebClient> createWebClient = () => new WebClient();

	    var rssProxyBlog = new RssProxyService.RssProxyService(createWebClient, "http://blog.example/rss", new RssMapper());
			var rssProxyFlicker = new RssProxyService.RssProxyService(createWebClient, "http://api.flickr.com/services/feeds/photos_public.gne", new FlickerRssMapper());
			var designProxy = new DesignProxyService();

			// Combines the two RSS feeds and the fixed design articles behind one
			// ICoreProxyService.
			var compositeProxyService = new CompositeProxyService.CompositeProxyService(new ICoreProxyService[] { rssProxyBlog, rssProxyFlicker, designProxy });

			container.RegisterInstance<ICoreProxyService>(compositeProxyService);


	    // Error messages are shown in a message box; the other two handlers are left null.
	    var errorReportService = new DelegateErrorReportService(
				message => MessageBox.Show(message),
				null,
				null);

			container.RegisterInstance<IErrorReportService>(errorReportService);
			container.RegisterType<Api.ContentProvider.IContentProvider, DefaultContentProvider.DefaultContentProvider>();
		
			// The articles model is a single shared instance, while the content provider is
			// resolved as transient.
			container.RegisterType<Model.IArticlesModel, Model.ArticlesModel>(new ContainerControlledLifetimeManager());	        
    }

    public void SetupShellViewModel(IUnityContainer container)
    {
        // Transient, so every Resolve<ShellView> in CreateAndSetRootVisual, theme rebuilds
        // included, yields a fresh instance.
        container.RegisterType<ShellView>(new TransientLifetimeManager());
      
				var shellViewModel = container.Resolve<IShellViewModel>(); 
	      ShellView.DataContext = shellViewModel; 
	      var screenManager = container.Resolve<ScreenManager>();
	      // The start page's screen is created at startup; ScreenStoreModule.LoadStartPage shows it.
	      screenManager.CreateScreenIfNeccessary(ScreenType.FilteredArticlesScreen);
    }
  }
}
