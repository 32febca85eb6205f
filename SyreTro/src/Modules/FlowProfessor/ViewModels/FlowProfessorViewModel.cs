/*
 * Represents one flow professor instrument. The internal constructor builds a communication view
 * model, an instrument and a core from the parameters, and hands that core to the calibration and
 * tile view models so they share it. Refresh forwards to the core.
 */
using System.Windows;
using Belrador.MVVM.Models;
using Belrador.MVVM.ViewModels.Base;
using SyreTro.Infrastructure.Models.Containers;
using SyreTro.Infrastructure.Models.Core;
using SyreTro.Infrastructure.Models.Core.Base;
using SyreTro.Infrastructure.Models.Instruments;
using SyreTro.Infrastructure.ViewModels;
using SyreTro.Modules.Calibration.ViewModels;
using SyreTro.Modules.LeftNavMenu.ViewModels;
using SyreTro.Modules.TileItem.ViewModels;
using SyreTro.OptionCollections.FPDeviceCollection.Enum;
using WelvoVel.Modules.RX63N;
using WelvoVel.Enums;

namespace SyreTro.Modules.FlowProfessor.ViewModels
{
    public class FlowProfessorViewModel : BelradorViewModelBase, IRefreshable
    {
        /// <summary>
        /// The parameterless constructor sets no properties, so all of them remain null.
        /// </summary>
        public FlowProfessorViewModel()
        {
            if(IsDesignTime)
            {}
        }

        internal FlowProfessorViewModel(InstrumentParameters parameters)
        {
            // The communication view model is keyed by the device id and is passed only to the
            // tile.
            var communicationViewModel = new CommunicationViewModel(parameters.EventAggregator, parameters.FPDevice.GetDeviceId());

            Instrument instrument = InstrumentFactory.Create(parameters);
            // The core must exist before the calibration and tile view models, which both take it.
            Core = CoreFactory.Create(parameters.EventAggregator, instrument, parameters.Configuration);

            CalibrationViewModel = new CalibrationViewModel(parameters.EventAggregator, Core);
            TileItemViewModel = new TileItemViewModel(parameters.EventAggregator, instrument, Core, communicationViewModel, parameters.IsDiagnosticLeakCheckEnabled);
        }

        public CalibrationViewModel CalibrationViewModel { get; private set; }

        public LeftNavTileMenuViewModel LeftNavTileMenuViewModel
        {
            get
            {
                // Read through the tile's large view model on each access rather than stored.
                return TileItemViewModel.LargeViewModel.LeftNavTileMenuViewModel;
            }
        }

        public TileItemViewModel TileItemViewModel { get; private set; }

        internal Core Core { get; private set; }

        public void Refresh()
        {
            Core.Refresh();
        }
    }
}
