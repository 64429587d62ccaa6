/*
 * Supplies a style set by calling a stored factory on every request, so each lookup sees whatever
 * dictionary the factory currently returns.
 */
using System;
using System.Windows;

namespace ThemeLoader
{
  public class DelegateResourceProvider : IResourceProvider
  {
    private Func<ResourceDictionary> resourceFactory;

    public DelegateResourceProvider(Func<ResourceDictionary> resourceFactory)
    {
      // Rejecting a null factory here keeps the later calls from failing on it.
      if (resourceFactory == null)
        throw new ArgumentNullException("resourceFactory");
      this.resourceFactory = resourceFactory;
    }

    public ResourceDictionary GetResourceDictionary()
    {
      return this.resourceFactory();
    }

    public object GetResource(string key)
    {
      return this.resourceFactory()[key];
    }
  }
}
