/*
 * Top-level view model for a step status view: it creates the step view model and the
 * pressure-and-flow view model for the same device id and passes the caller's IStepPressure
 * through unchanged. The parameterless constructor builds both children without an aggregator.
 */
using WelvoVel.Modules.StepStatus.Models;
using Prism.Events;
using Belrador.MVVM.ViewModels.Base;

namespace WelvoVel.Modules.StepStatus.ViewModels
{
    public sealed class StepStatusViewModel : BelradorViewModelBase
    {
        public StepStatusViewModel()
            : base(eventAggregator: null)
        {
            StepViewModel = new StepViewModel();
            StepPressureFlowViewModel = new StepPressureFlowViewModel();
        }

        public StepStatusViewModel(EventAggregator eventAggregator, byte deviceId, IStepPressure fpPressureViewModel)
            : base(eventAggregator)
        {
            StepViewModel = new StepViewModel(eventAggregator, deviceId);
            StepPressureFlowViewModel = new StepPressureFlowViewModel(eventAggregator, deviceId, fpPressureViewModel);
        }

        #region Properties

        public StepPressureFlowViewModel StepPressureFlowViewModel { get; private set; }

        public StepViewModel StepViewModel { get; private set; }

        #endregion Properties
    }
}
