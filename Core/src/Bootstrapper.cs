/*
 * Runs the Unity bootstrapper and hands shell creation, service registration and the module
 * catalog to an IConfig.
 */
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.UnityExtensions;
using Microsoft.Practices.Unity;

namespace Core
{
	public class Bootstrapper : UnityBootstrapper
	{
		public IConfig Config
		{
			get;
			set;
		}

		public Bootstrapper(IConfig config)
		{
			Config = config;
		}

		public void KickOff()
		{
			Run();
		}

		protected override System.Windows.DependencyObject CreateShell()
		{
			return Config.CreateAndSetRootVisual(Container);
		}

		/// <summary>
		/// Services and the screen manager are registered before the modules initialize, so modules
		/// can resolve them; the shell view model is set up afterwards.
		/// </summary>
		protected override void InitializeModules()
		{
			Config.RegisterThemeLoaders(Container);
			Config.RegisterServices(Container);
			Config.RegisterScreenManeger(Container);
			base.InitializeModules();
			Config.Initialize(Container);
			Config.SetupShellViewModel(Container);
		}

		protected override IModuleCatalog GetModuleCatalog()
		{
			return Config.CreateModuleCatalog("/Core;component/ModuleCatalog.xaml");
		}
	}
}
