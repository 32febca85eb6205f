/*
 * Exposes a single read-only integer calibration identifier.
 */
using System.Data.Entity;
using System.Security;
using System.Security.Principal;
 
namespace SyreTro.Infrastructure.Models.Core {
    public interface ICalibrationId
    {
        int CalibrationId { get; }
    }
}
