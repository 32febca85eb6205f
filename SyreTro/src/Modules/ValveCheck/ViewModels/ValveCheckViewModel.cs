/*
 * Shows a ValveCheckProcess to the view only as IProcessCommands, so the view binds to its
 * commands. The parameterless constructor leaves Commands null.
 */
using SyreTro.Modules.ValveCheck.Process;
using Belrador.MVVM.Process.Commands;
using Belrador.MVVM.ViewModels.Base;

namespace SyreTro.Modules.ValveCheck.ViewModels
{
    public class ValveCheckViewModel : BelradorViewModelBase
    {
        public ValveCheckViewModel()
        {
            if ( IsDesignTime ) return;
        }

        internal ValveCheckViewModel( ValveCheckProcess process )
        {
            Commands = process;
        }

        public IProcessCommands Commands { get; private set; }
    }
}
