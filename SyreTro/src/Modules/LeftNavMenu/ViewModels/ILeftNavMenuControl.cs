/*
 * Bundles the four per-slot left navigation tile menus with the shared main navigation menu.
 */
using SyreTro.Modules.LeftNavMenu.Models;

namespace SyreTro.Modules.LeftNavMenu.ViewModels
{
    internal interface ILeftNavMenuControl
    {
        ILeftNavTileMenu LeftNavMenuFP1 { get; }
        ILeftNavTileMenu LeftNavMenuFP2 { get; }
        ILeftNavTileMenu LeftNavMenuFP3 { get; }
        ILeftNavTileMenu LeftNavMenuFP4 { get; }

        ILeftNavMainMenu MainNav { get; }

    }
}
