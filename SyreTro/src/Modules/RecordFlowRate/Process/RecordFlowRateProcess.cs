/*
 * Configures and runs a flow rate recording for the device held by Core. Bound properties hold the
 * operator's choices, and their setters keep RequiredBallast and the ballast-mismatch flag up to
 * date. PerformProcess builds a parameter set from those properties, optionally runs an auto-range
 * pass that can cancel the recording, resets the step status display, records the flow rate and
 * cleans up. Initialize sets starting values through the setters, so the derived properties are
 * computed at construction.
 */
namespace SyreTro.Modules.RecordFlowRate.Process
{
	using SyreTro.Infrastructure.Models;
	using SyreTro.Infrastructure.Models.Core;
	using SyreTro.Modules.RecordFlowRate.Process.Parameters;
	using SyreTro.Modules.Reports.Models;
	using WelvoVel;
	using WelvoVel.Enums;
	using WelvoVel.Extensions;
	using WelvoVel.Modules.Methods.Models;
	using WelvoVel.Models.Common;
	using System;

	internal sealed class RecordFlowRateProcess : FPProcessBase<RecordFlowRateParameters>, IRecordFlowRateProcess
	{
		private const string FIRST_DEVELOPER_COMPUTER = "DEVBOX-01.EXAMPLE";
		private const string SECOND_DEVELOPER_COMPUTER = "DEVBOX-02.EXAMPLE";
		private const string RD_COMPUTER = "LABHOST.EXAMPLE";

		private BallastTypes _AttachedBallast;
		private bool _IsAttachedBallastIncorrect;
		private bool _IsAutoRangeMode;
		private bool _IsVolumeOverrideEnabled;
		private BallastTypes _RequiredBallast;
		private double _TargetFlowRate;
		/// <summary>
		/// Read once when the instance is created; IsVolumeOverrideVisible compares against this
		/// value.
		/// </summary>
		private string _ComputerName = Environment.MachineName;

		internal RecordFlowRateProcess(Infrastructure.Models.Core.Core core) : base(core)
		{
			Initialize();
		}

      /// <summary>
      /// Any change rechecks whether the attached ballast matches the required one.
      /// </summary>
      public BallastTypes AttachedBallast
		{
			get
			{
				return _AttachedBallast;
			}
			set
			{
				if (SetProperty(ref _AttachedBallast, value, "AttachedBallast"))
				{
					CheckDoesAttachedBallastMatchSuggestedBallast();
				}
			}
		}

      /// <summary>
      /// Derived flag, written only by CheckDoesAttachedBallastMatchSuggestedBallast.
      /// </summary>
      public bool IsAttachedBallastIncorrect
		{
			get
			{
				return _IsAttachedBallastIncorrect;
			}
			private set
			{
				SetProperty(ref _IsAttachedBallastIncorrect, value, "IsAttachedBallastIncorrect");
			}
		}

      public bool IsAutoRangeMode
		{
			get
			{
				return _IsAutoRangeMode;
			}
			set
			{
				if (SetProperty(ref _IsAutoRangeMode, value, "IsAutoRangeMode"))
				{
					CheckDoesAttachedBallastMatchSuggestedBallast();
				}
			}
		}

      public bool IsSlowFlowRate { get; set; }

      public bool IsVolumeOverrideEnabled
		{
			get
			{
				return _IsVolumeOverrideEnabled;
			}
			set
			{
				SetProperty(ref _IsVolumeOverrideEnabled, value, "IsVolumeOverrideEnabled");
			}
		}

      /// <summary>
      /// True when the uppercased machine name starts with RD_COMPUTER or equals one of the other
      /// two constants; only the machine name is uppercased, so the constants must be written in
      /// upper case to match.
      /// </summary>
      public bool IsVolumeOverrideVisible
		{
			get 
            { 
                return _ComputerName.ToUpper().StartsWith(RD_COMPUTER) ||
                        _ComputerName.ToUpper() == FIRST_DEVELOPER_COMPUTER ||
                        _ComputerName.ToUpper() == SECOND_DEVELOPER_COMPUTER;
            }
		}

      public MQTTypes MQTConfiguration { get; set; }

      public ManifoldVolume FlowController { get; set; }

      public BallastTypes RequiredBallast
		{
			get
			{
				return _RequiredBallast;
			}
			set
			{
				if (SetProperty(ref _RequiredBallast, value, "RequiredBallast"))
				{
					CheckDoesAttachedBallastMatchSuggestedBallast();
				}
			}
		}

      /// <summary>
      /// A changed target recomputes RequiredBallast through the method helper, which in turn
      /// rechecks the attached ballast; assigning the same value does nothing.
      /// </summary>
      public double TargetFlowRate
		{
			get
			{
				return _TargetFlowRate;
			}
			set
			{
				if (SetProperty(ref _TargetFlowRate, value, "TargetFlowRate"))
				{
					SetRequiredBallast(value);
				}
			}
		}

      public double TotalVolumeOverride { get; set; }

      /// <summary>
      /// The flow rate target, the method and the total volume are resolved here, and the final
      /// target is passed on through SetTargetFlowRate.
      /// </summary>
      protected override RecordFlowRateParameters BuildParameters()
		{
			// Restrictor starts as Error, and the method's RecommendedRestrictor below is its
			// string form.
			var recordFlowRateParameters = new RecordFlowRateParameters
			{
				Report = new ReportModel(),
				Restrictor = RestrictorTypes.Error,
				TargetFlowRate = TargetFlowRate
			};

			// In auto-range mode the starting target comes from the attached ballast, replacing
			// TargetFlowRate, for example the default 3.6.
			if (IsAutoRangeMode)
			{
				recordFlowRateParameters.TargetFlowRate = GetAutoRangeStartingTarget(AttachedBallast);
			}

			// The method records the attached ballast as its RequiredBallast, so the volume below
			// uses the ballast actually fitted even when it differs from the RequiredBallast
			// property.
			recordFlowRateParameters.Method = new MethodModel
			{
				MQTValue = MQTConfiguration,
				RequiredBallast = AttachedBallast,
				RecommendedRestrictor = recordFlowRateParameters.Restrictor.ConvertToString()
			};
			recordFlowRateParameters.ExpectedRateOfChange = Core.Configuration.ExpectedRateOfChange;

			// Computed from the flow controller, ballast and MQT volumes in millilitres, a zero
			// fourth volume and the configuration's extra-fitting flag.
			recordFlowRateParameters.TotalVolumeML =
				FlowProfessorMethods.GetTotalInstrumentVolume(FlowController.GetVolumeML(),
																	recordFlowRateParameters.Method.RequiredBallast.VolumeML(),
																	recordFlowRateParameters.Method.MQTValue.VolumeML(),
																	0d, Core.Configuration.IsExtraFittingUsed);

			// When enabled, the override value replaces the computed volume outright.
			if (IsVolumeOverrideEnabled)
			{
				recordFlowRateParameters.TotalVolumeML = TotalVolumeOverride;
			}

			// Passes on the final target, which in auto-range mode is the auto-range starting
			// value.
			SetTargetFlowRate(recordFlowRateParameters.TargetFlowRate);

			return recordFlowRateParameters;
		}

		/// <summary>
		/// After a stop, the status shows the stopped message and the error text is cleared before
		/// the base cleanup runs.
		/// </summary>
		protected override void CleanUp()
		{
			if (IsStopped)
			{
				StepStatusController.SetStatus("Measure Flow Rate Stopped");
				StepStatusController.SetError("");
			}

			base.CleanUp();
		}

		/// <summary>
		/// Returns true whenever it returns normally; a cancelled auto-range pass skips the
		/// recording but still resets the status display and runs CleanUp.
		/// </summary>
		protected override bool PerformProcess(object arg)
		{
			var parameters = BuildParameters();

			var isCancelled = false;
			if (IsAutoRangeMode)
			{
				isCancelled = RunAutoRangeAndGetIsCancelled(parameters);
			}

			// The status display is reset after the auto-range pass, so the recording is shown
			// with its own title and single Measuring step.
			StepStatusController.ResetAll();
			StepStatusController.SetTitleAndStepDescriptions("Record Flow Rate", "Measuring", "", "", "");
			StepStatusController.SetNextStepAsActive();

			if (!isCancelled)
			{
				RunRecordFlowRate(parameters);
			}

			CleanUp();

			return true;
		}

		/// <summary>
		/// In auto-range mode the flag is always cleared; otherwise it is set exactly when the
		/// attached and required ballasts differ, for example NoBallast attached while the target
		/// needs a ballast.
		/// </summary>
		private void CheckDoesAttachedBallastMatchSuggestedBallast()
		{
			if (IsAutoRangeMode)
			{
				IsAttachedBallastIncorrect = false;
				return;
			}

			if (_AttachedBallast != _RequiredBallast)
			{
				IsAttachedBallastIncorrect = true;
				return;
			}
			IsAttachedBallastIncorrect = false;
		}

		/// <summary>
		/// Order matters: setting TargetFlowRate derives RequiredBallast, and the final
		/// IsAutoRangeMode assignment clears the mismatch flag, so the process starts without a
		/// ballast warning.
		/// </summary>
		private void Initialize()
		{
			FlowController = ManifoldVolume.FPWithCS1200E;
			AttachedBallast = BallastTypes.NoBallast;
			MQTConfiguration = Core.Configuration.DefaultMQTSetting;
			TargetFlowRate = 3.6;
			IsAutoRangeMode = true;
		}

		private void SetRequiredBallast(double targetFlowRate)
		{
			RequiredBallast = WelvoVel.Modules.Methods.Models.MethodHelper.GetRequiredBallast(targetFlowRate);
		}
	}
}
