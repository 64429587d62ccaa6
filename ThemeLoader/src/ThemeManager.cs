/*
 * Makes a theme the application's active style set by replacing the provider's merged dictionaries
 * with it, remembering it, and then calling the rebuild delegate so the screen picks up the new
 * styles.
 */
using System;
using System.Windows;

namespace ThemeLoader
{
  public class ThemeManager : IThemeManager
  {
    private IResourceProvider mergedDictionaryProvider;
    private Action recreateView;
    private ResourceDictionary previousTheme;

    public ThemeManager(IResourceProvider mergedDictionaryProvider, Action recreateView)
    {
      this.mergedDictionaryProvider = mergedDictionaryProvider;
      this.recreateView = recreateView;
    }

    public void ApplyTheme(ResourceDictionary theme)
    {
      var mergedDictionaries = this.mergedDictionaryProvider.GetResourceDictionary().MergedDictionaries;
      // Clearing drops every merged dictionary, including any added elsewhere, so the new theme
      // ends up the only one.
      mergedDictionaries.Clear();
      if (this.previousTheme != null)
        mergedDictionaries.Remove(this.previousTheme);
      mergedDictionaries.Add(theme);
      this.previousTheme = theme;
      recreateView();
    }
  }
}
