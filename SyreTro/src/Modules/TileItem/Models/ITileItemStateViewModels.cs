/*
 * Gives access to the large, normal and small view models for a tile item's display states.
 */
using SyreTro.Modules.TileItem.ViewModels;

namespace SyreTro.Modules.TileItem.Models
{
    internal interface ITileItemStateViewModels
    {
        LargeViewModel LargeViewModel { get; }
        NormalViewModel NormalViewModel { get; }
        SmallViewModel SmallViewModel { get; }

    }

}
