/*
 * Prism event that asks the screen manager to remove the active screen from a region.
 */
using Microsoft.Practices.Composite.Presentation.Events;

namespace Core.Infrastructure.EventArgs
{
      public class ScreenDeactivateEvent : CompositePresentationEvent<ScreenEventArgs>
      {
      }
}
