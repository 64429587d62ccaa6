/*
 * Base for screen factories. Subclasses implement CreateScreen and can use the injected Unity
 * container and the Screen property, which this base never sets.
 */
using System.Windows.Controls;
using Microsoft.Practices.Unity;

namespace Core.Infrastructure.ScreenManager
{
    public abstract class ScreenFactoryBase : IScreenFactory
    {
        public abstract IScreen CreateScreen();

        protected IUnityContainer Container { get; set; }

        protected IScreen Screen { get; set; }

        protected ScreenFactoryBase(IUnityContainer container)
        {
            Container = container;
        }
    }
}
