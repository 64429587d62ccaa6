/*
 * Makes the welcome screen for the screen manager by pairing a WelcomeView with an
 * IWelcomeViewModel, both resolved from the Unity container. The view's DataContext is set to the
 * view model so that its XAML bindings reach it. The screen can always be entered and left, and
 * cleanup does nothing.
 */
namespace Core.ScreenStore.Screen
{
    using Core.Infrastructure.ScreenManager;
    using Core.ScreenStore.View;
    using Core.ScreenStore.ViewModelInterface;
    using Microsoft.Practices.Unity;
    using System.Windows.Controls;

    public class WelcomeScreen : ScreenBase
    {
        private IWelcomeViewModel _viewModel;

        private Control _view;

        public WelcomeScreen(IUnityContainer container)
            : base(container)
        {
            // The view model is resolved before the view so that it exists when it is assigned as
            // DataContext below.
            this.ViewModel = this.Container.Resolve<IWelcomeViewModel>();
            this.View = this.Container.Resolve<WelcomeView>();
            this.View.DataContext = this.ViewModel;
        }

        protected IWelcomeViewModel ViewModel
        {
            get { return this._viewModel; }
            set { this._viewModel = value; }
        }

        protected WelcomeView WelcomeView
        {
            // This cast throws InvalidCastException if View has been set to a control that is not
            // a WelcomeView.
            get { return (WelcomeView)this.View; }
        }

        /// <summary>
        /// Because the property is sealed, the constructor's assignment cannot run an override in a
        /// subclass.
        /// </summary>
        public override sealed Control View
        {
            get
            {
                return this._view;
            }

            set
            {
                this._view = value;
            }
        }

        public override bool CanEnter()
        {
            return true;
        }

        public override bool CanLeave()
        {
            return true;
        }

        public override void CleanUp()
        {
        }
    }
}
