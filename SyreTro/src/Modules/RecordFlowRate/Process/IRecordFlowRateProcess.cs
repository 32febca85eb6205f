/*
 * Holds the settings for a flow rate recording: flow controller, ballasts, MQT configuration,
 * target flow rate, auto-range mode and a total volume override.
 */
using WelvoVel.Enums;
using System.Windows;
using SyreTro.Modules.Chameleon.Models;

namespace SyreTro.Modules.RecordFlowRate.Process
{
    public interface IRecordFlowRateProcess
    {
        ManifoldVolume FlowController { get; set; }
        BallastTypes AttachedBallast { get; set; }
        MQTTypes MQTConfiguration { get; set; }
        /// <summary>
        /// RequiredBallast, IsAttachedBallastIncorrect and IsVolumeOverrideVisible are get-only, so
        /// callers can only read them.
        /// </summary>
        BallastTypes RequiredBallast { get; }

        bool IsAttachedBallastIncorrect { get; }
        double TargetFlowRate { get; set; }
        bool IsAutoRangeMode { get; set; }
        bool IsVolumeOverrideVisible { get; }
        bool IsVolumeOverrideEnabled { get; set; }
        double TotalVolumeOverride { get; set; }
    }
}
