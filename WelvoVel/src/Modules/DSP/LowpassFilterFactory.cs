/*
 * Builds low-pass filters whose sample rate is expressed as samples per hour, with the cutoff set
 * to a fraction of that rate and capped at half of it. Seeding then feeds a constant seed value
 * through Process, so the filter state settles toward that value before real readings arrive. The
 * partial variant makes five fixed passes; the full variant runs until the output has matched the
 * seed enough times or a pass limit is hit.
 */
using System;

namespace WelvoVel.Modules.DSP
{
    public static class LowPassFilterFactory
    {
        #region Fields

        private const double DEFAULT_FREQUENCY_PERCENT = 0.05;
        private const int MAX_SEED_COUNT = 1000;
        private const int PARTIAL_SEED_COUNT = 5;
        private const int RATE_PER_HOUR_SECS = 3600;

        #endregion Fields

        #region Public Methods

        public static LowpassFilter CreateLowPassFilter(double sampleIntervalSecs,
                double frequencyPercent = DEFAULT_FREQUENCY_PERCENT)
        {
            return BuildLowpassFilter(sampleIntervalSecs, frequencyPercent);
        }

        public static LowpassFilter CreatePartiallySeededLowPassFilter(double sampleIntervalSecs,
                double seedFlowRate, double frequencyPercent = DEFAULT_FREQUENCY_PERCENT)
        {
            var lowPassFilter = BuildLowpassFilter(sampleIntervalSecs, frequencyPercent);
            PartiallySeedLowPassFilter(lowPassFilter, seedFlowRate);
            return lowPassFilter;
        }

        public static LowpassFilter CreateSeededLowPassFilter(double sampleIntervalSecs, double seedFlowRate,
                double frequencyPercent = DEFAULT_FREQUENCY_PERCENT)
        {
            var lowPassFilter = BuildLowpassFilter(sampleIntervalSecs, frequencyPercent);
            SeedLowPassFilter(lowPassFilter, seedFlowRate);
            return lowPassFilter;
        }

        #endregion Public Methods

        #region Private Methods

        private static LowpassFilter BuildLowpassFilter(double sampleIntervalSecs, double frequencyPercent)
        {
            // Both values are per hour; LowpassFilter uses only Frequency/SampleRate, so the
            // cutoff is frequencyPercent of the sample rate whatever the unit.
            int sampleRate = GetSampleRate(sampleIntervalSecs);
            double frequency = GetFrequency(sampleRate, frequencyPercent);
            var lowpassFilter = new LowpassFilter(sampleRate, frequency);
            return lowpassFilter;
        }

        /// <summary>
        /// With the default 0.05 and 9000 samples per hour, the cutoff is 450; the cap at half the
        /// rate only comes into play when frequencyPercent exceeds 0.5.
        /// </summary>
        private static double GetFrequency(int sampleRate, double frequencyPercent)
        {
            double freq = sampleRate*frequencyPercent;
            double max = sampleRate/2.0;
            if (freq > max)
            {
                return max;
            }
            return freq;
        }

        /// <summary>
        /// Returns samples per hour, rounded to the nearest whole number by Convert.ToInt32 with
        /// ties going to even: 0.4 s gives 9000 and 7 s gives 514. Intervals above an hour, or not
        /// positive, give 1. An interval so small that the ratio exceeds the int range makes
        /// Convert.ToInt32 throw OverflowException.
        /// </summary>
        private static int GetSampleRate(double sampleIntervalSecs)
        {
            const int ratePerHourSecs = RATE_PER_HOUR_SECS;

            if (sampleIntervalSecs > ratePerHourSecs)
            {
                return 1;
            }

            if (sampleIntervalSecs <= 0)
            {
                return 1;
            }

            double ratio = ratePerHourSecs/sampleIntervalSecs;

            return Convert.ToInt32(ratio);
        }

        private static void PartiallySeedLowPassFilter(LowpassFilter lowPassFilter, double seedFlowRate)
        {
            // A seed of zero or below leaves the filter unseeded.
            if (seedFlowRate <= 0)
            {
                return;
            }

            var preseedValue = Convert.ToSingle(seedFlowRate);

            for (int i = 0; i < PARTIAL_SEED_COUNT; i++)
            {
                lowPassFilter.Process(preseedValue);
            }
        }

        /// <summary>
        /// Feeds the seed until the output has equalled it exactly on 20 calls. Those calls need
        /// not be consecutive, because the count never resets. A seed the output never equals
        /// (infinite, NaN) stops after MAX_SEED_COUNT calls.
        /// </summary>
        private static void SeedLowPassFilter(LowpassFilter lowPassFilter, double seedFlowRate)
        {
            if (seedFlowRate <= 0)
            {
                return;
            }
            // The equality check below compares against this float value, not the double seed.
            var preseedValue = Convert.ToSingle(seedFlowRate);

            float filterResult = -1;
            int stableCount = 0;
            int i = 0;
            while (stableCount < 20 && i < MAX_SEED_COUNT)
            {
                i++;
                filterResult = lowPassFilter.Process(preseedValue);

                // This is exact float equality, so a seed that the output only approaches without
                // reaching keeps feeding the filter until MAX_SEED_COUNT.
                if (filterResult == preseedValue)
                {
                    stableCount ++;
                }
            }
        }

        #endregion Private Methods
    }
}
