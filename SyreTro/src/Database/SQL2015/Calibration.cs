/*
 * Entity for one calibration record: run, leak-check and verification timings, flow and pressure
 * readings, pass/fail results and status strings. Every column except the key is nullable, so an
 * unset value is null rather than zero or false. Its sample rows are reached through
 * CalibrationDatas, and FPSQL2015Entities exposes both types as sets.
 */
namespace SyreTro.Database.SQL2015
{
  using System;
  using System.Collections.Generic;
  
  public class Calibration
  {
    public Calibration()
    {
        // The collection is created here so child rows can be added to a new instance without a
        // null check.
        this.CalibrationDatas = new HashSet<CalibrationData>();
    }

    /// <summary>
    /// Key compared against in FPSQL2015Entities.GetCalibrations, and shared as CalibrationId by
    /// the child rows.
    /// </summary>
    public long CalibrationId { get; set; }
    public Nullable<double> AverageFlowRate { get; set; }
    public string BallastStatus { get; set; }
    public Nullable<double> CalibrationAtm { get; set; }
    public Nullable<double> CalibrationDuration { get; set; }
    public Nullable<double> CalibrationElevation { get; set; }
    public Nullable<System.DateTime> CalibrationStartTime { get; set; }
    public Nullable<System.DateTime> CalibrationStopTime { get; set; }
    public Nullable<double> CanisterSize { get; set; }
    public string ClassifiedRestrictor { get; set; }
    public string CorrectRestrictor { get; set; }
    public Nullable<double> DecayDropOff { get; set; }
    public string DecayFailReason { get; set; }
    public Nullable<double> FinalFlowRate { get; set; }
    public Nullable<double> FlowRateDelta { get; set; }
    /// <summary>
    /// The pass flags are tri-state: null means no result was stored, which is distinct from false.
    /// </summary>
    public Nullable<bool> IsAtmPressureOption { get; set; }
    public Nullable<bool> IsAtmPressurePassed { get; set; }
    public Nullable<bool> IsDecayRatePassed { get; set; }
    public Nullable<bool> IsFlowRatePassed { get; set; }
    public Nullable<bool> IsLeakCheckPassed { get; set; }
    public Nullable<double> LeakCheckDuration { get; set; }
    public Nullable<System.DateTime> LeakCheckStartTime { get; set; }
    public Nullable<System.DateTime> LeakCheckStopTime { get; set; }
    public Nullable<double> LeakPsid { get; set; }
    public string MQTStatus { get; set; }
    public Nullable<System.DateTime> ReportDate { get; set; }
    public Nullable<double> RunDuration { get; set; }
    public Nullable<System.DateTime> RunStartTime { get; set; }
    public Nullable<System.DateTime> RunStopTime { get; set; }
    public Nullable<double> SamplingAtm { get; set; }
    public Nullable<double> SamplingElevation { get; set; }
    public Nullable<double> SamplingTemp { get; set; }
    public string SerialNumber { get; set; }
    public Nullable<double> TargetFlowRate { get; set; }
    public Nullable<double> TargetVacuum { get; set; }
    public Nullable<double> TimeToFillInHours { get; set; }
    public Nullable<int> TotalStepsMoved { get; set; }
    public Nullable<double> VerificationDuration { get; set; }
    public Nullable<double> VerificationFlowRateDelta { get; set; }
    public Nullable<System.DateTime> VerificationStartTime { get; set; }
    public Nullable<System.DateTime> VerificationStopTime { get; set; }
    public Nullable<double> VerifyFlowRate { get; set; }
  
    /// <summary>
    /// Virtual so Entity Framework can override it in proxy types to load the related rows.
    /// </summary>
    public virtual ICollection<CalibrationData> CalibrationDatas { get; set; }
  }
}
