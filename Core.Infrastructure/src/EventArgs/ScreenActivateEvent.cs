/*
 * Event aggregator event whose subscribers receive ScreenEventArgs describing a screen.
 */
using Microsoft.Practices.Composite.Presentation.Events;

namespace Core.Infrastructure.EventArgs
{
    public class ScreenActivateEvent : CompositePresentationEvent<ScreenEventArgs>
    {
    }
}
