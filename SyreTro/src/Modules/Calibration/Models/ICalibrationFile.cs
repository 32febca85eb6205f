/*
 * Holds readable and writable integer gain and zero values for each of the four FP slots, eight
 * values in all.
 */
namespace SyreTro.Modules.Calibration.Models
{
    interface ICalibrationFile
    {
        int GainFP1 { get; set; }
        int GainFP2 { get; set; }
        int GainFP3 { get; set; }
        int GainFP4 { get; set; }

        int ZeroFP1 { get; set; }
        int ZeroFP2 { get; set; }
        int ZeroFP3 { get; set; }
        int ZeroFP4 { get; set; }
    }
}
