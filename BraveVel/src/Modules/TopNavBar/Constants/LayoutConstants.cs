/*
 * Provides a shared default TopNavBarMap listing the Home, View, Method and Settings buttons.
 */
using BraveVel.Modules.TopNavBar.Constants;
using BraveVel.Modules.TopNavBar.Enums;
using BraveVel.Modules.TopNavBar.Models;

namespace BraveVel.Modules.TopNavBar.Constants
{
    /// <summary>
    /// Shared top menu bar view model layout constants and default map
    /// </summary>
    public static class LayoutConstants
    {
        /// <summary>
        /// Four entries, each pairing a TopNavButton with a consecutive index from 0 to 3 and a
        /// string named after that button's selection flag.
        /// </summary>
        public static TopNavBarMap DEFAULT_MAP = new TopNavBarMap()
            {
                new TopNavButtonMap(TopNavButton.Home, 0, "IsHomeSelected"),
                new TopNavButtonMap(TopNavButton.View, 1, "IsViewSelected"),
                new TopNavButtonMap(TopNavButton.Method, 2, "IsMethodSelected"),
                new TopNavButtonMap(TopNavButton.Settings, 3, "IsSettingsSelected"),
            };
    }
}
