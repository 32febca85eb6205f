/*
 * Holds one tile's tab view models plus the core's calibration identity, filled by
 * TileItemTabItemsFactory and read by the process commands, the tab control and the left
 * navigation menu. The properties are plain auto-properties, so they raise no change notifications
 * despite the BindableBase base.
 */
namespace SyreTro.Modules.TileItem.Models
{
    using Belrador.MVVM.Commands;
    using SyreTro.Modules.Chameleon.ViewModels;
    using SyreTro.Modules.ClassifyRestrictor.ViewModels;
    using SyreTro.Modules.CS1200Calibration.ViewModels;
    using SyreTro.Infrastructure.Models.Core;
    using SyreTro.Modules.DiagnosticLeakCheck.ViewModels;
    using SyreTro.Modules.Diagnostics.ViewModels;
    using SyreTro.Modules.LeakCheck.ViewModels;
    using SyreTro.Modules.FlowProfile.ViewModels;
    using SyreTro.Modules.RecordFlowRate.ViewModels;
    using SyreTro.Modules.ValveCheck.ViewModels;
    using Prism.Mvvm;

   public class TileItemTabItems : BindableBase, ITileItemTabItems
	{
      /// <summary>
      /// Set to the Core instance itself, seen through its ICalibrationId interface.
      /// </summary>
      public ICalibrationId CoreCalibrationId { get; set; }

      public TabChameleonViewModel TabChameleonViewModel { get; set; }

      public TabClassifyRestrictorViewModel TabClassifyRestrictorViewModel { get; set; }

      public TabCS1200CalibrationViewModel TabCS1200CalibrationViewModel { get; set; }

      public TabDiagnosticLeakCheckViewModel TabDiagnosticLeakCheckViewModel { get; set; }

      public TabDiagnosticsViewModel TabDiagnosticsViewModel { get; set; }

      public TabLeakCheckViewModel TabLeakCheckViewModel { get; set; }

      public TabRecordFlowProfileViewModel TabRecordFlowProfileViewModel { get; set; }

      public TabRecordFlowRateViewModel TabRecordFlowRateViewModel { get; set; }

      public TabValveCheckViewModel TabValveCheckViewModel { get; set; }
   }
}
