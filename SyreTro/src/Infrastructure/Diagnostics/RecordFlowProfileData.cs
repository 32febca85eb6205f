/*
 * Formats a text report for one record-flow-profile run: a banner, the start and end times, the
 * duration in seconds and in minutes to two decimals, then the helper data's own text.
 */
using WelvoVel.Modules.CS1200Calibration.RecordFlowProfile;
using System;
using System.Text;

namespace SyreTro.Infrastructure.Diagnostics
{
  internal sealed class RecordFlowProfileData
  {
    internal DateTime EndTime { get; set; }
    internal RecordFlowProfileHelperData RecordFlowProfileHelperData { get; set; }
    internal DateTime StartTime { get; set; }

    public override string ToString()
    {
      StringBuilder _StringBuilder = new StringBuilder();

      _StringBuilder.AppendLine("====================================================================================");
      _StringBuilder.AppendLine("Record Flow Profile Data");
      _StringBuilder.AppendLine("====================================================================================");
      _StringBuilder.AppendLine(string.Format("Start Time: {0}", StartTime.ToString()));
      _StringBuilder.AppendLine(string.Format("End Time: {0}", EndTime.ToString()));

      // Negative when EndTime precedes StartTime; a 90-second run prints 90.00 seconds and 1.50
      // minutes.
      TimeSpan _TimeSpan = (EndTime - StartTime);
      _StringBuilder.AppendLine(string.Format("Total Duration in Seconds: {0}", _TimeSpan.TotalSeconds.ToString("N2")));
      _StringBuilder.AppendLine(string.Format("Total Duration in Minutes: {0}", _TimeSpan.TotalMinutes.ToString("N2")));
      _StringBuilder.AppendLine("");

      // Throws NullReferenceException if RecordFlowProfileHelperData was never set.
      _StringBuilder.AppendLine(RecordFlowProfileHelperData.ToString());

      return _StringBuilder.ToString();
    }
  }
}
