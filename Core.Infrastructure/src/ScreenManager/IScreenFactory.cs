/*
 * Declares a factory whose single method produces an IScreen instance.
 */
namespace Core.Infrastructure.ScreenManager
{
    public interface IScreenFactory
    {
        IScreen CreateScreen();
    }
}
