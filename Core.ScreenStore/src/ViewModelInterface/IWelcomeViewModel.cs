namespace Core.ScreenStore.ViewModelInterface
{
    /// <summary>
    /// The view model that WelcomeScreen resolves from the container for its view.
    /// </summary>
    public interface IWelcomeViewModel
    {
    }
}
