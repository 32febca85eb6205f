/*
 * Measures an averaged flow rate by feeding this device's flow rate events into a
 * MeasureFlowRateHelper until the helper reports completion at the current vacuum. The constructor
 * configures the helper: a 30-second maximum wait for leak checks on volumes above the 600 cc
 * ballast, low-flow mode for restrictors 6 and 7, and a threshold below which readings are
 * ignored. Start resets the rate, starts the helper timer and the calculation, and then
 * subscribes. Each reading updates RawFlowRate and FlowRate. On completion Tick unsubscribes,
 * publishes the result and the too-fast flag, and stops the timer. Finish attaches the
 * diagnostics.
 */
namespace SyreTro.Infrastructure.Models.Steps
{
    #region usings
    using SyreTro.Infrastructure.Diagnostics;
    using SyreTro.Infrastructure.Models.Core.Base;
    using SyreTro.Infrastructure.Models.Steps.Base;
    using System;
    using System.Collections.Generic;
    using WelvoVel.Enums;
    using BraveVel.Globalization.Dictionaries;
    using BraveVel.Utils;
    using WelvoVel.Events.FlowRate;
    using WelvoVel.Extensions;
    using WelvoVel.Modules.CS1200Calibration.MeasureFlowRate;
    using WelvoVel.Utils;



    #endregion

    internal sealed class MeasureFlowRate : StepBase
    {
        #region fields
        /// <summary>
        /// The ignore threshold is this fraction of the target flow rate, or of the maximum leak
        /// rate for leak checks.
        /// </summary>
        private const double IGNORE_LOW_FLOWRATE_TARGET_FLOW_RATE_PERCENT = .10;
        /// <summary>
        /// This floor and the next are lower bounds for that threshold; the larger of the fraction
        /// and the floor is used.
        /// </summary>
        private const double MIN_IGNORE_LOW_FLOWRATE_THRESHOLD_LEAK_CHECK = 0.03;
        private const double MIN_IGNORE_LOW_FLOWRATE_THRESHOLD_NORMAL = 0.05;
        private MeasureFlowRateData _DiagnosticData = new MeasureFlowRateData();
        /// <summary>
        /// Tracks the subscription so Subscribe and Unsubscribe can each be called more than once
        /// without registering twice or removing a handler that is not there.
        /// </summary>
        private bool _IsFlowRateUpdatedSubscribed;
        private MeasureFlowRateHelper _MeasureFlowRateHelper;
        #endregion

        #region constructors
        internal MeasureFlowRate(CoreBase core, ProcessParametersBase parameters) : base(core, parameters)
        {
            DebugPrintOut(parameters);
            _DiagnosticData.FormattedAverageFlowRates = new List<double>();
            // Stays zero unless a leak check runs on a total volume above the 600 cc ballast
            // volume, in which case the helper may wait up to 30 seconds.
            var maxWaitTimeSeconds = 0.0;
            if (parameters.IsLeakCheck && parameters.TotalVolumeML > WelvoVel.Enums.BallastTypes.Ballast600cc.VolumeML())
            {
                maxWaitTimeSeconds = 30.0;
            }

            var isLowFlow = GetIsLowFlow();

            _MeasureFlowRateHelper = new MeasureFlowRateHelper(parameters.SampleIntervalSecs, parameters.SeedFlowRate, parameters.ExpectedRateOfChange, maxWaitTimeSeconds, isLowFlow, parameters.IsPartiallySeeded);
            // Lets the helper flag a measurement that finished too quickly; LoadResults turns that
            // flag into Parameters.IsFlowRateTooFastToMeasure.
            _MeasureFlowRateHelper.EnableShortMeasureDurationWarning();

            var lowFlowRateIgnoreThreshold = GetIgnoreLowFlowRateThreshold();
            _MeasureFlowRateHelper.SetLowFlowRateIgnoreThreshold(lowFlowRateIgnoreThreshold);

            // With no timeout, the step ends only on completion, an error or a skip.
            IsTimeOutEnabled = false;
        }
        #endregion

        #region public methods
        protected override bool Finish()
        {
            // Unsubscribe is guarded by the flag, so calling it here after Tick has already
            // unsubscribed does nothing.
            StopFlowRateCalculation();
            UnsubscribeToFlowRateUpdated();
            _DiagnosticData.EndTime = DateTime.Now;
            _DiagnosticData.MeasureFlowRateHelperData = _MeasureFlowRateHelper.GetDiagnosticData();
            // The same diagnostic object is attached to both records when both apply.
            if (Parameters.CurrentCalibrationAttemptData != null)
            {
                Parameters.CurrentCalibrationAttemptData.FlowRateData = _DiagnosticData;
            }
            if (Parameters.IsLeakCheck && Parameters.CalibrationDiagnosticData != null)
            {
                Parameters.CalibrationDiagnosticData.LeakCheckData.FlowRateData = _DiagnosticData;
            }
            return true;
        }

        protected override bool Skip()
        {
            return true;
        }

        protected override bool Start()
        {
            _DiagnosticData.StartTime = DateTime.Now;
            // The rate is reset and the helper timer started before the subscription exists, so no
            // reading can arrive against stale state.
            ResetFlowRate();
            _MeasureFlowRateHelper.StartTimer();
            StartFlowRateCalculation();
            SubscribeToFlowRateChanged();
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
                    // Thrown rather than set directly so the catch below reports every failure in
                    // one format and marks the step errored, which makes later ticks return early.
                    throw new Exception(ErrorDictionary.GetErrorMessage(BelradorErrorTypes.Communication));
                }
                if (!GetIsCompleted())
                {
                    SetStatus(_MeasureFlowRateHelper.Status);
                    return;
                }
                // Unsubscribing before LoadResults keeps late readings from changing the average
                // after the final values are taken.
                UnsubscribeToFlowRateUpdated();
                LoadResults();
                SetStatus(String.Format("Recorded flow rate: {0} cc/min", Parameters.LastRecordedFlowRate.ToString()));

                StopTimer();
            }
            catch (Exception e)
            {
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

        /// <summary>
        /// Example: a normal run with TargetFlowRate 0.4 gives 0.04, which is raised to the 0.05
        /// floor; a leak check with MaxLeakRate 1.0 gives 0.1, which is above the 0.03 floor and is
        /// kept.
        /// </summary>
        private double GetIgnoreLowFlowRateThreshold()
        {
            var target = GetInitialIgnoreThreshold();
            var min = GetMinIgnoreLowFlowRateThreshold();
            if (target < min)
            {
                target = min;
            }
            return target;
        }

        private double GetInitialIgnoreThreshold()
        {
            if (Parameters.IsLeakCheck)
            {
                return Parameters.Method.MaxLeakRate * IGNORE_LOW_FLOWRATE_TARGET_FLOW_RATE_PERCENT;
            }
            return Parameters.TargetFlowRate * IGNORE_LOW_FLOWRATE_TARGET_FLOW_RATE_PERCENT;
        }

        /// <summary>
        /// The helper judges completion using the current vacuum in inHg read from FPPressure.
        /// </summary>
        private bool GetIsCompleted()
        {
            if (_MeasureFlowRateHelper.GetIsCompleted(FPPressure.InHgVacuum))
            {
                return true;
            }
            return false;
        }

        private bool GetIsLowFlow()
        {
            if (Parameters.Restrictor == RestrictorTypes.Restrictor7 || Parameters.Restrictor == RestrictorTypes.Restrictor6)
            {
                return true;
            }
            return false;
        }

        private double GetMinIgnoreLowFlowRateThreshold()
        {
            if (Parameters.IsLeakCheck)
            {
                return MIN_IGNORE_LOW_FLOWRATE_THRESHOLD_LEAK_CHECK;
            }
            return MIN_IGNORE_LOW_FLOWRATE_THRESHOLD_NORMAL;
        }


        /// <summary>
        /// Overwrites IsFlowRateTooFastToMeasure on every completion. A too-short measurement shows
        /// the helper status as an error, otherwise as normal status. The final average is then
        /// recorded and copied into the diagnostics.
        /// </summary>
        private void LoadResults()
        {
            Parameters.IsFlowRateTooFastToMeasure = _MeasureFlowRateHelper.IsMeasureDurationTooShort;
            if (_MeasureFlowRateHelper.IsMeasureDurationTooShort)
            {
                SetError(_MeasureFlowRateHelper.Status);
            }
            else
            {
                SetStatus(_MeasureFlowRateHelper.Status);
            }

            UpdateAndRecordFlowRate();

            _DiagnosticData.FinalRawAverageFlowRate = RawFlowRate;
            _DiagnosticData.FinalFormattedAverageFlowRate = FlowRate;
        }

        /// <summary>
        /// Flow rate events for other devices arrive through the same aggregator, so only events
        /// whose Filter matches this step's DeviceId are used.
        /// </summary>
        private void OnFlowRateChangedCallBack(FlowRateChangedEventArgs e)
        {
            if (e.Filter != DeviceId)
            {
                return;
            }

            var flowRate = e.Value;
            _MeasureFlowRateHelper.AddFlowRateReading(flowRate);

            UpdateAndRecordFlowRate();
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

        private void UnsubscribeToFlowRateUpdated()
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

        /// <summary>
        /// Runs for each reading and once more at completion, so the diagnostic list holds one
        /// formatted average per reading plus the final one.
        /// </summary>
        private void UpdateAndRecordFlowRate()
        {
            var rawFlowRate = _MeasureFlowRateHelper.AverageFlowRate;
            RawFlowRate = rawFlowRate;
            var formattedFlowRate = FlowRateFormatter.Format(rawFlowRate, false);
            FlowRate = formattedFlowRate;

            _DiagnosticData.FormattedAverageFlowRates.Add(formattedFlowRate);
        }

        #endregion
    }
}
