/*
 * Helpers on Prism regions for clearing every view and for adding and activating a view only once.
 */
using System.Collections.Generic;
using Microsoft.Practices.Composite.Regions;

namespace Core.Infrastructure.Extensions
{
      public static class RegionExtensions
    {
        public static void RemoveAll(this IRegion region)
        {
            // Views are copied first so that Remove does not change the collection being
            // enumerated.
            List<object> allViews = new List<object>();

            allViews.AddRange(region.Views);

            foreach (var view in allViews)
            {
                region.Remove(view);
            }

        }
        public static void AddAndActivateIfNotExists(this IRegion region, object view)
        {
            // A view already in the region is left as it is and is not activated again.
            if (region.Views.Contains(view))
                return;

            region.Add(view);
            region.Activate(view);
        }
    }
}
