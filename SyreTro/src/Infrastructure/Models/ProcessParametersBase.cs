/*
 * Groups the mutable state of a calibration or flow-profile run as plain settable properties with
 * no logic, for derived process-parameter classes to share. Nothing here validates or defaults a
 * value, so numbers start at zero, references and TimeOfLastError at null, and flags at false
 * until a caller assigns them.
 */
using System;
using System.Collections.Generic;
using SyreTro.Modules.CS1200Calibration.Models;
using WelvoVel.Enums;
using WelvoVel.Modules.FlowProfile;
using WelvoVel.Modules.Methods.Models;
using SyreTro.Modules.Reports.Models;

namespace SyreTro.Infrastructure.Models
{
	internal abstract class ProcessParametersBase
	{
        internal int Attempts { get; set; }
        internal CalibrationDiagnosticData CalibrationDiagnosticData { get; set; }
        internal double CommunicationIntervalSecs { get; set; }
        internal CalibrationAttemptData CurrentCalibrationAttemptData { get; set; }
        internal Boolean EnableCalibrationLog { get; set; }
        internal double ExpectedRateOfChange { get; set; }
        internal FlowProfileCollection FlowProfile { get; set; }
        internal Boolean IsAdjustmentNeeded { get; set; }
        internal Boolean IsAutoRange { get; set; }
        internal Boolean IsFlowRateTooFastToMeasure { get; set; }
        internal Boolean IsLeakCheck { get; set; }
        internal Boolean IsLeakCheckEvacuation { get; set; }
        internal Boolean IsPartiallySeeded { get; set; }
        internal Boolean IsStandAloneFlowProfile { get; set; }
        internal double LastRecordedFlowRate { get; set; }
        internal double LastRecordedRawFlowRate { get; set; }
        /// <summary>
        /// As a byte, this count is limited to 0–255.
        /// </summary>
        internal byte MaxStabilityCount { get; set; }
        internal MethodModel Method { get; set; }
        /// <summary>
        /// A list of pairs rather than a dictionary, so it keeps insertion order and allows
        /// repeated keys. It stays null until assigned.
        /// </summary>
        internal List<KeyValuePair<double, double>> RealTimeFlowRateByInHg { get; set; }
        internal ReportModel Report { get; set; }
        internal RestrictorTypes Restrictor { get; set; }
        internal double SampleIntervalSecs { get; set; }
        internal double SeedFlowRate { get; set; }
        internal double TargetFlowRate { get; set; }
        /// <summary>
        /// Nullable, so it can stay unset rather than holding a default timestamp.
        /// </summary>
        internal DateTimeOffset? TimeOfLastError { get; set; }
        internal double TotalVolumeML { get; set; }
	}
}
