/*
 * Settable holder for the command sets behind the left navigation tiles: one IProcessCommands per
 * process, plus LoadMethodCommand as a BelradorCommand. Nothing is assigned here; whoever builds
 * the menu sets each property, and any left unset stays null.
 */
using Belrador.MVVM.Commands;
using Belrador.MVVM.Process.Commands;

namespace SyreTro.Modules.LeftNavMenu.Models
{
    public class LeftNavTileMenuCommands : ILeftNavTileMenuCommands
    {
        public IProcessCommands  ChameleonCommands              { get; set; }
        public IProcessCommands  ClassifyRestrictorCommands     { get; set; }
        public IProcessCommands  CS1200CalibrationCommands      { get; set; }
        public IProcessCommands  DiagnosticLeakCheckCommands    { get; set; }
        public IProcessCommands  LeakCheckCommands              { get; set; }
        public BelradorCommand     LoadMethodCommand              { get; set; }
        public IProcessCommands  RecordFlowProfileCommands      { get; set; }
        public IProcessCommands  RecordFlowRateCommands         { get; set; }
        public IProcessCommands  ValveCheckCommands             { get; set; }
    }
}
