/*
 * Evaluates the latest flow reading in a single Tick. It asks the run's CS1200AdjustmentHelper for
 * the next adjustment, then copies the step count, direction and whether an adjustment is still
 * needed into the parameters for AdjustCS1200 and the attempt loop. It then calls StopTimer.
 * Finish attaches the helper's data to the current attempt's diagnostic record.
 */
namespace SyreTro.Modules.CS1200Calibration.Process.Steps
{
    #region Using Directives
    using SyreTro.Infrastructure.Models.Core.Base;
    using SyreTro.Modules.CS1200Calibration.Process.Parameters;
    using SyreTro.Modules.CS1200Calibration.Models;
    using SyreTro.Modules.CS1200Calibration.Process.Steps.Base;
    using WelvoVel.Modules.CS1200Calibration.Adjustment;
    using global::BraveVel.Globalization.Dictionaries;
    using System;
    #endregion Using Directives

    internal sealed class DetermineCS1200Adjustment : CS1200CalibrationStepBase
    {
        #region Internal Constructors
        internal DetermineCS1200Adjustment(CoreBase core, CS1200CalibrationParameters parameters)
            : base(core, parameters)
        {
            IsTimeOutEnabled = false;

            // Do this here to allow the initialization of parameters to be done elsewhere, 
            // and only do it the first time,
            // so subsequent instantiation doesn't wipe out previous settings
            if (Parameters.CS1200AdjustmentHelper == null)
            {
                // The helper gets the run's target flow rate and the flow-by-position list that
                // the process appends to after each recording.
                Parameters.CS1200AdjustmentHelper = new CS1200AdjustmentHelper(Parameters.TargetFlowRate,
                    Parameters.OrderedFlowRateByStepPosition,
                    true);
            }
        }
        #endregion Internal Constructors

        #region Protected Methods
        protected override bool Finish()
        {
            var data = Parameters.CS1200AdjustmentHelper.GetData();
            // The attempt record is null outside an attempt, for example after the process has
            // logged it, so nothing is written then.
            if (Parameters.CurrentCalibrationAttemptData != null)
            {
                LoadAdjustmentDiagnosticData(Parameters.CurrentCalibrationAttemptData, data);
            }

            return true;
        }

        protected override bool Skip()
        {
            return true;
        }

        protected override bool Start()
        {
            ClearStatusAndError();
            return true;
        }

        protected override void Tick()
        {
            if (IsErroredOrSkipped() == true)
            {
                return;
            }
            ClearExpiredError();

            try
            {
                if (IsCommunicating == false)
                {
                    throw new Exception(ErrorDictionary.GetErrorMessage(BelradorErrorTypes.Communication));
                }

                // Computation and loading happen in one tick. StopTimer is then called even when
                // the check in LoadAdjustmentParameters has flagged an error.
                Parameters.CS1200AdjustmentHelper.DetermineCS1200Adjustment();
                LoadAdjustmentParameters();

                StopTimer();
            }
            catch (Exception exception)
            {
                SetError(String.Format("{0}. Message: {1}.", ErrorDictionary.GetErrorMessage(BelradorErrorTypes.Step), exception.Message));
                IsErrored = true;
            }
        }

        private void  LoadAdjustmentDiagnosticData(CalibrationAttemptData attemptData, CS1200AdjustmentHelperData adjustmentData)
        {
            // Each record in the attempt list gets its own new data object built from the helper's
            // data.
            attemptData.AdjustmentData = new CS1200AdjustmentHelperData(adjustmentData);
        }

        private void LoadAdjustmentParameters()
        {
            Parameters.StepsToMove = Parameters.CS1200AdjustmentHelper.StepsToMove;
            Parameters.NextMoveDirection = Parameters.CS1200AdjustmentHelper.DirectionToMove;
            // A false value ends the attempt loop in CS1200CalibrationProcess and skips
            // AdjustCS1200 for this attempt.
            Parameters.IsAdjustmentNeeded = Parameters.CS1200AdjustmentHelper.IsAdjustmentNeeded;

            if (Parameters.CS1200AdjustmentHelper.IsFlowNotChanging == true)
            {
                // The step values above are already loaded when this error is raised.
                SetError("Flow Rate is not changing, aborting calibration");
                IsErrored = true;
            }
        }
        #endregion Protected Methods
    }
}
