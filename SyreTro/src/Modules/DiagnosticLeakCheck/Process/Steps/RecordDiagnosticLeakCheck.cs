/*
 * Runs the timed recording step of the diagnostic leak check. Start stamps the report start time,
 * starts the total timer and captures the adjusted pressure DAC as the baseline. Each Tick then
 * takes a sample right away and again every recording interval until the measuring duration has
 * passed. Each sample goes into the parameters' leak check collection and into a private flow
 * profile collection. At the end that profile, the DAC change from the baseline and the run
 * duration are written to the parameters. The baseline and the total timer are set only in Start,
 * so Start has to run before Tick.
 */
using BraveVel.Globalization.Dictionaries;
using BraveVel.Utils;
using SyreTro.Infrastructure.Directories;
using SyreTro.Modules.DiagnosticLeakCheck.Models;
using SyreTro.Modules.DiagnosticLeakCheck.Process.Parameters;
using SyreTro.Modules.DiagnosticLeakCheck.Process.Steps.Base;
using WelvoVel.Modules.FlowProfile;
using System;
using System.Linq;

namespace SyreTro.Modules.DiagnosticLeakCheck.Process.Steps
{
    internal sealed class RecordDiagnosticLeakCheck : DiagnosticLeakCheckStepBase
    {
        #region Fields

        private FlowProfileCollection _FlowProfileCollection = new FlowProfileCollection();
        /// <summary>
        /// Total recording time in minutes; Tick ends the step once the total timer reaches it, so
        /// a value of zero finishes on the first tick without any sample.
        /// </summary>
        private readonly double _MeasureDurationMinutes;
        /// <summary>
        /// Minutes between samples after the first; measured by _RecordIntervalTimer, which
        /// restarts at each sample.
        /// </summary>
        private readonly double _RecordingIntervalMinutes;
        /// <summary>
        /// Stays stopped until the first sampling tick, so its stopped state is how Tick knows no
        /// sample has been taken yet.
        /// </summary>
        private BelradorStopwatch _RecordIntervalTimer = new BelradorStopwatch();
        /// <summary>
        /// Baseline set in Start; DACDelta and every FlowRate are measured against it.
        /// </summary>
        private int _StartingDAC;
        private BelradorStopwatch _TotalDurationTimer = new BelradorStopwatch();

        #endregion Fields

        #region Constructors

        internal RecordDiagnosticLeakCheck(Infrastructure.Models.Core.Base.CoreBase core, Parameters.DiagnosticLeakCheckParameters parameters) : base(core, parameters)
        {
            // Both settings are copied once here, so later edits to the leak check data do not
            // change a step that already exists.
            _MeasureDurationMinutes = parameters.DiagnosticsLeakCheckData.MeasureDurationMinutes;
            _RecordingIntervalMinutes = parameters.DiagnosticsLeakCheckData.RecordingIntervalMinutes;

            // Turns off the step timeout, so only the measuring duration decides when recording
            // ends.
            Initialize();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// There is nothing to release or undo, so finishing and skipping both report success.
        /// </summary>
        protected override bool Finish()
        {
            return true;
        }

        protected override bool Skip()
        {
            return true;
        }

        protected override bool Start()
        {
            StepStatusController.SetActiveStep(1);
            Parameters.Report.VerificationStartTime = DateTime.Now;
            _TotalDurationTimer.Start();
            _StartingDAC = FPPressure.PressureDACAdjusted;
            // Clears status and error text left by earlier steps, because this step later reuses
            // both lines for progress and results.
            ClearStatusAndError();

            return true;
        }

        protected override void Tick()
        {
            // Once errored or skipped, later ticks do nothing, so the last message stays on
            // screen.
            if (IsErroredOrSkipped())
                return;

            try
            {
                // Lost communication is thrown into the catch below, which turns it into a step
                // error.
                if (IsCommunicating == false)
                    throw new Exception(ErrorDictionary.GetErrorMessage(BelradorErrorTypes.Communication));

                // The end check runs before any sampling, so with 10 minutes and a 1 minute
                // interval a tick at 10.0 minutes finishes without adding an eleventh sample.
                if (_TotalDurationTimer.Elapsed.TotalMinutes >= _MeasureDurationMinutes)
                {
                    LoadFlowProfileIntoRunParameters();
                    // Keeps the sign, so a DAC going from 1200 to 1150 gives -50, while each
                    // FlowRate uses the absolute difference.
                    Parameters.DiagnosticsLeakCheckData.DACDelta = FPPressure.PressureDACAdjusted - _StartingDAC;
                    Parameters.Report.VerificationStopTime = DateTime.Now;
                    Parameters.Report.VerificationDuration = (Parameters.Report.VerificationStopTime - Parameters.Report.VerificationStartTime).TotalSeconds;
                    SetStatus("Diagnostic Leak Check Completed");
                    // The error line carries the location and naming pattern of the results file
                    // under the flow profile folder.
                    SetError(string.Format("View results in\r{0}SerialNumber-DateAndTime.FP.DLC", Paths.GetPaths("C:\\").FlowProfiles));
                    StopTimer();
                }
                else
                {
                    SetStatus($"Recording Pressure for {_MeasureDurationMinutes.ToString()} min\rElapsed: {_TotalDurationTimer.Elapsed.TotalMinutes.ToString("N1")} min");

                    // First sampling tick: sample at once and start timing the interval from
                    // there.
                    if (!_RecordIntervalTimer.IsRunning)
                    {
                        _RecordIntervalTimer.Restart();
                        AddDiagnosticLeakCheckRecord();
                        RecordFlowData();
                    }
                    else
                    {
                        // Later samples come once per interval. The timer restarts after the
                        // sample is stored, so the time spent recording is not counted in the next
                        // interval.
                        if (_RecordIntervalTimer.Elapsed.TotalMinutes >= _RecordingIntervalMinutes)
                        {
                            AddDiagnosticLeakCheckRecord();
                            RecordFlowData();
                            _RecordIntervalTimer.Restart();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including lost communication, becomes a step error; IsErrored
                // stops all later ticks.
                SetError($"{ErrorDictionary.GetErrorMessage(BelradorErrorTypes.Step)}. Message: {ex.Message}.");
                IsErrored = true;
            }
        }

        /// <summary>
        /// Stores the current DAC with the serial number and time, then shows the running record
        /// count on the error line as progress.
        /// </summary>
        private void AddDiagnosticLeakCheckRecord()
        {
            var diagCheckItem = new DiagnosticLeakCheckItem()
            {
                DAC = FPPressure.PressureDACAdjusted,
                SerialNumber = Parameters.DiagnosticsLeakCheckData.SerialNumber,
                TimeRecorded = DateTime.Now
            };

            Parameters.DiagnosticsLeakCheckData.DiagnosticLeakCheckCollection.Add(diagCheckItem);
            SetError($"Number of records added: {Parameters.DiagnosticsLeakCheckData.DiagnosticLeakCheckCollection.Count()}");
        }

        private void Initialize()
        {
            IsTimeOutEnabled = false;
        }

        private void LoadFlowProfileIntoRunParameters()
        {
            Parameters.FlowProfile = _FlowProfileCollection;
        }

        /// <summary>
        /// Adds a flow profile point. Start and end are both taken from the clock, so Time is about
        /// zero. FlowRate is the absolute DAC change from the baseline. InHgVacuum falls linearly
        /// from 30 as time passes: with a 10 minute run at 2.5 minutes elapsed, percentDone is 0.75
        /// and InHgVacuum is 22.5.
        /// </summary>
        private void RecordFlowData()
        {
            DateTime lastStart = DateTime.Now;
            DateTime lastFinish = DateTime.Now;
            TimeSpan lastRecordingTimeSpan = lastFinish - lastStart;
            var percentDone = 1.0 - _TotalDurationTimer.Elapsed.TotalMinutes / _MeasureDurationMinutes;
            _FlowProfileCollection.Add(new WelvoVel.Modules.FlowProfile.FlowProfileData()
            {
                StartTime = lastStart,
                EndTime = lastFinish,
                SerialNumber = Parameters.DiagnosticsLeakCheckData.SerialNumber,
                FlowRate = Math.Abs(_StartingDAC - FPPressure.PressureDACAdjusted),
                InHgVacuum = 30 * percentDone,
                Time = lastRecordingTimeSpan,
            });

            _FlowProfileCollection.Last();
        }

        #endregion Methods
    }
}
