/*
 * Exposes the view models for the method, reports and settings navigation bars inside the left
 * main menu.
 */
using SyreTro.Infrastructure.Interfaces;

namespace SyreTro.Modules.LeftNavMenu.ViewModels
{
    public interface ILeftNavMainMenu
    {
        /// <summary>
        /// The types are fully qualified here because the file only imports the Interfaces
        /// namespace.
        /// </summary>
        SyreTro.Modules.MethodNavBar.ViewModels.MethodNavBarViewModel MethodNavBarViewModel { get; }
        SyreTro.Modules.ReportsNavBar.ViewModels.ReportsNavBarViewModel ReportsNavBarViewModel { get; }
        SyreTro.Modules.SettingsNavBar.ViewModels.SettingsNavBarViewModel SettingsNavBarViewModel { get; }
    }
}
