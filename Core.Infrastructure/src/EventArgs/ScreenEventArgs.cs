using Core.Infrastructure.ScreenManager;

namespace Core.Infrastructure.EventArgs
{
    /// <summary>
    /// Payload for ScreenActivateEvent, naming the screen to show and the region it goes into.
    /// </summary>
    public class ScreenEventArgs
    {
        public ScreenType ScreenType { get; set; }

        public string RegionName { get; set; }

        public bool PerformAnimation { get; set; }

        /// <summary>
        /// Handed to the shown screen's view model: null calls INavigable.OnNavigate(), any other
        /// value INavigable&lt;T&gt;.OnNavigate(value) for T = the value's type.
        /// </summary>
        public object NavigationArgs { get; set; }
    }
}
