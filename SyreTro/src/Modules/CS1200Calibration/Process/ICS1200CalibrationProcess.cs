/*
 * Exposes the attached restrictor type, readable and writable, for a calibration process.
 */
using WelvoVel.Enums;

namespace SyreTro.Modules.CS1200Calibration.Process
{
    public interface ICS1200CalibrationProcess
    {
        RestrictorTypes AttachedRestrictor { get; set; }
    }
}
