/*
 * Builds one device's tile from its instrument, core and communication view model. The internal
 * constructor creates a single step-status view model for the instrument's device id, wrapping a
 * pressure view model for the same id. It then hands that status to the factory, so the large,
 * normal and small views it returns all report the same step status. The parameterless constructor
 * leaves every property null.
 */
namespace SyreTro.Modules.TileItem.ViewModels
{
    using SyreTro.Infrastructure.Models.Core;
    using SyreTro.Infrastructure.Models.Instruments;
    using SyreTro.Infrastructure.ViewModels;
    using SyreTro.Modules.TileItem.Models;
    using WelvoVel.Modules.Pressure.ViewModels;
    using WelvoVel.Modules.StepStatus.ViewModels;
    using Belrador.MVVM.ViewModels.Base;
    using Prism.Events;

    /// <summary>
    /// One device's tile: its communication state, the step status shared by its processes and
    /// the large, normal and small views of it.
    /// </summary>
    public class TileItemViewModel : BelradorViewModelBase
    {
        public TileItemViewModel()
        {
            if (IsDesignTime) return;
        }

        internal TileItemViewModel(EventAggregator eventAggregator, Instrument instrument, Core core, CommunicationViewModel communicationViewModel, bool isDiagnosticLeakCheckEnabled)
        {
            CommunicationViewModel = communicationViewModel;
            // This must be assigned before the factory call below, which receives
            // StepStatusViewModel; if the order were swapped, the factory would get null.
            StepStatusViewModel = new StepStatusViewModel(eventAggregator, instrument.DeviceId, new FPPressureViewModel(eventAggregator, instrument.DeviceId));
            // isDiagnosticLeakCheckEnabled is only passed on here; which views result from it is
            // decided by the factory.
            var stateViewModels = TileItemStateViewModelsFactory.Create(eventAggregator, instrument, core, StepStatusViewModel, isDiagnosticLeakCheckEnabled);
            LargeViewModel = stateViewModels.LargeViewModel;
            NormalViewModel = stateViewModels.NormalViewModel;
            SmallViewModel = stateViewModels.SmallViewModel;
        }

        public CommunicationViewModel CommunicationViewModel { get; private set; }

        public LargeViewModel LargeViewModel { get; private set; }

        public NormalViewModel NormalViewModel { get; private set; }

        public SmallViewModel SmallViewModel { get; private set; }

        public StepStatusViewModel StepStatusViewModel { get; private set; }
    }
}
