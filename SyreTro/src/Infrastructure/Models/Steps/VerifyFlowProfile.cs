/*
 * Verifies a recorded flow profile and reports the calibration outcome. Start builds a
 * CalibrationVerifier from the flow profile and real-time rates that the recording step left in
 * Parameters. Tick runs the verification, copies the drop-off point, average flow rate and
 * drop-off detail into the report, then classifies the result by whether the drop-off point is in
 * range and whether the flow rate is consistent. A failed verification is thrown so the shared
 * catch marks the step errored. Finish stores the verifier's data in the calibration diagnostic
 * record when one exists.
 */
namespace SyreTro.Infrastructure.Models.Steps
{
    #region usings
    using SyreTro.Infrastructure.Models.Core.Base;
    using SyreTro.Infrastructure.Models.Steps.Base;
    using System;
    using BraveVel.Globalization.Dictionaries;
    using BraveVel.Utils;
    using WelvoVel.Modules.CS1200Calibration.Verification;
    using WelvoVel.Utils;
    #endregion

    internal sealed class VerifyFlowProfile : StepBase
    {
        /// <summary>
        /// Used as the flow rate detail whenever the verifier reports inconsistent flow.
        /// </summary>
        private const string FLOW_RATE_CONSISTENCY_CAUTION = "Flow rate fluctuation detected\rView flow profile chart for details";
        #region fields
        private CalibrationVerifier _CalibrationVerifier;
        private readonly bool _IsStandAloneFlowProfile;
        #endregion

        #region constructors
        public VerifyFlowProfile(CoreBase core, ProcessParametersBase parameters) : base(core, parameters)
        {
            _IsStandAloneFlowProfile = parameters.IsStandAloneFlowProfile;
            Initialize();
        }
        #endregion

        #region public methods
        protected override bool Finish()
        {
            if (Parameters.CalibrationDiagnosticData != null)
            {
                Parameters.CalibrationDiagnosticData.VerificationData = _CalibrationVerifier.GetData();
            }

            return true;
        }

        protected override bool Skip()
        {
            SetStatus("Skipping");
            return true;
        }

        protected override bool Start()
        {
            if (_IsStandAloneFlowProfile)
            {
                StepStatusController.SetNextStepAsActive();
            }
            // Built in Start, not the constructor, so it sees the profile recorded after this step
            // was created.
            _CalibrationVerifier = new CalibrationVerifier(Parameters.FlowProfile, Parameters.RealTimeFlowRateByInHg);

            ClearStatusAndError();
            return true;
        }

        protected override void Tick()
        {
            if (IsErroredOrSkipped())
            {
                return;
            }
            ClearExpiredError();
            try
            {
                if (!IsCommunicating)
                {
                    throw new Exception(ErrorDictionary.GetErrorMessage(BelradorErrorTypes.Communication));
                }
                var wasSuccessful = _CalibrationVerifier.TryVerifyCalibration();
                // Runs before DisplayVerificationResults, so the report gets the drop-off data
                // even when verification fails and the display throws.
                LoadVerificationResultsIntoReport();
                DisplayVerificationResults(wasSuccessful);

                StopTimer();

            }
            catch (Exception e)
            {
                SetError(string.Format("{0}. Message: {1}.",
                    ErrorDictionary.GetErrorMessage(BelradorErrorTypes.Step),
                    e.Message));
                IsErrored = true;
            }
            finally
            {
                // Runs on every tick that passes the early return, including failed ones; with a
                // start time 150 seconds earlier, the duration is 150.
                Parameters.Report.VerificationStopTime = DateTime.Now;
                Parameters.Report.VerificationDuration = (Parameters.Report.VerificationStopTime -
                    Parameters.Report.VerificationStartTime).TotalSeconds;
            }
        }
        #endregion


        #region private methods
        /// <summary>
        /// On failure it throws, with a more specific reason when the verifier flags a bad profile,
        /// so the pass flags are not stored. Otherwise it picks one status text from the two checks
        /// and then stores the pass flags.
        /// </summary>
        private void DisplayVerificationResults(bool wasSuccessful)
        {
            if (!wasSuccessful)
            {
                var reason = "Error: Flow Profile could not be verified";
                if (_CalibrationVerifier.IsBadProfile)
                {
                    reason = "Error: Empty or invalid flow profile provided";
                }
                throw new Exception(reason);
            }
            // Both checks passing gives "Calibration Optimal"; each failing check adds a caution
            // line to the status and its detail to the error line.
            if (_CalibrationVerifier.IsDropOffPointInRange && _CalibrationVerifier.IsFlowRateConsistent)
            {
                SetStatus("Calibration Complete\rCalibration Optimal");
            }
            else if (!_CalibrationVerifier.IsDropOffPointInRange && !_CalibrationVerifier.IsFlowRateConsistent)
            {
                SetStatus("Calibration Complete\rDrop Off Caution\rFlow Rate Caution");
                SetError(string.Format("Drop Off Detail: {0}\rFlow Rate Detail: {1}",
                    _CalibrationVerifier.DropOffFailReason,
                    FLOW_RATE_CONSISTENCY_CAUTION));
            }
            else if (_CalibrationVerifier.IsDropOffPointInRange && !_CalibrationVerifier.IsFlowRateConsistent)
            {
                SetStatus("Calibration Complete\rDrop Off Optimal\rFlow Rate Caution");
                SetError(string.Format("Flow Rate Detail: {0}", FLOW_RATE_CONSISTENCY_CAUTION));
            }
            else if (!_CalibrationVerifier.IsDropOffPointInRange && _CalibrationVerifier.IsFlowRateConsistent)

            {
                SetStatus("\rCalibration Complete\rDrop Off Caution");
                SetError(string.Format("Drop Off Detail: {0}",
                    _CalibrationVerifier.DropOffFailReason));
            }
            SetVerificationTestResults();
        }

        private void Initialize()
        {
            IsTimeOutEnabled = false;
        }

        private void LoadVerificationResultsIntoReport()
        {
            Parameters.Report.DecayDropOff = _CalibrationVerifier.DropOffPoint;
            // The average is formatted the same way as live readings before it goes into the
            // report.
            Parameters.Report.AverageFlowRate = FlowRateFormatter.Format(_CalibrationVerifier.AverageFlowRate, false);
            Parameters.Report.DecayFailReason = _CalibrationVerifier.ReportDropOffDetail;
        }

        private void SetVerificationTestResults()
        {
            Parameters.Report.IsFlowRatePassed = _CalibrationVerifier.IsFlowRateConsistent;
            Parameters.Report.IsDecayRatePassed = _CalibrationVerifier.IsDropOffPointInRange;
        }
        #endregion
    }
}
