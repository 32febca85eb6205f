/*
 * Runs a diagnostic leak check from a user-entered serial number, duration and interval.
 * PerformProcess builds fresh parameters and rejects a blank serial number or a non-positive
 * duration or interval. It then records through the RecordDiagnosticLeakCheck step, saves a data
 * file when any items were recorded, and loads the flow profile and the report into the database.
 * CleanUp ends every path, and an exception is shown as the status error instead of leaving the
 * method.
 */
using SyreTro.Infrastructure.Models;
using SyreTro.Infrastructure.Models.Core;
using SyreTro.Modules.DiagnosticLeakCheck.Models;
using SyreTro.Modules.DiagnosticLeakCheck.Process.Parameters;
using SyreTro.Modules.DiagnosticLeakCheck.Process.Steps;
using SyreTro.Modules.DiagnosticLeakCheck.ViewModels;
using SyreTro.Modules.Reports.Models;
using WelvoVel.Modules.Methods.Models;
using System;
using System.Diagnostics;
using System.Linq;

namespace SyreTro.Modules.DiagnosticLeakCheck.Process
{
    internal class DiagnosticLeakCheckProcess : FPProcessBase<DiagnosticLeakCheckParameters>, IDiagnosticLeakCheckProcess
    {
        #region Constructor(s)

        internal DiagnosticLeakCheckProcess(Core core) : base(core)
        {
        }

        #endregion Constructor(s)

        #region Public Properties

        public double MeasureDurationMinutes { get; set; }

        public double RecordingIntervalMinutes { get; set; }

        public string SerialNumber { get; set; }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        /// Each call gives new objects, so nothing from an earlier run carries over. The data
        /// object gets DACDelta 0 and an empty collection from its constructor, while the
        /// initializer replaces its default timing and serial number.
        /// </summary>
        protected override DiagnosticLeakCheckParameters BuildParameters()
        {
            DiagnosticLeakCheckParameters parameters = new DiagnosticLeakCheckParameters();
            parameters.DiagnosticsLeakCheckData = new DiagnosticLeakCheckData()
            {
                MeasureDurationMinutes = MeasureDurationMinutes,
                RecordingIntervalMinutes = RecordingIntervalMinutes,
                SerialNumber = SerialNumber
            };

            parameters.Report = new ReportModel()
            {
                CalibrationAtm = Core.CalibrationAtmospherePsia,
                ClassifiedRestrictor = "N/A",
                DecayFailReason = "N/A",
                RunStartTime = DateTime.Now
            };

            // RecommendedRestrictor reads the report's ClassifiedRestrictor, so both hold "N/A";
            // the report must be built first.
            parameters.Method = new MethodModel()
            {
                CS1200SerialNumber = SerialNumber,
                DecayReadingStopInHg = 0,
                MQTValue = WelvoVel.Enums.MQTTypes.NoMQT,
                RecommendedRestrictor = parameters.Report.ClassifiedRestrictor,
                RequiredBallast = WelvoVel.Enums.BallastTypes.NoBallast
            };

            parameters.FlowProfile = new WelvoVel.Modules.FlowProfile.FlowProfileCollection();

            return parameters;
        }

        protected override void CleanUp()
        {
            // After a stop, the status reads as stopped and the error text is cleared, so a stop
            // is not shown as a failure.
            if (IsStopped)
            {
                StepStatusController.SetStatus("Leak Check Stopped");
                StepStatusController.SetError("");
            }

            base.CleanUp();
        }

        protected override bool PerformProcess(object obj)
        {
            try
            {
                DiagnosticLeakCheckParameters parameters = BuildParameters();

                // Parameters are built before these checks, so a rejected run still creates them
                // but loads nothing into the database.
                if (string.IsNullOrWhiteSpace(SerialNumber))
                {
                    StepStatusController.SetError("Enter a serial number to run");
                    CleanUp();
                    return true;
                }

                if (MeasureDurationMinutes <= 0)
                {
                    StepStatusController.SetError("Enter a measure duration greater than zero to run");
                    CleanUp();
                    return true;
                }

                if (RecordingIntervalMinutes <= 0)
                {
                    StepStatusController.SetError("Enter a recording interval greater than zero to run");
                    CleanUp();
                    return true;
                }

                InitializeDatabase(parameters);
                StepStatusController.SetTitleAndStepDescriptions("Diagnostic Leak Check", "Monitoring Pressure", "", "", "");
                
                // Saving and database loading follow whatever the step returns.
                RunAndGetIsCancelled(new RecordDiagnosticLeakCheck(Core, parameters));

                // A run that recorded no items writes no data file but still loads its flow
                // profile and report.
                if (parameters.DiagnosticsLeakCheckData.DiagnosticLeakCheckCollection.Any())
                {
                    DiagnosticLeakCheckFileViewModel vm = new DiagnosticLeakCheckFileViewModel(parameters.DiagnosticsLeakCheckData);
                    vm.SaveDiagnosticLeakCheckDataFile();
                }

                LoadFlowProfileIntoDatabase(parameters);

                // Stop time and duration are set on the report before it is loaded into the
                // database.
                SetReportStopTimeAndDuration(parameters.Report);
                LoadReportIntoDatabase(parameters);
            }
            catch (Exception ex)
            {
                StepStatusController.SetError(ex.Message);
                // The trace line carries the message and the short local time, e.g. "{message} -
                // 3:45 PM" under an English culture.
                Trace.WriteLine(string.Format("{0} - {1}", ex.Message, DateTime.Now.ToShortTimeString()));
            }

            // Reached after success and after a caught exception; validation failures call CleanUp
            // themselves and return early.
            CleanUp();

            // Every path returns true, so the result does not tell whether the check succeeded.
            return true;
        }

        #endregion Protected Methods
    }
}
