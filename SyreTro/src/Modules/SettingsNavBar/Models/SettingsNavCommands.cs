/*
 * Bindable holder for the save commands of the configuration, calibration and override settings
 * pages.
 */
using Belrador.MVVM.Commands;
using Prism.Mvvm;

namespace SyreTro.Modules.SettingsNavBar.Models
{
    public sealed class SettingsNavCommands : BindableBase
    {
        /// <summary>
        /// Parameter order is configuration, calibration, override; callers must match it, since
        /// all three share one type.
        /// </summary>
        internal SettingsNavCommands(BelradorCommand configurationSaveCommand, BelradorCommand calibrationSaveCommand, BelradorCommand overrideSaveCommand)
        {
            ConfigurationSaveCommand = configurationSaveCommand;
            CalibrationSaveCommand = calibrationSaveCommand;
            OverrideSaveCommand = overrideSaveCommand;
        }

        /// <summary>
        /// Private setters fix the commands after construction, so no change notification is
        /// needed.
        /// </summary>
        public BelradorCommand CalibrationSaveCommand { get;  private set; }

        public BelradorCommand ConfigurationSaveCommand { get; private set; }

        public BelradorCommand OverrideSaveCommand { get; private set; }
    }
}
