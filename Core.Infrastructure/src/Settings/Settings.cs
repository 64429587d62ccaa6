/*
 * Reads the settings model from isolated storage under the key "settings" when constructed, and
 * puts it back under that key on SaveSettings.
 */
using System;
using System.IO.IsolatedStorage;

namespace Core.Infrastructure.Settings
{
    public class Settings : ISettings
    {

        public Settings()
        {
            LoadSettings();
        }

        private void LoadSettings()
        {
            try
            {
                SettingsModel = IsolatedStorageSettings.ApplicationSettings["settings"] as SettingsModel;
                
                
            }
            catch (Exception)
            {
                // Any failure on load, such as a missing key, yields a default model with
                // FullScreen true. A stored value of another type gives null through the as cast
                // instead.
                SettingsModel = new SettingsModel {FullScreen = true};
            }
        }

        public void SaveSettings()
        {
            IsolatedStorageSettings.ApplicationSettings["settings"] = SettingsModel;
        }

        public SettingsModel SettingsModel { get; set; }
    }
}
