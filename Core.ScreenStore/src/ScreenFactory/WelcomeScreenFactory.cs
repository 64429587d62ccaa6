/*
 * Builds WelcomeScreen instances through the base class's Unity container for the screen manager.
 */
namespace Core.ScreenStore.ScreenFactory
{
    using Core.Infrastructure.ScreenManager;
    using Core.ScreenStore.Screen;
    using Microsoft.Practices.Unity;

    public class WelcomeScreenFactory : ScreenFactoryBase
    {
        private IUnityContainer _container;

        public WelcomeScreenFactory(IUnityContainer container)
            : base(container)
        {
            this._container = container;
        }

        public override IScreen CreateScreen()
        {
            // Screen is overwritten on each call, so it holds the screen that was created last.
            this.Screen = this.Container.Resolve<WelcomeScreen>();

            return this.Screen;
        }
    }
}
