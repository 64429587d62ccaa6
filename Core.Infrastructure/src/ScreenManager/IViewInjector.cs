/*
 * Abstraction for placing a view into a named region and taking it back out.
 */
using System.Windows.Controls;

namespace Core.Infrastructure.ScreenManager {
    public interface IViewInjector {
        void InjectView(string regionName, Control view);
        void RemoveAndDeactivateIfShould(string regionName, Control view);
    }
}
