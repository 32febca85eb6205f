/*
 * Measures a flow rate by passing each raw reading through a low-pass filter and feeding the
 * smoothed value to a stability tracker. The constructor picks an unseeded, partly seeded or
 * seeded filter, sets the maximum measuring time and derives from the sample interval how many
 * readings the tracker needs. After StartTimer, the caller alternates AddFlowRateReading with
 * GetIsCompleted, which ends the measurement on timeout, on stability or when vacuum falls below
 * 10 inHg. Raw and filtered readings and the settings are collected in a diagnostic data object,
 * and GetDiagnosticData returns that same instance.
 */
using WelvoVel.Modules.CS1200Calibration.Base;
using WelvoVel.Modules.DSP;
using WelvoVel.Modules.FlowRate.Models;
using System;

namespace WelvoVel.Modules.CS1200Calibration.MeasureFlowRate
{
    public class MeasureFlowRateHelper : CS1200CalibrationHelperBase
    {
        #region [Fields]

        private const double DEFAULT_LOW_FLOWRATE_IGNORE_THRESHOLD = 0.005;
        /// <summary>
        /// Five minutes, the cap on the duration derived from the sample interval.
        /// </summary>
        private const double MAX_MEASURE_DURATION_SEC = 5D * 60D;
        private const int MIN_LOW_FLOW_STABILITY_COUNT = 12;
        private const int MIN_STABILITY_COUNT = 6;

        private const double MS_400_AS_SECONDS = 0.4;
        /// <summary>
        /// Readings required when the interval is 400 ms; for other intervals the count scales
        /// inversely with the interval.
        /// </summary>
        private const byte STABILITY_COUNT_AT_400_MS = 40;

        // For diagnostic logging
        private MeasureFlowRateHelperData _DiagnosticData = new MeasureFlowRateHelperData() { AverageFlowRates = new System.Collections.Generic.List<double>(), RealtimeFlowRates = new System.Collections.Generic.List<double>() };

        private FlowRateStabilityTracker _FlowRateStabilityTracker;
        private LowpassFilter _LowPassFilter;

        // Helps in filtering out errors like
        // 0.000234234234 etc.
        private double _LowFlowRateIgnoreThreshold = DEFAULT_LOW_FLOWRATE_IGNORE_THRESHOLD;

        /// <summary>
        /// Only decides whether the stop-point status text is shown; IsMeasureDurationTooShort is
        /// set either way.
        /// </summary>
        private bool _ShortMeasureDurationWarning = false;

        #endregion [Fields]

        public MeasureFlowRateHelper(double sampleIntervalSecs, double seedFlowRate, double expectedRateOfChange, double maxDurationSecsOverride = 0d, bool isLowFlow = false, bool isPartiallySeeded = false)
        {
            // The warning starts on; callers turn it off with DisableShortMeasureDurationWarning
            // after construction.
            EnableShortMeasureDurationWarning();

            // A zero seed selects the unseeded filter even when isPartiallySeeded is true.
            if (seedFlowRate == 0d)
            {
                _LowPassFilter = LowPassFilterFactory.CreateLowPassFilter(sampleIntervalSecs: sampleIntervalSecs);
            }
            else if (isPartiallySeeded)
            {
                _LowPassFilter = LowPassFilterFactory.CreatePartiallySeededLowPassFilter(sampleIntervalSecs: sampleIntervalSecs, seedFlowRate: seedFlowRate);
            }
            else
            {
                _LowPassFilter = LowPassFilterFactory.CreateSeededLowPassFilter(sampleIntervalSecs: sampleIntervalSecs, seedFlowRate: seedFlowRate);
            }

            // Zero or negative means no override, so the duration comes from the interval, for
            // example 0.5 s gives 50 s.
            if (maxDurationSecsOverride <= 0d)
            {
                MeasureDurationSecs = GetMaxMeasureDuration(sampleInterval: sampleIntervalSecs);
            }
            else
            {
                MeasureDurationSecs = maxDurationSecsOverride;
            }

            _FlowRateStabilityTracker = new FlowRateStabilityTracker(stabilityCount: GetStabilityCount(sampleIntervalSecs: sampleIntervalSecs, isLowFlow: isLowFlow), expectedRateOfChange: expectedRateOfChange);

            // Diagnostic info
            LoadInitialDiagnosticData(sampleIntervalSecs: sampleIntervalSecs, seedFlowRate: seedFlowRate, isLowFlow: isLowFlow, isPartiallySeeded: isPartiallySeeded);
        }

        #region [Properties]

        public double AverageFlowRate { get; private set; }

        public bool IsMeasureDurationTooShort { get; private set; }

        public double MeasureDurationSecs { get; private set; }

        #endregion [Properties]

        /// <summary>
        /// Every call adds one entry to each diagnostic list, so the raw and filtered lists stay
        /// the same length.
        /// </summary>
        public void AddFlowRateReading(double value)
        {
            var valueToUse = value;

            // The raw value is logged before thresholding, so the log also shows readings that
            // were zeroed.
            _DiagnosticData.RealtimeFlowRates.Add(value);

            // Any value below the threshold, negatives included, enters the filter as zero; with
            // the default 0.005, a reading of 0.0002 becomes 0.
            if (value < _LowFlowRateIgnoreThreshold)
            {
                valueToUse = 0d;
            }

            SetAverageFlowRate(valueToUse);
            // The tracker gets the filtered value, not the raw one, so stability is judged on the
            // smoothed curve.
            _FlowRateStabilityTracker.AddFlowRate(AverageFlowRate);
        }

        public void DisableShortMeasureDurationWarning()
        {
            _ShortMeasureDurationWarning = false;
        }

        public void EnableShortMeasureDurationWarning()
        {
            _ShortMeasureDurationWarning = true;
        }

        public MeasureFlowRateHelperData GetDiagnosticData() => _DiagnosticData;

        /// <summary>
        /// The checks run in this order, so a timeout wins even when the flow is also stable, and
        /// the too-short flag is set only when neither timeout nor stability ended the run.
        /// </summary>
        public bool GetIsCompleted(double currentInHgVacuum)
        {
            if (GetIsRecordingTimeElapsed())
            {
                StopStopwatch();
                SetStatus("Flow rate maximum measure duration elapsed");
                return true;
            }

            if (_FlowRateStabilityTracker.IsStable)
            {
                StopStopwatch();
                SetStatus("Flow rate successfully measured");
                return true;
            }

            if (GetIsStopPointReached(currentInHgVacuum))
            {
                StopStopwatch();
                if (_ShortMeasureDurationWarning)
                {
                    SetStatus("Time elapsed before measurement finished\rFlow rate may require a larger ballast");
                }
                IsMeasureDurationTooShort = true;
                _DiagnosticData.IsMeasureDurationTooShort = true;
                return true;
            }

            SetStatus(string.Format("Measuring until flow rate stabilizes\rElapsed: {0} secs"
                , ElapsedSeconds.ToString("N0")
                ));
            return false;
        }

        public void SetLowFlowRateIgnoreThreshold(double flowRateThreshold)
        {
            _LowFlowRateIgnoreThreshold = flowRateThreshold;
            _DiagnosticData.LowFlowRateIgnoreThreshold = flowRateThreshold;
        }

        public void StartTimer()
        {
            StartStopwatch();
        }

        private bool GetIsRecordingTimeElapsed()
        {
            // Strictly greater, so a call where the elapsed time equals the duration still counts
            // as running.
            if (ElapsedSeconds > MeasureDurationSecs)
            {
                return true;
            }
            return false;
        }

        private bool GetIsStopPointReached(double currentInHgVacuum)
        {
            // Below 10 inHg vacuum the measurement ends and is marked as too short.
            if (currentInHgVacuum < 10)
            {
                return true;
            }
            return false;
        }

        private double GetMaxMeasureDuration(double sampleInterval)
        {
            // For example 1 s gives 100 s, while 4 s gives 400 s, which is capped to 300 s.
            var durationSecs = sampleInterval * 100d;
            if (durationSecs > MAX_MEASURE_DURATION_SEC)
            {
                durationSecs = MAX_MEASURE_DURATION_SEC;
            }

            return durationSecs;
        }

        // The 400ms value taken from original flow lobe helper logic
        // There was a require maintain stability time of 400ms
        // We could process many samples during that 400ms
        private byte GetStabilityCount(double sampleIntervalSecs, bool isLowFlow)
        {
            // The interval is a divisor below, so zero or negative falls back to the 400 ms count.
            if (sampleIntervalSecs <= 0d)
            {
                return STABILITY_COUNT_AT_400_MS;
            }

            var countAt400Ms = MS_400_AS_SECONDS / sampleIntervalSecs;

            try
            {
                // Convert.ToByte rounds to the nearest whole number and throws OverflowException
                // above 255; for example 0.1 s gives 4 × 40 = 160, while 0.05 s gives 320, which
                // goes to the catch and yields 40.
                var stabilityCounter = Convert.ToByte(countAt400Ms * STABILITY_COUNT_AT_400_MS);

                // Low flow has a floor of 12, other flows one of 6. For example, a 4 s interval
                // gives 4, which is raised to 12 for low flow and to 6 otherwise.
                if (isLowFlow && stabilityCounter < MIN_LOW_FLOW_STABILITY_COUNT)
                {
                    return MIN_LOW_FLOW_STABILITY_COUNT;
                }
                else if (stabilityCounter < MIN_STABILITY_COUNT)
                {
                    return MIN_STABILITY_COUNT;
                }

                return stabilityCounter;
            }
            catch (OverflowException)
            {
                return STABILITY_COUNT_AT_400_MS;
            }
        }

        /// <summary>
        /// Must run after the tracker and MeasureDurationSecs are set, as it reads both.
        /// </summary>
        private void LoadInitialDiagnosticData(double sampleIntervalSecs, double seedFlowRate, bool isLowFlow, bool isPartiallySeeded)
        {
            _DiagnosticData.SampleIntervalSecs = sampleIntervalSecs;
            _DiagnosticData.SeedFlowRate = seedFlowRate;
            _DiagnosticData.ExpectedRateOfChange = _FlowRateStabilityTracker.ExpectedRateOfChange;
            _DiagnosticData.MeasureDurationSecs = MeasureDurationSecs;
            _DiagnosticData.IsLowFlow = isLowFlow;
            _DiagnosticData.IsPartialSeeding = isPartiallySeeded;
            // Should match the max stability count in _FlowRateStabilityTracker
            _DiagnosticData.MaxStabilityCount = _FlowRateStabilityTracker.MaxStabilityCount;
        }

        private void SetAverageFlowRate(double value)
        {
            // The reading is narrowed to float for the filter, and the filter's output becomes the
            // new average.
            AverageFlowRate = _LowPassFilter.Process(Convert.ToSingle(value));
            _DiagnosticData.AverageFlowRates.Add(AverageFlowRate);
        }
    }
}
