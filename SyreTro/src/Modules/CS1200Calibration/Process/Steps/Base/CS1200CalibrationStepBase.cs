/*
 * Base for the calibration steps that share CS1200CalibrationParameters. It exposes the parameters
 * with their concrete type. It also keeps RelativeStepPosition in line with every motor move
 * before passing the move on to StepBase.
 */
namespace SyreTro.Modules.CS1200Calibration.Process.Steps.Base
{
    #region Using Directives

    using SyreTro.Infrastructure.Models.Core.Base;
    using SyreTro.Infrastructure.Models.Steps.Base;
    using SyreTro.Modules.CS1200Calibration.Process.Parameters;
    using WelvoVel.Enums;
    #endregion Using Directives

    internal abstract class CS1200CalibrationStepBase : StepBase
    {
        #region Public Constructors
        public CS1200CalibrationStepBase(CoreBase core, CS1200CalibrationParameters parameters)
            : base(core, parameters)
        {
        }
        #endregion Public Constructors

        #region Protected Properties
        protected CS1200CalibrationParameters Parameters
        {
            // The as cast yields null rather than throwing when the stored parameters are of
            // another type.
            get { return base.Parameters as CS1200CalibrationParameters; }
        }
        #endregion Protected Properties

        #region Public Methods
        public override void MoveMotor(CS1200SpinDirections direction, int stepsToMove)
        {
            // Example: from 24000, Open by 150 gives 23850, and any other direction by 150 gives
            // 24150. The position changes before the base call runs.
            if (direction == CS1200SpinDirections.Open)
            {
                Parameters.RelativeStepPosition -= stepsToMove;
            }
            else
            {
                Parameters.RelativeStepPosition += stepsToMove;
            }

            base.MoveMotor(direction, stepsToMove);
        }
        #endregion Public Methods
    }
}
