/*
 * View model for the welcome view. It exposes Loaded and Unloaded commands, which set IsActive to
 * true and to false, so the flag shows whether the view is currently loaded. The constructor
 * passes its dependencies to ViewModelBase and also assigns AnimationService and Settings from the
 * same arguments. It creates both commands before any binding can use them.
 */
namespace Core.ScreenStore.ViewModel
{
    using Core.Infrastructure.AnimationService;
    using Core.Infrastructure.Settings;
    using Core.Infrastructure.ViewModelBase;
    using Core.ScreenStore.ViewModelInterface;
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.Composite.Presentation.Commands;
    using Microsoft.Practices.Unity;

    public class WelcomeViewModel : ViewModelBase, IWelcomeViewModel
    {
        private DelegateCommand<object> _loaded;
        private DelegateCommand<object> _unloaded;
        private bool _isActive;

        public WelcomeViewModel(IEventAggregator eventAggregator, IAnimationService animationService, IUnityContainer container, ISettings settings)
            : base(eventAggregator, animationService, container, settings)
        {
            this.AnimationService = animationService;
            this.Settings = settings;
            // Each command ignores its parameter and forwards to OnLoad or OnUnload. Creating them
            // here means a bound view never finds them null.
            this.Loaded = new DelegateCommand<object>(this.OnLoad);
            this.Unloaded = new DelegateCommand<object>(this.OnUnload);
            this.SubscribeToEvents();
        }

        /// <summary>
        /// Sealed, so the constructor's assignments of the commands cannot run an override in a
        /// subclass.
        /// </summary>
        public override sealed DelegateCommand<object> Loaded
        {
            get
            {
                return this._loaded;
            }

            set
            {
                this._loaded = value;
            }
        }

        public override sealed DelegateCommand<object> Unloaded
        {
            get
            {
                return this._unloaded;
            }

            set
            {
                this._unloaded = value;
            }
        }

        /// <summary>
        /// The setter only stores the value in the field; OnLoad and OnUnload are the only callers
        /// in this class.
        /// </summary>
        public override bool IsActive
        {
            get
            {
                return this._isActive;
            }

            set
            {
                this._isActive = value;
            }
        }

        /// <summary>
        /// Invoked through the Unloaded command when the view unloads; the command parameter is not
        /// used.
        /// </summary>
        public override void OnUnload(object obj)
        {
            this.IsActive = false;
        }

        /// <summary>
        /// Invoked through the Loaded command when the view loads; the command parameter is not
        /// used.
        /// </summary>
        public override void OnLoad(object obj)
        {
            this.IsActive = true;
        }

        private void SubscribeToEvents()
        {
        }
    }
}
