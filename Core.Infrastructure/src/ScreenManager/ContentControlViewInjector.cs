/*
 * Injects views by making each one the sole content of a ContentControl, which a provider delegate
 * supplies on every call.
 */
using System;
using System.Windows.Controls;

namespace Core.Infrastructure.ScreenManager {
    public class ContentControlViewInjector : IViewInjector {
        Func<ContentControl> contentControlProvider;
        public ContentControlViewInjector(Func<ContentControl> contentControlProvider) {
            this.contentControlProvider = contentControlProvider;
	}

        public void InjectView(string regionName, Control view) {
            var contentControl = contentControlProvider();
            contentControl.Content = view;
        }

        public void RemoveAndDeactivateIfShould(string regionName, Control view) {
            var contentControl = contentControlProvider();
            // The region name and the view are ignored: removal clears whatever content the
            // control currently holds.
            contentControl.Content = null;
        }
    }
}
