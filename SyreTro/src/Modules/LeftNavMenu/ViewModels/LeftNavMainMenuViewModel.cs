/*
 * Builds the three navigation bar view models of the left main menu, and all three share the same
 * top navigation menu. The method and settings bars get their commands from a
 * LeftNavMainMenuCommands instance, repackaged into bar-specific command objects; the reports bar
 * gets no commands. All three are created once in the internal constructor and exposed through
 * private-set properties.
 */
using SyreTro.Modules.LeftNavMenu.Models;
using SyreTro.Modules.MethodNavBar.Models;
using SyreTro.Modules.MethodNavBar.ViewModels;
using SyreTro.Modules.ReportsNavBar.ViewModels;
using SyreTro.Modules.SettingsNavBar.Models;
using SyreTro.Modules.SettingsNavBar.ViewModels;
using SyreTro.Modules.TopNavMenu.ViewModels;

using Belrador.MVVM.ViewModels.Base;

namespace SyreTro.Modules.LeftNavMenu.ViewModels {

    /// <summary>
    /// LeftNavMainMenuViewModel class.
    /// </summary>
    public class LeftNavMainMenuViewModel : BelradorViewModelBase, ILeftNavMainMenu {
        /// <summary>
        /// CTOR.
        /// </summary>
        public LeftNavMainMenuViewModel() {
            if (this.IsDesignTime) { }
        }

        /// <summary>
        /// CTOR.
        /// </summary>
        /// <param name="topNavMenu">Top Nav Menu</param>
        /// <param name="commands">LeftNavMainMenuCommands</param>
        internal LeftNavMainMenuViewModel(TopNavMenuViewModel topNavMenu, LeftNavMainMenuCommands commands) {
            this.MethodNavBarViewModel = new MethodNavBarViewModel(new MethodNavCommands(commands.MethodLoadCommand, commands.MethodSaveCommand), topNavMenu);

            this.ReportsNavBarViewModel = new ReportsNavBarViewModel(topNavMenu);

            // SettingsNavCommands takes the commands in the order config, calibration, override,
            // which differs from the property order in LeftNavMainMenuCommands; all three are
            // BelradorCommand, so swapped arguments would still compile and bind the wrong save
            // action.
            this.SettingsNavBarViewModel = new SettingsNavBarViewModel(new SettingsNavCommands(commands.ConfigSaveCommand, commands.CalibrationSaveCommand, commands.OverrideSaveCommand), topNavMenu);
        }

        /// <summary>
        /// MethodNavBarViewModel property.
        /// </summary>
        public MethodNavBarViewModel MethodNavBarViewModel { get; private set; }

        /// <summary>
        /// ReportsNavBarViewModel property.
        /// </summary>
        public ReportsNavBarViewModel ReportsNavBarViewModel { get; private set; }

        /// <summary>
        /// SettingsNavBarViewModel property.
        /// </summary>
        public SettingsNavBarViewModel SettingsNavBarViewModel { get; private set; }
    }
}
