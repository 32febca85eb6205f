/*
 * Creates one tile's tab view models, pairing each process tab with its matching process from core
 * and the shared step status view model, so every process tab reports into the same status
 * display. The diagnostics tab instead gets the event aggregator and the instrument.
 */
namespace SyreTro.Modules.TileItem.Models
{
	using SyreTro.Infrastructure.Models.Core;
	using SyreTro.Infrastructure.Models.Instruments;
	using SyreTro.Modules.Chameleon.ViewModels;
	using SyreTro.Modules.ClassifyRestrictor.ViewModels;
	using SyreTro.Modules.CS1200Calibration.ViewModels;
	using SyreTro.Modules.DiagnosticLeakCheck.ViewModels;
	using SyreTro.Modules.Diagnostics.ViewModels;
	using SyreTro.Modules.LeakCheck.ViewModels;
	using SyreTro.Modules.FlowProfile.ViewModels;
	using SyreTro.Modules.RecordFlowRate.ViewModels;
	using SyreTro.Modules.ValveCheck.ViewModels;
	using WelvoVel.Modules.StepStatus.ViewModels;
    using Prism.Events;

    internal static class TileItemTabItemsFactory
	{
        /// <summary>
        /// Each call builds new view models, so parts that must act on the same tabs need one
        /// shared result, as LargeViewModel passes a single set to both the tab control and the
        /// menu.
        /// </summary>
        internal static ITileItemTabItems Create(EventAggregator eventAggregator, Instrument instrument, Core core, StepStatusViewModel statusViewModel)
        {
            return new TileItemTabItems
            {
                TabCS1200CalibrationViewModel = new TabCS1200CalibrationViewModel(core.CS1200CalibrationProcess, statusViewModel),
                TabLeakCheckViewModel = new TabLeakCheckViewModel(core.LeakCheckProcess, statusViewModel),
                TabRecordFlowRateViewModel = new TabRecordFlowRateViewModel(core.RecordFlowRateProcess, statusViewModel),
                TabRecordFlowProfileViewModel = new TabRecordFlowProfileViewModel(core.RecordFlowProfileProcess, statusViewModel),
                TabClassifyRestrictorViewModel = new TabClassifyRestrictorViewModel(core.ClassifyRestrictorProcess, statusViewModel),
                TabChameleonViewModel = new TabChameleonViewModel(core.ChameleonProcess, statusViewModel),
                TabValveCheckViewModel = new TabValveCheckViewModel(core.ValveCheckProcess, statusViewModel),
                TabDiagnosticLeakCheckViewModel = new TabDiagnosticLeakCheckViewModel(core.DiagnosticLeakCheckProcess, statusViewModel),
                TabDiagnosticsViewModel = new TabDiagnosticsViewModel(eventAggregator, instrument),
                CoreCalibrationId = core
            };
        }
	}
}
