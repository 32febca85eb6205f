/*
 * Holds the settings and per-reading flow rates gathered while measuring a flow rate, and formats
 * them as text for diagnostic logs. RealtimeFlowRates gets each raw reading and AverageFlowRates
 * each filtered value, one entry per reading, so the two lists line up index by index.
 */
using System.Collections.Generic;
using System.Text;

namespace WelvoVel.Modules.CS1200Calibration.MeasureFlowRate
{
    public sealed class MeasureFlowRateHelperData
    {
        #region [Properties]

        /// <summary>
        /// Both lists must be assigned before ToString, which walks them with ForEach.
        /// </summary>
        public List<double> RealtimeFlowRates { get; set; }
        public List<double> AverageFlowRates { get; set; }

        public int MaxStabilityCount { get; set; }
        public double SampleIntervalSecs { get; set; }
        public bool IsPartialSeeding { get; set; }
        public double ExpectedRateOfChange { get; set; }
        public double SeedFlowRate { get; set; }
        public bool IsLowFlow { get; set; }
        public double MeasureDurationSecs { get; set; }
        public bool IsMeasureDurationTooShort { get; set; }
        /// <summary>
        /// Written only when the ignore threshold is changed through its setter, so it reads 0 when
        /// the default threshold was in use.
        /// </summary>
        public double LowFlowRateIgnoreThreshold { get; set; }

        #endregion [Properties]

        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendLine("Advanced Flow Rate Data");
            sb.AppendLine("====================================================================================");
            sb.AppendLine($"Max Stability Count: {MaxStabilityCount.ToString()}");
            // Values other than the threshold use default double formatting, so they show full
            // precision.
            sb.AppendLine($"Sample Interval Secs: {SampleIntervalSecs.ToString()}");
            sb.AppendLine($"Partially Seeded? {IsPartialSeeding.ToString()}");
            sb.AppendLine($"Expected Rate of Change: {ExpectedRateOfChange.ToString()}");
            sb.AppendLine($"Seed Flow Rate: {SeedFlowRate.ToString()}");
            sb.AppendLine($"Low Flow? {IsLowFlow.ToString()}");
            sb.AppendLine($"Measure Duration Secs: {MeasureDurationSecs.ToString()}");
            sb.AppendLine($"Was Measure Duration too short? {IsMeasureDurationTooShort.ToString()}");
            sb.AppendLine($"Low Flow Rate Ignore Threshold: {LowFlowRateIgnoreThreshold.ToString("N4")}");
            sb.AppendLine();
            sb.AppendLine("Real Time Flow Rates (Note: These are logged before the low flow rate ignore filter is applied)");
            sb.AppendLine("====================================================================================");

            // Entries are numbered from 1, and the counter is reset so the second list also starts
            // at 1.
            var i = 1;
            RealtimeFlowRates.ForEach(q =>
            {
                sb.AppendLine($"{i.ToString()} - {q.ToString("N4")}");
                i++;
            });
            sb.AppendLine();
            sb.AppendLine("Raw Avg. Flow Rates");
            sb.AppendLine("====================================================================================");

            i = 1;
            AverageFlowRates.ForEach(q =>
            {
                sb.AppendLine($"{i.ToString()} - {q.ToString("N4")}");
                i++;
            });

            return sb.ToString();
        }
    }
}
