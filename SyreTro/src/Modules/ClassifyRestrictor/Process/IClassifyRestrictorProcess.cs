/*
 * Holds the settings for a restrictor classification process: the ballast, the flow controller,
 * the MQT configuration, the restrictor type and auto-range mode.
 */
using WelvoVel.Enums;
using System.Windows;
using System.Windows.Threading;
using WelvoVel.Modules.StepStatus.ViewModels;
using SyreTro.Modules.Chameleon.Models;

namespace SyreTro.Modules.ClassifyRestrictor.Process
{
    public interface IClassifyRestrictorProcess
    {
        BallastTypes AttachedBallast { get; set; }
        ManifoldVolume FlowController { get; set; }
        /// <summary>
        /// This flag and RequiredBallast are get-only, so callers can only read them through this
        /// interface.
        /// </summary>
        bool IsAttachedBallastIncorrect { get; }
        bool IsAutoRangeMode { get; set; }
        MQTTypes MQTConfiguration { get; set; }
        BallastTypes RequiredBallast { get; }
        RestrictorTypes Restrictor { get; set; }
    }
}
