/*
 * Groups the view models for the large, normal and small tile layouts, filled in by
 * TileItemStateViewModelsFactory.
 */
namespace SyreTro.Modules.TileItem.Models
{
    using Belrador.MVVM.ViewModels.Base;
    using SyreTro.Modules.TileItem.ViewModels;

    public class TileItemStateViewModels : BelradorViewModelBase, ITileItemStateViewModels
	{
        public TileItemStateViewModels()
        {
            var isDesigntime = IsDesignTime;
        }

      public LargeViewModel LargeViewModel { get; set; }

      public NormalViewModel NormalViewModel { get; set; }

      public SmallViewModel SmallViewModel { get; set; }
   }
}
