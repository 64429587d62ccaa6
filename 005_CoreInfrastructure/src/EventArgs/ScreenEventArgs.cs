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
    }
}
