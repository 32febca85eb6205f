/*
 * Gives read-only access to four calibration view models, one for each slot from FP1 to FP4.
 */
using SyreTro.Modules.Calibration.ViewModels;

namespace SyreTro.Infrastructure.Models.Containers
{
    interface ICalibrationItems
    {
        CalibrationViewModel CalibrationFP1 { get; }
        CalibrationViewModel CalibrationFP2 { get; }
        CalibrationViewModel CalibrationFP3 { get; }
        CalibrationViewModel CalibrationFP4 { get; }
    }
}
