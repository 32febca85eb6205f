/*
 * Holds the timing and serial number settings for a diagnostic leak check, all readable and
 * writable.
 */
namespace SyreTro.Modules.DiagnosticLeakCheck.Process
{
    public interface IDiagnosticLeakCheckProcess
    {
        double MeasureDurationMinutes { get; set; }
        double RecordingIntervalMinutes { get; set; }
        string SerialNumber { get; set; }
    }
}
