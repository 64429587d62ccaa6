using System.Windows.Controls;
using Microsoft.Practices.Unity;

namespace Core.Infrastructure.ScreenManager
{
    /// <summary>
    /// Base for screens: each one supplies its view, entry and exit checks, and its cleanup.
    /// </summary>
    public abstract class ScreenBase : IScreen
    {
        public abstract UserControl View { get; set; }

        public abstract bool CanEnter();

        public abstract bool CanLeave();

        public abstract void CleanUp();

        protected IUnityContainer Container { get; set; }

        protected ScreenBase(IUnityContainer container)
        {
            Container = container;
        }
    }
}
