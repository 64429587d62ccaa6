/*
 * Declares a settable SettingsModel alongside a SaveSettings operation.
 */
namespace Core.Infrastructure.Settings
{
    public interface ISettings
    {
        void SaveSettings();
        SettingsModel SettingsModel { get; set; }
    }
}
