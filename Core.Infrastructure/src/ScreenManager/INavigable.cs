using System.Linq.Expressions;
using System.Windows.Controls;

namespace Core.Infrastructure.ScreenManager {
    /// <summary>
    /// Called on a screen's view model once the ScreenManager has shown its view: OnNavigate() when
    /// the ScreenEventArgs carry no NavigationArgs, INavigable&lt;Targs&gt;.OnNavigate(args) when they do.
    /// </summary>
    public interface INavigable {
        void OnNavigate();
    }
    public interface INavigable<Targs> {
        void OnNavigate(Targs args);
    }
}
