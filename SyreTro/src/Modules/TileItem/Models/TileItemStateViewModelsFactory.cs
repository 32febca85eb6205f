/*
 * Builds the three tile layout view models from one set of dependencies. Only the large one
 * receives the event aggregator, instrument, core and diagnostic leak check flag, while all three
 * share the same step status view model and so show the same status.
 */
namespace SyreTro.Modules.TileItem.Models
{
    using SyreTro.Infrastructure.Models.Core;
    using SyreTro.Infrastructure.Models.Instruments;
    using SyreTro.Modules.TileItem.ViewModels;
    using WelvoVel.Modules.StepStatus.ViewModels;
    using Prism.Events;

    internal static class TileItemStateViewModelsFactory
	{
        internal static ITileItemStateViewModels Create(EventAggregator eventAggregator, Instrument instrument, Core core, StepStatusViewModel statusViewModel, bool isDiagnosticLeakCheckEnabled)
        {
            return new TileItemStateViewModels
            {
                LargeViewModel = new LargeViewModel(eventAggregator, instrument, core, statusViewModel, isDiagnosticLeakCheckEnabled),
                NormalViewModel = new NormalViewModel(statusViewModel),
                SmallViewModel = new SmallViewModel(statusViewModel),
            };
        }
	}
}
