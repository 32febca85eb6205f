/*
 * Gives the leak check view two bindable views of one process object: its commands through
 * Commands and its leak check properties through Properties.
 */
using SyreTro.Modules.DiagnosticLeakCheck.Process;
using Belrador.MVVM.Process.Commands;
using Belrador.MVVM.ViewModels.Base;

namespace SyreTro.Modules.DiagnosticLeakCheck.ViewModels
{
    public class DiagnosticLeakCheckViewModel : BelradorViewModelBase
    {
        #region Constructors

        public DiagnosticLeakCheckViewModel() : base()
        {
            if (IsDesignTime)
            { }
        }

        /// <summary>
        /// Both properties point at the same process instance; the parameterless constructor leaves
        /// them null.
        /// </summary>
        internal DiagnosticLeakCheckViewModel(SyreTro.Modules.DiagnosticLeakCheck.Process.DiagnosticLeakCheckProcess process) : this()
        {
            Commands = process;
            Properties = process;
        }

        #endregion Constructors
        
        #region Properties

        public IProcessCommands Commands { get; private set; }
        public IDiagnosticLeakCheckProcess Properties { get; private set; }

        #endregion Properties
    }
}
