/*
 * Holds the settings for a leak check: flow controller, attached ballast, restrictor, a
 * CS1200-only flag and the maximum leak rate.
 */
using WelvoVel.Enums;
using System.Windows;
using SyreTro.Modules.Chameleon.Models;

namespace SyreTro.Modules.LeakCheck.Process
{
    public interface ILeakCheckProcess
    {
        /// <summary>
        /// Here the serial number is get-only, but the flow profile interface lets callers set it.
        /// </summary>
        string CS1200SerialNumber { get; }
        ManifoldVolume FlowController { get; set; }
        BallastTypes AttachedBallast { get; set; }
        RestrictorTypes Restrictor { get; set; }
        bool IsCS1200Only { get; set; }
        double MaxLeakRate { get; set; }
    }
}
