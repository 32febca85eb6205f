/*
 * Builds the full text of one calibration diagnostic log from a header of run facts and the nested
 * sections, each of which renders itself. ToString writes the versions, the interval, the method
 * file, the serial number and the times. It then asks the leak check, each attempt, the flow
 * profile and the verification data for their text and joins them with separator lines.
 */
using SyreTro.Infrastructure.Diagnostics;
using WelvoVel.Modules.CS1200Calibration.Verification;
using System;
using System.Collections.Generic;
using System.Text;

namespace SyreTro.Modules.CS1200Calibration.Models
{
    /// <summary>
    /// Collects everything written to one calibration log; a section that is null, as in a run
    /// that did not finish, is left out of the text.
    /// </summary>
    internal sealed class CalibrationDiagnosticData
    {
        #region Public Properties

        /// <summary>
        /// Attempts are written in list order.
        /// </summary>
        internal List<CalibrationAttemptData> CalibrationAttemptsData { get; set; }

        /// <summary>
        /// Printed with the default double format of the current culture.
        /// </summary>
        internal double CommunicationIntervalMS { get; set; }

        internal DateTime EndTime { get; set; }

        internal string FirmwareVersion { get; set; }

        internal RecordFlowProfileData FlowProfileData { get; set; }

        internal LeakCheckData LeakCheckData { get; set; }

        internal string MethodFileName { get; set; }

        internal string SerialNumber { get; set; }

        internal string SoftwareVersion { get; set; }

        internal DateTime StartTime { get; set; }

        internal CalibrationVerifierData VerificationData { get; set; }

        #endregion Public Properties

        #region Public Methods

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("====================================================================================");
            sb.AppendLine("Calibration Diagnostic Log");
            sb.AppendLine("====================================================================================");
            // A null string property prints as an empty value after its label, because
            // string.Format writes null arguments as empty text.
            sb.AppendLine(string.Format("Software Version: {0}", SoftwareVersion));
            sb.AppendLine(string.Format("Firmware Version: {0}", FirmwareVersion));
            sb.AppendLine(string.Format("Communication Interval MS: {0}", CommunicationIntervalMS));
            sb.AppendLine(string.Format("Method File Name: {0}", MethodFileName));
            sb.AppendLine(string.Format("Report Serial Number: {0}", SerialNumber));
            sb.AppendLine(string.Format("Start Time: {0}", StartTime.ToString()));
            sb.AppendLine(string.Format("End Time: {0}", EndTime.ToString()));
            // The whole run is given in minutes with N2, so a start of 10:00:00 and an end of
            // 10:45:30 gives 45.50.
            sb.AppendLine(string.Format("Total Duration Mins: {0}", (EndTime - StartTime).TotalMinutes.ToString("N2")));
            sb.AppendLine();
            // Leak check, attempts, flow profile and verification are written in this order; a
            // null section or attempt list is left out.
            sb.AppendLine(LeakCheckData?.ToString());

            // This header is written even when CalibrationAttemptsData is null, so the log always
            // shows the section title.
            sb.AppendLine("====================================================================================");
            sb.AppendLine("Calibration Attempts Detail Data");
            sb.AppendLine("====================================================================================");
            sb.AppendLine();

            // Each attempt's text already ends in a blank line, and AppendLine adds one more line
            // break after it.
            CalibrationAttemptsData?.ForEach(q =>
            {
                sb.AppendLine(q.ToString());
            });
            sb.AppendLine();

            sb.AppendLine(FlowProfileData?.ToString());
            sb.AppendLine();

            sb.AppendLine(VerificationData?.ToString());

            return sb.ToString();
        }

        #endregion Public Methods
    }
}
