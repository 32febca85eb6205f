/*
 * Exposes read-only application settings: communication interval, default MQT, stability counts,
 * sample precision, leak-check flow rates and limits, and flags for logging and fittings.
 */
using WelvoVel.Enums;
using System.Runtime.CompilerServices;

namespace SyreTro.Modules.Configuration.Models
{
    public interface IConfiguration
    {
        /// <summary>
        /// The name gives this interval in milliseconds.
        /// </summary>
        int CommunicationIntervalMS { get; }
        MQTTypes DefaultMQTSetting { get; }
        double ExpectedRateOfChange { get; }
        double LeakCheckSampleIntervalPrecision { get; }
        bool IsDiagnosticLeakCheckEnabled { get; }
        bool IsExtraFittingUsed { get; }
        bool EnableCalibrationLog { get; }
        /// <summary>
        /// This count and MaxStabilityCount are bytes, so each one can only range from 0 to 255.
        /// </summary>
        byte LeakCheckMaxStabilityCount { get; }
        double LeakCheckSeedFlowRate { get; }
        double LeakCheckTargetFlowRate { get; }
        double MaxAllowedLeakRate { get; }
        byte MaxStabilityCount { get; }
        double SampleIntervalPrecision { get; }
    } 
}
