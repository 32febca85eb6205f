/*
 * Shows an advisory that target flow rates under 1 cc/min take longer to calibrate and verify,
 * then waits for the operator to continue or skip under a 60-minute timeout. Start sets the title
 * and step descriptions, shows Skip, sets the active step to 1 and re-arms the one-time message.
 * The first tick that is not errored, not skipped and still communicating shows the advisory.
 */
namespace SyreTro.Modules.CS1200Calibration.Process.Steps
{
    #region usings
    using SyreTro.Infrastructure.Models.Core.Base;
    using SyreTro.Modules.CS1200Calibration.Process.Parameters;
    using SyreTro.Modules.CS1200Calibration.Process.Steps.Base;
    using System;
    using BraveVel.Globalization.Dictionaries;
    #endregion

    internal sealed class SlowFlowRateNotification : CS1200CalibrationStepBase
    {

        #region fields
        /// <summary>
        /// Set to true in Start rather than at declaration, so each Start shows the advisory again.
        /// </summary>
        private bool _IsFirstLoop;
        #endregion

        #region constructors
        internal SlowFlowRateNotification(CoreBase core, CS1200CalibrationParameters parameters) : base(core, parameters)
        {
            Initialize();
        }
        #endregion

        protected override bool Finish()
        {
            IsSkipVisible = false;
            return true;
        }

        protected override bool Skip()
        {
            SetStatus("Proceeding with calibration");
            IsSkipVisible = false;
            return true;
        }

        private void SetSlowFlowRateWarningDetails()
        {
            // Passes a title and one description; the remaining descriptions are empty strings.
            StepStatusController.SetTitleAndStepDescriptions(
                "Slow Flow Rate Advisement", "Slower Flow Rates", "", "", "");
        }

        protected override bool Start()
        {
            SetSlowFlowRateWarningDetails();
            IsSkipVisible = true;
            StepStatusController.SetActiveStep(1);
            ClearStatusAndError();
            _IsFirstLoop = true;
            return true;
        }

        private void Initialize()
        {
            IsTimeOutEnabled = true;
            TimeOutMinutes = 60;
        }

        protected override void Tick()
        {
            if (IsErroredOrSkipped())
            {
                return;
            }

            try
            {
                // Thrown so the catch reports it in the common step error format and marks the
                // step errored, which makes later ticks return early.
                if (!IsCommunicating)
                {
                    throw new Exception(ErrorDictionary.GetErrorMessage(BelradorErrorTypes.Communication));
                }

                if (_IsFirstLoop)
                {
                    SetStatus(string.Format("Be advised that target flow rates under 1 cc/min require more time to calibrate and verify"));
                    SetError("Press Continue to begin the calibration");
                    _IsFirstLoop = false;
                }
            }
            catch (Exception e)
            {
                SetError(string.Format("{0}. Message: {1}.",
                    ErrorDictionary.GetErrorMessage(BelradorErrorTypes.Step),
                    e.Message));
                IsErrored = true;
            }
        }
    }
}
