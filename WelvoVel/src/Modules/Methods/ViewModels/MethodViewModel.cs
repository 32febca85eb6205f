namespace WelvoVel.Modules.Methods.ViewModels
{
	#region Usings

	using WelvoVel.Constants;
	using WelvoVel.Enums;
	using WelvoVel.Extensions;
	using WelvoVel.Modules.Methods.Models;
	using BraveVel;
	using BraveVel.Enums;
	using Belrador.MVVM.ViewModels;
	using Belrador.MVVM.ViewModels.Base;
	using System;
	using System.ComponentModel;
	using System.ComponentModel.DataAnnotations;
	using System.Diagnostics;

	#endregion Usings

	/// <summary>
	/// View model for one fill method: most properties pass straight through to Model, while the
	/// *Display strings are held here and set from outside.
	/// </summary>
	public class MethodViewModel : IOViewModelBase<MethodModel>, IFileViewModel<MethodModel>, IMethodModel
	{
		#region Fields

		/// <summary>
		/// Initialize uses this folder as its default when no path is given.
		/// </summary>
		public const string DEFAULT_FOLDER = @"C:\SmartLabs\Data\FlowProfessor\Methods\";

		private string _CanisterVolumeDisplay;

		private string _CanisterVolumeLabel;

		private string _FillDurationDisplay;

		private bool _IsTargetEndPressurePsia;

		private MethodModel _Model;

		private string _RecommendedRestrictorDisplay;

		private string _RequiredBallastDisplay;

		private string _SuggestedMaxLeakRate;

		private string _TargetVacuumLeftDisplay;

		private MethodViewModelUpdateHelper _UpdateHelper;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public MethodViewModel()
		{
			// The designer only gets a model filled with defaults; no event handlers, update
			// helper or file settings are set up.
			if (IsDesignTime)
			{
				InitializeDesignTimeValues();
			}
			else
			{
				Initialize();
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public MethodViewModel(string defaultFolderPath)
		{
			// This constructor skips the design-time check and always runs the full Initialize.
			Initialize(defaultFolderPath);
		}

		#endregion Constructors

		#region Properties

		public string CanisterVolumeDisplay
		{
			get
			{
				return this._CanisterVolumeDisplay;
			}

			set
			{
				SetProperty(ref this._CanisterVolumeDisplay, value);
			}
		}

		public string CanisterVolumeLabel
		{
			get
			{
				return this._CanisterVolumeLabel;
			}

			set
			{
				SetProperty(ref this._CanisterVolumeLabel, value);
			}
		}

		/// <summary>
		/// Method property:  CS-1200 Serial Number
		/// </summary>
		[StringLength((int)FlowProfessorValidationConstants.SERIAL_NO_LENGTH, MinimumLength = 1, ErrorMessage = "Serial number value must be between 1 and 25 characters. ")]
		public string CS1200SerialNumber
		{
			get
			{
				return Model.CS1200SerialNumber;
			}

			set
			{
				Model.CS1200SerialNumber = value;
			}
		}

		/// <summary>
		/// Method property:  Custom Canister Volume in ml
		/// NOTE:  For print purposes, please see CanisterVolumeDisplay;
		/// </summary>
		[Range(FlowProfessorValidationConstants.VOLUME_MIN, FlowProfessorValidationConstants.VOLUME_MAX)]
		public double CustomCanisterVolumeML
		{
			get
			{
				return Model.CustomCanisterVolumeML;
			}

			set
			{
				Model.CustomCanisterVolumeML = value;
			}
		}

		/// <summary>
		/// Method property:  Custom Fill Duration in hours
		/// NOTE:  For print purposes, please see FillDurationDisplay.
		/// </summary>
		[Range(FlowProfessorValidationConstants.FILL_DURATION_MIN, FlowProfessorValidationConstants.FILL_DURATION_MAX)]
		public double CustomFillDurationHours
		{
			get
			{
				return Model.CustomFillDurationHours;
			}

			set
			{
				Model.CustomFillDurationHours = value;
			}
		}

		/// <summary>
		/// Custom value for Target Vacuum Left in inHg (valid range :0.0. - 10.0)
		/// </summary>
		[Range(FlowProfessorValidationConstants.VACUUM_LEFT_MIN, FlowProfessorValidationConstants.VACUUM_LEFT_MAX)]
		public double CustomTargetVacuumLeftInHg
		{
			get
			{
				return Model.CustomTargetVacuumLeftInHg;
			}

			set
			{
				Model.CustomTargetVacuumLeftInHg = value;
			}
		}

		/// <summary>
		/// Method property:  DecayReadingStopInHg
		/// </summary>
		[Range(FlowProfessorValidationConstants.DECAY_STOP_MIN, FlowProfessorValidationConstants.DECAY_STOP_MAX)]
		public double DecayReadingStopInHg
		{
			get
			{
				return Model.DecayReadingStopInHg;
			}

			set
			{
				Model.DecayReadingStopInHg = value;
			}
		}

		/// <summary>
		/// Method property:  FillDuration display VALUE
		/// </summary>
		public string FillDurationDisplay
		{
			get
			{
				return this._FillDurationDisplay;
			}

			set
			{
				SetProperty(ref this._FillDurationDisplay, value);
			}
		}

		/// <summary>
		/// Method property:  FillDuration
		/// </summary>
		public FillDurationTypes FillDurationValue
		{
			get
			{
				return Model.FillDurationValue;
			}

			set
			{
				Model.FillDurationValue = value;
			}
		}

		public ManifoldVolume FlowController
		{
			get
			{
				return Model.FlowController;
			}

			set
			{
				Model.FlowController = value;
			}
		}

		/// <summary>
		/// Method property:  FlowController
		/// </summary>
		public string FlowControllerDisplay
		{
			get
			{
				return Model.FlowControllerDisplay;
			}
		}

		/// <summary>
		/// Method property:  IsCustomFillDuration
		/// </summary>
		public bool IsCustomFillDuration
		{
			get
			{
				return Model.IsCustomFillDuration;
			}

			set
			{
				Model.IsCustomFillDuration = value;
			}
		}

		/// <summary>
		/// Method property:  IsCustomTargetVacuum
		/// </summary>
		public bool IsCustomTargetVacuum
		{
			get
			{
				return Model.IsCustomTargetVacuum;
			}

			set
			{
				Model.IsCustomTargetVacuum = value;
			}
		}

		/// <summary>
		/// Method property:  IsCustomVolume
		/// </summary>
		public bool IsCustomVolume
		{
			get
			{
				return Model.IsCustomVolume;
			}

			set
			{
				Model.IsCustomVolume = value;
			}
		}

		/// <summary>
		/// Method property:  IsDuplicateFill
		/// Not to be confused with PerformLeakCheck... arghhhh
		/// DuplicateFill = times 2 for actual sample volume,
		/// but PerformLeakCheck = DUpliate Fill, because to test for a leak, we need an extra sample.
		/// </summary>
		public bool IsDuplicateFill
		{
			get
			{
				return Model.IsDuplicateFill;
			}

			set
			{
				Model.IsDuplicateFill = value;
			}
		}

		public bool IsTargetEndPressurePsia
		{
			get
			{
				return this._IsTargetEndPressurePsia;
			}

			set
			{
				SetProperty(ref this._IsTargetEndPressurePsia, value);
			}
		}

		/// <summary>
		/// Method property:  MaxLeakRate
		/// </summary>
		// Notes on validating linked properties:
		// The string containing the PropertyName value in the ValidationResult can either be;
		// 1)  the name of the property getting the attribute... 
		// In this case..., the name of this property, MaxLeakRate (NOT the name of the linked property) OR
		// 2)  the name of the linked property, PerformLeakCheck. In this case, by using the linked property, Displayed Validation errors on this property will show up on the linked property (i.e. never shows up here).
		// name of linked property.
		// http://stackoverflow.com/questions/3564023/how-to-use-idataerrorinfo-together-with-compare-attribute-across-multiple-proper
		[CustomValidation(typeof(MethodViewModel), nameof(MethodViewModel.ValidateMaxLeakRate))]
		public double MaxLeakRate
		{
			get
			{
				return Model.MaxLeakRate;
			}

			set
			{
				Model.MaxLeakRate = value;
			}
		}

		/// <summary>
		/// Method property:  MQT
		/// </summary>
		public MQTTypes MQTValue
		{
			get
			{
				return Model.MQTValue;
			}

			set
			{
				Model.MQTValue = value;
			}
		}

		/// <summary>
		/// Method property: PerformLeakCheck (or Duplicate Fill for the user)
		/// Not to be confused with IsDuplicateFill (arghhhh...)
		/// Note that changing this Property here also changes MaxLeakRate's validation,
		/// Via an event handler for this class, below.
		/// </summary>
		public bool PerformLeakCheck
		{
			get
			{
				return Model.PerformLeakCheck;
			}

			set
			{
				Model.PerformLeakCheck = value;
			}
		}

		/// <summary>
		/// Method property:  RecommendedRestrictor
		/// </summary>
		public string RecommendedRestrictor
		{
			get
			{
				return Model.RecommendedRestrictor;
			}

			set
			{
				Model.RecommendedRestrictor = value;
			}
		}

		public string RecommendedRestrictorDisplay
		{
			get
			{
				return this._RecommendedRestrictorDisplay;
			}

			set
			{
				SetProperty(ref this._RecommendedRestrictorDisplay, value);
			}
		}

		/// <summary>
		/// Method property:  RequiredBallast
		/// </summary>
		public BallastTypes RequiredBallast
		{
			get
			{
				return Model.RequiredBallast;
			}

			set
			{
				Model.RequiredBallast = value;
			}
		}

		public string RequiredBallastDisplay
		{
			get
			{
				return this._RequiredBallastDisplay;
			}

			set
			{
				SetProperty(ref this._RequiredBallastDisplay, value);
			}
		}

		/// <summary>
		/// Method property:  SamplingElevationFt
		/// </summary>
		[Range(FlowProfessorValidationConstants.SAMPLING_ELEVATION_MIN, FlowProfessorValidationConstants.SAMPLING_ELEVATION_MAX)]
		public double SamplingElevationFt
		{
			get
			{
				return Model.SamplingElevationFt;
			}

			set
			{
				Model.SamplingElevationFt = value;
			}
		}

		/// <summary>
		/// Method property:  SamplingPsia
		/// </summary>
		public double SamplingPsia
		{
			get
			{
				return Model.SamplingPsia;
			}

			set
			{
				Model.SamplingPsia = value;
			}
		}

		/// <summary>
		/// Method property:  SamplingTempCelsius
		/// </summary>
		[Range(FlowProfessorValidationConstants.SAMPLING_TEMPERATURE_MIN, FlowProfessorValidationConstants.SAMPLING_TEMPERATURE_MAX)]
		public double SamplingTempCelsius
		{
			get
			{
				return Model.SamplingTempCelsius;
			}

			set
			{
				Model.SamplingTempCelsius = value;
			}
		}

		public string SuggestedMaxLeakRate
		{
			get
			{
				return this._SuggestedMaxLeakRate;
			}

			set
			{
				SetProperty(ref this._SuggestedMaxLeakRate, value);
			}
		}

		/// <summary>
		/// Method property:  TargetFlowRateCCPerMinute
		/// </summary>
		[Range(FlowProfessorValidationConstants.TARGET_FLOWRATE_MIN, FlowProfessorValidationConstants.TARGET_FLOWRATE_MAX)]
		public double TargetFlowRateCCPerMinute
		{
			// The getter goes through FPMethodExtensions.GetFormattedTargetFlowRate, so a value
			// read back can differ from the value just set.
			get
			{
				return FPMethodExtensions.GetFormattedTargetFlowRate(Model);
			}

			set
			{
				Model.TargetFlowRateCCPerMinute = value;
			}
		}

		public string TargetVacuumLeftDisplay
		{
			get
			{
				return this._TargetVacuumLeftDisplay;
			}

			set
			{
				SetProperty(ref this._TargetVacuumLeftDisplay, value);
			}
		}

		/// <summary>
		/// Method property:  TargetVacuumLeft
		/// </summary>
		public TargetVacuumTypes TargetVacuumValue
		{
			get
			{
				return Model.TargetVacuumValue;
			}

			set
			{
				Model.TargetVacuumValue = value;
			}
		}

		/// <summary>
		/// Method property:  VolumeValue (user units)
		/// </summary>
		public VolumeTypes VolumeValue
		{
			get
			{
				return Model.VolumeValue;
			}

			set
			{
				Model.VolumeValue = value;
			}
		}

		/// <summary>
		/// Gets or sets the underlying property value.
		/// </summary>
		protected override MethodModel Model
		{
			get
			{
				return this._Model;
			}

			set
			{
				// The handler is detached from the old model so a replaced model no longer raises
				// changes or marks this view model as needing a save.
				if (this._Model != null)
				{
					this._Model.PropertyChanged -= Model_PropertyChanged;
				}
				this._Model = value;
				if (this._Model != null)
				{
					this._Model.PropertyChanged += Model_PropertyChanged;
				}
			}
		}
		#endregion Properties

		#region IFileViewModel<MethodModel> implementation

		public void LoadDefaultFile()
		{
			try
			{
				// Loads the default file if it exists; otherwise writes defaults and saves them so
				// the file exists on the next run.
				if (DoesDefaultFileExist())
				{
					LoadDefaultExecute(null);
				}
				else
				{
					SetDefaultValues();
					SaveDefaultExecute(null);
				}
			}
			catch (Exception ex)
			{
				// Failures are only traced, so a failed load or save leaves whatever values the
				// model already holds.
				Trace.WriteLine(ex.Message);
			}
		}

		public void SetFileName(string fileName)
		{
			FileName = fileName;
		}

		public MethodModel ShallowCloneOfUnderLyingModel()
		{
			return Model.ShallowClone();
		}

		#endregion IFileViewModel<MethodModel> implementation

		#region Member Methods

		/// <summary>
		/// For production code use.
		/// </summary>
		/// <param name="defaultFolderPath"></param>
		void Initialize(string defaultFolderPath = DEFAULT_FOLDER)
		{
			// Model is assigned through its setter so that Model_PropertyChanged is attached
			// before any handler below can fire.
			Model = new MethodModel();
			DefaultExtension = "EFP";
			DefaultSelectedExportFormat = "EFP";
			DefaultFolder = defaultFolderPath;

			// Initialize validation
			IsTargetEndPressurePsia = false;//not a user configurable property
			// The update helper is built after Model exists because it is given this view model.
			_UpdateHelper = new MethodViewModelUpdateHelper(this);
			// Every property change re-runs validation for that property.
			PropertyChanged += MethodViewModel_PropertyChanged;
			FileLoaded += MethodViewModel_FileLoaded;
		}

		/// <summary>
		/// For designer use.
		/// </summary>
		void InitializeDesignTimeValues()
		{
			Model = new MethodModel();
			Model.SetDefaultValues();
		}

		void MethodViewModel_FileLoaded(object sender, string fileName)
		{
			// A loaded file whose controller is Error is replaced with FPWithCS1200E so the method
			// always names a controller.
			if (FlowController == ManifoldVolume.Error)
			{
				// default to a controller rather than error, if loading a .efp from a problem
				FlowController = ManifoldVolume.FPWithCS1200E;
			}
		}

		void MethodViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// This triggers validation in the front end
			ValidateProperty(e.PropertyName);

			// maintain validation for linked PerformLeakCheck...
			if (e.PropertyName == Prism.Mvvm.PropertySupport.ExtractPropertyName(() => this.PerformLeakCheck))
			{
				// MaxLeakRate is only validated while PerformLeakCheck is true, so toggling the
				// check raises a change for MaxLeakRate and re-validates it.
				OnPropertyChanged(Prism.Mvvm.PropertySupport.ExtractPropertyName(() => this.MaxLeakRate));
			}
		}

		void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Model changes are re-raised under the same name, so view model property names must
			// match the model's.
			OnPropertyChanged(e.PropertyName);
			// Any model change, including one made while loading, marks the method unsaved and
			// clears the saved-at text.
			RequireSave = true;
			FileSavedAt = string.Empty;
		}

		void SetDefaultValues()
		{
			Model.SetDefaultValues();
		}

		#endregion Member Methods

		#region Validation Methods

		/// <summary>
		/// Validates the Max Leak Rate range
		/// </summary>
		public static ValidationResult ValidateMaxLeakRate(object obj, ValidationContext context)
		{
			// Returns success when the instance is not a MethodViewModel, so the attribute has no
			// effect on other types.
			var model = context.ObjectInstance as MethodViewModel;
			if (model == null)
				return ValidationResult.Success;
			// With no leak check the rate is never range-checked; 0 is accepted.
			if (!model.PerformLeakCheck)
				return ValidationResult.Success;
			// Bounds are inclusive: 0.01 and 100 pass, 0.009 and 100.1 fail.
			if (model.MaxLeakRate < FlowProfessorValidationConstants.MAX_LEAK_RATE_MIN)
				return new ValidationResult(string.Format("Max Leak rate must be greater than or equal to {0} cc/min", FlowProfessorValidationConstants.MAX_LEAK_RATE_MIN));
			if (model.MaxLeakRate > FlowProfessorValidationConstants.MAX_LEAK_RATE_MAX)
				return new ValidationResult(string.Format("Max Leak rate must be less than or equal to {0} cc/min", FlowProfessorValidationConstants.MAX_LEAK_RATE_MAX));

			return ValidationResult.Success;
		}

		#endregion Validation Methods
	}
}
