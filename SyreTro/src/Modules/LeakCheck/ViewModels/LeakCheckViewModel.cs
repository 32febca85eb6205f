/*
 * Exposes one LeakCheckProcess to the view twice: as IProcessCommands for the run controls and as
 * ILeakCheckProcess for the settings. The parameterless constructor leaves both properties null.
 */
using SyreTro.Modules.LeakCheck.Process;
using Belrador.MVVM.Process.Commands;
using Belrador.MVVM.ViewModels.Base;

namespace SyreTro.Modules.LeakCheck.ViewModels
{
    public class LeakCheckViewModel : BelradorViewModelBase
    {
        public LeakCheckViewModel()
        {
            if ( IsDesignTime ) return;
        }
        internal LeakCheckViewModel( LeakCheckProcess leakCheckProcess )
        {
            Commands   = leakCheckProcess;
            Properties = leakCheckProcess;
        }

        public IProcessCommands Commands { get; private set; }
        public ILeakCheckProcess Properties { get; private set; }
    }
}
