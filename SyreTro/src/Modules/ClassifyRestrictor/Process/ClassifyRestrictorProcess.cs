/*
 * Holds the user's choices for a classify run and keeps IsAttachedBallastIncorrect in step with
 * them through the property setters. PerformProcess builds the parameters, sets up the database
 * record and runs the auto-range only in that mode. It then measures and classifies, and writes
 * the report; CleanUp follows on every path.
 */
namespace SyreTro.Modules.ClassifyRestrictor.Process
{
	using SyreTro.Infrastructure.Models;
	using SyreTro.Modules.ClassifyRestrictor.Process.Parameters;
	using SyreTro.Modules.Reports.Models;
	using WelvoVel.Enums;
	using WelvoVel.Extensions;
	using WelvoVel.Models.Common;
	using WelvoVel.Modules.Methods.Models;
	using WelvoVel.Modules.Restrictors;
	using System;

	/// <summary>
	/// Measures the flow of the attached restrictor, after an auto-range when that mode is on, and
	/// classifies the restrictor by that flow as its maximum flow; the motor is not moved.
	/// </summary>
	internal sealed class ClassifyRestrictorProcess : FPProcessBase<ClassifyRestrictorParameters>, IClassifyRestrictorProcess
	{
		private BallastTypes _AttachedBallast;
		private bool _IsAttachedBallastIncorrect;
		private bool _IsAutoRangeMode;
		private RestrictorTypes _Restrictor;

		/// <summary>
		/// Initialize runs after the base constructor, so Core is available for the default MQT
		/// setting.
		/// </summary>
		internal ClassifyRestrictorProcess(Infrastructure.Models.Core.Core core) : base(core)
		{
			Initialize();
		}

		public BallastTypes AttachedBallast
		{
			get { return _AttachedBallast; }
			set
			{
				// The mismatch flag is recomputed only when SetProperty reports a change.
				if (SetProperty(ref _AttachedBallast, value))
				{
					CheckDoesAttachedBallastMatchRequiredBallast();
				}
			}
		}

		public ManifoldVolume FlowController { get; set; }

		public bool IsAttachedBallastIncorrect
		{
			get { return _IsAttachedBallastIncorrect; }
			private set { SetProperty(ref _IsAttachedBallastIncorrect, value); }
		}

		public bool IsAutoRangeMode
		{
			get { return _IsAutoRangeMode; }
			set
			{
				if (SetProperty(ref _IsAutoRangeMode, value))
				{
					// Turning auto-range mode on clears the mismatch flag, because the check
					// ignores the ballast in that mode.
					CheckDoesAttachedBallastMatchRequiredBallast();
				}
			}
		}

		public MQTTypes MQTConfiguration { get; set; }

		public BallastTypes RequiredBallast
		{
			// Derived from Restrictor on each read with no backing field, so the Restrictor setter
			// announces its change.
			get { return new RestrictorModel(Restrictor).RequiredBallast; }
		}

		public RestrictorTypes Restrictor
		{
			get { return _Restrictor; }
			set
			{
				if (SetProperty(ref _Restrictor, value))
				{
					// RequiredBallast has no setter, so a change to Restrictor is the only point
					// where it can be raised.
					OnPropertyChanged(nameof(RequiredBallast));
					CheckDoesAttachedBallastMatchRequiredBallast();
				}
			}
		}

		protected override ClassifyRestrictorParameters BuildParameters()
		{
			// The target flow is the auto-range starting target for the attached ballast in
			// auto-range mode, and the restrictor's ideal maximum flow otherwise.
			var parameters = new ClassifyRestrictorParameters
			{
				Report = new ReportModel
				{
					CalibrationAtm = Core.CalibrationAtmospherePsia,
					DecayFailReason = "N/A",
					RunStartTime = DateTime.Now
				},
				Restrictor = Restrictor,
				TargetFlowRate = IsAutoRangeMode ? GetAutoRangeStartingTarget(AttachedBallast) : Restrictor.GetIdealMaxFlow()
			};
			// Set after the initializer because the volume below reads parameters.Method; its
			// RequiredBallast is the attached ballast, not the RequiredBallast property.
			parameters.Method = new MethodModel
			{
				MQTValue = MQTConfiguration,
				RequiredBallast = AttachedBallast,
				RecommendedRestrictor = Restrictor.ConvertToString()
			};
			parameters.ExpectedRateOfChange = Core.Configuration.ExpectedRateOfChange;
			// Totals the flow controller volume, the attached ballast volume, the MQT volume, a
			// zero fourth term and the extra-fitting setting.
			parameters.TotalVolumeML = FlowProfessorMethods.GetTotalInstrumentVolume(FlowController.GetVolumeML(),
																					   parameters.Method.RequiredBallast.VolumeML(),
																					   parameters.Method.MQTValue.VolumeML(),
																					   0d, Core.Configuration.IsExtraFittingUsed);
			SetTargetFlowRate(parameters.TargetFlowRate);
			return parameters;
		}

		protected override void CleanUp()
		{
			// Only a stopped run overwrites the status line and clears the error before the base
			// cleanup.
			if (IsStopped)
			{
				StepStatusController.SetStatus("Classify Restrictor Stopped");
				StepStatusController.SetError("");
			}
			base.CleanUp();
		}

		protected override bool PerformProcess(object arg)
		{
			try
			{
				var parameters = BuildParameters();
				InitializeDatabase(parameters);
				// The && short-circuits, so the auto-range runs only in auto-range mode, and
				// isCancelled stays false otherwise.
				var isCancelled = IsAutoRangeMode && RunAutoRangeAndGetIsCancelled(parameters);
				// The step list is rebuilt after the auto-range, so the measuring step is the one
				// shown as active.
				StepStatusController.ResetAll();
				StepStatusController.SetTitleAndStepDescriptions("Classify Restrictor", "Measuring", "", "", "");
				StepStatusController.SetNextStepAsActive();
				// Classification runs only when the run was not cancelled and RunRecordFlowRate
				// returns false; otherwise the report is still saved, with no classified
				// restrictor.
				if (!isCancelled && !RunRecordFlowRate(parameters))
				{
					// Classifies from the selected Restrictor and the last recorded flow, which
					// also becomes the report's final flow.
					var restrictor = RestrictorClassifier.GetRestrictorClassUsingMaxFlowRate(Restrictor, parameters.LastRecordedFlowRate);
					parameters.Report.ClassifiedRestrictor = restrictor.RestrictorValue.ConvertToString();
					parameters.Report.FinalFlowRate = parameters.LastRecordedFlowRate;
					StepStatusController.SetStatus("");
					StepStatusController.SetStatus(string.Format("Classified restrictor: {0} ({1} cc/min)", restrictor.DisplayName, parameters.LastRecordedFlowRate));
				}
				// Reached on both the classified and the unclassified paths, but skipped when
				// anything above throws.
				SetReportStopTimeAndDuration(parameters.Report);
				LoadReportIntoDatabase(parameters);
			}
			catch (Exception ex)
			{
				// Any exception from building to saving ends here, with its message shown as the
				// error and no report loaded.
				StepStatusController.SetError("");
				StepStatusController.SetError(ex.Message);
			}
			// CleanUp runs on every path, and the method returns true even after an exception.
			CleanUp();
			return true;
		}

		private void CheckDoesAttachedBallastMatchRequiredBallast()
		{
			// Always false in auto-range mode; otherwise true whenever the attached ballast
			// differs from the restrictor's required ballast.
			IsAttachedBallastIncorrect = !IsAutoRangeMode && AttachedBallast != RequiredBallast;
		}

		/// <summary>
		/// Each setter rechecks the mismatch flag, and setting IsAutoRangeMode true last leaves the
		/// flag false; FlowController and MQTConfiguration are plain properties that raise no
		/// change.
		/// </summary>
		private void Initialize()
		{
			FlowController = ManifoldVolume.FPWithCS1200E;
			MQTConfiguration = Core.Configuration.DefaultMQTSetting;
			Restrictor = RestrictorTypes.Restrictor0;
			AttachedBallast = BallastTypes.NoBallast;
			IsAutoRangeMode = true;
		}
	}
}
