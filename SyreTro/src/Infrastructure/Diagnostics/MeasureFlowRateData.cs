/*
 * Holds the timing, the averages and the helper data of one flow-rate measurement, and turns them
 * into a plain-text block for a diagnostic log. ToString writes a header with the times, then the
 * two final averages, then a numbered list of the formatted averages, and last the helper data's
 * own text.
 */
using WelvoVel.Modules.CS1200Calibration.MeasureFlowRate;
using System;
using System.Collections.Generic;
using System.Text;

namespace SyreTro.Infrastructure.Diagnostics
{
    internal sealed class MeasureFlowRateData
    {
        #region Public Properties

        internal DateTime EndTime { get; set; }

        internal double FinalFormattedAverageFlowRate { get; set; }

        internal double FinalRawAverageFlowRate { get; set; }

        internal List<double> FormattedAverageFlowRates { get; set; }

        internal MeasureFlowRateHelperData MeasureFlowRateHelperData { get; set; }

        internal DateTime StartTime { get; set; }

        #endregion Public Properties

        #region Public Methods

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("Flow Rate Data");
            sb.AppendLine("====================================================================================");
            sb.AppendLine(string.Format("Start Time: {0}", StartTime.ToString()));
            sb.AppendLine(string.Format("End Time: {0}", EndTime.ToString()));
            // The duration is EndTime minus StartTime in seconds, formatted with N2, so 10:00:00
            // to 10:02:05 gives 125.00; an end earlier than the start prints a negative value.
            sb.AppendLine(string.Format("Total Duration Secs: {0}", (EndTime - StartTime).TotalSeconds.ToString("N2")));
            sb.AppendLine();

            // The raw average is rounded to four places, e.g. 0.123456 prints as 0.1235, while the
            // formatted average below uses the default double format.
            sb.AppendLine(string.Format("Final Raw Avg. Flow Rate: {0} cc/min", FinalRawAverageFlowRate.ToString("N4")));
            sb.AppendLine(string.Format("Final Formatted Avg. Flow Rate: {0} cc/min", FinalFormattedAverageFlowRate.ToString()));
            sb.AppendLine();

            sb.AppendLine("Formatted Average Flow Rates:");
            sb.AppendLine("====================================================================================");
            // Numbering starts at 1 and the lambda captures i, so the list reads 1 - x, 2 - y in
            // list order.
            int i =1;
            // FormattedAverageFlowRates and MeasureFlowRateHelperData are used without null
            // checks, so both must be set before ToString is called.
            FormattedAverageFlowRates.ForEach(q =>
            {
                sb.AppendLine(string.Format("{0} - {1}", i++.ToString(), q.ToString()));
            });
            sb.AppendLine();

            sb.AppendLine(MeasureFlowRateHelperData.ToString());

            return sb.ToString();
        }

        #endregion Public Methods
    }
}
