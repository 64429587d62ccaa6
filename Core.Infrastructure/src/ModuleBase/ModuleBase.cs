using Core.Infrastructure.ScreenManager;
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Unity;

namespace Core.Infrastructure.ModuleBase
{
    /// <summary>
    /// Base for Prism modules that bring screens: on initialization the module registers its views
    /// and services first, then the factories of its screens.
    /// </summary>
    public abstract class ModuleBase : IModule
    {
        protected IUnityContainer Container { get; set; }

        protected IScreenFactoryRegistry ScreenFactoryRegistry { get; set; }

        protected ModuleBase(IUnityContainer container, IScreenFactoryRegistry screenFactoryRegistry)
        {
            Container = container;
            ScreenFactoryRegistry = screenFactoryRegistry;
        }

        public virtual void Initialize()
        {
            RegisterViewsAndServices();
            RegisterScreenFactories();
        }

        protected abstract void RegisterViewsAndServices();

        protected abstract void RegisterScreenFactories();
    }
}
