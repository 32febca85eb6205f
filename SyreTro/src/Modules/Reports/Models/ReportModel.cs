/*
 * Holds one calibration report's values as settable properties: times, durations, flow rates,
 * pressures and pass flags. Only DecayFailReason does anything on assignment.
 */
using System;

namespace SyreTro.Modules.Reports.Models
{
    public class ReportModel
    {
        private string _DecayFailReason;

        public double AverageFlowRate { get; set; }

        public double CalibrationAtm { get; set; }

        public double CalibrationDuration { get; set; }

        public double CalibrationElevation { get; set; }
        public int CalibrationId { get; set; }

        public DateTime CalibrationStartTime { get; set; }

        public DateTime CalibrationStopTime { get; set; }

        public string ClassifiedRestrictor { get; set; }

        public double DecayDropOff { get; set; }

        /// <summary>
        /// Stores at most 25 characters. A 30-character reason keeps only its first 25 characters.
        /// Null and empty values are stored unchanged, and so are strings of 25 characters or
        /// fewer.
        /// </summary>
        public string DecayFailReason
        {
            get { return _DecayFailReason; }
            set
            {
                if (!string.IsNullOrEmpty(value) && value.Length > 25)
                {
                    value = value.Substring(0, 25);
                }
                _DecayFailReason = value;
            }
        }

        public double FinalFlowRate { get; set; }

        public double FlowRateDelta { get; set; }
        public bool IsDecayRatePassed { get; set; }
        public bool IsFlowRatePassed { get; set; }

        public bool IsLeakCheckPassed { get; set; }

        public double LeakCheckDuration { get; set; }

        public DateTime LeakCheckStartTime { get; set; }

        public DateTime LeakCheckStopTime { get; set; }

        public double LeakPsid { get; set; }

        public DateTime ReportDate { get; set; }

        public double RunDuration { get; set; }

        public DateTime RunStartTime { get; set; }

        public DateTime RunStopTime { get; set; }

        public int TotalStepsMoved { get; set; }

        public double VerificationDuration { get; set; }

        public double VerificationFlowRateDelta { get; set; }

        public DateTime VerificationStartTime { get; set; }

        public DateTime VerificationStopTime { get; set; }

        public double VerifyFlowRate { get; set; }
    }
}
