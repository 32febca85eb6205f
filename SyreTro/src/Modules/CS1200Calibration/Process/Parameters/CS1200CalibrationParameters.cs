/*
 * Carries the state shared by the calibration steps across attempts: the adjustment helper kept
 * for the run, the direction and step count passed from DetermineCS1200Adjustment to AdjustCS1200,
 * the running motor position, and the flow-by-position history.
 */
namespace SyreTro.Modules.CS1200Calibration.Process.Parameters
{
    #region Using Directives

    using SyreTro.Infrastructure.Models;
    using WelvoVel.Enums;
    using WelvoVel.Modules.CS1200Calibration.Adjustment;
    using System.Collections.Generic;
    #endregion Using Directives

    internal sealed class CS1200CalibrationParameters : ProcessParametersBase
    {
        #region Public Properties
        internal CS1200AdjustmentHelper CS1200AdjustmentHelper { get; set; }
        internal CS1200SpinDirections NextMoveDirection { get; set; }
        internal List<KeyValuePair<int, double>> OrderedFlowRateByStepPosition { get; set; }
        internal int RelativeStepPosition { get; set; }
        internal int StepsToMove { get; set; }
        #endregion Public Properties
    }
}
