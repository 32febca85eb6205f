/*
 * Builds the process command view models shown in one device's tile menu. The constructor derives
 * a byte device id from the device, wraps the tab items in a TileItemProcessCommands helper, and
 * creates one ProcessCommandsViewModel per process, eight in all. Each receives the same event
 * aggregator and device id. Only the CS1200 calibration entry is given a load-method command and a
 * true flag; the other seven get null and false.
 */
using System.Windows;

using Prism.Events;

using SyreTro.Infrastructure.Models.Containers;
using SyreTro.Modules.LeftNavMenu.Models;
using SyreTro.Modules.TileItem.Models;
using SyreTro.Modules.TileItem.ViewModels;
using SyreTro.Modules.TopNavMenu.ViewModels;
using SyreTro.OptionCollections.FPDeviceCollection.Enum;

using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;

namespace SyreTro.Modules.LeftNavMenu.ViewModels {
    /// <summary>
    /// LeftNavTileMenuViewModel class.
    /// </summary>
    public class LeftNavTileMenuViewModel : BelradorViewModelBase, ILeftNavTileMenu {

        /// <summary>
        /// CTOR.
        /// </summary>
        public LeftNavTileMenuViewModel() {
        }

        /// <summary>
        /// CTOR.
        /// </summary>
        internal LeftNavTileMenuViewModel(EventAggregator eventAggregator, FPDevices fpDevice, ITileItemTabItems tileItemTabItems, ITileItemTabSelected tileItemTabSelected) {
            // The helper is local: only the command sets it produces are kept, through the view
            // models built below.
            TileItemProcessCommands tileItemProcessCommands = new TileItemProcessCommands(tileItemTabItems);

            this.FPDevice = fpDevice;
            // Computed once from FPDevice, which is never reassigned, and passed unchanged to all
            // eight view models.
            byte deviceId = this.FPDevice.GetDeviceId();

            // Stored only so it can be exposed; this class does not read it.
            this.TileItemTabSelected = tileItemTabSelected;

            // Argument order is event aggregator, device id, process commands, optional
            // load-method command, flag; the seven lines below keep that order with null and false
            // in the last two slots.
            this.CS1200CalibrationProcessCommands   = new ProcessCommandsViewModel(eventAggregator, deviceId, tileItemProcessCommands.CS1200CalibrationCommands, tileItemProcessCommands.LoadMethodCommand, true);
            this.LeakCheckProcessCommands           = new ProcessCommandsViewModel(eventAggregator, deviceId, tileItemProcessCommands.LeakCheckCommands, null, false);
            this.RecordFlowRateProcessCommands      = new ProcessCommandsViewModel(eventAggregator, deviceId, tileItemProcessCommands.RecordFlowRateCommands, null, false);
            this.RecordFlowProfileProcessCommands   = new ProcessCommandsViewModel(eventAggregator, deviceId, tileItemProcessCommands.RecordFlowProfileCommands, null, false);
            this.ClassifyRestrictorProcessCommands  = new ProcessCommandsViewModel(eventAggregator, deviceId, tileItemProcessCommands.ClassifyRestrictorCommands, null, false);
            this.ChameleonProcessCommands           = new ProcessCommandsViewModel(eventAggregator, deviceId, tileItemProcessCommands.ChameleonCommands, null, false);
            this.ValveCheckProcessCommands          = new ProcessCommandsViewModel(eventAggregator, deviceId, tileItemProcessCommands.ValveCheckCommands, null, false);
            this.DiagnosticLeakCheckProcessCommands = new ProcessCommandsViewModel(eventAggregator, deviceId, tileItemProcessCommands.DiagnosticLeakCheckCommands, null, false);
        }

        #region PROPERTIES

        /// <summary>
        /// ChameleonProcessCommands property.
        /// </summary>
        public ProcessCommandsViewModel ChameleonProcessCommands { get; private set; }

        /// <summary>
        /// ClassifyRestrictorProcessCommands property.
        /// </summary>
        public ProcessCommandsViewModel ClassifyRestrictorProcessCommands { get; private set; }

        /// <summary>
        /// CS1200CalibrationProcessCommands property.
        /// </summary>
        public ProcessCommandsViewModel CS1200CalibrationProcessCommands { get; private set; }

        /// <summary>
        /// DiagnosticLeakCheckProcessCommands property.
        /// </summary>
        public ProcessCommandsViewModel DiagnosticLeakCheckProcessCommands { get; private set; }

        /// <summary>
        /// FPDevice property.
        /// </summary>
        public FPDevices FPDevice { get; private set; }

        /// <summary>
        /// LeakCheckProcessCommands property.
        /// </summary>
        public ProcessCommandsViewModel LeakCheckProcessCommands { get; private set; }

        /// <summary>
        /// RecordFlowProfileProcessCommands property.
        /// </summary>
        public ProcessCommandsViewModel RecordFlowProfileProcessCommands { get; private set; }

        /// <summary>
        /// RecordFlowRateProcessCommands property.
        /// </summary>
        public ProcessCommandsViewModel RecordFlowRateProcessCommands { get; private set; }

        /// <summary>
        /// TileItemTabSelected property.
        /// </summary>
        public ITileItemTabSelected TileItemTabSelected { get; private set; }

        /// <summary>
        /// ValveCheckProcessCommands property.
        /// </summary>
        public ProcessCommandsViewModel ValveCheckProcessCommands { get; private set; }

        #endregion // PROPERTIES
    }
}
