/*
 * Records a flow profile as vacuum falls from the 30 inHg starting mark: each raw flow reading is
 * smoothed by a seeded low-pass filter, and a point is stored whenever the current vacuum has
 * dropped a set step below the last stored point. Callers feed UpdateInHgVacuum and
 * AddFlowRateReading and poll GetIsCompleted, whose first call starts the profile and timeout
 * timers. Until the stability tracker reports stable, stored points carry -99 as a placeholder
 * flow and the filtered averages feed the tracker instead. Recording ends when vacuum reaches 0.2
 * inHg, when flow falls below half the rate captured under 15 inHg, or after more than 300 seconds
 * with no stored point.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using WelvoVel.Modules.CS1200Calibration.Base;
using WelvoVel.Modules.DSP;
using WelvoVel.Modules.FlowProfile;
using WelvoVel.Modules.FlowRate.Models;

#endregion Using Directives

namespace WelvoVel.Modules.CS1200Calibration.RecordFlowProfile
{
    public class RecordFlowProfileHelper : CS1200CalibrationHelperBase
    {
        #region Fields

        private const double DEFAULT_STOP_RECORDING_INHG = 0.2;
        /// <summary>
        /// Spacing between stored points at or below 5 inHg; above it the 0.25 step applies, so a
        /// point at 20 makes the next one due at 19.75, and a point at 4 makes it due at 3.95.
        /// </summary>
        private const double DROP_OFF_RECORDING_INTERVAL = 0.05;
        /// <summary>
        /// Recording stops once the lagging flow reading drops below this fraction of the normal
        /// flow rate.
        /// </summary>
        private const double FLOW_RATE_REDUCED_STOP_THRESHOLD = 0.5;
        /// <summary>
        /// Starting value for both the last recorded vacuum and the next threshold, so the first
        /// vacuum at or below 30 inHg stores a point.
        /// </summary>
        private const double FULL_VACUUM = 30;
        private const double MAX_ALLOWED_SECS_BETWEEN_RECORDS = 300;
        private const int MIN_STABILITY_COUNT = 6;
        private const double MS_400_AS_SECONDS = 0.4;
        /// <summary>
        /// The normal flow rate is captured the first time vacuum drops below this value.
        /// </summary>
        private const double NORMAL_FLOW_POINT_IN_HG = 15;
        private const double NORMAL_RECORDING_INTERVAL = 0.25;
        private const byte STABILITY_COUNT_AT_400_MS = 30;
        private const double START_DROP_OFF_RECORDING_IN_HG = 5;

        private readonly RecordFlowProfileHelperData _DiagnosticData = new RecordFlowProfileHelperData();
        private double _CurrentInHgVacuum;
        private DateTime? _DataPointStartTime;
        private FlowProfileCollection _FlowProfileCollection;
        /// <summary>
        /// Fed only while the recording gate is closed; once stable, the gate latches and the
        /// tracker gets no further readings.
        /// </summary>
        private FlowRateStabilityTracker _FlowRateStabilityTracker;
        private bool _IsNormalFlowRateRecorded;
        private bool _IsRecordingComplete;
        /// <summary>
        /// Holds the filtered average from before the latest reading, so it lags AverageFlowRate by
        /// one reading; it feeds both the normal rate and the drop-off stop test.
        /// </summary>
        private double _LastFlowRateReading;
        /// <summary>
        /// Rounded to 2 decimal places, because it is read back from the stored record.
        /// </summary>
        private double _LastRecordedInHgVacuum;
        private LowpassFilter _LowPassFilter;
        private DateTime? _RecordFlowProfileStartTime;
        /// <summary>
        /// Set by UpdateInHgVacuum and acted on at the next GetIsCompleted poll.
        /// </summary>
        private bool _StopPointReached;
        private DateTime? _TimeOutStartTime;
        /// <summary>
        /// Latch: once the tracker reports stable it stays true, even if later readings would not
        /// be stable.
        /// </summary>
        private bool _CanStartRecording;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The filter is seeded with the seed flow rate; the serial number goes only into the
        /// diagnostic data. The stability count depends on the sample interval alone.
        /// </summary>
        public RecordFlowProfileHelper(string serialNumber,
            double sampleIntervalSecs,
            double seedFlowRate,
            double expectedRateOfChange)
        {
            _LowPassFilter = LowPassFilterFactory.CreateSeededLowPassFilter(sampleIntervalSecs, seedFlowRate);
            _FlowRateStabilityTracker = new FlowRateStabilityTracker(
                GetStabilityCount(sampleIntervalSecs), expectedRateOfChange);

            _DiagnosticData.SerialNumber = serialNumber;
            _DiagnosticData.SampleIntervalSecs = sampleIntervalSecs;
            _DiagnosticData.SeedFlowRate = seedFlowRate;
            _DiagnosticData.RealTimeFlowRatesByInHg = new List<KeyValuePair<double, double>>();
            // Initialize writes the zero record count and the new collection into _DiagnosticData,
            // so GetDiagnosticData reflects them from the start.
            Initialize();
        }

        #endregion Constructors

        #region Properties

        public double AverageFlowRate { get; private set; }

        /// <summary>
        /// Stored in the diagnostic data, so the count reported here and through GetDiagnosticData
        /// is the same value.
        /// </summary>
        public int FlowRecordCount
        {
            get { return _DiagnosticData.FlowProfileDataCount; }
            private set { _DiagnosticData.FlowProfileDataCount = value; }
        }

        /// <summary>
        /// Vacuum at or below which the next point is stored, stepped down from the last stored
        /// vacuum after each record.
        /// </summary>
        public double NextRecordingInterval { get; private set; }

        public List<KeyValuePair<double, double>> RealTimeFlowRatesByInHg
        {
            get { return _DiagnosticData.RealTimeFlowRatesByInHg; }
        }

        public FlowProfileCollection RecordedFlowProfile
        {
            get { return _FlowProfileCollection; }
        }

        /// <summary>
        /// Before the first GetIsCompleted poll this returns the current time, which changes on
        /// every get.
        /// </summary>
        public DateTime RecordFlowProfileStartTime
        {
            get { return _RecordFlowProfileStartTime ?? DateTime.Now; }
        }

        public double RecordingStopPoint { get { return DEFAULT_STOP_RECORDING_INHG; } }

        /// <summary>
        /// Returns 0 until the first GetIsCompleted poll starts the profile timer.
        /// </summary>
        public double TotalElapsedSeconds
        {
            get
            {
                if (!IsTimerStarted())
                {
                    return 0;
                }
                DateTime now = DateTime.Now;
                DateTime startTime = _RecordFlowProfileStartTime.Value;
                TimeSpan ts = now.Subtract(startTime);
                return ts.TotalSeconds;
            }
        }

        private bool _IsDataPointTimerStarted
        {
            get
            {
                if (!_DataPointStartTime.HasValue)
                {
                    return false;
                }
                return true;
            }
        }

        private bool _IsTimeOutTimerStarted
        {
            get
            {
                if (!_TimeOutStartTime.HasValue)
                {
                    return false;
                }
                return true;
            }
        }

        private double _TimeOutTimerTotalElapsedSecs
        {
            get
            {
                if (!_IsTimeOutTimerStarted)
                {
                    return 0;
                }
                DateTime now = DateTime.Now;
                DateTime startTime = _TimeOutStartTime.Value;
                TimeSpan ts = now.Subtract(startTime);
                return ts.TotalSeconds;
            }
        }

        #endregion Properties

        #region Public Methods

        public void AddFlowRateReading(double flowRateReading)
        {
            // The raw reading is logged against the last vacuum given to UpdateInHgVacuum, which
            // is 0 if none has been given yet.
            RealTimeFlowRatesByInHg.Add(
                new KeyValuePair<double, double>(_CurrentInHgVacuum, flowRateReading));
            // Captured before the filter update, which is what makes _LastFlowRateReading one
            // reading behind.
            _LastFlowRateReading = AverageFlowRate;
            AverageFlowRate = _LowPassFilter.Process(Convert.ToSingle(flowRateReading));

            // Checked before this reading's average reaches the tracker, so stability reached by
            // this reading only opens the gate on the next call.
            bool canRecord = GetCanRecord();

            if (HasMinRecordingIntervalPassed())
            {
                // Points stored before the gate opens get the -99 placeholder; after it opens they
                // carry the filtered average.
                RecordFlowData(!canRecord);
                if (canRecord)
                {
                    SetStatus(string.Format("Flow Profile Record Count: {0}\rRecording Stop Point: {1} inHg",
                        FlowRecordCount, RecordingStopPoint));
                }
            }

            if (!canRecord)
            {
                _FlowRateStabilityTracker.AddFlowRate(AverageFlowRate);
            }
            else
            {
                if (AverageFlowRate > _DiagnosticData.HighestAverageFlowRate)
                {
                    _DiagnosticData.HighestAverageFlowRate = AverageFlowRate;
                }
            }
        }

        public RecordFlowProfileHelperData GetDiagnosticData()
        {
            return _DiagnosticData;
        }

        public bool GetIsCompleted()
        {
            // Stores one final point with the current filtered average; setting
            // _IsRecordingComplete afterwards makes every later RecordFlowData call, including
            // repeat polls here, return without adding.
            if (_StopPointReached)
            {
                RecordFlowData(false);
                _IsRecordingComplete = true;
                SetStatus("Flow Profile Successfully Recorded");
                return true;
            }

            if (!IsTimerStarted())
            {
                StartRecordFlowProfileTimer();
                StartTimeOutTimer();
            }

            // Timeout also returns true but leaves recording unmarked as complete, so only the
            // status text tells a timeout apart from success.
            if (HasTimeOutDurationElapsed())
            {
                SetStatus(
                    "Flow Profile recording timed out\rDuration between recording intervals was too long\rTry adjusting Recording Stop Point to a higher value (ex: 1.0 inHg)");
                return true;
            }

            return false;
        }

        public void UpdateInHgVacuum(double inHgVacuum)
        {
            _CurrentInHgVacuum = inHgVacuum;
            // The normal rate is captured before the stop test; on the update that captures it,
            // the drop-off test compares a positive rate with half of itself and cannot trigger.
            RecordNormalFlowRate(_LastFlowRateReading);
            _StopPointReached = HasRecordingStopPointBeenReached();
        }

        #endregion Public Methods

        #region Private Methods

        private void ClearFlowProfileCollection()
        {
            _FlowProfileCollection.Clear();
        }

        /// <summary>
        /// Scales 30 readings at 0.4 s to the sample interval, about 12 seconds of readings: 1 s
        /// gives 12, 0.1 s gives 120, and 4 s gives 3, which is raised to the floor of 6.
        /// Convert.ToByte rounds to nearest; results above 255 (intervals below about 0.047 s)
        /// throw OverflowException and fall back to 30, as do intervals of zero or less.
        /// </summary>
        private byte GetStabilityCount(double sampleIntervalSecs)
        {
            if (sampleIntervalSecs <= 0)
            {
                return STABILITY_COUNT_AT_400_MS;
            }

            double ratio = MS_400_AS_SECONDS/sampleIntervalSecs;

            try
            {
                byte result = Convert.ToByte(ratio*FULL_VACUUM);
                if (result < MIN_STABILITY_COUNT) return MIN_STABILITY_COUNT;
                return result;
            }
            catch (OverflowException)
            {
                return STABILITY_COUNT_AT_400_MS;
            }
        }

        private bool GetCanRecord()
        {
            if (_CanStartRecording)
            {
                return true;
            }
            if (_FlowRateStabilityTracker.IsStable)
            {
                _CanStartRecording = true;
                return true;
            }
            SetStatus("Waiting for Stable Flow Rate...");
            return false;
        }

        /// <summary>
        /// A vacuum above the last stored point never stores; otherwise a point is due once vacuum
        /// is at or below NextRecordingInterval.
        /// </summary>
        private bool HasMinRecordingIntervalPassed()
        {
            if (IsCurrentInHgVacuumGreaterThanLastRecorded())
            {
                return false;
            }
            if (_CurrentInHgVacuum <= NextRecordingInterval)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Stops at or below 0.2 inHg, or, once a normal rate exists, when the lagging reading
        /// falls below half of it, e.g. normal 10 stops at a reading under 5.
        /// </summary>
        private bool HasRecordingStopPointBeenReached()
        {
            if (_CurrentInHgVacuum <= RecordingStopPoint)
            {
                return true;
            }
            
            if (_IsNormalFlowRateRecorded)
            {
                if (_LastFlowRateReading < (_DiagnosticData.NormalFlowRate * FLOW_RATE_REDUCED_STOP_THRESHOLD))
                {
                    return true;
                }    
            }

            return false;
        }

        private bool HasTimeOutDurationElapsed()
        {
            // Times out only when strictly more than 300 seconds have passed since the timer last
            // restarted; an unstarted timer counts as 0.
            if (_TimeOutTimerTotalElapsedSecs <= MAX_ALLOWED_SECS_BETWEEN_RECORDS)
            {
                return false;
            }

            return true;
        }

        private void Initialize()
        {
            ResetRecordFlowProfileTimer();
            ResetDataPointTimer();
            ResetTimeOutTimer();

            // _CurrentInHgVacuum starts at 0, so a flow reading that arrives before any
            // UpdateInHgVacuum call is stored at 0 inHg, because 0 is below both 30 marks.
            _LastRecordedInHgVacuum = FULL_VACUUM;
            NextRecordingInterval = FULL_VACUUM;
            _CurrentInHgVacuum = 0;
            FlowRecordCount = 0;

            _FlowProfileCollection = new FlowProfileCollection();
            _DiagnosticData.FlowProfileDataCollection = _FlowProfileCollection;
        }

        private bool IsCurrentInHgVacuumGreaterThanLastRecorded()
        {
            if (_CurrentInHgVacuum > _LastRecordedInHgVacuum)
            {
                return true;
            }
            return false;
        }

        private bool IsTimerStarted()
        {
            if (!_RecordFlowProfileStartTime.HasValue)
            {
                return false;
            }
            return true;
        }

        private void RecordFlowData(bool isPlaceHolderData)
        {
            if (_IsRecordingComplete)
            {
                return;
            }

            DateTime dataPointStartTime;

            // The first point has no running data-point timer, so its start and end are both now
            // and its duration is about zero.
            if (_IsDataPointTimerStarted)
            {
                dataPointStartTime = _DataPointStartTime.Value;
            }
            else
            {
                dataPointStartTime = DateTime.Now;
            }

            DateTime dataPointEndTime = DateTime.Now;
            TimeSpan dataPointTime = dataPointEndTime - dataPointStartTime;

            double flowRate = AverageFlowRate;
            if (isPlaceHolderData)
            {
                flowRate = -99;
            }

            _FlowProfileCollection.Add(new FlowProfileData()
            {
                StartTime = dataPointStartTime,
                EndTime = dataPointEndTime,
                SerialNumber = _DiagnosticData.SerialNumber,
                FlowRate = flowRate,
                InHgVacuum = Math.Round(_CurrentInHgVacuum, 2),
                Time = dataPointTime
            });

            FlowProfileData lastRecord = _FlowProfileCollection.Last();
            // The next threshold steps from the rounded stored value, e.g. 19.7 rather than
            // 19.6973.
            _LastRecordedInHgVacuum = lastRecord.InHgVacuum;

            StartDataPointTimer();
            SetNextRecordingInterval();
            // Restarting the timeout here makes the 300 s limit apply to the gap between stored
            // points, not to the whole run.
            StartTimeOutTimer();

            FlowRecordCount++;
        }

        private void RecordNormalFlowRate(double flowRatePerMinute)
        {
            // Captured only once, from the lagging average on the first update below 15 inHg.
            if (_IsNormalFlowRateRecorded)
            {
                return;
            }

            if (_CurrentInHgVacuum < NORMAL_FLOW_POINT_IN_HG)
            {
                _DiagnosticData.NormalFlowRate = flowRatePerMinute;
                _IsNormalFlowRateRecorded = true;
            }
        }

        private void ResetDataPointTimer()
        {
            _DataPointStartTime = null;
        }

        private void ResetRecordFlowProfileTimer()
        {
            _RecordFlowProfileStartTime = null;
        }

        private void ResetTimeOutTimer()
        {
            _TimeOutStartTime = null;
        }

        private void SetNextRecordingInterval()
        {
            // Compares the current unrounded vacuum against 5 inHg, but steps down from the
            // rounded stored value.
            if (_CurrentInHgVacuum > START_DROP_OFF_RECORDING_IN_HG)
            {
                NextRecordingInterval = _LastRecordedInHgVacuum - NORMAL_RECORDING_INTERVAL;
                return;
            }
            NextRecordingInterval = _LastRecordedInHgVacuum - DROP_OFF_RECORDING_INTERVAL;
        }

        private void StartDataPointTimer()
        {
            _DataPointStartTime = DateTime.Now;
        }

        private void StartRecordFlowProfileTimer()
        {
            _RecordFlowProfileStartTime = DateTime.Now;
        }

        private void StartTimeOutTimer()
        {
            _TimeOutStartTime = DateTime.Now;
        }

        #endregion Private Methods
    }
}
