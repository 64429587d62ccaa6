/*
 * Maps each ScreenType to a factory type and builds that factory through the Unity container when
 * asked. Register stores the pair, IsRegistered guards both Register and Get, and Get resolves the
 * stored type so the factory's own dependencies are injected.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Unity;

namespace Core.Infrastructure.ScreenManager
{
      public class ScreenFactoryRegistry : IScreenFactoryRegistry
      {

     
          #region Protected Properties

            protected IUnityContainer Container { get; set; }

            protected IDictionary<ScreenType, Type> ScreenFactoryCollection { get; set; }

        #endregion Protected Properties

        #region Public Constructors

        public ScreenFactoryRegistry(IUnityContainer container)
        {
            Container = container;

            ScreenFactoryCollection = new Dictionary<ScreenType, Type>();
        }

        #endregion Public Constructors


        #region Public Methods

        /// <summary>
        /// Returns null for an unregistered type; otherwise Unity builds the factory, a fresh one
        /// on each call unless the container gives that type a lifetime.
        /// </summary>
        public IScreenFactory Get(ScreenType screenType)
        {
            IScreenFactory screenFactory = null;
            if (IsRegistered(screenType))
            {
                Type screenFactoryType = ScreenFactoryCollection[screenType];

                screenFactory = (IScreenFactory)Container.Resolve(screenFactoryType);
            }

            return screenFactory;
        }

        /// <summary>
        /// The first registration for a ScreenType wins; later ones for the same type are ignored
        /// without error.
        /// </summary>
        public void Register(ScreenType screenType, Type registeredScreenFactoryType)
        {
            if (!IsRegistered(screenType))
            {
                ScreenFactoryCollection.Add(screenType, registeredScreenFactoryType);
            }
        }

        public bool IsRegistered(ScreenType screenType)
        {
            return ScreenFactoryCollection.ContainsKey(screenType);
        }

        #endregion Public Methods
    }
}
