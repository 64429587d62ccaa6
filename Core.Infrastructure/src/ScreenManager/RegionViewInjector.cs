/*
 * Injects views into the named regions of the composite region manager. A view is added and then
 * activated when injected, and deactivated and then removed when taken out.
 */
using Microsoft.Practices.Composite.Regions;
using System.Windows.Controls;
using Core.Infrastructure.Constants;

namespace Core.Infrastructure.ScreenManager {
    public class RegionViewInjector : IViewInjector {
        private IRegionManager regionManager;
        public RegionViewInjector(IRegionManager regionManager) {
            this.regionManager = regionManager;
        }

        IRegion MainRegion {
            get {
                return regionManager.Regions[RegionConstants.RegionMainArea];
            }
        }

        public void RemoveAndDeactivateIfShould(string regionName, Control view) {
            // Removal acts only if the region holds this view, so removing a view that was never
            // injected does nothing.
            if (regionManager.Regions[regionName].Views.Contains(view)) {
                regionManager.Regions[regionName].Deactivate(view);
                regionManager.Regions[regionName].Remove(view);
            }
        }
        public void InjectView(string regionName, Control view) {
            var region = regionManager.Regions[regionName];
            region.Add(view);
            region.Activate(view);
        }
    }
}
