/*
 * Describes one FP slot's left navigation tile menu. It has a command view model for each process,
 * the device it belongs to and the tile's tab selection state.
 */
using SyreTro.Modules.LeftNavMenu.ViewModels;
using SyreTro.Modules.TileItem.ViewModels;
using SyreTro.OptionCollections.FPDeviceCollection.Enum;

namespace SyreTro.Modules.LeftNavMenu.Models
{
    public interface ILeftNavTileMenu
    {
        ProcessCommandsViewModel ChameleonProcessCommands { get; }
        ProcessCommandsViewModel CS1200CalibrationProcessCommands { get; }
        ProcessCommandsViewModel DiagnosticLeakCheckProcessCommands { get; }
        /// <summary>
        /// Tells which slot this menu belongs to; the enum also allows None.
        /// </summary>
        FPDevices FPDevice { get; }
        ProcessCommandsViewModel LeakCheckProcessCommands { get; }
        ProcessCommandsViewModel RecordFlowProfileProcessCommands { get; }
        ProcessCommandsViewModel RecordFlowRateProcessCommands { get; }
        /// <summary>
        /// Tab selection flags let the menu follow which process tab is active on the tile.
        /// </summary>
        ITileItemTabSelected TileItemTabSelected { get; }
        ProcessCommandsViewModel ValveCheckProcessCommands { get; }
    }
}
