using System.ComponentModel;
using Core.Infrastructure.AnimationService;
using Core.Infrastructure.Settings;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Commands;
using Microsoft.Practices.Unity;

namespace Core.Infrastructure.ViewModelBase
{
    /// <summary>
    /// Base for view models: holds the shared services and requires load and unload commands plus
    /// an active flag in each subclass.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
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

        public abstract DelegateCommand<object> Loaded { get; set; }

        public abstract DelegateCommand<object> Unloaded { get; set; }

        protected abstract bool IsActive { get; set; }

        /// <summary>
        /// The services are stored as given; null is not checked here.
        /// </summary>
        protected ViewModelBase(IEventAggregator eventAggregator, IAnimationService animationService, IUnityContainer container, Core.Infrastructure.Settings.ISettings settings)
        {
            EventAggregator = eventAggregator;
            AnimationService = animationService;
            Container = container;
            Settings = settings;
        }

        protected abstract void OnLoad(object obj);

        protected abstract void OnUnload(object obj);




        #region INotifyPropertyChangedImplementation

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local first so a subscriber removed between the null check
        /// and the call cannot cause a null reference.
        /// </summary>
        protected void FirePropertyChanged(string propertyname)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyname));
        }

        #endregion // INotifyPropertyChangedImplementation
    }
}
