/*
 * Clamps a flow rate and rounds it, with fewer decimal places as the size grows. NaN gives 0,
 * non-positive values give 0 unless negatives are allowed, and values above 1000 give 1000;
 * negative values have no lower limit.
 */
using System;

namespace WelvoVel.Utils
{
    public static class FlowRateFormatter
    {
        public static double Format(double flowRate, bool allowNegativeFlowRates = false)
        {
            if (double.IsNaN(flowRate)) return 0.0;

            if (!allowNegativeFlowRates && flowRate <= 0.0) return 0.0;

            if (flowRate > 1000.0) return 1000.0;

            var absFlowRate = Math.Abs(flowRate);
            // Examples by size band: 45.6 gives 46, 12.34 gives 12.3, 1.234 gives 1.23, and 0.1234
            // gives 0.123.
            if (absFlowRate >= 33.0) return Math.Round(flowRate);
            if (absFlowRate >= 3.33 && absFlowRate < 33.0) return Math.Round(flowRate, 1);
            if (absFlowRate >= 0.33 && absFlowRate < 3.33) return Math.Round(flowRate, 2);
            if (absFlowRate < 0.33) return Math.Round(flowRate, 3);

            return 0.0;
        }
    }
}
