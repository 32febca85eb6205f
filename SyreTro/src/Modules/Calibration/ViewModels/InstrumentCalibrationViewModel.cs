/*
 * Exposes the calibration of four FP devices to the view by wrapping the CalibrationViewModel
 * instances supplied through ICalibrationItems, together with a CalibrationFileViewModel that
 * holds the gains, zeros and atmosphere setpoint. At construction, the file view model loads its
 * default file, and those gains and zeros are pushed into each device before the device setpoints
 * are loaded. Applying calibration reverses the flow: each device applies its setpoint
 * calibration, then the resulting gains and zeros are copied back into the file view model.
 * Property change handlers on each device and its FPPressure keep the RequireSave flag and the
 * selected device's pressure average up to date.
 */
using SyreTro.Infrastructure.Models.Containers;
using SyreTro.OptionCollections.FPDeviceCollection.Enum;
using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;
using WelvoVel.Events.Communication;
using WelvoVel.Modules.Pressure.ViewModels;
using Prism.Events;
using System;
using System.ComponentModel;

namespace SyreTro.Modules.Calibration.ViewModels
{
    public class InstrumentCalibrationViewModel : SubViewModelBase<RX63NCommunicationEvent, RX63NCommunicationEventArgs>
    {
        private readonly ICalibrationItems _CalibrationItems;

        /// <summary>
        /// Created in Initialize and never replaced afterwards, so every read of
        /// CalibrationFileViewModel after construction sees the same instance.
        /// </summary>
        private CalibrationFileViewModel _CalibrationFileViewModel;

        private FPDevices _SelectedFP;

        /// <summary>
        /// Parameterless constructor passes no event aggregator, and it neither runs Initialize nor
        /// subscribes, so commands and the file view model stay null.
        /// </summary>
        public InstrumentCalibrationViewModel()
            :base(null,true)
        {
        }

        internal InstrumentCalibrationViewModel(EventAggregator eventAggregator, ICalibrationItems calibrationItems) 
            : base(eventAggregator, false)
        {
            _CalibrationItems = calibrationItems;

            // Initialize runs before subscribing, so ApplyCalibrationCommand already exists when
            // OnChangeCallBack first calls RaiseCanExecuteChanged on it.
            Initialize();

            // Communication callbacks arrive on a background thread rather than the UI thread.
            SubscribeToEventAggregator(ThreadOption.BackgroundThread);
        }

        public BelradorCommand ApplyCalibrationCommand { get; set; }

        public CalibrationFileViewModel CalibrationFileViewModel
        {
            get { return _CalibrationFileViewModel; }
        }

        public CalibrationViewModel CalibrationFP1
        {
            get
            {
                return _CalibrationItems.CalibrationFP1;
            }
        }

        public CalibrationViewModel CalibrationFP2
        {
            get
            {
                return _CalibrationItems.CalibrationFP2;
            }
        }

        public CalibrationViewModel CalibrationFP3
        {
            get
            {
                return _CalibrationItems.CalibrationFP3;
            }
        }

        public CalibrationViewModel CalibrationFP4
        {
            get
            {
                return _CalibrationItems.CalibrationFP4;
            }
        }

        public FPDevices SelectedFP
        {
            get { return _SelectedFP; }
            set
            {
                // The pressure average is only re-announced when the selection actually changes,
                // because SetProperty returns false for an equal value.
                if(SetProperty(ref _SelectedFP, value))
                {
                    OnPropertyChanged(() => SelectedFPPressureAverage);
                }
            }
        }

        public BelradorCommand SetCurrentPsiaAsAtmCommand { get; set; }

        /// <summary>
        /// Each communication event makes bound controls query ApplyCalibrationCanExecute again.
        /// </summary>
        protected override void OnChangeCallBack(RX63NCommunicationEventArgs e)
        {           
            ApplyCalibrationCommand.RaiseCanExecuteChanged();    
        }

        private bool ApplyCalibrationCanExecute(object o)
        {
            return true;
        }

        /// <summary>
        /// Order matters here: gains and zeros are read from each FPPressure only after every
        /// device has applied its setpoint calibration, so the file view model receives the new
        /// values. The arguments are all four gains first, then all four zeros.
        /// </summary>
        private void ApplyCalibrationExecute(object o)
        {
            CalibrationFP1.ApplySetpointCalibrationSettings();
            CalibrationFP2.ApplySetpointCalibrationSettings();
            CalibrationFP3.ApplySetpointCalibrationSettings();
            CalibrationFP4.ApplySetpointCalibrationSettings();

            CalibrationFileViewModel.ApplyCalibrationAtmospherePsiaSetpoint();

            CalibrationFileViewModel.UpdateGainAndZeroFromDevices(CalibrationFP1.FPPressure.Gain, CalibrationFP2.FPPressure.Gain, CalibrationFP3.FPPressure.Gain, CalibrationFP4.FPPressure.Gain, CalibrationFP1.FPPressure.Zero, CalibrationFP2.FPPressure.Zero, CalibrationFP3.FPPressure.Zero, CalibrationFP4.FPPressure.Zero);
        }

        /// <summary>
        /// Reads per-device gain and zero from the file view model, so it must run after
        /// LoadDefaultFile has filled it.
        /// </summary>
        private void ApplyInitialCalibrationSettings()
        {
            CalibrationFP1.ApplyCalibrationSettings(CalibrationFileViewModel.GainFP1, CalibrationFileViewModel.ZeroFP1);
            CalibrationFP2.ApplyCalibrationSettings(CalibrationFileViewModel.GainFP2, CalibrationFileViewModel.ZeroFP2);
            CalibrationFP3.ApplyCalibrationSettings(CalibrationFileViewModel.GainFP3, CalibrationFileViewModel.ZeroFP3);
            CalibrationFP4.ApplyCalibrationSettings(CalibrationFileViewModel.GainFP4, CalibrationFileViewModel.ZeroFP4);
        }

        private void FP_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Compares against the plain string "RequireSave", so a property of that name raised
            // by any of the four device view models marks the calibration file as needing a save.
            if(e.PropertyName.Equals(nameof(CalibrationFileViewModel.RequireSave)))
            {
                _CalibrationFileViewModel.RequireSave = true;
            }
        }

        private void FPPressure_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only average pressure changes refresh the average, whichever device raised them.
            if(e.PropertyName == nameof(FPPressureViewModel.PressureAverage))
            {
                OnPropertyChanged(() => SelectedFPPressureAverage);
            }
        }

        /// <summary>
        /// Maps the enum to its device's pressure average; any value other than FP1 to FP4 yields
        /// 0.
        /// </summary>
        private double GetPressure(FPDevices fpDevice)
        {
            switch (fpDevice)
            {
                case FPDevices.FP1:
                    {
                        return CalibrationFP1.FPPressure.PressureAverage;
                    }
                case FPDevices.FP2:
                    {
                        return CalibrationFP2.FPPressure.PressureAverage;
                    }
                case FPDevices.FP3:
                    {
                        return CalibrationFP3.FPPressure.PressureAverage;
                    }
                case FPDevices.FP4:
                    {
                        return CalibrationFP4.FPPressure.PressureAverage;
                    }
                default:
                    {
                        return 0;
                    }
            }
        }

        /// <summary>
        /// Any required member variable initialization. This method is called first in the constructor.
        /// </summary>
        private void Initialize()
        {
            // Set before the file view model exists; the change notification it raises only names
            // SelectedFPPressureAverage.
            SelectedFP = FPDevices.FP1;
            _CalibrationFileViewModel = new CalibrationFileViewModel(EventAggregator);
            _CalibrationFileViewModel.LoadDefaultFile();

            ApplyCalibrationCommand = new BelradorCommand(ApplyCalibrationExecute, ApplyCalibrationCanExecute);
            SetCurrentPsiaAsAtmCommand = new BelradorCommand(SetCurrentPsiaAsAtmExecute);
            

            // Handlers are attached before the initial settings are applied, so property changes
            // raised while applying them already reach FP_PropertyChanged and
            // FPPressure_PropertyChanged.
            CalibrationFP1.PropertyChanged += FP_PropertyChanged;
            CalibrationFP2.PropertyChanged += FP_PropertyChanged;
            CalibrationFP3.PropertyChanged += FP_PropertyChanged;
            CalibrationFP4.PropertyChanged += FP_PropertyChanged;

            CalibrationFP1.FPPressure.PropertyChanged += FPPressure_PropertyChanged;
            CalibrationFP2.FPPressure.PropertyChanged += FPPressure_PropertyChanged;
            CalibrationFP3.FPPressure.PropertyChanged += FPPressure_PropertyChanged;
            CalibrationFP4.FPPressure.PropertyChanged += FPPressure_PropertyChanged;


            ApplyInitialCalibrationSettings();

            LoadInitialSetpointValues();
        }

        private void LoadInitialSetpointValues()
        {
            CalibrationFP1.LoadSetpoints();
            CalibrationFP2.LoadSetpoints();
            CalibrationFP3.LoadSetpoints();
            CalibrationFP4.LoadSetpoints();
        }

        private void SetCurrentPsiaAsAtmExecute(object o)
        {
            if(SetCurrentPsiaAsAtmCommand == null)
            {
                return;
            }

            // Copies the live average of the selected device into the atmosphere setpoint; with
            // FP2 selected and an average of 14.7, the setpoint becomes 14.7.
            CalibrationFileViewModel.CalibrationAtmospherePsiaSetpoint = SelectedFPPressureAverage;
        }

        /// <summary>
        /// Computed on every read rather than stored, so change notifications are raised explicitly
        /// from SelectedFP and FPPressure_PropertyChanged.
        /// </summary>
        public double SelectedFPPressureAverage
        {
            get
            {
                return GetPressure(SelectedFP);
            }
        }
    }
}
