/*
 * Groups the flow-rate, target-flow-rate and pressure view models for one step display. With an
 * aggregator it creates the two flow view models itself for the given device id, but takes the
 * pressure object from the caller as any IStepPressure, so one pressure view model can be shared
 * with other views. The parameterless constructor builds all three with no aggregator.
 */
using Belrador.MVVM.ViewModels.Base;
using WelvoVel.Modules.FlowRate.ViewModels;
using WelvoVel.Modules.Pressure.ViewModels;
using WelvoVel.Modules.StepStatus.Models;
using Prism.Events;

namespace WelvoVel.Modules.StepStatus.ViewModels
{
    public sealed class StepPressureFlowViewModel : BelradorViewModelBase
    {
        #region Constructors

        public StepPressureFlowViewModel()
            : base(eventAggregator: null)
        {
            FlowRateViewModel = new FlowRateViewModel();
            TargetFlowRateViewModel = new TargetFlowRateViewModel();
            FPPressure = new FPPressureViewModel();
        }

        public StepPressureFlowViewModel(EventAggregator eventAggregator, byte deviceId, IStepPressure stepPressure)
            : base(eventAggregator)
        {
            FlowRateViewModel = new FlowRateViewModel(eventAggregator, deviceId);
            TargetFlowRateViewModel = new TargetFlowRateViewModel(eventAggregator, deviceId);
            FPPressure = stepPressure;
        }

        #endregion Constructors

        #region Properties

        public FlowRateViewModel FlowRateViewModel { get; private set; }

        public IStepPressure FPPressure { get; private set; }

        public TargetFlowRateViewModel TargetFlowRateViewModel { get; private set; }

        #endregion Properties
    }
}
