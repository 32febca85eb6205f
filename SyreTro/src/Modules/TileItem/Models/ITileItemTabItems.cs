/*
 * Groups everything one tile item needs for its process tabs. It holds the core calibration id and
 * one tab view model each for chameleon, classification, CS1200 calibration, diagnostic leak
 * check, diagnostics, leak check, flow profile, flow rate and valve check. All of them are
 * read-only, so the holder decides which instances the tile shows.
 */
using SyreTro.Infrastructure.Models.Core;
using SyreTro.Modules.Chameleon.ViewModels;
using SyreTro.Modules.ClassifyRestrictor.ViewModels;
using SyreTro.Modules.CS1200Calibration.ViewModels;
using SyreTro.Modules.DiagnosticLeakCheck.ViewModels;
using SyreTro.Modules.Diagnostics.ViewModels;
using SyreTro.Modules.LeakCheck.ViewModels;
using SyreTro.Modules.FlowProfile.ViewModels;
using SyreTro.Modules.RecordFlowRate.ViewModels;
using SyreTro.Modules.ValveCheck.ViewModels;

namespace SyreTro.Modules.TileItem.Models
{
    public interface ITileItemTabItems
    {
        /// <summary>
        /// The calibration id is given through its interface, not a concrete type.
        /// </summary>
        ICalibrationId CoreCalibrationId { get; }
        TabChameleonViewModel TabChameleonViewModel { get; }
        TabClassifyRestrictorViewModel TabClassifyRestrictorViewModel { get; }
        TabCS1200CalibrationViewModel TabCS1200CalibrationViewModel { get; }
        TabDiagnosticLeakCheckViewModel TabDiagnosticLeakCheckViewModel { get; }
        TabDiagnosticsViewModel TabDiagnosticsViewModel { get; }
        TabLeakCheckViewModel TabLeakCheckViewModel { get; }
        TabRecordFlowProfileViewModel TabRecordFlowProfileViewModel { get; }
        TabRecordFlowRateViewModel TabRecordFlowRateViewModel { get; }
        TabValveCheckViewModel TabValveCheckViewModel { get; }
    }
}
