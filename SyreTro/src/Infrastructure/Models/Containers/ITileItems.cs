/*
 * Gives read-only access to four tile item view models, one for each FP slot.
 */
using SyreTro.Modules.TileItem.ViewModels;

namespace SyreTro.Infrastructure.Models.Containers
{
    public interface ITileItems
    {
        TileItemViewModel FP1 { get; }
        TileItemViewModel FP2 { get; }
        TileItemViewModel FP3 { get; }
        TileItemViewModel FP4 { get; }
    }
}
