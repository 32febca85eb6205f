/*
 * Runs a full CS1200 calibration. PerformProcess builds fresh parameters from the loaded method
 * and configuration, then optionally runs a leak check and a slow-flow warning. It then loops
 * calibration attempts (record flow, determine adjustment, adjust the motor) until no adjustment
 * is needed, a step cancels, or the attempt limit is passed. Afterwards it verifies the flow
 * profile, stamps and stores the report, and writes the diagnostic log when enabled. The
 * parameters object is the state every step reads and writes. FileLoaded keeps AttachedRestrictor
 * and the target rate in line with the loaded method file.
 */
namespace SyreTro.Modules.CS1200Calibration.Process
{
    #region Using Directives
    using SyreTro.Infrastructure.Models;
    using SyreTro.Infrastructure.Models.Core;
    using SyreTro.Infrastructure.Models.Steps;
    using SyreTro.Modules.CS1200Calibration.Models;
    using SyreTro.Modules.CS1200Calibration.Process.Parameters;
    using SyreTro.Modules.CS1200Calibration.Process.Steps;
    using SyreTro.Modules.Reports.Models;
    using WelvoVel.Enums;
    using WelvoVel.Extensions;
    using WelvoVel.Models.Common;
    using WelvoVel.Modules.Methods.ViewModels;
    using WelvoVel.Utils;
    using System;
    using System.Diagnostics;
    using System.Linq;
    #endregion

    internal sealed class CS1200CalibrationProcess : FPProcessBase<CS1200CalibrationParameters>, ICS1200CalibrationProcess
    {
        #region Private Fields
        private RestrictorTypes _AttachedRestrictor;
        /// <summary>
        /// Set when a run ends on the attempt limit. CleanUp uses it to keep the limit error on
        /// screen while showing a stopped status.
        /// </summary>
        private bool _IsCalibrationAttemptsExceeded;
        /// <summary>
        /// True until the first attempt of a run copies its flow rate into the report's
        /// VerifyFlowRate.
        /// </summary>
        private bool _IsFirstCalibrationAttempt;
        private MethodViewModel _MethodViewModel;
        #endregion Private Fields

        #region Internal Constructors
        internal CS1200CalibrationProcess(Core core)
            : base(core)
        {
            _MethodViewModel = new MethodViewModel();
            // The view model starts with the configured default MQT. The attached restrictor
            // starts from its recommendation until a file is loaded.
            _MethodViewModel.MQTValue = core.Configuration.DefaultMQTSetting;
            AttachedRestrictor = _MethodViewModel.RecommendedRestrictor.ConvertToRestrictorType();
            // Each method file loaded later updates the restrictor and target flow rate through
            // this handler.
            _MethodViewModel.FileLoaded += _MethodViewModel_FileLoaded;
        }
        #endregion Internal Constructors

        #region Public Properties
        public RestrictorTypes AttachedRestrictor
        {
            get { return _AttachedRestrictor; }
            set { SetProperty(ref _AttachedRestrictor, value); }
        }
        public Belrador.MVVM.Commands.BelradorCommand LoadCommand
        {
            get { return _MethodViewModel.LoadCommand; }
        }
        public string ShortFileName
        {
            get { return _MethodViewModel.ShortFileName; }
        }
        #endregion Public Properties

        #region Internal Properties
        internal MethodViewModel MethodViewModel
        {
            get { return _MethodViewModel; }
        }
        #endregion Internal Properties

        #region Protected Methods
        protected override CS1200CalibrationParameters BuildParameters()
        {
            // A new parameters object is built for each run, so the adjustment helper and flow
            // history from an earlier run never carry over.
            CS1200CalibrationParameters tempParameters = new CS1200CalibrationParameters();
            tempParameters.Method = _MethodViewModel.ShallowCloneOfUnderLyingModel();

            // If we are doing a leak check and the max leak rate is 0, (no user requirement)
            // we will use the lowest leak rate possible from configuration to do the leak rate
            if ((tempParameters.Method.PerformLeakCheck == true) && (tempParameters.Method.MaxLeakRate <= 0))
            {
                tempParameters.Method.MaxLeakRate = Core.Configuration.MaxAllowedLeakRate;
            }
            
            tempParameters.Method.RecommendedRestrictor = AttachedRestrictor.GetDisplayName();
            tempParameters.ExpectedRateOfChange = Core.Configuration.ExpectedRateOfChange;
            tempParameters.EnableCalibrationLog = Core.Configuration.EnableCalibrationLog;

            tempParameters.CalibrationDiagnosticData = new CalibrationDiagnosticData()
            {
                CalibrationAttemptsData = new System.Collections.Generic.List<CalibrationAttemptData>(),
                LeakCheckData = new LeakCheckData(),
            };

            var runStartTime = DateTime.Now;
            tempParameters.Report = new ReportModel()
            {
                DecayFailReason = "N/A",
                ClassifiedRestrictor = tempParameters.Method.RecommendedRestrictor,
                RunStartTime = runStartTime,
            };
            // Starting value of the relative motor position. CS1200CalibrationStepBase.MoveMotor
            // shifts it on each move, and each recorded flow rate is paired with it.
            tempParameters.RelativeStepPosition = 24000;
            tempParameters.Restrictor = AttachedRestrictor;
            tempParameters.TargetFlowRate = tempParameters.Method.TargetFlowRateCCPerMinute;
            // Steps that read TotalVolumeML, such as EvacuateCS1200 when choosing its duration,
            // see this value.
            tempParameters.TotalVolumeML = FlowProfessorMethods.GetTotalInstrumentVolume(tempParameters.Method.FlowController.GetVolumeML(), tempParameters.Method.RequiredBallast.VolumeML(), tempParameters.Method.MQTValue.VolumeML(), 0, Core.Configuration.IsExtraFittingUsed);
            // Starts empty. LoadLastFlowRateAndPosition appends one position/flow pair for each
            // attempt whose recording was not cancelled.
            tempParameters.OrderedFlowRateByStepPosition = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int,double>>();
            // Starts true so the attempt loop runs at least once. DetermineCS1200Adjustment
            // overwrites it after each evaluation.
            tempParameters.IsAdjustmentNeeded = true;

            return tempParameters;
        }

        protected override void CleanUp()
        {
            // On the attempt limit, the error set in PerformProcess stays visible. A user stop
            // instead clears the error. In both cases the base clean-up runs last.
            if (_IsCalibrationAttemptsExceeded == true)
            {
                StepStatusController.SetStatus("Calibration Stopped");
            }
            else if (IsStopped == true)
            {
                StepStatusController.SetStatus("Calibration Stopped");
                StepStatusController.SetError("");
            }
            base.CleanUp();
        }

        protected override bool PerformProcess(object obj)
        {
            // A method with validation errors never starts: its first message is shown and the run
            // ends at once.
            if (_MethodViewModel.HasErrors == true)
            {
                try
                {
                    // First() throws on an empty collection, so the catch falls back to a generic
                    // message.
                    StepStatusController.SetError(_MethodViewModel.Errors.Errors.First().Value.First());
                }
                catch
                {
                    StepStatusController.SetError("Method Error Detected");
                }

                // Calls the base clean-up directly, bypassing this class's status handling for
                // stops and attempt limits.
                base.CleanUp();
                return true;
            }

            var isCancelled = false;
            // Both flags are reset at the start of each run.
            _IsCalibrationAttemptsExceeded = false;
            _IsFirstCalibrationAttempt = true;

            try
            {
                // Creates the parameters
                var parameters = BuildParameters();

                // Initializes the calibration diagnostic data
                LoadCalibrationDiagnosticData(parameters);

                // Reinitialize the database to make sure we always starts from a clean state
                InitializeDatabase(parameters);

                // Perform leak rate if configuration needs it
                if (parameters.Method.PerformLeakCheck)
                {
                    // Initializes the leak check diagnostic data
                    parameters.CalibrationDiagnosticData.LeakCheckData.HasData = true;
                    parameters.CalibrationDiagnosticData.LeakCheckData.StartTime = DateTime.Now;

                    // The leak check's cancel result gates the rest of the run. A cancelled check
                    // skips the warning, the step titles and the attempt loop.
                    isCancelled = RunLeakCheckAndGetIsCancelled(parameters, false);
                }

                // Default attempt limit. Slow target rates raise it to 30 below.
                int maxNumberOfAdjustments = 20;

                // Warning the user about slow flow rate if target is 1.0 or lower, more adjustments are allowed
                if (isCancelled == false && IsTargetFlowRateSlow(parameters.TargetFlowRate) == true)
                {
                    maxNumberOfAdjustments = 30;
                    isCancelled = RunSlowFlowWarningAndGetIsCancelled(parameters);
                }

                if (!isCancelled)
                {
                    // Set Step Title Descriptions
                    StepStatusController.SetTitleAndStepDescriptions("Calibration", "Measure Flow Rate", "Evaluate", "Adjust CS1200", "Verify Flow Profile");

                    SetTargetFlowRate(FlowRateFormatter.Format(parameters.TargetFlowRate, false));
                }
                
                // Calibration times are stamped even when the loop is skipped, so a cancelled run
                // records a near-zero duration.
                parameters.Report.CalibrationStartTime = DateTime.Now;
                // Attempts starts at zero, so with a limit of 20 the loop can run 21 times;
                // reaching 21 with an adjustment still needed trips the limit check below.
                while (!isCancelled && parameters.IsAdjustmentNeeded && parameters.Attempts <= maxNumberOfAdjustments)
                {
                    parameters.Attempts += 1;

                    parameters.CurrentCalibrationAttemptData = new CalibrationAttemptData()
                    {
                        Id = parameters.Attempts,
                        StartTime = DateTime.Now,
                    };
                    isCancelled = RunCalibrationAttemptAndGetIsCancelled(parameters);
                    // Logged after every attempt, cancelled or not, so the diagnostic data holds
                    // one entry per loop pass.
                    LogCurrentCalibrationAttempt(parameters);
                }
                parameters.Report.CalibrationStopTime = DateTime.Now;
                parameters.Report.CalibrationDuration = (parameters.Report.CalibrationStopTime - parameters.Report.CalibrationStartTime).TotalSeconds;
                parameters.Report.FinalFlowRate = parameters.LastRecordedFlowRate;

                // If attempts exceeds the max allowed
                if (parameters.IsAdjustmentNeeded && parameters.Attempts > maxNumberOfAdjustments)
                {
                    StepStatusController.SetError("Maximum calibration attempts reached, calibration aborted.");
                    isCancelled = true;
                    // This flag makes CleanUp keep the limit error and show the run as stopped.
                    _IsCalibrationAttemptsExceeded = true;
                }

                // Advances the display to the last described step whether or not verification will
                // run.
                StepStatusController.SetNextStepAsActive();

                if (!isCancelled)
                {
                    isCancelled = RunFlowProfileAndVerificationAndGetIsCancelled(parameters);
                }
                
                // Report timing and storage run on every path that reaches here, including
                // cancelled runs, so a stopped calibration still stores a report.
                SetReportStopTimeAndDuration(parameters.Report);
                LoadReportIntoDatabase(parameters);

                // Filling remaining information in calibration data logo
                parameters.CalibrationDiagnosticData.EndTime = parameters.Report.RunStopTime;

                if (parameters.EnableCalibrationLog)
                {
                    WriteCalibrationLog(parameters.CalibrationDiagnosticData);
                }
            }
            catch (Exception exception)
            {
                // Any failure ends the run with a trace line and an error status; clean-up still runs after it.
                Trace.WriteLine(String.Format("{0} - {1}", exception.Message, DateTime.Now.ToShortTimeString()));
                StepStatusController.SetError(exception.Message);
            }

            // The overridden CleanUp runs after success, cancellation or an exception. Apart from
            // exceptions thrown by CleanUp itself, the method returns true.
            CleanUp();
            return true;
        }
        #endregion Protected Methods

        #region Private Methods
        private void LogCurrentCalibrationAttempt(CS1200CalibrationParameters parameters)
        {
            parameters.CurrentCalibrationAttemptData.EndTime = DateTime.Now;
            parameters.CalibrationDiagnosticData.CalibrationAttemptsData.Add(parameters.CurrentCalibrationAttemptData);
            // Cleared so no step writes into a record already added to the list.
            // DetermineCS1200Adjustment.Finish checks for null before writing.
            parameters.CurrentCalibrationAttemptData = null;
        }

        void _MethodViewModel_FileLoaded(object sender, string fileName)
        {
            // A null or empty name leaves the restrictor and target unchanged.
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            // Setting a restrictor required from the methods.
            var restrictor = _MethodViewModel.RecommendedRestrictor.ConvertToRestrictorType();

            if (restrictor == RestrictorTypes.Error)
            {
                // An unrecognised recommended restrictor falls back to Restrictor5 rather than
                // leaving Error attached.
                restrictor = RestrictorTypes.Restrictor5;
            }
            AttachedRestrictor = restrictor;

            // Setting target flow rate separately to compute the right step for motors.
            SetTargetFlowRate(_MethodViewModel.TargetFlowRateCCPerMinute);
        }

        #region Calibration Methods
        private bool IsTargetFlowRateSlow(double targetFlowRate)
        {
            // The test is inclusive: a target of exactly 1.0 counts as slow and raises the attempt
            // limit to 30, while 1.01 does not.
            return (targetFlowRate <= 1);
        }

        /// <summary>
        /// Loads the calibration diagnostic data with a few necessary values.
        /// </summary>
        private void LoadCalibrationDiagnosticData(CS1200CalibrationParameters parameters)
        {
            parameters.CalibrationDiagnosticData.StartTime = DateTime.Now;
            parameters.CalibrationDiagnosticData.SoftwareVersion = Core.SoftwareVersion;
            // The firmware number is shown after a fixed 1.0.0 prefix; for example, firmware 57
            // becomes 1.0.0.57.
            parameters.CalibrationDiagnosticData.FirmwareVersion = string.Format("1.0.0.{0}", Core.FirmwareVersion.ToString());
            parameters.CalibrationDiagnosticData.MethodFileName = MethodViewModel.FileName;
            parameters.CalibrationDiagnosticData.SerialNumber = MethodViewModel.CS1200SerialNumber;
            parameters.CalibrationDiagnosticData.CommunicationIntervalMS = Core.CommunicationIntervalMS;
        }

        private void LoadLastFlowRateAndPosition(CS1200CalibrationParameters parameters)
        {
            // Pairs the raw flow reading with the position at the moment of recording. The same
            // list instance is handed to the adjustment helper when it is created.
            parameters.OrderedFlowRateByStepPosition.Add(new System.Collections.Generic.KeyValuePair<int, double>(parameters.RelativeStepPosition, parameters.LastRecordedRawFlowRate));
        }

        private bool RunCalibrationAttemptAndGetIsCancelled(CS1200CalibrationParameters parameters)
        {
            // Each attempt starts with fresh step lines and then walks the three activations in
            // title order. The activations happen even when cancellation skips a step, so the
            // display stays aligned.
            StepStatusController.ResetAllStepLineStates();

            // To be used in recording Raw Flow Rate.
            StepStatusController.SetNextStepAsActive();

            // For all attempts but the initial attempt that needs a fresh start, resume with the previous measurement.
            if (parameters.Attempts > 1)
            {
                parameters.IsPartiallySeeded = true;
            }
            else
            {
                parameters.IsPartiallySeeded = false;
            }

            // Recording Raw Flow Rate
            var isCancelled = RunRecordFlowRate(parameters);

            // Show Evaluation
            StepStatusController.SetNextStepAsActive();

            // Determine Adjustment
            if (!isCancelled)
            {
                LoadLastFlowRateAndPosition(parameters);
                // The evaluation sets StepsToMove, NextMoveDirection and IsAdjustmentNeeded. These
                // decide whether AdjustCS1200 runs below and whether the loop continues.
                isCancelled = RunAndGetIsCancelled(new DetermineCS1200Adjustment(Core, parameters));
            }

            // Record Initial flow rate
            if (_IsFirstCalibrationAttempt)
            {
                // Only the first attempt's reading is kept as the report's initial flow, even if
                // that attempt was cancelled.
                parameters.Report.VerifyFlowRate = parameters.LastRecordedFlowRate;
                _IsFirstCalibrationAttempt = false;
            }

            // Show Adjustment
            StepStatusController.SetNextStepAsActive();

            // Adjust CS1200
            if (!isCancelled && parameters.IsAdjustmentNeeded)
            {
                isCancelled = RunAndGetIsCancelled(new AdjustCS1200(Core, parameters));
            }

            return isCancelled;
        }

        private bool RunSlowFlowWarningAndGetIsCancelled(CS1200CalibrationParameters parameters)
        {
            var isCancelled = RunAndGetIsCancelled(new SlowFlowRateNotification(Core, parameters));

            return isCancelled;
        }

        private void WriteCalibrationLog(CalibrationDiagnosticData data)
        {
            CalibrationLogHelper.PrintOutCalibrationLog(data);
        }
        #endregion Calibration Methods
        #endregion Private Methods
    }
}
