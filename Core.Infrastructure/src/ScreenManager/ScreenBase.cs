using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using ThemeLoader;

namespace Core.Infrastructure.ScreenManager
{
    /// <summary>
    /// Base for screens: each one supplies its view, entry and exit checks, and its cleanup. A
    /// screen either overrides View or registers its view type with RegisterView; View then hands
    /// out that view with ViewModel as its DataContext and the style under StyleKey.
    /// </summary>
    public abstract class ScreenBase : IScreen
    {
        private Control view;

        /// <summary>
        /// The style is looked up each time the view is handed out, so a theme applied later
        /// restyles it.
        /// </summary>
        public virtual Control View
        {
            get
            {
                view.DataContext = ViewModel;
                view.Style = ResourceProvider.GetResource(StyleKey) as Style;
                return view;
            }
            set { view = value; }
        }

        public abstract bool CanEnter();

        public abstract bool CanLeave();

        public abstract void CleanUp();

        protected IUnityContainer Container { get; set; }

        protected IResourceProvider ResourceProvider { get; set; }

        protected string StyleKey { get; set; }

        protected object ViewModel { get; set; }

        protected ScreenBase(IUnityContainer container)
        {
            Container = container;
        }

        protected ScreenBase(IResourceProvider resourceProvider)
        {
            ResourceProvider = resourceProvider;
        }

        protected void RegisterView<TView>() where TView : Control, new()
        {
            view = new TView();
        }
    }
}
