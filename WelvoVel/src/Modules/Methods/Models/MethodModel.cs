/*
 * Bindable, serializable settings record for a method. Each property stores its field through
 * Prism's SetProperty, which raises PropertyChanged only when the value actually changes. The
 * constructor gives every field a default before use. XML serialization skips the serial number
 * and the computed flow-controller display. MethodHelper reads the IsCustom flags here to choose
 * between custom and preset values.
 */
using System;
using System.Xml.Serialization;
using BraveVel.Enums;
using BraveVel.Extensions;
using Belrador.MVVM.Models;
using WelvoVel.Enums;
using WelvoVel.Extensions;
using Prism.Mvvm;
using WelvoVel.Constants;

namespace WelvoVel.Modules.Methods.Models
{
    /// <summary>
    /// XmlSerializer does not need this attribute; it relies on the public parameterless
    /// constructor and public read-write properties.
    /// </summary>
    [Serializable]
    public class MethodModel : BindableBase, IFileModel<MethodModel>, IMethodModel
    {
        #region Backing Fields

        private string _CS1200SerialNumber;
        private double _CustomCanisterVolumeML;
        private double _CustomFillDurationHours;
        private double _CustomTargetVacuumLeftInHg;
        private double _DecayReadingStopInHg;
        private FillDurationTypes _FillDurationValue;
        private ManifoldVolume _FlowController;
        private bool _IsCustomFillDuration;
        private bool _IsCustomTargetVacuum;
        private bool _IsCustomVolume;
        private bool _IsDuplicateFill;
        private double _MaxLeakRate;
        private MQTTypes _MQTValue;
        private bool _PerformLeakCheck;
        private string _RecommendedRestrictor;
        private BallastTypes _RequiredBallast;
        private double _SamplingElevationFt;
        private double _SamplingPsia;
        private double _SamplingTempCelsius;
        private double _TargetFlowRateCCPerMinute;
        private TargetVacuumTypes _TargetVacuumValue;
        private VolumeTypes _VolumeValue;

        #endregion Backing Fields

        #region Constructors

        /// <summary>
        /// Every property is set here before any listener can subscribe, so these change
        /// notifications reach no one.
        /// </summary>
        public MethodModel()
        {
            Initialize();
            SetDefaultValues();
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Left out of XML, so a deserialized method keeps the constructor's "NoSerialNumber",
        /// because XmlSerializer builds the object through the parameterless constructor.
        /// </summary>
        [XmlIgnore]
        public string CS1200SerialNumber
        {
            get { return _CS1200SerialNumber; }
            set { SetProperty(ref _CS1200SerialNumber, value, nameof(CS1200SerialNumber)); }
        }

        public double CustomCanisterVolumeML
        {
            get { return _CustomCanisterVolumeML; }
            set { SetProperty(ref _CustomCanisterVolumeML, value, nameof(CustomCanisterVolumeML)); }
        }
        /// <summary>
        /// Computed from FlowController and never stored; having no setter, it gets its change
        /// notice from the FlowController setter.
        /// </summary>
        [XmlIgnore]
        public string FlowControllerDisplay => FlowController.GetDisplayName();

        public double CustomFillDurationHours
        {
            get { return _CustomFillDurationHours; }
            set { SetProperty(ref _CustomFillDurationHours, value, nameof(CustomFillDurationHours)); }
        }

        public double CustomTargetVacuumLeftInHg
        {
            get { return _CustomTargetVacuumLeftInHg; }
            set { SetProperty(ref _CustomTargetVacuumLeftInHg, value, nameof(CustomTargetVacuumLeftInHg)); }
        }

        public double DecayReadingStopInHg
        {
            get { return _DecayReadingStopInHg; }
            set { SetProperty(ref _DecayReadingStopInHg, value, nameof(DecayReadingStopInHg)); }
        }

        public FillDurationTypes FillDurationValue
        {
            get { return _FillDurationValue; }
            set { SetProperty(ref _FillDurationValue, value, nameof(FillDurationValue)); }
        }

        public ManifoldVolume FlowController
        {
            get { return _FlowController; }

            set
            {
                // SetProperty returns true only when the value changed, so the dependent display
                // property is re-announced only then.
                if (SetProperty(ref _FlowController, value, nameof(FlowController)))
                {
                    OnPropertyChanged(nameof(FlowControllerDisplay));
                }
            }
        }

        public bool IsCustomFillDuration
        {
            get { return _IsCustomFillDuration; }
            set { SetProperty(ref _IsCustomFillDuration, value, nameof(IsCustomFillDuration)); }
        }

        public bool IsCustomTargetVacuum
        {
            get { return _IsCustomTargetVacuum; }
            set { SetProperty(ref _IsCustomTargetVacuum, value, nameof(IsCustomTargetVacuum)); }
        }

        public bool IsCustomVolume
        {
            get { return _IsCustomVolume; }
            set { SetProperty(ref _IsCustomVolume, value, nameof(IsCustomVolume)); }
        }

        public bool IsDuplicateFill
        {
            get { return _IsDuplicateFill; }
            set { SetProperty(ref _IsDuplicateFill, value, nameof(IsDuplicateFill)); }
        }

        public double MaxLeakRate
        {
            get { return _MaxLeakRate; }
            set { SetProperty(ref _MaxLeakRate, value, nameof(MaxLeakRate)); }
        }

        public MQTTypes MQTValue
        {
            get { return _MQTValue; }
            set { SetProperty(ref _MQTValue, value, nameof(MQTValue)); }
        }

        public bool PerformLeakCheck
        {
            get { return _PerformLeakCheck; }
            set { SetProperty(ref _PerformLeakCheck, value, nameof(PerformLeakCheck)); }
        }

        public string RecommendedRestrictor
        {
            get { return _RecommendedRestrictor; }
            set { SetProperty(ref _RecommendedRestrictor, value, nameof(RecommendedRestrictor)); }
        }

        public BallastTypes RequiredBallast
        {
            get { return _RequiredBallast; }
            set { SetProperty(ref _RequiredBallast, value, nameof(RequiredBallast)); }
        }

        public double SamplingElevationFt
        {
            get { return _SamplingElevationFt; }
            set { SetProperty(ref _SamplingElevationFt, value, nameof(SamplingElevationFt)); }
        }

        public double SamplingPsia
        {
            get { return _SamplingPsia; }
            set { SetProperty(ref _SamplingPsia, value, nameof(SamplingPsia)); }
        }

        public double SamplingTempCelsius
        {
            get { return _SamplingTempCelsius; }
            set { SetProperty(ref _SamplingTempCelsius, value, nameof(SamplingTempCelsius)); }
        }

        public double TargetFlowRateCCPerMinute
        {
            get { return _TargetFlowRateCCPerMinute; }
            set { SetProperty(ref _TargetFlowRateCCPerMinute, value, nameof(TargetFlowRateCCPerMinute)); }
        }

        public TargetVacuumTypes TargetVacuumValue
        {
            get { return _TargetVacuumValue; }
            set { SetProperty(ref _TargetVacuumValue, value, nameof(TargetVacuumValue)); }
        }

        public VolumeTypes VolumeValue
        {
            get { return _VolumeValue; }
            set { SetProperty(ref _VolumeValue, value, nameof(VolumeValue)); }
        }

        #endregion Public Properties

        #region Methods

        /// <summary>
        /// Resets all 22 properties, raising PropertyChanged for each value that differs, so
        /// calling it on a bound instance notifies listeners of every change.
        /// </summary>
        public void SetDefaultValues()
        {
            CS1200SerialNumber = "NoSerialNumber";
            FlowController = ManifoldVolume.FPWithCS1200E;
            MaxLeakRate = 0.05;
            // RequiredBallast and RecommendedRestrictor are fixed here rather than derived from
            // the flow rate; MethodHelper.GetRequiredBallast would return Error for the flow rate
            // of 0 set below.
            RequiredBallast = BallastTypes.NoBallast;
            PerformLeakCheck = true;
            MQTValue = MQTTypes.NoMQT;
            TargetVacuumValue = TargetVacuumTypes.InHg4;
            FillDurationValue = FillDurationTypes.Hours24;
            VolumeValue = VolumeTypes.Canister6L;
            DecayReadingStopInHg = 0.1;
            // Sea-level pressure pairs with the elevation of 0 set on the next line.
            SamplingPsia = FlowProfessorPressureConstants.SEA_LEVEL_PSIA;
            SamplingElevationFt = 0;
            SamplingTempCelsius = 25;
            IsDuplicateFill = false;
            IsCustomFillDuration = false;
            IsCustomTargetVacuum = false;
            IsCustomVolume = false;
            // Custom defaults equal the selected presets: unmasked 6 L, 24 hours and 4 inHg.
            // Turning an IsCustom flag on right after construction leaves the values MethodHelper
            // resolves unchanged, for volume only with isMasked and useActual3200Volume false.
            // GetDefaultCustomCanisterVolumeML returns the masked volume instead.
            CustomCanisterVolumeML = VolumeTypes.Canister6L.GetTrueVolumeML(false);
            CustomFillDurationHours = FillDurationTypes.Hours24.InHours();
            CustomTargetVacuumLeftInHg = TargetVacuumTypes.InHg4.InchesHg();
            RecommendedRestrictor = "#4";
            // With a zero flow rate, GetSuggestedMaxLeakRate falls back to its minimum whenever
            // that minimum is positive.
            TargetFlowRateCCPerMinute = 0;
        }

        public MethodModel ShallowClone()
        {
            // MemberwiseClone copies every field, including the base class's PropertyChanged
            // subscriber list, so the clone notifies the same listeners as the original.
            return (MethodModel)MemberwiseClone();
        }

        /// <summary>
        /// Called from the constructor ahead of SetDefaultValues, which overwrites both values set
        /// here, so RecommendedRestrictor ends as "#4", not "-1".
        /// </summary>
        private void Initialize()
        {
            CS1200SerialNumber = "NoSerialNumber";
            RecommendedRestrictor = "-1";
        }

        #endregion Methods
    }
}
