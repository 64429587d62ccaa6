/*
 * Contract for making a given style set the application's active theme.
 */
using System.Windows;

namespace ThemeLoader
{
  public interface IThemeManager
  {
    void ApplyTheme(ResourceDictionary theme);
  }
}
