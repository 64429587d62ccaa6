/*
 * Module whose initialization registers the proxy service implementation in the Unity container
 * passed to its constructor.
 */
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Unity;

namespace Core.ProxyService
{
    public class ProxyServiceModule : IModule
    {
        private readonly IUnityContainer container;

        public ProxyServiceModule(IUnityContainer container)
        {
            this.container = container;
        }

        public void Initialize()
        {
            RegisterServices();
            RegisterMappers();          
        }

        private void RegisterServices()
        {
            // With the default transient lifetime, each resolve builds a new CoreProxyService, and
            // the container injects its ISettings.
            container.RegisterType<ICoreProxyService, CoreProxyService>();
        }

        private void RegisterMappers()
        {
        }
    }
}
