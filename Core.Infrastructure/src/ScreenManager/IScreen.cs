/*
 * Declares a screen with a settable view, enter/leave checks and cleanup.
 */
using System.Windows.Controls;

namespace Core.Infrastructure.ScreenManager
{
    public interface IScreen
    {
        Control View { get; set; }
        bool CanEnter();
        bool CanLeave();
        void CleanUp();
    }
}
