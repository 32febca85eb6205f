/*
 * Gathers the process command sets for each tile process, such as classification, calibration,
 * chameleon, leak checks, flow profile, flow rate and valve check.
 */
using Belrador.MVVM.Commands;
using Belrador.MVVM.Process.Commands;

namespace SyreTro.Modules.LeftNavMenu.Models
{
    public interface ILeftNavTileMenuCommands
    {
        IProcessCommands ClassifyRestrictorCommands { get; }
        IProcessCommands CS1200CalibrationCommands { get; }
        IProcessCommands ChameleonCommands { get; }
        IProcessCommands LeakCheckCommands { get; }
        /// <summary>
        /// Unlike its neighbours, this is a single command, not a full process command set.
        /// </summary>
        BelradorCommand LoadMethodCommand { get; }
        IProcessCommands RecordFlowProfileCommands { get; }
        IProcessCommands RecordFlowRateCommands { get; }
        IProcessCommands ValveCheckCommands { get; }
        IProcessCommands DiagnosticLeakCheckCommands {get;}

    }
}
