/*
 * Decides whether a stream of flow-rate readings has settled. Each reading is turned into a
 * percentage change from the previous one and added to a list. Stability means the most recent run
 * of consecutive changes below ExpectedRateOfChange is longer than MaxStabilityCount. Reset clears
 * the history and the previous reading, but IsStable keeps its last value until the next
 * AddFlowRate.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelvoVel.Modules.FlowRate.Models
{
    public sealed class FlowRateStabilityTracker
    {
        /// <summary>
        /// Readings below this level, including negative ones, are treated as exactly 0.
        /// </summary>
        private const double MIN_FLOW_RATE_ALLOWED = 0.001;
        private double _ExpectedRateOfChange;
        private byte _MaxStabilityCount;
        private double? _PreviousFlowRate;
        /// <summary>
        /// Grows by one entry per reading until Reset, and each new reading rescans the whole list.
        /// </summary>
        private List<double> _FlowRateDeltas = new List<double>();

        public FlowRateStabilityTracker(byte stabilityCount, double expectedRateOfChange)
        {
            _MaxStabilityCount = stabilityCount;
            _ExpectedRateOfChange = expectedRateOfChange;
        }

        public double ExpectedRateOfChange
        {
            get { return _ExpectedRateOfChange; }
        }

        public bool IsStable { get; private set; }

        public byte MaxStabilityCount
        {
            get { return _MaxStabilityCount; }
        }

        /// <summary>
        /// IsStable is recomputed after every reading.
        /// </summary>
        public void AddFlowRate(double flowRate)
        {
            if (flowRate < MIN_FLOW_RATE_ALLOWED)
            {
                flowRate = 0.0;
            }

            _FlowRateDeltas.Add(GetFlowRateDelta(flowRate));
            IsStable = GetIsStable();
        }

        public void Reset()
        {
            _FlowRateDeltas.Clear();
            _PreviousFlowRate = null;
        }

        /// <summary>
        /// Returns the absolute percentage change. For example, previous 2.0 and current 1.9 give
        /// |1 - 0.95| * 100 = 5. Two zero readings count as 0 change. When only the previous
        /// reading is 0, the values are swapped, so the divisor is never zero and the result is
        /// 100. Stored readings are never between 0 and 0.001 because of the clamp in AddFlowRate.
        /// </summary>
        private double GetDelta(double currentFlow, double previousFlow)
        {
            if (currentFlow == 0 && previousFlow == 0)
            {
                return 0;
            }
            else
            {
                double curr = currentFlow;
                double prev = previousFlow;

                if (prev == 0 && currentFlow > 0)
                {
                    prev = currentFlow;
                    curr = previousFlow;
                }

                return Math.Abs(((1.0 - ((curr) / (prev))) * 100.0));
            }
        }

        private double GetFlowRateDelta(double flowRate)
        {
            // The first reading after construction or Reset has nothing to compare against and is
            // recorded as a 100% change, so it never counts toward stability.
            if (!_PreviousFlowRate.HasValue)
            {
                _PreviousFlowRate = flowRate;

                return 100.0;
            }

            double flowRateDelta = GetDelta(flowRate, _PreviousFlowRate.Value);
            _PreviousFlowRate = flowRate;

            return flowRateDelta;
        }

        /// <summary>
        /// Only the trailing run matters, because any change at or above the threshold resets the
        /// counter. The run must be strictly longer than MaxStabilityCount; for example, with a
        /// count of 3, four consecutive small changes at the end are needed.
        /// </summary>
        private bool GetIsStable()
        {
            if (!_FlowRateDeltas.Any())
            {
                return false;
            }

            int counter = 0;
            byte flowMeasurements = 0;

            foreach (var fmDelta in _FlowRateDeltas)
            {
                double delta = ((double)fmDelta);
                if (delta < _ExpectedRateOfChange)
                {
                    ++counter;
                }
                else
                {
                    counter = 0;
                }
                ++flowMeasurements;
            }

            if (counter > _MaxStabilityCount)
            {
                return true;
            }

            return false;
        }
    }
}
