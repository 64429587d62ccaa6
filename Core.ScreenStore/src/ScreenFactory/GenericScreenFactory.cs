/*
 * Creates a screen of type T by resolving it from the Unity container, so the container supplies
 * T's constructor dependencies, such as its view model and resource provider. CreateScreen stores
 * the result in the base Screen property before returning it. Every call resolves again and
 * overwrites that property.
 */
using System.Linq;
using Microsoft.Practices.Unity;
using Core.Infrastructure.ScreenManager;

namespace Core.ScreenStore.ScreenFactory
{
    /// <summary>
    /// The ScreenFactory which resolves a screen of type T from the container.
    /// </summary>
    public class GenericScreenFactory<T> : ScreenFactoryBase where T : Core.Infrastructure.ScreenManager.IScreen
    {

        #region Fields

        IUnityContainer _container;

        #endregion

        #region Constructors

        public GenericScreenFactory(IUnityContainer container)
            : base(container)
        {
            _container = container;
        }

        #endregion


        #region Methods

        #endregion

        #region ScreenFactoryBase



        public override Core.Infrastructure.ScreenManager.IScreen CreateScreen()
        {
            // Resolve goes through the base Container property. The T constraint guarantees the
            // resolved object can be returned as IScreen.
            Screen = this.Container.Resolve<T>();
            return Screen;
        }

        #endregion
    }
}
