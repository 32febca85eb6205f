/*
 * Exposes read-only flags that tell which settings section is selected: calibration,
 * configuration, override or settings.
 */
namespace SyreTro.Modules.SettingsNavBar.Models
{
    public interface ISettingsNavBar
    {
        bool IsCalibrationSelected { get; }
        bool IsConfigurationSelected { get; }
        bool IsOverrideSelected { get; }
        bool IsSettingsSelected { get; }
    }
}
