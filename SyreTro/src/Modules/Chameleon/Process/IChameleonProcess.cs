/*
 * Holds the settings a chameleon process reads and writes: ballast types, MQT configuration,
 * target flow rate and a total volume override.
 */
using WelvoVel.Enums;

namespace SyreTro.Modules.Chameleon.Process
{
    public interface IChameleonProcess
    {
        BallastTypes AttachedBallast { get; set; }
        MQTTypes MQTConfiguration { get; set; }
        BallastTypes RequiredBallast { get; set; }
        /// <summary>
        /// Visibility is get-only, while enablement can be set, so callers cannot force the
        /// override to show.
        /// </summary>
        bool IsVolumeOverrideVisible { get; }
        bool IsVolumeOverrideEnabled { get; set; }
        double TargetFlowRate { get; set; }
        double TotalVolumeOverride { get; set; }
    }
}
