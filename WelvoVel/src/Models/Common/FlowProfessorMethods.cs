/*
 * Static helpers for reservoir pressure and volume arithmetic. They compute an absolute pressure
 * difference, a cc-per-minute flow rate from a pressure rise over a known volume and time, a step
 * multiple per restrictor type, and a rounded total instrument volume.
 * FlowRateUsingVolumeAndDuration checks its inputs through the private validator first and returns
 * 0 instead of throwing when any check fails. The class holds no state.
 */
using BraveVel.Extensions.Logical;
using WelvoVel.Enums;
using System;

namespace WelvoVel.Models.Common
{
    public static class FlowProfessorMethods
    {
        /// <summary>
        /// Lowest starting pressure the validator accepts, so slightly negative starting readings
        /// still pass.
        /// </summary>
        private const double MIN_STARTING_PSIA = -0.5;
        private const double ONE_MINUTE_IN_SECONDS = 60;

        /// <summary>
        /// Takes two pressure readings from the two reservoirs and returns the difference in psia
        /// </summary>
        public static double CalculatePsid(double pressure1_psia, double pressure2_psia)
        {
            return Math.Abs(pressure1_psia - pressure2_psia);
        }

        public static double FlowRateUsingVolumeAndDuration(double atmosphericPsia, double volumecc, double elapsedSeconds,
            double startingPsia, double endingPsia)
        {
            // A rejected input and a real zero flow both come back as 0, so callers cannot tell
            // them apart.
            if (!AreFlowRateUsingVolumeAndDurationParametersValid(atmosphericPsia, volumecc, elapsedSeconds, startingPsia, endingPsia))
            {
                return 0d;
            }

            // Worked example: atmosphere 14.7, volume 100 cc, start 5 and end 8.675 psia over 30
            // s. That gives 3.675 / 14.7 = 0.25 atmospheres, 25 cc, 0.8333 cc/s and finally 50
            // cc/min.
            var differenceInPsia = endingPsia - startingPsia;
            var atmospheresUsed = differenceInPsia / atmosphericPsia;
            var ccsUsed = atmospheresUsed * volumecc;
            var ccsUsedPerSecond = ccsUsed / elapsedSeconds;
            var ccsUsedPerMinute = ccsUsedPerSecond * ONE_MINUTE_IN_SECONDS;
            return ccsUsedPerMinute;
        }

        public static double GetStepMultipleFromRestrictor(RestrictorTypes restrictor)
        {
            switch (restrictor)
            {
                case RestrictorTypes.Restrictor4Plus: return 4800;
                case RestrictorTypes.Restrictor5: return 2800;
                case RestrictorTypes.Restrictor6: return 1320;
                case RestrictorTypes.Restrictor7: return 800;
                // Any restrictor value not listed above, including new enum members, gets 4000.
                default: return 4000;
            }
        }

        public static double GetTotalInstrumentVolume(double assemblyVolumeML, double ballastVolumeML = 0, double mqtVolumeML = 0,
            double sampleVolumeML = 0, bool usingExtraFitting = false)
        {
            double extraFittings = 0;
            if (usingExtraFitting)
            {
                // An extra fitting adds a fixed 0.40 mL to the sum.
                extraFittings = 0.40;
            }

            // Math.Round to two decimals uses the default midpoint-to-even rule, so an exact half
            // at the third decimal rounds toward the even digit.
            var totalVol = Math.Round(assemblyVolumeML + ballastVolumeML + mqtVolumeML + sampleVolumeML + extraFittings, 2);
            return totalVol;
        }

        public static void SendMessageToConsole(string message)
        {
            if (string.IsNullOrWhiteSpace(message))
            {
                return;
            }
        }

        private static bool AreFlowRateUsingVolumeAndDurationParametersValid(double atmosphericPsia, double volumecc, double elapsedSeconds,
            double startingPsia, double endingPsia)
        {
            // Passes only when IsBetweenInclusive(8, 16) holds for the atmospheric pressure.
            if (!atmosphericPsia.IsBetweenInclusive(8, 16))
            {
                return false;
            }

            if (volumecc <= 0)
            {
                return false;
            }

            if (elapsedSeconds <= 0)
            {
                return false;
            }

            if (startingPsia < MIN_STARTING_PSIA)
            {
                return false;
            }

            if (endingPsia <= startingPsia)
            {
                return false;
            }

            return true;
        }
    }
}
