namespace WelvoVel.Modules.Methods.Models
{
	#region Usings

	using WelvoVel.Enums;
	using BraveVel.Enums;
	using System.ComponentModel.DataAnnotations;

	#endregion Usings

	/// <summary>
	/// Read-only view of a fill method, as exposed by MethodViewModel.
	/// </summary>
	public interface IMethodModel
	{
		#region Properties

		/// <summary>
		/// Create this automatic property:  RequiredBallast
		/// </summary>
		BallastTypes RequiredBallast { get; }

		/// <summary>
		/// Create this READ-ONLY property:  CS-1200 Serial Number
		/// </summary>
		string CS1200SerialNumber { get; }

		/// <summary>
		/// Create this READ-ONLY property:  Custom Canister Volume in ml
		/// </summary>
		double CustomCanisterVolumeML
		{
			get;
		}

		/// <summary>
		/// Create this READ-ONLY property:  Custom Fill Duration in hours
		/// </summary>
		double CustomFillDurationHours
		{
			get;
		}

		/// <summary>
		/// Create this READ-ONLY property:  Custom Target Vacuum Left in inHG
		/// </summary>
		double CustomTargetVacuumLeftInHg
		{
			get;
		}

		/// <summary>
		/// Creates this READ-ONLY property:  Decay Reading Stop in inHg
		/// </summary>
		double DecayReadingStopInHg { get; }

		/// <summary>
		/// IsCustomVolume property
		/// </summary>
		bool IsCustomVolume { get; }

		/// <summary>
		/// IsDuplicateFill property
		/// </summary>
		bool IsDuplicateFill { get; }

		/// <summary>
		/// FlowController property
		/// </summary>
		ManifoldVolume FlowController
		{
			get;
		}

		/// <summary>
		/// Create this READ-ONLY property:  Max Leak Rate ( .01 cc/min to 100 cc/min)
		/// </summary>
		double MaxLeakRate { get; }

		/// <summary>
		/// IsCustomTargetVacuum property
		/// </summary>
		bool IsCustomTargetVacuum { get; }

		/// <summary>
		/// IsCustomFillDuration property
		/// </summary>
		bool IsCustomFillDuration { get; }

		/// <summary>
		/// Create this READ-ONLY property:  FillDuration
		/// </summary>
		FillDurationTypes FillDurationValue
		{
			get;
		}

		/// <summary>
		/// Create this READ-ONLY property:  PerformLeakCheck
		/// </summary>
		bool PerformLeakCheck { get; }

		/// <summary>
		/// Create this READ-ONLY property:  MQT
		/// </summary>
		MQTTypes MQTValue { get; }

		/// <summary>
		/// Create this READ-ONLY property:  RecommendedRestrictor
		/// </summary>
		string RecommendedRestrictor { get; }

		/// <summary>
		/// Create this READ-ONLY property:  SamplingElevationFt
		/// </summary>
		double SamplingElevationFt { get; }

		/// <summary>
		/// Create this READ-ONLY property:  SamplingPsia
		/// </summary>
		double SamplingPsia { get; }

		/// <summary>
		/// Create this READ-ONLY property:  SamplingTempCelsius
		/// </summary>
		double SamplingTempCelsius { get; }

		/// <summary>
		/// Create this READ-ONLY property:  TargetFlowRateCCPerMinute
		/// </summary>
		double TargetFlowRateCCPerMinute
		{
			// MethodViewModel returns the formatted value, not the raw stored one.
			get;
		}

		/// <summary>
		/// Create this READ-ONLY property:  TargetVacuumLeft
		/// </summary>
		TargetVacuumTypes TargetVacuumValue
		{
			get;
		}

		/// <summary>
		/// Create this READ-ONLY property:  VolumeValue property
		/// </summary>
		VolumeTypes VolumeValue { get; }

		#endregion Properties
	}
}
