/*
 * View model for the settings navigation bar, pairing the shared save commands with a
 * SettingsNavBar tied to the top menu.
 */
using SyreTro.Modules.SettingsNavBar.Models;
using SyreTro.Modules.TopNavMenu.ViewModels;
using Belrador.MVVM.ViewModels.Base;

namespace SyreTro.Modules.SettingsNavBar.ViewModels
{
    public sealed class SettingsNavBarViewModel : BelradorViewModelBase
    {
        /// <summary>
        /// Leaves both properties null.
        /// </summary>
        public SettingsNavBarViewModel()
        {
        }

        internal SettingsNavBarViewModel(SettingsNavCommands settingsNavCommands, TopNavMenuViewModel topNavMenu) 
        {
            SettingsNavCommands = settingsNavCommands;

            // The nav bar subscribes to topNavMenu itself, so its selection follows the top menu's
            // settings state from here on.
            SettingsNavBar = new Models.SettingsNavBar(topNavMenu);

        }

        public Models.SettingsNavBar SettingsNavBar { get; private set; }

        public SettingsNavCommands SettingsNavCommands { get; private set; }
    }
}
