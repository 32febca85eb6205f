/*
 * Exposes one recording process to the view through two interfaces: its commands and its
 * observable properties.
 */
using System.Windows;
using Belrador.MVVM.ViewModels.Base;
using SyreTro.Infrastructure.Models.Core.Base;
using SyreTro.Infrastructure.ViewModels;
using SyreTro.Modules.FlowProfile.Process;
using Belrador.MVVM.Process.Commands;
using WelvoVel.Modules.StepStatus.ViewModels;

namespace SyreTro.Modules.FlowProfile.ViewModels
{
    public class RecordFlowProfileViewModel : BelradorViewModelBase
    {
        public RecordFlowProfileViewModel()
        {
            if(IsDesignTime)
            {}
        }

        internal RecordFlowProfileViewModel(RecordFlowProfileProcess flowProfileProcess)
        {
            // The same process object fills both properties, so commands and state always refer to
            // one instance.
            Commands = flowProfileProcess;
            Properties = flowProfileProcess;
        }

        public IProcessCommands Commands { get; private set; }

        public IRecordFlowProfileProcess Properties { get; private set; }
    }
}
