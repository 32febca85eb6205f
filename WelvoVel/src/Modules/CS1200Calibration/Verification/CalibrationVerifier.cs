/*
 * Judges a recorded calibration flow profile against fixed limits. The constructor finds the
 * highest flow below 18 inHg and picks a low drop-off threshold from it. TryVerifyCalibration then
 * runs four steps that must stay in this order: replace placeholder flows, find and classify the
 * drop-off point, average the flow between 18 inHg and that point, and check each reading in a
 * narrower window against ±5% of that average. Later steps read fields set by earlier ones
 * (DropOffPoint, _IsErrorNoDropOff, AverageFlowRate, _AvgFlowStartPointInHg). All public results
 * live in one CalibrationVerifierData instance shared with GetData.
 */
using WelvoVel.Modules.FlowProfile;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace WelvoVel.Modules.CS1200Calibration.Verification
{
    public class CalibrationVerifier
    {
        private const double AVERAGE_FLOW_START_POINT = 18.0;
        private const double AVERAGE_FLOW_STOP_POINT = 10.0;
        private const double DROP_OFF_HIGH_THRESHOLD = 5.0;
        private const double DROP_OFF_LOW_FAST_FLOW_THRESHOLD = 0.70;
        private const double DROP_OFF_LOW_NORMAL_THRESHOLD = 1.30;
        /// <summary>
        /// A flow rate equal to this marks a placeholder recording, which is overwritten with the
        /// first real recording's flow.
        /// </summary>
        private const double PLACEHOLDER_FLOWRATE = -99;
        /// <summary>
        /// A reading at or below this percentage of the highest flow rate counts as dropping off.
        /// </summary>
        private const double DROP_OFF_PERCENT = 90.0;
        private const double FAST_FLOW_THRESHOLD = 10;
        private const double FLOW_CONSISTENCY_START_POINT = 28.0;
        private const double FLOW_CONSISTENCY_STOP_POINT = 10;
        private const double MAX_VARIANCE = 1.05;
        private const double MIN_VARIANCE = 0.95;
        private readonly FlowProfileCollection _FlowProfileCollection;
        /// <summary>
        /// Vacuum of the first in-band record found while averaging. TestFlowRate uses it as its
        /// upper bound, and it is 0 until averaging sets it.
        /// </summary>
        private double _AvgFlowStartPointInHg;
        /// <summary>
        /// HighDropOffThreshold is seeded with the same 5.0 as DROP_OFF_HIGH_THRESHOLD. The public
        /// properties read and write this object, so anything holding GetData sees later updates.
        /// </summary>
        private CalibrationVerifierData _Data = new CalibrationVerifierData() { HighDropOffThreshold = 5.0 };
        private double _HighestFlowRate;
        /// <summary>
        /// Set only when the drop-off search finds no qualifying point, and nothing in this class
        /// clears it again.
        /// </summary>
        private bool _IsErrorNoDropOff;
        private double _LowDropOffThreshold;
        /// <summary>
        /// Each pair is a vacuum in inHg (key) and a flow rate (value). Only the drop-off search
        /// reads it.
        /// </summary>
        private List<KeyValuePair<double, double>> _RealTimeFlowRateByInHg;

        public CalibrationVerifier(FlowProfileCollection flowProfileCollection, List<KeyValuePair<double, double>> realTimeFlowRateByInHg)
        {
            _FlowProfileCollection = flowProfileCollection;
            _RealTimeFlowRateByInHg = realTimeFlowRateByInHg;
            // Runs at construction, so the highest flow rate and low threshold reflect the
            // collection before placeholder replacement.
            Initialize();
        }

        public double AverageFlowRate
        {
            get { return _Data.AverageFlowRate; }
            private set { _Data.AverageFlowRate = value; }
        }

        public string DropOffFailReason
        {
            get { return _Data.DropOffFailReason; }
            private set { _Data.DropOffFailReason = value; }
        }

        public double DropOffPoint
        {
            get { return _Data.DropOffPoint; }
            private set { _Data.DropOffPoint = value; }
        }

        public bool IsBadProfile
        {
            get { return _Data.IsBadProfile; }
            private set { _Data.IsBadProfile = value; }
        }

        public bool IsDropOffPointInRange
        {
            get { return _Data.IsDropOffPointInRange; }
            private set { _Data.IsDropOffPointInRange = value; }
        }

        public bool IsFlowRateConsistent
        {
            get { return _Data.IsFlowRateConsistent; }
            private set { _Data.IsFlowRateConsistent = value; }
        }

        public string ReportDropOffDetail
        {
            get { return _Data.ReportDropOffDetail; }
            private set { _Data.ReportDropOffDetail = value; }
        }

        public CalibrationVerifierData GetData()
        {
            return _Data;
        }

        public bool TryVerifyCalibration()
        {
            // Only an empty collection is rejected here. That case is the only path that sets
            // IsBadProfile.
            if (!IsFlowProfileCollectionValid())
            {
                IsBadProfile = true;
                return false;
            }

            try
            {
                // Any exception from these steps makes the method return false. Results already
                // written to _Data by earlier steps are kept.
                ReplacePlaceHolderRecordings();
                TestDropOffPoint();
                GetAverageFlowRate();
                TestFlowRate();
            }
            catch
            {
                return false;
            }
            return true;
        }

        private void ReplacePlaceHolderRecordings()
        {
            var firstRecording = GetFirstRecording();
            if (firstRecording == null)
            {
                return;
            }

            var placeholders = _FlowProfileCollection.Where(q => q.FlowRate == PLACEHOLDER_FLOWRATE);
            if (placeholders == null || !placeholders.Any())
            {
                return;
            }

            placeholders.ToList().ForEach(q => q.FlowRate = firstRecording.FlowRate);
        }

        private FlowProfileData GetFirstRecording()
        {
            if (_FlowProfileCollection == null || !_FlowProfileCollection.Any())
            {
                return null;
            }
            // Every StartTime is at least the minimum, so this returns the first record in
            // collection order whose flow exceeds the placeholder value, or null if none does.
            var earliestTime = _FlowProfileCollection.Min(q => q.StartTime);
            //Exclude Zero/Place holder
            return _FlowProfileCollection.FirstOrDefault(q => q.StartTime >= earliestTime && q.FlowRate > PLACEHOLDER_FLOWRATE);
        }

        private bool AreNextTwoReadingsDroppingOff(double inHg)
        {
            // Depends on FlowDifferentialByInHgList already being set and sorted by descending
            // vacuum, so these are the readings just below inHg in that order.
            var qs = _Data.FlowDifferentialByInHgList.Where(q => q.Key < inHg);
            if (qs == null || !qs.Any())
            {
                return false;
            }

            int ctr = 0;
            // Counts consecutive readings at or below 90%, stopping at two. A reading above 90%
            // among the first two ends the count early and yields false.
            foreach (var q in qs)
            {
                if (q.Value > DROP_OFF_PERCENT)
                {
                    break;
                }
                ctr++;
                if (ctr == 2)
                {
                    break;
                }
            }

            if (ctr < 2)
            {
                return false;
            }
            return true;
        }

        private double CalculateFlowDifferential(double flow)
        {
            // With no highest flow, every differential becomes 0%, so all readings count as under
            // the drop-off percentage.
            if (_HighestFlowRate == 0)
            {
                return 0;
            }
            return flow / _HighestFlowRate * 100;
        }

        private void FindHighestFlowRate()
        {
            if (!_FlowProfileCollection.Any())
            {
                return;
            }
            try
            {
                // Max on an empty sequence of doubles throws. The catch then falls back to the
                // highest flow in the whole collection.
                _HighestFlowRate = _FlowProfileCollection.Where(q => q.InHgVacuum < AVERAGE_FLOW_START_POINT).Max(q => q.FlowRate);
            }
            catch
            {
                _HighestFlowRate = _FlowProfileCollection.Max(q => q.FlowRate);
            }
        }

        private void GetAverageFlowRate()
        {
            // Averaging stops at the drop-off point. When no drop-off was found, it stops at 10
            // inHg instead.
            var inHgStopPoint = DropOffPoint;
            if (_IsErrorNoDropOff)
            {
                inHgStopPoint = AVERAGE_FLOW_STOP_POINT;
            }

            var results = _FlowProfileCollection.Where(t => t.FlowRate != 0 && t.InHgVacuum <= AVERAGE_FLOW_START_POINT && t.InHgVacuum >= inHgStopPoint);
            if (results != null && results.Any())
            {
                AverageFlowRate = GetAverageFlowRate(results);
                return;
            }

            // With no usable records this throws, so TryVerifyCalibration returns false,
            // AverageFlowRate stays 0 and TestFlowRate is skipped.
            throw new Exception("Flow Rate average failed, no Flow Profile data found");
        }

        private double GetAverageFlowRate(IEnumerable<FlowProfileData> results)
        {
            //do average calculation and modify all values outside min/max for recalculation
            var avgFlowRate = results.Average(t => t.FlowRate);
            // Example: flows 10, 10, 10, 10, 12 give a mean of 10.4 and a band of 9.88 to 10.92.
            // The 12 is replaced by 10.4, for 50.4 / 5 = 10.08. The first record sets
            // _AvgFlowStartPointInHg.
            var minRange = avgFlowRate * MIN_VARIANCE;
            var maxRange = avgFlowRate * MAX_VARIANCE;
            double sumFlowRate = 0;
            int n = 0;
            bool getValueForFlow = true;
            foreach (var r in results)
            {
                n++;
                bool addValue = true;
                double cvalue = r.FlowRate;
                if (cvalue > maxRange)
                {
                    cvalue = avgFlowRate;
                    addValue = false;
                }

                if (cvalue < minRange)
                {
                    cvalue = avgFlowRate;
                    addValue = false;
                }

                sumFlowRate += cvalue;
                //Set AvgFlowStartPoint - pressure point above max Flow rate
                if (getValueForFlow)
                {
                    // Only a value inside the band sets the start point. If every value falls
                    // outside it, the field keeps its earlier value.
                    if (addValue)
                    {
                        _AvgFlowStartPointInHg = r.InHgVacuum;
                        getValueForFlow = false;
                    }
                }
            }

            return sumFlowRate / (double)n;
        }

        private void GetDropOffPointViaFlowDifferential()
        {
            var fdByInHg = GetFlowDifferentialByInHg();
            //sort in descending order (greatest to least)
            var results = fdByInHg.OrderByDescending(q => q.Key);
            if (results == null || !results.Any())
            {
                return;
            }

            // Stored before the loop because AreNextTwoReadingsDroppingOff reads this list.
            _Data.FlowDifferentialByInHgList = results.ToList();

            KeyValuePair<double, double> firstReadingUnderPercentage = new KeyValuePair<double, double>();
            bool isNextReadingDropping = false;
            foreach (var r in results)
            {
                // Only readings at or below 10 inHg vacuum and at or below 90% of the highest flow
                // are candidates.
                if (r.Key > AVERAGE_FLOW_STOP_POINT)
                {
                    continue;
                }

                if (r.Value > DROP_OFF_PERCENT)
                {
                    continue;
                }

                firstReadingUnderPercentage = r;
                //Checks if two InHg following down are dropping off.  Will break out on first True
                isNextReadingDropping = AreNextTwoReadingsDroppingOff(r.Key);
                if (isNextReadingDropping)
                {
                    break;
                }
            }

            //set Drop Off Point
            DropOffPoint = Math.Round(firstReadingUnderPercentage.Key, 1);
            //check to see if End Point matches conditions
            if (!isNextReadingDropping)
            {
                _IsErrorNoDropOff = true;
                _Data.IsErrorNoDropOff = true;
                return; //DropOffPointInRange = false
            }

            return;
        }

        private List<KeyValuePair<double, double>> GetFlowDifferentialByInHg()
        {
            List<KeyValuePair<double, double>> flowDiff = new List<KeyValuePair<double, double>>();
            double diff;
            foreach (var kvp in _RealTimeFlowRateByInHg)
            {
                diff = CalculateFlowDifferential(kvp.Value);
                flowDiff.Add(new KeyValuePair<double, double>(kvp.Key, diff));
            }
            return flowDiff;
        }

        private void Initialize()
        {
            // With an empty real-time list the search returns early. DropOffPoint then stays at
            // this 0, which TestDropOffPoint later reports as below the low threshold.
            DropOffPoint = 0d;
            AverageFlowRate = 0d;
            DropOffFailReason = "N/A";
            FindHighestFlowRate();
            SetDropOffLowThreshold();
            _Data.HighestFlowRate = _HighestFlowRate;
            _Data.LowDropOffThreshold = _LowDropOffThreshold;
        }

        private bool IsCalibrationNotRestrictiveEnough()
        {
            if (DropOffPoint < _LowDropOffThreshold)
            {
                return true;
            }
            return false;
        }

        private bool IsCalibrationTooRestrictive()
        {
            if (DropOffPoint > DROP_OFF_HIGH_THRESHOLD)
            {
                return true;
            }
            return false;
        }

        private bool IsFlowProfileCollectionValid()
        {
            if (_FlowProfileCollection.Any())
            {
                return true;
            }

            return false;
        }

        private void SetDropOffLowThreshold()
        {
            // Example: a highest flow of 12 selects 0.70 inHg, while 8 selects 1.30 inHg.
            if (_HighestFlowRate >= FAST_FLOW_THRESHOLD)
            {
                _LowDropOffThreshold = DROP_OFF_LOW_FAST_FLOW_THRESHOLD;
                return;
            }
            _LowDropOffThreshold = DROP_OFF_LOW_NORMAL_THRESHOLD;
        }

        private void TestDropOffPoint()
        {
            GetDropOffPointViaFlowDifferential();
            // The checks are ordered: no drop-off first, then above 5 inHg, then below the low
            // threshold. Only a point passing all three is "Optimal Range".
            if (_IsErrorNoDropOff)
            {
                IsDropOffPointInRange = false;
                // The \r separators split this reason into lines for display.
                DropOffFailReason = "No Drop Off Point\rTry a lower Recording Stop Point\rFor example: 0.40 inHg\rConfirm local atm psia is correct";
                ReportDropOffDetail = "No Drop Off";
                return;
            }
            if (IsCalibrationTooRestrictive())
            {
                IsDropOffPointInRange = false;
                DropOffFailReason = $"Above {DROP_OFF_HIGH_THRESHOLD} inHg";
                ReportDropOffDetail = DropOffFailReason;
                return;
            }
            if (IsCalibrationNotRestrictiveEnough())
            {
                IsDropOffPointInRange = false;
                DropOffFailReason = $"Below {_LowDropOffThreshold} inHg";
                ReportDropOffDetail = DropOffFailReason;
                return;
            }

            IsDropOffPointInRange = true;
            DropOffFailReason = "Optimal Range";
            ReportDropOffDetail = DropOffFailReason;
            return;
        }

        private void TestFlowRate()
        {
            double min = 0d;
            double max = 0d;
            //within Start point to within 1
            min = AverageFlowRate * MIN_VARIANCE;
            // The same ±5% band used for averaging, now around the final average, is stored for
            // reporting.
            max = AverageFlowRate * MAX_VARIANCE;
            _Data.MinFlowConsistentThreshold = min;
            _Data.MaxFlowConsistentThreshold = max;

            // The window runs from one inHg below the average start point down to three inHg above
            // the drop-off point. For example, a start of 16 and drop-off of 4 give 7 to 15 inHg.
            // An empty window counts as consistent.
            var results = _FlowProfileCollection.Where(t => t.FlowRate > 0 &&
                                                              t.InHgVacuum <= (_AvgFlowStartPointInHg - 1) &&
                                                              t.InHgVacuum >= DropOffPoint + 3).Where(tt => tt.FlowRate > max || tt.FlowRate < min);
            bool isInvalid = results.Any();
            if (isInvalid)
            {
                IsFlowRateConsistent = false;
                return;
            }
            IsFlowRateConsistent = true;
        }
    }
}
