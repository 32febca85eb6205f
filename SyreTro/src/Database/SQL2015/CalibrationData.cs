/*
 * Entity for one calibration sample: flow rate and vacuum over a start-to-end interval, tied to
 * its parent by CalibrationId.
 */
namespace SyreTro.Database.SQL2015
{
  using System;
  
  public class CalibrationData
  {
      public long CalibrationId { get; set; }
      public long CalibrationDataId { get; set; }
      public System.DateTime EndTime { get; set; }
      public double FlowRate { get; set; }
      public double InHgVacuum { get; set; }
      public System.DateTime StartTime { get; set; }
  
      public virtual Calibration Calibration { get; set; }
  }
}
