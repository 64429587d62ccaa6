/*
 * Enumerates the screen kinds used as keys by the screen factory registry.
 */
namespace Core.Infrastructure.ScreenManager
{
    public enum ScreenType
    {
        Empty,
        WelcomeScreen,
        Authors,
        LoadingScreen,
        ExitScreen,
        FilteredArticlesScreen,
        DetailScreen,
        ThemeSelect
    }
}
