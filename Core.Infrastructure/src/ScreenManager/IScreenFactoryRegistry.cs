/*
 * Associates ScreenType values with factory types: registered as a Type, then retrieved as an
 * IScreenFactory.
 */
using System;

namespace Core.Infrastructure.ScreenManager
{
    public interface IScreenFactoryRegistry
    {
        IScreenFactory Get(ScreenType screenType);
        void Register(ScreenType screenType, Type screenFactory);
        bool IsRegistered(ScreenType screenType);
    }
}
