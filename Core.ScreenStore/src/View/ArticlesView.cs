/*
 * Templated control for the article list with no logic of its own. Setting DefaultStyleKey makes
 * the runtime apply the default style targeting ArticlesView, which supplies its template.
 */
using System.Windows.Controls;
using System.Windows;
using Microsoft.Practices.Unity;
using Core.Infrastructure.Settings;
using System.Windows.Media.Animation;
using Core.Infrastructure.AnimationService;

namespace Core.ScreenStore.View
{
    /// <summary>
    /// The Articles View, a templated control.
    /// </summary>
    public class ArticlesView : Control
    {

        #region Constructor

        public ArticlesView()
        {
            DefaultStyleKey = typeof(ArticlesView);
        }

        #endregion

    }
}
