/*
 * Writes a calibration diagnostic log to a file named from the serial number and the current time,
 * and replaces any file already at that path.
 */
using SyreTro.Infrastructure.Directories;
using WelvoVel.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace SyreTro.Modules.CS1200Calibration.Models
{
    internal static class CalibrationLogHelper
    {
        #region Private Methods

        /// <summary>
        /// Returns the entry assembly's version as text, such as 1.2.0.0.
        /// </summary>
        private static string GetSoftwareVersion()
        {
            string softwareVersionString = Assembly.GetEntryAssembly().GetName().Version.ToString();

            return softwareVersionString;
        }

        #endregion Private Methods

        #region Internal Methods

        internal static void PrintOutCalibrationLog(CalibrationDiagnosticData data)
        {
            string path = GetPath(data.SerialNumber);

            // The name only goes down to the minute, so two logs for one serial number in the same
            // minute share a path and only the later one remains.
            if (File.Exists(path))
            {
                File.Delete(path);
            }

            List<string> log = new List<string>();
            log.Add(data.ToString());
            log.Add("======================END OF REPORT========================");

            ReportLogHelper.WriteLogToFile(path, log);
        }

        private static string GetPath(string serialNumber)
        {
            DateTime now = DateTime.Now;
            // FlowProfiles is prefixed with no separator added, so it must end in one; the parts
            // are not zero-padded, so 9:05 gives 9.5.
            string result = string.Format("{0}SN{1} {2}.{3}.{4}.{5}.{6}.FPLog", Paths.GetPaths("C:\\").FlowProfiles, serialNumber, now.Year, now.Month, now.Day, now.Hour, now.Minute);

            return result;
        }

        #endregion Internal Methods
    }
}
