/*
 * Base that view models derive from. Its constructor takes the event aggregator, animation
 * service, Unity container and settings and stores them for subclasses. Loaded and Unloaded are
 * settable command properties, but nothing here assigns them or calls OnLoad and OnUnload, which
 * subclasses must implement.
 */
using Core.Infrastructure.AnimationService;
using Core.Infrastructure.ModelBase;
using Core.Infrastructure.Settings;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Commands;
using Microsoft.Practices.Unity;

namespace Core.Infrastructure.ViewModelBase
{
    /// <summary>
    /// Base for view models: holds the shared services and the load and unload commands, requires
    /// an active flag in each subclass, and takes change notification from NotificationObject.
    /// </summary>
    public abstract class ViewModelBase : NotificationObject
    {
        private IEventAggregator eventAggregator;
        private IAnimationService animationService;
        private IUnityContainer container;

        public Core.Infrastructure.Settings.ISettings Settings { get; set; }

        protected IEventAggregator EventAggregator { get { return eventAggregator; } set { eventAggregator = value; } }

        protected IAnimationService AnimationService { get { return animationService; } set { animationService = value; } }

        protected IUnityContainer Container {
            get { return container; }
            set { container = value; }
        }

        /// <summary>
        /// Virtual with a setter, so a subclass may either assign a DelegateCommand here or
        /// override the property.
        /// </summary>
        public virtual DelegateCommand<object> Loaded { get; set; }

        public virtual DelegateCommand<object> Unloaded { get; set; }

        /// <summary>
        /// Abstract, so every concrete view model must supply its own storage for this flag.
        /// </summary>
        public abstract bool IsActive { get; set; }

        protected ViewModelBase(IEventAggregator eventAggregator, IAnimationService animationService, IUnityContainer container, Core.Infrastructure.Settings.ISettings settings)
        {
            EventAggregator = eventAggregator;
            AnimationService = animationService;
            Container = container;
            Settings = settings;
        }

        public abstract void OnLoad(object obj);

        public abstract void OnUnload(object obj);
    }
}
