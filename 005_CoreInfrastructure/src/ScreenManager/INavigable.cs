using System.Linq.Expressions;
using System.Windows.Controls;

namespace Core.Infrastructure.ScreenManager {
    /// <summary>
    /// Called by the hosting control once the view has loaded in it.
    /// </summary>
    public interface INavigable {
        void OnNavigate();
    }
    public interface INavigable<Targs> {
        void OnNavigate(Targs args);
    }
}
