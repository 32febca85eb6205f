/*
 * Records a flow profile by feeding this device's flow rate readings and the current vacuum into a
 * RecordFlowProfileHelper until the helper reports completion. The helper is built in the
 * constructor, seeded with the last recorded raw flow rate as it stands at that moment. Start
 * stamps the report's verification start time, starts the flow rate calculation and subscribes to
 * pressure and flow rate events. On completion, or on an error after at least one reading, the
 * profile and the real-time rates by inHg are copied into Parameters for the verification step.
 * Finish releases both subscriptions and attaches diagnostics.
 */
namespace SyreTro.Infrastructure.Models.Steps
{
    #region usings
    using SyreTro.Infrastructure.Diagnostics;
    using SyreTro.Infrastructure.Models.Core.Base;
    using SyreTro.Infrastructure.Models.Steps.Base;
    using System;
    using System.Linq;
    using BraveVel.Globalization.Dictionaries;
    using BraveVel.Utils;
    using WelvoVel.Events.FlowRate;
    using WelvoVel.Events.Pressure;
    using WelvoVel.Modules.CS1200Calibration.RecordFlowProfile;
    #endregion

    internal sealed class RecordFlowProfile : StepBase
    {
        #region fields
        private RecordFlowProfileData _DiagnosticData = new RecordFlowProfileData();
        /// <summary>
        /// When true, Start advances the step indicator to the next step itself.
        /// </summary>
        private readonly bool _IsStandAloneFlowProfile;
        private bool _IsFlowRateUpdatedSubscribed;
        /// <summary>
        /// Each subscription has its own flag, so the two can be released separately and each
        /// release can safely run more than once.
        /// </summary>
        private bool _IsPressureUpdatedSubscribed;
        private RecordFlowProfileHelper _RecordFlowProfileHelper;
        #endregion

        #region constructors
        public RecordFlowProfile(CoreBase core, ProcessParametersBase parameters) : base(core, parameters)
        {
            DebugPrintOut(parameters);
            _IsStandAloneFlowProfile = parameters.IsStandAloneFlowProfile;
            Initialize();
        }
        #endregion

        #region public methods
        protected override bool Finish()
        {
            StopFlowRateCalculation();
            UnsubscribeToFlowRateChanged();
            UnsubscribeToPressureUpdated();
            _DiagnosticData.EndTime = DateTime.Now;
            // The helper data is gathered either way, but it is attached only when the calibration
            // diagnostic record exists.
            _DiagnosticData.RecordFlowProfileHelperData = _RecordFlowProfileHelper.GetDiagnosticData();
            if (Parameters.CalibrationDiagnosticData != null)
            {
                Parameters.CalibrationDiagnosticData.FlowProfileData = _DiagnosticData;
            }

            IsSkipVisible = false;
            StopTimer();
            return true;
        }

        protected override bool Skip()
        {
            SetStatus("Skipping");
            return true;
        }

        protected override bool Start()
        {
            ResetFlowRate();
            // VerifyFlowProfile measures its duration from this time, so it is set when recording
            // begins.
            Parameters.Report.VerificationStartTime = DateTime.Now;
            _DiagnosticData.StartTime = Parameters.Report.VerificationStartTime;
            if (_IsStandAloneFlowProfile)
            {
                StepStatusController.SetNextStepAsActive();
            }
            StartFlowRateCalculation();
            SubscribeToPressureUpdated();
            SubscribeToFlowRateChanged();
            ClearStatusAndError();
            return true;
        }

        protected override void Tick()
        {
            if (IsErroredOrSkipped()) return;

            ClearExpiredError();

            try
            {
                if (!IsCommunicating)
                {
                    throw new Exception(ErrorDictionary.GetErrorMessage(BelradorErrorTypes.Communication));
                }

                // Until completion, the pressure callback updates the status, not Tick.
                if (!_RecordFlowProfileHelper.GetIsCompleted()) return;

                // Both subscriptions are dropped before the profile is copied, so no reading
                // arrives after the copy.
                UnsubscribeToPressureUpdated();
                UnsubscribeToFlowRateChanged();
                SetStatus(_RecordFlowProfileHelper.Status);
                LoadFlowProfileIntoRunParameters();
                StopTimer();
            }
            catch (Exception e)
            {
                // A partial profile is still handed on when readings exist, so later steps and the
                // report see what was recorded before the failure.
                if (_RecordFlowProfileHelper.FlowRecordCount > 0)
                {
                    LoadFlowProfileIntoRunParameters();
                }
                SetError(string.Format("{0}. Message: {1}.",
                    ErrorDictionary.GetErrorMessage(BelradorErrorTypes.Step),
                    e.Message));
                IsErrored = true;
            }
        }
        #endregion

        #region private methods
        private void DebugPrintOut(ProcessParametersBase parameters)
        {
        }

        private void DebugPrintOutRealTimeFlowRates()
        {
            if (!Parameters.RealTimeFlowRateByInHg.Any())
            {
                return;
            }
            var index = 0;
            foreach (var flowRate in Parameters.RealTimeFlowRateByInHg)
            {
                index++;
            }
        }

        private void Initialize()
        {
            IsTimeOutEnabled = false;
            // Reads LastRecordedRawFlowRate when the step is constructed, not when it starts.
            _RecordFlowProfileHelper = new RecordFlowProfileHelper(Parameters.Method.CS1200SerialNumber, Parameters.SampleIntervalSecs,
                Parameters.LastRecordedRawFlowRate, Parameters.ExpectedRateOfChange);
        }

        /// <summary>
        /// Assigns the helper's profile and real-time rates to Parameters; VerifyFlowProfile builds
        /// its verifier from these two values.
        /// </summary>
        private void LoadFlowProfileIntoRunParameters()
        {
            Parameters.FlowProfile = _RecordFlowProfileHelper.RecordedFlowProfile;
            Parameters.RealTimeFlowRateByInHg = _RecordFlowProfileHelper.RealTimeFlowRatesByInHg;
            DebugPrintOutRealTimeFlowRates();
        }

        private void OnFlowRateChangedCallBack(FlowRateChangedEventArgs e)
        {
            if (e.Filter != DeviceId)
            {
                return;
            }
            _RecordFlowProfileHelper.AddFlowRateReading(e.Value);
        }

        private void OnFPPressureUpdatedCallBack(FPPressureUpdatedEventArgs e)
        {
            if (e.Filter != DeviceId)
            {
                return;
            }
            // The vacuum comes from the current FPPressure reading, not from the event arguments;
            // the event only triggers the update.
            _RecordFlowProfileHelper.UpdateInHgVacuum(FPPressure.InHgVacuum);
            SetStatus(_RecordFlowProfileHelper.Status);
        }

        private void SubscribeToFlowRateChanged()
        {
            if (_IsFlowRateUpdatedSubscribed)
            {
                return;
            }
            if (EventAggregator != null)
            {
                EventAggregator.GetEvent<FlowRateChangedEvent>().Subscribe(OnFlowRateChangedCallBack);
            }
            _IsFlowRateUpdatedSubscribed = true;
        }

        private void SubscribeToPressureUpdated()
        {
            if (_IsPressureUpdatedSubscribed)
            {
                return;
            }
            if (EventAggregator != null)
            {
                EventAggregator.GetEvent<FPPressureUpdatedEvent>().Subscribe(OnFPPressureUpdatedCallBack);
            }
            _IsPressureUpdatedSubscribed = true;
        }

        private void UnsubscribeToFlowRateChanged()
        {
            if (!_IsFlowRateUpdatedSubscribed)
            {
                return;
            }
            if (EventAggregator != null)
            {
                EventAggregator.GetEvent<FlowRateChangedEvent>().Unsubscribe(OnFlowRateChangedCallBack);
            }
            _IsFlowRateUpdatedSubscribed = false;
        }

        private void UnsubscribeToPressureUpdated()
        {
            if (!_IsPressureUpdatedSubscribed)
            {
                return;
            }
            if (EventAggregator != null)
            {
                EventAggregator.GetEvent<FPPressureUpdatedEvent>().Unsubscribe(OnFPPressureUpdatedCallBack);
            }
            _IsPressureUpdatedSubscribed = false;
        }

        #endregion
    }
}
