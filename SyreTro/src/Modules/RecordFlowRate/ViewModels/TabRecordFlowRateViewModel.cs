/*
 * Tab-level view model for recording a flow rate. It passes the step status view model to
 * StepStatusViewModelBase and wraps the process in a new RecordFlowRateViewModel. The
 * parameterless constructor builds nothing, so RecordFlowRateViewModel stays null.
 */
using SyreTro.Infrastructure.ViewModels;
using SyreTro.Modules.RecordFlowRate.Process;
using WelvoVel.Modules.StepStatus.ViewModels;
using Prism.Events;

namespace SyreTro.Modules.RecordFlowRate.ViewModels
{
    public class TabRecordFlowRateViewModel : StepStatusViewModelBase
    {
        public TabRecordFlowRateViewModel()
        {
            if ( IsDesignTime ) return;
        }
        internal TabRecordFlowRateViewModel( RecordFlowRateProcess process, 
                                             StepStatusViewModel statusViewModel ) : base( statusViewModel )
        {
            RecordFlowRateViewModel = new RecordFlowRateViewModel( process );
        }

        public RecordFlowRateViewModel RecordFlowRateViewModel { get; private set; }
    }
}
