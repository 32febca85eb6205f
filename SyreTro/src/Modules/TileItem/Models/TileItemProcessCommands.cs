/*
 * Collects the process commands from each tab's inner view model so the left navigation menu
 * invokes the same command instances the tabs use. The constructor reads through every tab view
 * model except diagnostics, so all of those must be set before it runs.
 */
namespace SyreTro.Modules.TileItem.Models
{
    using Belrador.MVVM.Commands;
    using Belrador.MVVM.Process.Commands;
    using SyreTro.Modules.LeftNavMenu.Models;

    public class TileItemProcessCommands : ILeftNavTileMenuCommands
	{
        /// <summary>
        /// Each command is read once here; replacing a tab view model later does not change these
        /// references.
        /// </summary>
        internal TileItemProcessCommands(ITileItemTabItems tileItemTabItems)
        {
            CS1200CalibrationCommands = tileItemTabItems.TabCS1200CalibrationViewModel.CS1200CalibrationViewModel.Commands;
            LoadMethodCommand = tileItemTabItems.TabCS1200CalibrationViewModel.CS1200CalibrationViewModel.LoadMethodCommand;
            LeakCheckCommands = tileItemTabItems.TabLeakCheckViewModel.LeakCheckViewModel.Commands;
            ValveCheckCommands = tileItemTabItems.TabValveCheckViewModel.ValveCheckViewModel.Commands;
            RecordFlowRateCommands = tileItemTabItems.TabRecordFlowRateViewModel.RecordFlowRateViewModel.Commands;
            RecordFlowProfileCommands = tileItemTabItems.TabRecordFlowProfileViewModel.RecordFlowProfileViewModel.Commands;
            ClassifyRestrictorCommands = tileItemTabItems.TabClassifyRestrictorViewModel.ClassifyRestrictorViewModel.Commands;
            ChameleonCommands = tileItemTabItems.TabChameleonViewModel.ChameleonViewModel.Commands;
            DiagnosticLeakCheckCommands = tileItemTabItems.TabDiagnosticLeakCheckViewModel.DiagnosticLeakCheckViewModel.Commands;
        }

        public IProcessCommands ClassifyRestrictorCommands { get; private set; }

        public IProcessCommands CS1200CalibrationCommands { get; private set; }

        public IProcessCommands ChameleonCommands { get; private set; }

        public IProcessCommands LeakCheckCommands { get; private set; }

        /// <summary>
        /// Unlike the others, this is a single command taken from the calibration view model rather
        /// than a process command set.
        /// </summary>
        public BelradorCommand LoadMethodCommand { get; private set; }

        public IProcessCommands RecordFlowProfileCommands { get; private set; }

        public IProcessCommands RecordFlowRateCommands { get; private set; }

        public IProcessCommands ValveCheckCommands { get; private set; }

        public IProcessCommands DiagnosticLeakCheckCommands { get; private set; }
    }
}
