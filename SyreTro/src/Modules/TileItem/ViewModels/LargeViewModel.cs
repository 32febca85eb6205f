/*
 * Backs the large tile layout: it creates one set of tab view models and hands that same set to
 * the tab control view model and the left navigation menu, so the menu acts on the tabs shown. A
 * busy indicator view model follows the device by core's device name.
 */
namespace SyreTro.Modules.TileItem.ViewModels
{
	using SyreTro.Infrastructure.Models.Core;
	using SyreTro.Infrastructure.Models.Instruments;
	using SyreTro.Infrastructure.ViewModels;
	using SyreTro.Modules.LeftNavMenu.ViewModels;
	using SyreTro.Modules.TileItem.Models;
	using WelvoVel.Modules.StepStatus.ViewModels;
    using Belrador.MVVM.ViewModels.Base;
    using Prism.Events;

    public class LargeViewModel : BelradorViewModelBase
	{
        /// <summary>
        /// Parameterless constructor for design-time use; it leaves all three properties null.
        /// </summary>
        public LargeViewModel()
        {
            var isDesigntime = IsDesignTime;
        }

        /// <summary>
        /// The tab control view model is created before the menu because the menu receives it.
        /// </summary>
        internal LargeViewModel(EventAggregator eventAggregator, Instrument instrument, Core core, StepStatusViewModel statusViewModel, bool isDiagnosticLeakCheckEnabled)
        {
            IsBusyViewModel = new IsFPBusyViewModel(eventAggregator, core.DeviceName);
            var tileItemTabItems = TileItemTabItemsFactory.Create(eventAggregator, instrument, core, statusViewModel);
            TileItemTabControlViewModel = new TileItemTabControlViewModel(tileItemTabItems, isDiagnosticLeakCheckEnabled);
            LeftNavTileMenuViewModel = new LeftNavTileMenuViewModel(eventAggregator, core.FPDevice, tileItemTabItems, TileItemTabControlViewModel);
        }

      public IsFPBusyViewModel IsBusyViewModel { get; private set; }

      public LeftNavTileMenuViewModel LeftNavTileMenuViewModel { get; private set; }

      public TileItemTabControlViewModel TileItemTabControlViewModel { get; private set; }
   }
}
