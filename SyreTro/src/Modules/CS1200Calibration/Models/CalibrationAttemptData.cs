using SyreTro.Infrastructure.Diagnostics;
using WelvoVel.Modules.CS1200Calibration.Adjustment;
using System;
using System.Text;

namespace SyreTro.Modules.CS1200Calibration.Models
{
    /// <summary>
    /// One calibration attempt; FlowRateData or AdjustmentData left null, as in an attempt that
    /// did not finish, is left out of the text.
    /// </summary>
    internal sealed class CalibrationAttemptData
    {
        #region Public Properties

        internal CS1200AdjustmentHelperData AdjustmentData { get; set; }

        internal DateTime EndTime { get; set; }

        internal MeasureFlowRateData FlowRateData { get; set; }

        internal int Id { get; set; }

        internal DateTime StartTime { get; set; }

        #endregion Public Properties

        #region Public Methods

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(string.Format("Calibration Attempt #{0} Data", Id.ToString()));
            sb.AppendLine("====================================================================================");
            sb.AppendLine(string.Format("Start Time: {0}", StartTime.ToString()));
            sb.AppendLine(string.Format("End Time: {0}", EndTime.ToString()));
            // Duration is computed from the two times, e.g. 12:00:00 to 12:01:30 prints 90.00.
            sb.AppendLine(string.Format("Total Duration Secs: {0}", (EndTime - StartTime).TotalSeconds.ToString("N2")));
            sb.AppendLine();

            // A null FlowRateData is left out; the same holds for AdjustmentData below.
            sb.AppendLine(FlowRateData?.ToString());
            sb.AppendLine();

            sb.AppendLine(AdjustmentData?.ToString());
            sb.AppendLine();

            return sb.ToString();
        }

        #endregion Public Methods
    }
}
