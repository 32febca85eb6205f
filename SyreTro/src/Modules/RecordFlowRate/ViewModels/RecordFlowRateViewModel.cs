/*
 * Exposes one RecordFlowRateProcess to the view twice: as IProcessCommands for the run controls
 * and as IRecordFlowRateProcess for the settings. The parameterless constructor leaves both
 * properties null.
 */
using SyreTro.Modules.RecordFlowRate.Process;
using Belrador.MVVM.Process.Commands;
using Belrador.MVVM.ViewModels.Base;

namespace SyreTro.Modules.RecordFlowRate.ViewModels
{
    public class RecordFlowRateViewModel : BelradorViewModelBase
    {
        public RecordFlowRateViewModel()
        {
            if ( IsDesignTime ) return;
        }
        internal RecordFlowRateViewModel( RecordFlowRateProcess recordFlowRateProcess )
        {
            Commands   = recordFlowRateProcess;
            Properties = recordFlowRateProcess;
        }

        public IProcessCommands Commands { get; private set; }
        public IRecordFlowRateProcess Properties { get; private set; }
    }
}
