/*
 * Holds the result of one leak check and renders it as a log section. ToString always writes the
 * header, then either a single no-data line or the times, rates, pass flag, too-fast flag and the
 * nested flow-rate text.
 */
using SyreTro.Infrastructure.Diagnostics;
using System;
using System.Text;

namespace SyreTro.Modules.CS1200Calibration.Models
{
    internal sealed class LeakCheckData
    {
        #region Public Properties

        /// <summary>
        /// When this is false, ToString stops after the header and ignores every other property,
        /// even those that were set.
        /// </summary>
        internal bool HasData { get; set; }

        internal MeasureFlowRateData FlowRateData { get; set; }

        internal DateTime StartTime { get; set; }

        internal DateTime EndTime { get; set; }

        /// <summary>
        /// Printed rounded with N4, so 0.012345 becomes 0.0123; the maximum acceptable rate uses
        /// the default format instead.
        /// </summary>
        internal double LeakRate { get; set; }

        internal double MaxAcceptableLeakRate { get; set; }

        internal bool IsLeakCheckPassed { get; set; }

        internal bool IsFlowRateTooFastToMeasure { get; set; }

        #endregion Public Properties

        #region Public Methods

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("====================================================================================");
            sb.AppendLine("Leak Check Data");
            sb.AppendLine("====================================================================================");
            sb.AppendLine();

            if (!HasData)
            {
                sb.AppendLine("No Leak Check Data");
                return sb.ToString();
            }

            sb.AppendLine(string.Format("Start Time: {0}", StartTime.ToString()));
            sb.AppendLine(string.Format("End Time: {0}", EndTime.ToString()));
            // The duration is in seconds, so 12:00:00 to 12:01:00 gives 60.00.
            sb.AppendLine(string.Format("Total Duration Secs: {0}", (EndTime - StartTime).TotalSeconds.ToString("N2")));
            sb.AppendLine();

            sb.AppendLine(string.Format("Leak Rate: {0}", LeakRate.ToString("N4")));
            sb.AppendLine(string.Format("Max Acceptable Leak Rate: {0}", MaxAcceptableLeakRate.ToString()));
            // The booleans print as True or False.
            sb.AppendLine(string.Format("Leak Check Pass? {0}", IsLeakCheckPassed.ToString()));
            sb.AppendLine(string.Format("Was Flow Rate Too Fast to Measure? {0}", IsFlowRateTooFastToMeasure.ToString()));
            sb.AppendLine();

            // A null FlowRateData, as in a leak check that did not finish, is left out.
            sb.AppendLine(FlowRateData?.ToString());

            return sb.ToString();
        }

        #endregion Public Methods
    }
}
