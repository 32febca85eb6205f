/*
 * Computes cc per minute from two timestamped psia readings, a volume and atmospheric psia. The
 * pressure rise over atmospheric psia gives atmospheres used, times volume gives cc, and dividing
 * by elapsed seconds then multiplying by 60 gives cc/min. Invalid inputs return 0.
 */
using System;
using System.Collections.Generic;

namespace WelvoVel.Modules.FlowRate.Models
{
    public static class FlowRateCalculatorHelper
    {
        private const double MAX_DURATION_TO_USE_SECONDS_METHOD = 60;
        private const double ONE_MINUTE_IN_SECONDS = 60.0;

        public static double CalculateCCPerMinute(KeyValuePair<DateTimeOffset, double> start, KeyValuePair<DateTimeOffset, double> end,
            double totalVolume, double atmosphericPsia)
        {
            if (!AreInputParametersValid(start, end, totalVolume, atmosphericPsia))
            {
                return 0d;
            }
            return FlowRatePerMinute(start, end, totalVolume, atmosphericPsia);
        }

        private static bool AreInputParametersValid(KeyValuePair<DateTimeOffset, double> start, KeyValuePair<DateTimeOffset, double> end,
            double totalVolume, double atmosphericPsia)
        {
            if (totalVolume <= 0)
            {
                return false;
            }

            if (atmosphericPsia <= 0)
            {
                return false;
            }

            if (end.Value <= start.Value)
            {
                return false;
            }
            return true;
        }

        private static double CalculateFlowRate(double duration, double psid, double totalVolume, double atmosphericPsia)
        {
            var atmospheresUsed = psid / atmosphericPsia;
            var ccsUsed = atmospheresUsed * totalVolume;
            return ccsUsed / duration;
        }

        private static double FlowRatePerMinute(KeyValuePair<DateTimeOffset, double> start, KeyValuePair<DateTimeOffset, double> end,
            double totalVolume, double atmosphericPsia)
        {
            // The elapsed time comes only from the timestamps, while the pressures supply the
            // rise.
            var duration = end.Key.Subtract(start.Key).TotalSeconds;
            var differenceInPsia = Math.Abs(end.Value - start.Value);
            // Example: 10 psia at 0 s and 10.735 psia at 2 s, with 200 cc and 14.7 atmosphere,
            // give 0.05 atmospheres, 10 cc, 5 cc/s and 300 cc/min.
            var poundsPerMinute = CalculateFlowRate(duration, differenceInPsia, totalVolume, atmosphericPsia) * ONE_MINUTE_IN_SECONDS;
            return poundsPerMinute;
        }
    }
}
