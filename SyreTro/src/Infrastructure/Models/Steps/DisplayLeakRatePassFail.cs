/*
 * Shows the pass or fail outcome of a leak check and records it in the report and, when a
 * diagnostic record exists, in the calibration diagnostic data. Start copies the last recorded
 * flow rate into the report, moves the step indicator on and, except in CS1200-only mode, shows
 * Skip. The first tick that is not errored, not skipped and still communicating judges the result
 * once; later ticks only repeat the guard checks. In CS1200-only mode the step then stops its own
 * timer; otherwise it waits for the user under a 60-minute timeout.
 */
namespace SyreTro.Infrastructure.Models.Steps
{
    #region usings
    using SyreTro.Infrastructure.Models.Core.Base;
    using SyreTro.Infrastructure.Models.Steps.Base;
    using System;
    #endregion

    internal sealed class DisplayLeakRatePassFail : StepBase
    {
        #region fields
        /// <summary>
        /// When true, Skip stays hidden and the step stops its timer right after showing the result
        /// instead of waiting for the user.
        /// </summary>
        private bool _IsCS1200Only;
        /// <summary>
        /// Guards the one-time evaluation in Tick and is never reset, so each instance judges the
        /// result only once.
        /// </summary>
        private bool _IsFirstLoop = true;
        #endregion

        #region constructors
        internal DisplayLeakRatePassFail(CoreBase core, ProcessParametersBase parameters, bool isCS1200Only = false)
            : base(core, parameters)
        {
            _IsCS1200Only = isCS1200Only;
            Initialize();
        }
        #endregion

        #region public methods
        protected override bool Finish()
        {
            IsSkipVisible = false;
            LoadLeakCheckData(Parameters);
            return true;
        }

        protected override bool Skip()
        {
            IsSkipVisible = false;
            return true;
        }

        protected override bool Start()
        {
            // The result messages show this copied value, while the pass or fail comparison in
            // DisplayLeakCheckResults uses the raw rate.
            Parameters.Report.LeakPsid = Parameters.LastRecordedFlowRate;
            StepStatusController.SetNextStepAsActive();
            if (!_IsCS1200Only)
            {
                IsSkipVisible = true;
            }
            ClearStatusAndError();
            return true;
        }

        protected override void Tick()
        {
            if (IsErroredOrSkipped())
            {
                return;
            }

            if (!IsCommunicating)
            {
                IsErrored = true;
                SetError(BraveVel.Globalization.Dictionaries.ErrorDictionary.GetErrorMessage(BraveVel.Globalization.Dictionaries.BelradorErrorTypes.Communication));
                return;
            }

            // The results are shown once, on the first tick that is not errored or skipped.
            if (!_IsFirstLoop)
            {
                return;
            }

            DisplayLeakCheckResults();
            _IsFirstLoop = false;

            // Only this mode stops the timer; in the normal mode the step stays open after the
            // result is shown.
            if (_IsCS1200Only)
            {
                SetError("Leak Check Completed");
                StopTimer();
            }
        }
        #endregion

        #region private methods
        private void DisplayLeakCheckFailed()
        {
            Parameters.Report.IsLeakCheckPassed = false;
            SetStatus(string.Format("Leak Check Failed\rLeak Rate of {0} cc/min is above the max\rAcceptable leak rate of {1} cc/min",
                Parameters.Report.LeakPsid.ToString(),
                Parameters.Method.MaxLeakRate.ToString()));
        }

        private void DisplayLeakCheckFailFlowRateTooFast()
        {
            Parameters.Report.IsLeakCheckPassed = false;
            SetStatus(string.Format("Leak Check Failed\rLeak Rate was too fast to measure",
                Parameters.Report.LeakPsid.ToString(),
                Parameters.Method.MaxLeakRate.ToString()));
        }

        private void DisplayLeakCheckPassed()
        {
            SetError("Press Continue to Proceed");
            Parameters.Report.IsLeakCheckPassed = true;

            SetStatus(string.Format("Leak Check Passed\rLeak Rate of {0} cc/min is below or equal to the max\rAcceptable leak rate of {1} cc/min",
                Parameters.Report.LeakPsid.ToString(),
                Parameters.Method.MaxLeakRate.ToString()));
        }

        /// <summary>
        /// "Calibration Stopped" is set first as the default message; the pass path replaces it
        /// with a prompt to continue. Both fail paths also set IsErrored, so later ticks return at
        /// the first check.
        /// </summary>
        private void DisplayLeakCheckResults()
        {
            SetError("Calibration Stopped");
            // The too-fast flag is checked first, so it fails the check whatever rate was
            // recorded. Otherwise the raw rate passes when it is at most MaxLeakRate: against a
            // maximum of 1.0, a rate of 0.8 passes and exactly 1.0 also passes.
            if (Parameters.IsFlowRateTooFastToMeasure)
            {
                DisplayLeakCheckFailFlowRateTooFast();
                IsErrored = true;
            }
            else if (Parameters.LastRecordedRawFlowRate <= Parameters.Method.MaxLeakRate)
            {
                DisplayLeakCheckPassed();
            }
            else
            {
                DisplayLeakCheckFailed();
                IsErrored = true;
            }
        }


        private void Initialize()
        {
            IsTimeOutEnabled = true;
            TimeOutMinutes = 60;
        }

        /// <summary>
        /// Does nothing when there is no diagnostic record. Otherwise it stores the raw rate, the
        /// limit, the too-fast flag, the outcome and the end time, so it reflects whatever
        /// IsLeakCheckPassed holds when Finish runs.
        /// </summary>
        private void LoadLeakCheckData(ProcessParametersBase parameters)
        {
            if (parameters.CalibrationDiagnosticData == null)
            {
                return;
            }
            parameters.CalibrationDiagnosticData.LeakCheckData.LeakRate = Parameters.LastRecordedRawFlowRate;
            parameters.CalibrationDiagnosticData.LeakCheckData.MaxAcceptableLeakRate = Parameters.Method.MaxLeakRate;
            parameters.CalibrationDiagnosticData.LeakCheckData.IsFlowRateTooFastToMeasure = Parameters.IsFlowRateTooFastToMeasure;
            parameters.CalibrationDiagnosticData.LeakCheckData.IsLeakCheckPassed = Parameters.Report.IsLeakCheckPassed;
            parameters.CalibrationDiagnosticData.LeakCheckData.EndTime = DateTime.Now;
        }

        #endregion
    }
}
