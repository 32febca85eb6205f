/*
 * Holds the results of checking a calibration: the vacuum point where flow dropped off and its low
 * and high thresholds, the pass and fail flags, the flow consistency limits and the flow change
 * per inHg step, and writes them as a text block for logs. ToString needs
 * FlowDifferentialByInHgList to be assigned.
 */
using System.Collections.Generic;
using System.Text;

namespace WelvoVel.Modules.CS1200Calibration.Verification
{
    public sealed class CalibrationVerifierData
    {
        #region [Properties]

        /// <summary>
        /// Printed as the drop-off inHg next to the low and high thresholds.
        /// </summary>
        public double DropOffPoint { get; set; }

        /// <summary>
        /// String interpolation prints a null reason as empty text.
        /// </summary>
        public string DropOffFailReason { get; set; }

        // Helps shed light of the drop off
        // process in logs
        public double AverageFlowRate { get; set; }

        public double HighestFlowRate { get; set; }

        // Need these thresholds for the diagnostic logs
        public double LowDropOffThreshold { get; set; }

        public double HighDropOffThreshold { get; set; }

        public bool IsErrorNoDropOff { get; set; }

        public bool IsDropOffPointInRange { get; set; }

        public bool IsBadProfile { get; set; }

        public bool IsFlowRateConsistent { get; set; }

        public double MaxFlowConsistentThreshold { get; set; }

        public double MinFlowConsistentThreshold { get; set; }

        public string ReportDropOffDetail { get; set; }

        // Reports how much flow rate changed per InHg vacuum change
        public List<KeyValuePair<double, double>> FlowDifferentialByInHgList { get; set; }

        #endregion [Properties]

        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendLine("====================================================================================");
            sb.AppendLine("Calibration Verification Data");
            sb.AppendLine("====================================================================================");
            sb.AppendLine();
            // Thresholds and the drop-off point use default double formatting, while the average
            // flow and consistency limits use four decimals.
            sb.AppendLine($"Drop Off Low Threshold: {LowDropOffThreshold}");
            sb.AppendLine($"Drop Off High Threshold: {HighDropOffThreshold}");
            sb.AppendLine($"Drop Off InHg: {DropOffPoint}");
            sb.AppendLine($"Drop Off Fail Reason: {DropOffFailReason}");
            sb.AppendLine($"Report Drop Off Detail: {ReportDropOffDetail}");
            sb.AppendLine($"Average Flow Rate: {AverageFlowRate.ToString("N4")}");
            sb.AppendLine($"Highest Flow Rate: {HighestFlowRate}");
            sb.AppendLine($"No Drop Off? {IsErrorNoDropOff}");
            sb.AppendLine($"Is Drop Off in range? {IsDropOffPointInRange}");
            sb.AppendLine($"Is Profile bad? {IsBadProfile}");
            sb.AppendLine($"Is Flow Rate Consistent? {IsFlowRateConsistent}");
            sb.AppendLine($"Min Consistent Flow Rate Threshold: {MinFlowConsistentThreshold.ToString("N4")}");
            sb.AppendLine($"Max Consistent Flow Rate Threshold: {MaxFlowConsistentThreshold.ToString("N4")}");
            sb.AppendLine();
            sb.AppendLine("Flow Differential by InHg Vaccum:");
            sb.AppendLine("====================================================================================");

            // Each pair prints its inHg key and flow difference with three decimals.
            FlowDifferentialByInHgList.ForEach(q =>
            {
                sb.AppendLine($"InHg: {q.Key.ToString("N3")} - Flow Diff: {q.Value.ToString("N3")}");
            });
            sb.AppendLine();

            return sb.ToString();
        }
    }
}
