/*
 * Contract for supplying a style set and looking up entries by key.
 */
using System.Windows;

namespace ThemeLoader
{
  public interface IResourceProvider
  {
    ResourceDictionary GetResourceDictionary();
    object GetResource(string key);
  }
}
