/*
 * Holds every setting a flow profile recording reads or writes. It brings together the ballast
 * types, the flow controller, serial number, target flow rate, MQT configuration, restrictor, stop
 * point and volume override.
 */
using WelvoVel.Enums;

namespace SyreTro.Modules.FlowProfile.Process
{
    public interface IRecordFlowProfileProcess
    {
        BallastTypes AttachedBallast { get; set; }
        BallastTypes RequiredBallast { get; set; }
        ManifoldVolume FlowController { get; set; }
        string CS1200SerialNumber { get; set; }
        double TargetFlowRate { get; set; }
        /// <summary>
        /// This flag and IsVolumeOverrideVisible are get-only, so callers cannot set them through
        /// this interface.
        /// </summary>
        bool IsAttachedBallastIncorrect { get; }
        bool IsAutoRangeMode { get; set; }
        MQTTypes MQTConfiguration { get; set; }
        /// <summary>
        /// The stop point is kept as a double in the unit its name gives.
        /// </summary>
        double RecordingStopPointInHg { get; set; }
        RestrictorTypes Restrictor { get; set; }
        bool IsVolumeOverrideVisible { get; }
        bool IsVolumeOverrideEnabled { get; set; }
        double TotalVolumeOverride { get; set; }
    }
}
