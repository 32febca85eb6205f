/*
 * Decides which way and how many steps to move a CS1200 so that the latest measured flow meets a
 * target. Each DetermineCS1200Adjustment call reads the last two entries of the caller's
 * step-position-to-flow list. It then updates the deltas, an overshoot count and an average flow
 * change per step. Finally it either marks calibration within 1% or sets DirectionToMove and a
 * clamped StepsToMove. The previous percent delta and the overshoot count persist in one data
 * object between calls on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelvoVel.Enums;
using WelvoVel.Modules.CS1200Calibration.Base;

namespace WelvoVel.Modules.CS1200Calibration.Adjustment
{
    public class CS1200AdjustmentHelper : CS1200CalibrationHelperBase
    {
        /// <summary>
        /// These start values are placeholders: the collection pass writes the percent delta and
        /// the step limit before any decision reads them.
        /// </summary>
        private CS1200AdjustmentHelperData _Data = new CS1200AdjustmentHelperData
              {
                  CCMinChangePerStepMovedList = new List<double>(),
                  MaxStepAdjustment = DEFAULT_MAX_STEP_ADJUSTMENT,
                  PercentDeltaFromTarget = TARGET_FLOWRATE_ADJUSTMENT_PERCENTAGE
              };

        public CS1200AdjustmentHelper(double targetFlowRate, List<KeyValuePair<int, double>> orderedFlowRatesByStepPosition, bool adjustTargetFlowRate = true)
        {
            // The caller's list is stored by reference, so readings appended to it later are seen
            // by the next DetermineCS1200Adjustment call.
            _Data.OrderedFlowRatesByStepPosition = orderedFlowRatesByStepPosition;
            _Data.TargetFlowRate = targetFlowRate;

            if (adjustTargetFlowRate)
            {
                // With the factor at 1.00, the adjusted target equals the requested one either
                // way.
                _Data.AdjustedTargetFlowRate = GetAdjustedTargetFlowRate();
            }
            else
            {
                _Data.AdjustedTargetFlowRate = targetFlowRate;
            }

            // Only a reading within 1% of the target clears this, and nothing sets it back to
            // true.
            IsAdjustmentNeeded = true;
        }

        public CS1200SpinDirections DirectionToMove
        {
            get { return _Data.DirectionToMove; }
            private set { _Data.DirectionToMove = value; }
        }

        public bool IsAdjustmentNeeded
        {
            get { return _Data.IsAdjustmentNeeded; }
            private set { _Data.IsAdjustmentNeeded = value; }
        }

        public bool IsFlowNotChanging
        {
            get { return _Data.IsFlowNotChanging; }
            private set { _Data.IsFlowNotChanging = value; }
        }

        public int StepsToMove
        {
            get { return _Data.StepsToMove; }
            private set
            {
                var numberOfSteps = value;

                // Clamps to the range from 60 to MaxStepAdjustment; that maximum is itself at
                // least 60, so the two checks never conflict.
                if (value > _Data.MaxStepAdjustment)
                {
                    numberOfSteps = _Data.MaxStepAdjustment;
                }

                if (value < DEFAULT_MIN_STEP_ADJUSTMENT)
                {
                    numberOfSteps = DEFAULT_MIN_STEP_ADJUSTMENT;
                }

                _Data.StepsToMove = numberOfSteps;
            }
        }

        public void DetermineCS1200Adjustment()
        {
            // An empty list leaves every output from the previous call, or from the constructor,
            // in place.
            if (!_Data.OrderedFlowRatesByStepPosition.Any())
            {
                return;
            }

            CollectAdjustmentData();

            if (GetIsCalibrated())
            {
                IsAdjustmentNeeded = false;
                return;
            }

            SetCS1200Adjustments();
        }

        public CS1200AdjustmentHelperData GetData()
        {
            return _Data;
        }

        public bool GetIsANoFlowReading()
        {
            // Zero or negative flow counts as no flow, and the step count then falls back to the
            // default factor instead of the learned average.
            if (_Data.CurrentReading.Value <= 0)
            {
                return true;
            }

            return false;
        }

        private void CheckForNoChange()
        {
            IsFlowNotChanging = GetDidNoChangeOccur();
            if (IsFlowNotChanging)
            {
                // A stalled reading winds the overshoot count back by one, never below zero, which
                // widens the next step limit again.
                DecrementOvershootCount();
            }
        }

        private void CheckForOvershoot()
        {
            if (GetDidOvershootOccur())
            {
                IncrementOvershootCount();
            }
        }

        private void CollectAdjustmentData()
        {
            // Order matters: the overshoot and no-change checks compare the new percent delta with
            // the previous one, so the previous value is overwritten only at the end.
            GetCurrentReading();
            GetPreviousReadingIfNecessary();

            SetCCMinDeltaFromTarget();
            SetPercentDeltaFromTarget();
            CheckForOvershoot();
            CheckForNoChange();
            SetMaximumStepAdjustment();

            UpdateChangeInFlowPerStep();

            SetIsANoFlowReading();
            SetPreviousPercentDeltaFromTarget();
        }

        private void DecrementOvershootCount()
        {
            if (_Data.OvershootCount == 0)
            {
                return;
            }

            _Data.OvershootCount--;
        }

        private double GetAdjustedTargetFlowRate()
        {
            return _Data.TargetFlowRate*TARGET_FLOWRATE_ADJUSTMENT_PERCENTAGE;
        }

        private void GetCurrentReading()
        {
            if (_Data.OrderedFlowRatesByStepPosition.Any())
            {
                _Data.CurrentReading = _Data.OrderedFlowRatesByStepPosition.Last();
            }
        }

        private bool GetDidNoChangeOccur()
        {
            // An exact hit, a first pass or a zero previous delta all count as change, which also
            // keeps the division below away from zero.
            if (_Data.PercentDeltaFromTarget <= 0)
            {
                return false;
            }

            double change;

            var prevPercentDelta = _Data.PreviousPercentDeltaFromTarget;

            if (!prevPercentDelta.HasValue)
            {
                return false;
            }

            if (prevPercentDelta <= 0 && prevPercentDelta.HasValue)
            {
                return false;
            }

            // Example: a previous delta of 0.200 and a current one of 0.199 give |1 - 0.995| =
            // 0.005, below 0.01, so the flow counts as not changing.
            change = Math.Abs(1.0 - _Data.PercentDeltaFromTarget/_Data.PreviousPercentDeltaFromTarget.Value);

            if (change < NO_CHANGE_PERCENT_THRESHOLD)
            {
                return true;
            }

            return false;
        }

        private bool GetDidOvershootOccur()
        {
            var prev = _Data.PreviousPercentDeltaFromTarget;

            if (!prev.HasValue)
            {
                return false;
            }

            // Any growth in the percent delta since the last call counts, for example 0.10 rising
            // to 0.15.
            if (_Data.PercentDeltaFromTarget > prev && prev.HasValue)
            {
                return true;
            }

            return false;
        }

        private bool GetIsCalibrated()
        {
            // Readings within 1% of the adjusted target count as calibrated, so a target of 100
            // accepts readings from 99 to 101.
            if (_Data.PercentDeltaFromTarget <= NO_CHANGE_PERCENT_THRESHOLD)
            {
                return true;
            }

            return false;
        }

        private int GetMaxStepAdjustment()
        {
            // Example: a delta of 0.15 gives 600 steps, one overshoot scales that by 0.9 to 540,
            // and the result is then held within 60 to 4000.
            var maxStepAdjustment = Convert.ToInt32(_Data.PercentDeltaFromTarget * DEFAULT_STEP_ADJUSTMENT_FACTOR);

            var overshootAdjustmentPercent = GetOvershootAdjustmentPercent();

            maxStepAdjustment = Convert.ToInt32(maxStepAdjustment * overshootAdjustmentPercent);


            if (maxStepAdjustment > DEFAULT_MAX_STEP_ADJUSTMENT)
            {
                maxStepAdjustment = DEFAULT_MAX_STEP_ADJUSTMENT;
            }


            if (maxStepAdjustment < DEFAULT_MIN_STEP_ADJUSTMENT)
            {
                maxStepAdjustment = DEFAULT_MIN_STEP_ADJUSTMENT;
            }

            return maxStepAdjustment;
        }

        private int GetNumberOfStepsToMove()
        {
            // With no earlier reading, or with no flow, there is no usable per-step rate, so the
            // cc/min gap is scaled by 4000 and later clamped by StepsToMove.
            if (_Data.IsFirstReading || _Data.IsANoFlowReading)
            {
                return GetStepsUsingDefaultStepAdjustmentFactor();
            }

            try
            {
                // Example: a gap of 20 cc/min over an average of 0.02 per step gives 1000 steps.
                // If the average is 0, the division is infinite or NaN, Convert.ToInt32 throws
                // OverflowException, and the fallback below applies.
                return Convert.ToInt32(Math.Round(_Data.CCMinDeltaFromTarget/_Data.AvgCCMinChangedPerStepMoved));
            }
            catch
            {
            }

            try
            {
                // The default of 500 steps shrinks by 10% per counted overshoot, to no less than
                // 50, and the StepsToMove clamp then raises that to 60.
                return Convert.ToInt32(DEFAULT_STEP_ADJUSTMENT * GetOvershootAdjustmentPercent());
            }
            catch
            {
                return DEFAULT_STEP_ADJUSTMENT;
            }
        }

        private double GetOvershootAdjustmentPercent()
        {
            // Each counted overshoot removes 10% of the step size, capped at 90%, so nine or more
            // overshoots leave a factor of 0.1.
            var overshootPercentAdjustment = _Data.OvershootCount* OVERSHOOT_PERCENT_MULTIPLIER;

            if (overshootPercentAdjustment > MAX_OVERSHOOT_ADJUSTMENT_PERCENT)
            {
                overshootPercentAdjustment = MAX_OVERSHOOT_ADJUSTMENT_PERCENT;
            }

            if (overshootPercentAdjustment < 0)
            {
                overshootPercentAdjustment = 0;
            }

            var overshootAdjustmentPercent = 1.0 - overshootPercentAdjustment;

            return overshootAdjustmentPercent;
        }

        private double GetPercentDeltaFromTarget(double currentFlowRate)
        {
            // This is the relative gap as a fraction: a target of 100 and a reading of 80 give
            // 0.2.
            return Math.Abs(1.0 - currentFlowRate/_Data.AdjustedTargetFlowRate);
        }

        private void GetPreviousReadingIfNecessary()
        {
            // The reading before the current one, so each step rate spans the last move only.
            if (_Data.OrderedFlowRatesByStepPosition.Count == 1)
            {
                _Data.IsFirstReading = true;
                return;
            }

            _Data.IsFirstReading = false;
            _Data.PreviousReading = _Data.OrderedFlowRatesByStepPosition[_Data.OrderedFlowRatesByStepPosition.Count - 2];
        }

        private int GetStepsUsingDefaultStepAdjustmentFactor()
        {
            return Convert.ToInt32(_Data.CCMinDeltaFromTarget* DEFAULT_STEP_ADJUSTMENT_FACTOR);
        }

        private void IncrementOvershootCount()
        {
            // Held at 255 so the count cannot wrap.
            if (_Data.OvershootCount == 255)
            {
                return;
            }

            _Data.OvershootCount++;
        }

        private void SetCCMinDeltaFromTarget()
        {
            _Data.CCMinDeltaFromTarget = Math.Abs(_Data.CurrentReading.Value - _Data.AdjustedTargetFlowRate);
        }

        private void SetCS1200Adjustments()
        {
            SetDirectionToMove();
            SetNumberOfStepsToMove();
        }

        private void SetDirectionToMove()
        {
            // Too much flow turns toward Close and too little toward Open; an exact match never
            // gets here, because its zero delta counts as calibrated.
            if (_Data.CurrentReading.Value > _Data.AdjustedTargetFlowRate)
            {
                DirectionToMove = CS1200SpinDirections.Close;
            }
            else if (_Data.CurrentReading.Value < _Data.AdjustedTargetFlowRate)
            {
                DirectionToMove = CS1200SpinDirections.Open;
            }
        }

        private void SetIsANoFlowReading()
        {
            _Data.IsANoFlowReading = GetIsANoFlowReading();
        }

        private void SetMaximumStepAdjustment()
        {
            _Data.MaxStepAdjustment = GetMaxStepAdjustment();
        }

        private void SetNumberOfStepsToMove()
        {
            StepsToMove = GetNumberOfStepsToMove();
        }

        private void SetPercentDeltaFromTarget()
        {
            _Data.PercentDeltaFromTarget = GetPercentDeltaFromTarget(_Data.CurrentReading.Value);
        }

        private void SetPreviousPercentDeltaFromTarget()
        {
            // Saved for the next call's overshoot and no-change checks.
            _Data.PreviousPercentDeltaFromTarget = _Data.PercentDeltaFromTarget;
        }

        private void UpdateChangeInFlowPerStep()
        {
            if (!_Data.PreviousReading.HasValue)
            {
                return;
            }

            // Keys are step positions and values are flow rates, so this gives the flow change per
            // step for the last move; for example, 10 cc/min over 500 steps is 0.02.
            var stepsMoved = Math.Abs(_Data.CurrentReading.Key - _Data.PreviousReading.Value.Key);
            var change = Math.Abs(_Data.CurrentReading.Value - _Data.PreviousReading.Value.Value);

            // Moves of under 400 steps are skipped and leave the average as it was.
            if (stepsMoved < MINIMUM_STEPS_MOVED_TO_CALCULATE)
            {
                return;
            }

            var changePerSteps = change/stepsMoved;

            _Data.CCMinChangePerStepMovedList.Add(changePerSteps);
            // The average spans every qualifying move this instance has measured, not just the
            // latest one.
            _Data.AvgCCMinChangedPerStepMoved = _Data.CCMinChangePerStepMovedList.Average();
        }

        #region Constants

        private const int DEFAULT_MAX_STEP_ADJUSTMENT = 4000;
        private const int DEFAULT_MIN_STEP_ADJUSTMENT = 60;
        private const int DEFAULT_STEP_ADJUSTMENT = 500;
        private const double DEFAULT_STEP_ADJUSTMENT_FACTOR = 4000.0;
        private const double MAX_OVERSHOOT_ADJUSTMENT_PERCENT = 0.90;
        private const int MINIMUM_STEPS_MOVED_TO_CALCULATE = 400;
        /// <summary>
        /// Serves both as the calibrated band around the target and as the relative-change floor
        /// for detecting a stalled flow.
        /// </summary>
        private const double NO_CHANGE_PERCENT_THRESHOLD = .01;
        private const double OVERSHOOT_PERCENT_MULTIPLIER = .10;
        private const double TARGET_FLOWRATE_ADJUSTMENT_PERCENTAGE = 1.00;

        #endregion
    }
}
