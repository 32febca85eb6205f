/*
 * Provides the shared machinery for instrument processes. It runs TimerBase step objects one after
 * another through PerformWork, skipping the remaining steps as soon as one reports cancellation.
 * It also prepares ProcessParametersBase differently for normal, leak-check and auto-range flow
 * measurements, and publishes the resulting target flow rate and sample interval. Results are
 * persisted with Entity Framework in a required order. InitializeDatabase inserts the Calibration
 * row and copies its id into the report. LoadFlowProfileIntoDatabase and LoadReportIntoDatabase
 * then key their writes on that id, so they must run after the insert. CleanUp stops the valve and
 * motor, resets status and sounds a notification.
 */
namespace SyreTro.Infrastructure.Models
{
	using SyreTro.Database.SQL2015;
	using SyreTro.Infrastructure.Models.Steps;
	using SyreTro.Modules.Reports.Models;
	using BraveVel.Data.Support;
	using Belrador.MVVM.Process;
	using Belrador.MVVM.Timers;
	using WelvoVel.Enums;
	using WelvoVel.Events.FlowRate;
	using WelvoVel.Extensions;
	using WelvoVel.Modules.FlowProfile;
	using WelvoVel.Modules.StepStatus.Models;
	using WelvoVel.Utils;
	using System;
	using System.Data.Entity.Validation;
	using System.Diagnostics;
	using System.Linq;
	using System.Media;

	/// <summary>
	/// Holds no per-run state of its own; everything a run produces lives on the
	/// ProcessParametersBase and its Report, which the steps and database methods read and write.
	/// </summary>
	internal abstract class FPProcessBase : ProcessBase
	{
		#region Constants
		/// <summary>
		/// Lower bound applied to the recorded flow rate after auto range, before it becomes the
		/// new target used to compute the sample interval.
		/// </summary>
		protected const double SAMPLE_INTERVAL_PRECISION = 0.1;
		#endregion Constants

		#region Constructor
		/// <summary>
		/// The device name is passed to ProcessBase for both of its string arguments. The status
		/// controller is the core's own, so every process on one instrument updates the same status
		/// display.
		/// </summary>
		internal FPProcessBase(SyreTro.Infrastructure.Models.Core.Core core)
			: base(core.GetEventAggregator(), core.DeviceName, core.DeviceName)
		{
			this.Core = core;
			this.StepStatusController = core.StepStatusController;
			this.DisableStepPropertyChangedBroadcast();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Reads and writes straight through to Core, so an id stored here by one process is
		/// visible to every other process on that core.
		/// </summary>
		public int CalibrationId
		{
			get => this.Core.CalibrationId;
			internal set => this.Core.CalibrationId = value;
		}

		protected SyreTro.Infrastructure.Models.Core.Core Core { get; private set; }

		protected StepStatusController StepStatusController { get; private set; }
		#endregion Properties

		#region Methods
		/// <summary>
		/// Closes the valve and stops the motor before resetting the status lines and calling the
		/// base cleanup. The notification sound plays last, and unconditionally whenever this
		/// method runs.
		/// </summary>
		protected override void CleanUp()
		{
			this.Core.CloseValve();
			this.Core.KillMotor();
			this.StepStatusController.ResetAll();
			base.CleanUp();
			this.PlayCalibrationDoneSound();
		}

		/// <summary>
		/// Example: Ballast600cc returns 300, Ballast100cc returns 50, and any other ballast value
		/// falls through to 2.5.
		/// </summary>
		protected double GetAutoRangeStartingTarget(BallastTypes ballast)
		{
			if (ballast == BallastTypes.Ballast100cc)
			{
				return 50d;
			}
			if (ballast == BallastTypes.Ballast600cc)
			{
				return 300d;
			}
			return 2.5;
		}

		/// <summary>
		/// Uses the configured leak-check target flow rate and leak-check precision instead of the
		/// run's TargetFlowRate. It passes the same trailing arguments, 2400 and 1, as the normal
		/// interval.
		/// </summary>
		protected double GetLeakCheckSampleIntervalSeconds(ProcessParametersBase parameters)
		{
			double targetFlowRate = this.Core.Configuration.LeakCheckTargetFlowRate;
			return SampleIntervalCalculator.GetSampleIntervalSeconds(parameters.TotalVolumeML, targetFlowRate, this.Core.Configuration.LeakCheckSampleIntervalPrecision, 2400d, 1d);
		}

		protected double GetNormalSampleIntervalSeconds(double totalVolumeML, double targetFlowRate)
		{
			return SampleIntervalCalculator.GetSampleIntervalSeconds(totalVolumeML, targetFlowRate, this.Core.Configuration.SampleIntervalPrecision, 2400d, 1d);
		}

		/// <summary>
		/// Inserts one Calibration row built from the method settings and the report start time,
		/// and records its generated id. Rounding: canister volume is rounded to a whole number,
		/// target vacuum and calibration atmosphere to 1 decimal, fill hours and sampling psia to 2
		/// decimals. Both elevation columns come from SamplingElevationFt. If an exception is
		/// thrown, it is logged and swallowed, and neither CalibrationId nor Report.CalibrationId
		/// is changed, so both keep whatever value they had before.
		/// </summary>
		protected void InitializeDatabase(ProcessParametersBase parameters)
		{
			using (FPSQL2015Entities entities = new FPSQL2015Entities("FPSQL2015EntitiesLive"))
			{
				try
				{
					Calibration calibration = new Calibration();
					calibration.SerialNumber = parameters.Method.CS1200SerialNumber;
					calibration.ReportDate = parameters.Report.RunStartTime;
					calibration.RunStartTime = parameters.Report.RunStartTime;
					calibration.CanisterSize = Math.Round(parameters.Method.GetCanisterVolumeML(true, false));
					calibration.TargetVacuum = Math.Round(parameters.Method.GetTargetVacuumInHg(), 1);
					calibration.TimeToFillInHours = Math.Round(parameters.Method.GetFillDurationHours(), 2);
					calibration.TargetFlowRate = FlowRateFormatter.Format(parameters.TargetFlowRate, false);
					calibration.CalibrationAtm = Math.Round(this.Core.CalibrationAtmospherePsia, 1);
					calibration.CalibrationElevation = parameters.Method.SamplingElevationFt;
					calibration.CorrectRestrictor = parameters.Method.RecommendedRestrictor;
					string ballastStatus = parameters.Method.RequiredBallast.DisplayName();
					calibration.BallastStatus = ballastStatus;
					string mqtStatus = parameters.Method.MQTValue.DisplayName();
					calibration.MQTStatus = mqtStatus;
					calibration.SamplingAtm = Math.Round(parameters.Method.SamplingPsia, 2);
					calibration.SamplingElevation = parameters.Method.SamplingElevationFt;
					calibration.SamplingTemp = parameters.Method.SamplingTempCelsius;
					calibration.ClassifiedRestrictor = parameters.Report.ClassifiedRestrictor;
					calibration.DecayFailReason = parameters.Report.DecayFailReason;
					entities.Calibrations.Add(calibration);
					int savedCount = entities.SaveChanges();
					// The id is copied to both the core and the report only when the insert
					// actually saved; the later report and flow-profile writes look rows up by
					// Report.CalibrationId.
					if (savedCount > 0)
					{
						this.CalibrationId = (int)calibration.CalibrationId;
						parameters.Report.CalibrationId = (int)calibration.CalibrationId;
					}
					else
					{
						this.CalibrationId = 0;
					}
				}
				catch (DbEntityValidationException ex)
				{
					EntityFrameworkExceptionHandler.GetListOfDbEntityValidationErrors(ex, true);
				}
				catch (Exception ex)
				{
					Trace.WriteLine(ex.Message);
				}
			}
		}

		/// <summary>
		/// Writes every flow-profile point as a CalibrationData row tied to Report.CalibrationId,
		/// with flow rate rounded to 3 decimals and vacuum to 2. The points are all added first and
		/// then saved with a single SaveChanges. An empty profile returns before any database
		/// context is opened.
		/// </summary>
		protected void LoadFlowProfileIntoDatabase(ProcessParametersBase parameters)
		{
			if (!parameters.FlowProfile.Any())
			{
				return;
			}
			using (FPSQL2015Entities entities = new FPSQL2015Entities("FPSQL2015EntitiesLive"))
			{
				try
				{
					CalibrationData calibrationData;
					foreach (FlowProfileData data in parameters.FlowProfile)
					{
						calibrationData = new CalibrationData();
						calibrationData.CalibrationId = parameters.Report.CalibrationId;
						calibrationData.StartTime = data.StartTime;
						calibrationData.EndTime = data.EndTime;
						calibrationData.FlowRate = Math.Round(data.FlowRate, 3);
						calibrationData.InHgVacuum = Math.Round(data.InHgVacuum, 2);
						entities.CalibrationDatas.Add(calibrationData);
					}
					entities.SaveChanges();
				}
				catch (DbEntityValidationException ex)
				{
					EntityFrameworkExceptionHandler.GetListOfDbEntityValidationErrors(ex, true);
				}
				catch (Exception ex)
				{
					Trace.WriteLine(ex.Message);
				}
			}
		}

		/// <summary>
		/// Updates the existing Calibration row with leak-check, calibration, verification, decay
		/// and run results. If no row, or more than one row, matches Report.CalibrationId, nothing
		/// is written and no error is reported.
		/// </summary>
		protected void LoadReportIntoDatabase(ProcessParametersBase parameters)
		{
			using (FPSQL2015Entities entities = new FPSQL2015Entities("FPSQL2015EntitiesLive"))
			{
				try
				{
					IQueryable<Calibration> calibrations = entities.Calibrations.Where(c => c.CalibrationId == parameters.Report.CalibrationId);
					if (calibrations.Count() == 1)
					{
						Calibration calibration = calibrations.First();
						calibration.LeakCheckStartTime = parameters.Report.LeakCheckStartTime;
						calibration.LeakCheckStopTime = parameters.Report.LeakCheckStopTime;
						// Math.Round with no mode rounds halves to even, so a duration of 12.5 s
						// is stored as 12 and 13.5 s as 14. The same applies to the other
						// whole-second durations below.
						calibration.LeakCheckDuration = Math.Round(parameters.Report.LeakCheckDuration);
						calibration.IsLeakCheckPassed = parameters.Report.IsLeakCheckPassed;
						calibration.LeakPsid = Math.Round(parameters.Report.LeakPsid, 3);
						calibration.CalibrationStartTime = parameters.Report.CalibrationStartTime;
						calibration.CalibrationStopTime = parameters.Report.CalibrationStopTime;
						calibration.CalibrationDuration = Math.Round(parameters.Report.CalibrationDuration);
						calibration.TotalStepsMoved = parameters.Report.TotalStepsMoved;
						calibration.FinalFlowRate = FlowRateFormatter.Format(parameters.Report.FinalFlowRate, false);
						calibration.VerifyFlowRate = FlowRateFormatter.Format(parameters.Report.VerifyFlowRate, false);
						calibration.VerificationFlowRateDelta = Math.Round(parameters.Report.VerificationFlowRateDelta, 2);
						calibration.VerificationStartTime = parameters.Report.VerificationStartTime;
						calibration.VerificationStopTime = parameters.Report.VerificationStopTime;
						calibration.VerificationDuration = Math.Round(parameters.Report.VerificationDuration);
						calibration.IsFlowRatePassed = parameters.Report.IsFlowRatePassed;
						calibration.AverageFlowRate = FlowRateFormatter.Format(parameters.Report.AverageFlowRate, false);
						calibration.ClassifiedRestrictor = parameters.Report.ClassifiedRestrictor;
						calibration.IsDecayRatePassed = parameters.Report.IsDecayRatePassed;
						calibration.DecayDropOff = Math.Round(parameters.Report.DecayDropOff, 2);
						calibration.DecayFailReason = parameters.Report.DecayFailReason;
						calibration.RunStopTime = parameters.Report.RunStopTime;
						calibration.RunDuration = Math.Round(parameters.Report.RunDuration);
						entities.SaveChanges();
					}
				}
				catch (DbEntityValidationException ex)
				{
					EntityFrameworkExceptionHandler.GetListOfDbEntityValidationErrors(ex, true);
				}
				catch (Exception ex)
				{
					Trace.WriteLine(ex.Message);
				}
			}
		}

		protected void PlayCalibrationDoneSound()
		{
			SystemSounds.Exclamation.Play();
		}

		/// <summary>
		/// Tags the interval with the core's DeviceId so that only listeners for this instrument
		/// react; it is skipped when there is no aggregator.
		/// </summary>
		protected void RaiseSampleIntervalSecsChanged(double value)
		{
			if (this.EventAggregator != null)
			{
				this.EventAggregator.GetEvent<SampleIntervalSecChangedEvent>().Publish(new SampleIntervalSecChangedEventArgs(value, this.Core.DeviceId));
			}
		}

		/// <summary>
		/// Inverts PerformWork's result, so this returns true exactly when PerformWork returns
		/// false. Every caller in this class treats true as cancelled and uses it to skip later
		/// steps.
		/// </summary>
		protected bool RunAndGetIsCancelled(TimerBase step)
		{
			return !this.PerformWork(step);
		}

		/// <summary>
		/// Runs a normal flow-rate measurement marked as auto range, then adopts the measured rate
		/// as the new target and sample interval. Setting IsPartiallySeeded last makes the next
		/// SetNormalMeasureFlowRateParameters seed from LastRecordedRawFlowRate instead of 0. Both
		/// of these follow-up steps run even when the measurement reported cancellation. Any
		/// exception counts as cancelled, and its message is shown as a status error.
		/// </summary>
		protected bool RunAutoRangeAndGetIsCancelled(ProcessParametersBase parameters)
		{
			bool isCancelled = false;
			try
			{
				this.StepStatusController.SetTitleAndStepDescriptions("Auto Range Flow Rate", "Setting Range", "", "", "");
				this.StepStatusController.ResetAllStepLineStates();
				this.StepStatusController.SetNextStepAsActive();
				parameters.IsAutoRange = true;
				isCancelled = this.RunRecordFlowRate(parameters);
				this.UpdateAutoRangeSampleInterval(parameters);
				parameters.IsPartiallySeeded = true;
			}
			catch (Exception ex)
			{
				isCancelled = true;
				this.StepStatusController.SetError(ex.Message);
			}
			return isCancelled;
		}

		/// <summary>
		/// Runs evacuate, wait, record profile and verify, each only if nothing earlier was
		/// cancelled. The profile is written to the database afterwards regardless of cancellation,
		/// so points recorded before a cancel are still stored.
		/// </summary>
		protected bool RunFlowProfileAndVerificationAndGetIsCancelled(ProcessParametersBase parameters)
		{
			if (parameters.IsStandAloneFlowProfile)
			{
				this.StepStatusController.SetNextStepAsActive();
			}
			bool isCancelled = this.RunAndGetIsCancelled(new EvacuateCS1200(this.Core, parameters));
			if (!isCancelled)
			{
				isCancelled = this.RunAndGetIsCancelled(new WaitToMeasureFlowRate(this.Core, parameters));
			}
			if (!isCancelled)
			{
				isCancelled = this.RunAndGetIsCancelled(new RecordFlowProfile(this.Core, parameters));
			}
			if (!isCancelled)
			{
				isCancelled = this.RunAndGetIsCancelled(new VerifyFlowProfile(this.Core, parameters));
			}
			this.LoadFlowProfileIntoDatabase(parameters);
			return isCancelled;
		}

		protected bool RunLeakCheckAndGetIsCancelled(ProcessParametersBase parameters, bool isStandAloneLeakCheck)
		{
			// The method's maximum leak rate is published as the target flow rate before either
			// leak-check variant starts.
			this.SetTargetFlowRate(parameters.Method.MaxLeakRate);
			bool isCancelled = false;
			if (isStandAloneLeakCheck)
			{
				isCancelled = this.RunStandAloneLeakCheck(parameters);
			}
			else
			{
				isCancelled = this.RunCalibrationLeakCheck(parameters);
			}
			return isCancelled;
		}

		/// <summary>
		/// Follows the same evacuate, wait and measure sequence as RunRecordFlowRate. The
		/// parameters are set up from the leak-check configuration instead, so the steps see
		/// leak-check flags, seed and interval.
		/// </summary>
		protected bool RunLeakCheckRecordFlowRate(ProcessParametersBase parameters)
		{
			this.SetLeakCheckMeasureFlowRateParameters(parameters);
			bool isCancelled = this.RunAndGetIsCancelled(new EvacuateCS1200(this.Core, parameters));
			if (!isCancelled)
			{
				isCancelled = this.RunAndGetIsCancelled(new WaitToMeasureFlowRate(this.Core, parameters));
			}
			if (!isCancelled)
			{
				isCancelled = this.RunAndGetIsCancelled(new MeasureFlowRate(this.Core, parameters));
			}
			return isCancelled;
		}

		protected bool RunRecordFlowRate(ProcessParametersBase parameters)
		{
			// Parameters must be set before the steps are built, because every step receives the
			// same parameters object and reads these values from it.
			this.SetNormalMeasureFlowRateParameters(parameters);
			bool isCancelled = this.RunAndGetIsCancelled(new EvacuateCS1200(this.Core, parameters));
			if (!isCancelled)
			{
				isCancelled = this.RunAndGetIsCancelled(new WaitToMeasureFlowRate(this.Core, parameters));
			}
			if (!isCancelled)
			{
				isCancelled = this.RunAndGetIsCancelled(new MeasureFlowRate(this.Core, parameters));
			}
			return isCancelled;
		}

		/// <summary>
		/// Example: a RunStartTime 150 seconds before now gives a RunDuration of 150.
		/// </summary>
		protected void SetReportStopTimeAndDuration(ReportModel report)
		{
			report.RunStopTime = DateTime.Now;
			report.RunDuration = (report.RunStopTime - report.RunStartTime).TotalSeconds;
		}

		protected void SetTargetFlowRate(double value)
		{
			this.RaiseTargetFlowRateChanged(value);
		}

		private void RaiseTargetFlowRateChanged(double value)
		{
			if (this.EventAggregator != null)
			{
				// The value is sent as text produced by double.ToString, which formats it using
				// the current culture.
				this.EventAggregator.GetEvent<TargetFlowRateChangedEvent>().Publish(new TargetFlowRateChangedEventArgs(value.ToString(), this.Core.DeviceId));
			}
		}

		/// <summary>
		/// Runs the leak check inside a calibration: cap, measure, pass/fail display, then cap
		/// removal. Whether the display step is cancelled does not matter; only
		/// Report.IsLeakCheckPassed does. If that flag is false, the method returns true even when
		/// every step completed, and the cap-removal step is skipped. Start time, stop time and
		/// duration are recorded on every path.
		/// </summary>
		private bool RunCalibrationLeakCheck(ProcessParametersBase parameters)
		{
			parameters.Report.LeakCheckStartTime = DateTime.Now;
			this.StepStatusController.SetTitleAndStepDescriptions("Leak Check", "Tighten Cap", "Measure Leak Rate", "Pass/Fail", "");
			this.StepStatusController.SetNextStepAsActive();
			bool isCancelled = this.RunAndGetIsCancelled(new WaitToCap(this.Core, parameters));
			if (!isCancelled)
			{
				this.StepStatusController.SetNextStepAsActive();
				isCancelled = this.RunLeakCheckRecordFlowRate(parameters);
			}
			if (!isCancelled)
			{
				this.RunAndGetIsCancelled(new DisplayLeakRatePassFail(this.Core, parameters, false));
			}
			if (!parameters.Report.IsLeakCheckPassed)
			{
				isCancelled = true;
			}
			if (!isCancelled)
			{
				this.RunAndGetIsCancelled(new WaitToRemoveCap(this.Core, parameters));
			}
			parameters.Report.LeakCheckStopTime = DateTime.Now;
			parameters.Report.LeakCheckDuration = (parameters.Report.LeakCheckStopTime - parameters.Report.LeakCheckStartTime).TotalSeconds;
			return isCancelled;
		}

		/// <summary>
		/// Skips both cap steps and, unlike the calibration variant, never consults
		/// IsLeakCheckPassed. A failed leak rate therefore does not by itself make this method
		/// return true.
		/// </summary>
		private bool RunStandAloneLeakCheck(ProcessParametersBase parameters)
		{
			parameters.Report.LeakCheckStartTime = DateTime.Now;
			this.StepStatusController.SetTitleAndStepDescriptions("Leak Check", "Measure Leak Rate", "Pass/Fail", "", "");
			this.StepStatusController.SetNextStepAsActive();
			bool isCancelled = this.RunLeakCheckRecordFlowRate(parameters);
			if (!isCancelled)
			{
				this.RunAndGetIsCancelled(new DisplayLeakRatePassFail(this.Core, parameters, true));
			}
			parameters.Report.LeakCheckStopTime = DateTime.Now;
			parameters.Report.LeakCheckDuration = (parameters.Report.LeakCheckStopTime - parameters.Report.LeakCheckStartTime).TotalSeconds;
			return isCancelled;
		}

		/// <summary>
		/// Sets both leak-check flags and the leak-check seed and stability count from
		/// configuration. It then computes the interval from the configured leak-check rate and
		/// publishes it.
		/// </summary>
		private void SetLeakCheckMeasureFlowRateParameters(ProcessParametersBase parameters)
		{
			parameters.MaxStabilityCount = this.Core.Configuration.LeakCheckMaxStabilityCount;
			parameters.SeedFlowRate = this.Core.Configuration.LeakCheckSeedFlowRate;
			parameters.SampleIntervalSecs = this.GetLeakCheckSampleIntervalSeconds(parameters);
			parameters.IsLeakCheckEvacuation = true;
			parameters.IsLeakCheck = true;
			this.RaiseSampleIntervalSecsChanged(parameters.SampleIntervalSecs);
		}

		/// <summary>
		/// Clears both leak-check flags, so a leak check run earlier on the same parameters does
		/// not change how the following flow measurement behaves. The seed is 0 unless auto range
		/// has already set IsPartiallySeeded.
		/// </summary>
		private void SetNormalMeasureFlowRateParameters(ProcessParametersBase parameters)
		{
			parameters.SampleIntervalSecs = this.GetNormalSampleIntervalSeconds(parameters.TotalVolumeML, parameters.TargetFlowRate);
			this.RaiseSampleIntervalSecsChanged(parameters.SampleIntervalSecs);
			parameters.MaxStabilityCount = this.Core.Configuration.MaxStabilityCount;
			if (parameters.IsPartiallySeeded)
			{
				parameters.SeedFlowRate = parameters.LastRecordedRawFlowRate;
			}
			else
			{
				parameters.SeedFlowRate = 0d;
			}
			parameters.IsLeakCheckEvacuation = false;
			parameters.IsLeakCheck = false;
		}

		/// <summary>
		/// Floors the recorded rate at SAMPLE_INTERVAL_PRECISION and writes the floored value back.
		/// For example, a recorded 0.03 becomes 0.1, and 0.1 then becomes the published target and
		/// the basis for the new sample interval.
		/// </summary>
		private void UpdateAutoRangeSampleInterval(ProcessParametersBase parameters)
		{
			if (parameters.LastRecordedFlowRate < SAMPLE_INTERVAL_PRECISION)
			{
				parameters.LastRecordedFlowRate = SAMPLE_INTERVAL_PRECISION;
			}
			this.SetTargetFlowRate(parameters.LastRecordedFlowRate);
			parameters.TargetFlowRate = parameters.LastRecordedFlowRate;
			parameters.SampleIntervalSecs = this.GetNormalSampleIntervalSeconds(parameters.TotalVolumeML, parameters.TargetFlowRate);
			this.RaiseSampleIntervalSecsChanged(parameters.SampleIntervalSecs);
		}
		#endregion Methods
	}

	/// <summary>
	/// Adds a typed BuildParameters for derived processes; the methods above accept any
	/// ProcessParametersBase, so the object this returns can be passed to them directly.
	/// </summary>
	internal abstract class FPProcessBase<TParameters> : FPProcessBase
		where TParameters : ProcessParametersBase
	{
		internal FPProcessBase(SyreTro.Infrastructure.Models.Core.Core core)
			: base(core)
		{
		}

		protected abstract TParameters BuildParameters();
	}
}
