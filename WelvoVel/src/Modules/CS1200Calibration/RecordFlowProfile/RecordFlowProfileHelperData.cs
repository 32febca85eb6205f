/*
 * Collects the results of recording a flow profile, the chart points and the raw readings paired
 * with their vacuum level, and formats them as a diagnostic text report. Both collections must be
 * set before ToString, which enumerates them.
 */
using WelvoVel.Modules.FlowProfile;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace WelvoVel.Modules.CS1200Calibration.RecordFlowProfile
{
    public sealed class RecordFlowProfileHelperData
    {
        #region [Properties]

        /// <summary>
        /// Enumerated once through ToList in ToString.
        /// </summary>
        public IEnumerable<FlowProfileData> FlowProfileDataCollection { get; set; }

        /// <summary>
        /// Set by the caller, not counted from FlowProfileDataCollection, so the two can differ.
        /// </summary>
        public int FlowProfileDataCount { get; set; }

        public double HighestAverageFlowRate { get; set; }

        public double NormalFlowRate { get; set; }

        /// <summary>
        /// Key is the vacuum in inHg and value is the flow rate, as ToString prints them.
        /// </summary>
        public List<KeyValuePair<double, double>> RealTimeFlowRatesByInHg { get; set; }

        public double SampleIntervalSecs { get; set; }

        public double SeedFlowRate { get; set; }

        public string SerialNumber { get; set; }

        #endregion [Properties]

        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendLine("Record Flow Profile Detail Data");
            sb.AppendLine("====================================================================================");
            sb.AppendLine($"Serial Number: {SerialNumber}");
            sb.AppendLine($"Flow Profile Data Count: {FlowProfileDataCount}");
            sb.AppendLine($"Seed Flow Rate: {SeedFlowRate}");
            sb.AppendLine($"Sample Interval Secs: {SampleIntervalSecs}");
            sb.AppendLine($"Normal Flow Rate: {NormalFlowRate}");
            sb.AppendLine($"Highest Avg. Flow Rate: {HighestAverageFlowRate}");
            sb.AppendLine("");
            sb.AppendLine("Chart Detail Data");
            sb.AppendLine("====================================================================================");

            // Post-increment numbers the entries from 0, and the counter is reset to 0 for the
            // second list.
            var i = 0;
            FlowProfileDataCollection.ToList().ForEach(q =>
            {
                sb.AppendLine($"{(i++).ToString()} - {q.ToString()}");
            });
            sb.AppendLine("");

            sb.AppendLine("Realtime Detail Data");
            sb.AppendLine("====================================================================================");
            i = 0;
            RealTimeFlowRatesByInHg.ForEach(q =>
            {
                sb.AppendLine($"{(i++).ToString()} - Flow Rate: {q.Value.ToString("N4")} InHg Vacuum: {q.Key.ToString("N3")}");
            });
            sb.AppendLine("");

            return sb.ToString();
        }
    }
}
