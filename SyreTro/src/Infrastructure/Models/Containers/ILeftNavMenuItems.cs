/*
 * Gives read-only access to four left navigation tile menus, one for each FP slot.
 */
using SyreTro.Modules.LeftNavMenu.Models;

namespace SyreTro.Infrastructure.Models.Containers
{
    internal interface ILeftNavMenuItems
    {
        ILeftNavTileMenu FP1 { get; }
        ILeftNavTileMenu FP2 { get; }
        ILeftNavTileMenu FP3 { get; }
        ILeftNavTileMenu FP4 { get; }
    }
}
