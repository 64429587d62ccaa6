namespace Core.ScreenStore.ViewModelInterface
{
    /// <summary>
    /// The view model that ExitScreen resolves from the container for its view.
    /// </summary>
    public interface IExitViewModel
    {
    }
}
