/*
 * Works out how many seconds to measure so that a flow change of the desired precision can be
 * seen. The lowest measurable flow grows with the total volume, the precision flow is a fraction
 * of the target flow, and their ratio in minutes is converted to seconds, clamped and rounded.
 */
using System;

namespace WelvoVel.Utils
{
    public static class SampleIntervalCalculator
    {
        private const double DEFAULT_FLOWRATE_PRECISION_PERCENT = 0.01;
        private const double FLOW_RATE_PER_CC_PER_MINUTE = 0.0002491;
        private const double LOWEST_MEASURABLE_FLOWRATE = 0.001;
        private const double DEFAULT_MAX_MEASURE_DURATION_SEC = 2400.0;
        private const double DEFAULT_MIN_MEASURE_DURATION_SEC = 1.0;

        /// <summary>
        /// With the defaults, for example, 6000 mL and a target of 10 give a precision flow of 0.1
        /// and a lowest measurable flow of 0.0002491 * 6000 = 1.4946. That gives 1.4946 / 0.1 * 60
        /// = 896.76 seconds, which is returned as 896.8.
        /// </summary>
        public static double GetSampleIntervalSeconds(double totalVolumeML,
                                                      double targetFlowRate,
                                                      double desiredPrecisionPercent = DEFAULT_FLOWRATE_PRECISION_PERCENT,
                                                      double maxDurationSecs = DEFAULT_MAX_MEASURE_DURATION_SEC,
                                                      double minDurationSecs = DEFAULT_MIN_MEASURE_DURATION_SEC)
        {
            double desiredPrecisionFlowRate = targetFlowRate * desiredPrecisionPercent;
            // The floor keeps the divisor positive, so a zero or negative target flow or precision
            // still gives a finite duration.
            if (desiredPrecisionFlowRate < LOWEST_MEASURABLE_FLOWRATE)
                desiredPrecisionFlowRate = LOWEST_MEASURABLE_FLOWRATE;

            double lowestMeasurableFlow = GetLowestMeasurableFlow(totalVolumeML);
            double nDurationSecs = (lowestMeasurableFlow / desiredPrecisionFlowRate) * 60.0;

            // The maximum clamp is applied before the minimum, so if minDurationSecs is above
            // maxDurationSecs, the minimum wins.
            if (nDurationSecs > maxDurationSecs)
                nDurationSecs = maxDurationSecs;

            if (nDurationSecs < minDurationSecs)
                nDurationSecs = minDurationSecs;

            return Math.Round(nDurationSecs, 1);
        }

        private static double GetLowestMeasurableFlow(double totalVolumeML)
        {
            double flowRate = FLOW_RATE_PER_CC_PER_MINUTE * totalVolumeML;
            // A zero or negative volume falls back to 0.001, so the duration stays positive.
            if (flowRate <= 0)
                flowRate = LOWEST_MEASURABLE_FLOWRATE;

            return flowRate;
        }
    }
}
