/*
 * Templated control for theme selection with no logic of its own. Setting DefaultStyleKey makes
 * the runtime apply the default style targeting ThemeSelectView, which supplies its template.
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
    /// The ThemeSelect View, a templated control.
    /// </summary>
    public class ThemeSelectView : Control
    {

        #region Constructor

        public ThemeSelectView()
        {
            DefaultStyleKey = typeof(ThemeSelectView);
        }

        #endregion

    }
}
