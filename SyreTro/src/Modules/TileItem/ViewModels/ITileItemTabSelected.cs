/*
 * Exposes read-only flags that tell which process tab of a tile is selected, one flag for each of
 * nine tabs.
 */
namespace SyreTro.Modules.TileItem.ViewModels
{
    public interface ITileItemTabSelected
    {
        bool IsCalibrationSelected { get; }
        bool IsClassifySelected { get; }
        bool IsChameleonSelected { get; }
        bool IsDiagnosticsSelected { get; }
        bool IsFlowProfileSelected { get; }
        bool IsFlowRateSelected { get; }
        bool IsLeakCheckSelected { get; }
        bool IsDiagnosticLeakCheckSelected { get; }
        bool IsValveLeakCheckSelected { get; }
 
    }
}
