/*
 * Tab-level wrapper that pairs a step status view model with a recording view model built from the
 * given process.
 */
using Belrador.MVVM.ViewModels.Base;
using Belrador.MVVM.Process.Commands;
using SyreTro.Infrastructure.Models.Containers;
using SyreTro.Infrastructure.ViewModels;
using SyreTro.Modules.FlowProfile.Process;
using WelvoVel.Modules.StepStatus.ViewModels;

namespace SyreTro.Modules.FlowProfile.ViewModels
{
    public class TabRecordFlowProfileViewModel : StepStatusViewModelBase
    {
        public TabRecordFlowProfileViewModel()
        {
            // The design-time constructor leaves RecordFlowProfileViewModel null.
            if(IsDesignTime)
            {}
        }

        /// <summary>
        /// The status view model goes to the StepStatusViewModelBase, while the process is wrapped
        /// in a new RecordFlowProfileViewModel.
        /// </summary>
        internal TabRecordFlowProfileViewModel(RecordFlowProfileProcess process, StepStatusViewModel statusViewModel) : base(statusViewModel)
        {
            RecordFlowProfileViewModel = new RecordFlowProfileViewModel(process);
        }

        public RecordFlowProfileViewModel RecordFlowProfileViewModel { get; private set; }
    }
}
