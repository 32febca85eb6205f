/*
 * Collects the load and save commands that the method, configuration, override and calibration
 * view models expose, so the left navigation bars can bind to them without holding those view
 * models. The constructor reads each command once from the supplied tab items, and the private
 * setters are never used again, so a command replaced later on a view model is not picked up here.
 */
using Belrador.MVVM.Commands;

using SyreTro.Infrastructure.Models.Containers;

namespace SyreTro.Modules.LeftNavMenu.Models {

    /// <summary>
    /// LeftNavMainMenuCommands class.
    /// </summary>
    public class LeftNavMainMenuCommands : ILeftNavMainMenuCommands {
        /// <summary>
        /// CTOR.
        /// </summary>
        internal LeftNavMainMenuCommands(ITabItems tabItems) {
            // Each reference chain here must be non-null when this runs, so the tab items and
            // their view models have to exist before this object is built; a null link throws
            // NullReferenceException in the constructor.
            this.MethodLoadCommand = tabItems.MethodViewModel.LoadCommand;
            this.MethodSaveCommand = tabItems.MethodViewModel.SaveCommand;

            // The configuration and override view models supply their save-default command rather
            // than a plain save; the method view model is the only source of both a load and a
            // save command.
            this.ConfigSaveCommand = tabItems.ConfigFileViewModel.SaveDefaultCommand;

            this.OverrideSaveCommand = tabItems.OverrideFileViewModel.SaveDefaultCommand;

            this.CalibrationSaveCommand = tabItems.InstrumentCalibrationViewModel.CalibrationFileViewModel.SaveDefaultCommand;
        }

        /// <summary>
        /// CalibrationSaveCommand property.
        /// </summary>
        public BelradorCommand CalibrationSaveCommand { get; private set; }

        /// <summary>
        /// ConfigSaveCommand property.
        /// </summary>
        public BelradorCommand ConfigSaveCommand { get; private set; }

        /// <summary>
        /// MethodLoadCommand property.
        /// </summary>
        public BelradorCommand MethodLoadCommand { get; private set; }

        /// <summary>
        /// MethodSaveCommand property.
        /// </summary>
        public BelradorCommand MethodSaveCommand { get; private set; }

        /// <summary>
        /// OverrideSaveCommand property.
        /// </summary>
        public BelradorCommand OverrideSaveCommand { get; private set; }
    }
}
