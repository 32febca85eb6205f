/*
 * Exposes a CalibrationFile model to the view as a file-backed document. Gain, zero, elevation and
 * atmosphere properties read and write straight through to the model, while the two setpoint
 * properties live only on this view model. The model's PropertyChanged is re-raised here under the
 * same name. This object's own PropertyChanged handler then turns any change that is not on the
 * ignore list, and not made during a file load, into RequireSave = true. Changes to the model's
 * atmosphere value are also published on the event aggregator when one was supplied. Load and save
 * events clear the dirty flag, and a load also resyncs the atmosphere setpoint.
 */
using Belrador.MVVM.ViewModels;
using Belrador.MVVM.ViewModels.Base;
using SyreTro.Modules.Calibration.Models;
using Prism.Events;
using Prism.Mvvm;
using System;
using System.Diagnostics;
using System.Windows;

namespace SyreTro.Modules.Calibration.ViewModels
{
    public class CalibrationFileViewModel : IOViewModelBase<CalibrationFile>, IFileViewModel<CalibrationFile>, ICalibrationFile
    {
        #region Constructor

        /// <summary>
        /// Without an event aggregator, atmosphere changes are never published; everything else
        /// behaves the same as in production.
        /// </summary>
        public CalibrationFileViewModel()
        {
            Initialize();
        }

        internal CalibrationFileViewModel(EventAggregator eventAggregator)
        {
            // Stored before Initialize runs, so the aggregator is in place before any model
            // handler can publish through it.
            _EventAggregator = eventAggregator;
            Initialize();
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Pass-through to the model; the setter raises nothing itself. Any change the model
        /// reports comes back through Model_PropertyChanged, which also publishes the new
        /// atmosphere value.
        /// </summary>
        public double CalibrationAtmospherePsia
        {
            get
            {
                return Model.CalibrationAtmospherePsia;
            }
            set
            {
                Model.CalibrationAtmospherePsia = value;
            }
        }

        /// <summary>
        /// Held only on the view model, so it is not part of the CalibrationFile. It is on the
        /// ignore list, so editing it never sets RequireSave.
        /// </summary>
        public double CalibrationAtmospherePsiaSetpoint
        {
            get { return _CalibrationAtmospherePsiaSetpoint; }
            set { SetProperty(ref _CalibrationAtmospherePsiaSetpoint, value); }
        }

        public int CalibrationElevationFt
        {
            get
            {
                return Model.CalibrationElevationFt;
            }
            set
            {
                Model.CalibrationElevationFt = value;
            }
        }

        /// <summary>
        /// Like the atmosphere setpoint, this lives only on the view model and is on the ignore
        /// list.
        /// </summary>
        public int CalibrationElevationFtSetpoint
        {
            get { return _CalibrationElevationFtSetpoint; }

            set { SetProperty(ref _CalibrationElevationFtSetpoint, value); }
        }

        /// <summary>
        /// Gain and zero for the four FP channels are plain pass-throughs. A change the model
        /// reports marks the file as requiring a save unless a load is in progress.
        /// </summary>
        public int GainFP1
        {
            get
            {
                return Model.GainFP1;
            }
            set
            {
                Model.GainFP1 = value;
            }
        }

        public int GainFP2
        {
            get
            {
                return Model.GainFP2;
            }
            set
            {
                Model.GainFP2 = value;
            }
        }

        public int GainFP3
        {
            get
            {
                return Model.GainFP3;
            }
            set
            {
                Model.GainFP3 = value;
            }
        }

        public int GainFP4
        {
            get
            {
                return Model.GainFP4;
            }
            set
            {
                Model.GainFP4 = value;
            }
        }

        public int ZeroFP1
        {
            get
            {
                return Model.ZeroFP1;
            }
            set
            {
                Model.ZeroFP1 = value;
            }
        }

        public int ZeroFP2
        {
            get
            {
                return Model.ZeroFP2;
            }
            set
            {
                Model.ZeroFP2 = value;
            }
        }

        public int ZeroFP3
        {
            get
            {
                return Model.ZeroFP3;
            }
            set
            {
                Model.ZeroFP3 = value;
            }
        }

        public int ZeroFP4
        {
            get
            {
                return Model.ZeroFP4;
            }
            set
            {
                Model.ZeroFP4 = value;
            }
        }

        #endregion Public Properties

        #region Protected Properties

        /// <summary>
        /// Moves the PropertyChanged subscription from the old model to the new one, so replacing
        /// the model leaves neither a stale handler nor a double subscription. Assigning null only
        /// unhooks.
        /// </summary>
        protected override CalibrationFile Model
        {
            get
            {
                return _Model;
            }

            set
            {
                if (_Model != null)
                    _Model.PropertyChanged -= Model_PropertyChanged;

                _Model = value;

                if (_Model != null)
                    _Model.PropertyChanged += Model_PropertyChanged;
            }
        }

        #endregion Protected Properties

        #region Public Methods

        /// <summary>
        /// Copies the setpoint into the model; the model's change notification then publishes the
        /// atmosphere event and marks the file dirty.
        /// </summary>
        public void ApplyCalibrationAtmospherePsiaSetpoint()
        {
            CalibrationAtmospherePsia = CalibrationAtmospherePsiaSetpoint;
        }

        /// <summary>
        /// If the default file exists it is loaded. Otherwise the model gets its defaults, the
        /// setpoint is synced to the default atmosphere, and the result is saved as the default
        /// file. Any exception is only traced, so the caller sees no failure.
        /// </summary>
        public void LoadDefaultFile()
        {
            try
            {
                if (DoesDefaultFileExist())
                {
                    LoadDefaultExecute(null);
                }
                else
                {
                    SetDefaultValues();
                    // Keeps the setpoint equal to the freshly defaulted atmosphere value, matching
                    // what the FileLoaded handler does after a load.
                    UpdateAtmosphereSetpointValues();
                    SaveDefaultExecute(null);
                }
            }
            catch (System.Exception e)
            {
                Trace.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Hands callers the model's ShallowClone rather than the live model that this view model
        /// is bound to.
        /// </summary>
        public CalibrationFile ShallowCloneOfUnderLyingModel()
        {
            return Model.ShallowClone();
        }

        /// <summary>
        /// Writes each value through the pass-through setters, so each value the model reports as
        /// changed is re-raised here and, outside a file load, sets RequireSave.
        /// </summary>
        public void UpdateGainAndZeroFromDevices(int gain1, int gain2, int gain3, int gain4, int zero1, int zero2, int zero3, int zero4)
        {
            //Note: We don't want to call set values below to prevent notifications to be sent out via the command and messenger
            GainFP1 = gain1;
            GainFP2 = gain2;
            GainFP3 = gain3;
            GainFP4 = gain4;

            ZeroFP1 = zero1;
            ZeroFP2 = zero2;
            ZeroFP3 = zero3;
            ZeroFP4 = zero4;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// A blank file name is ignored. Otherwise the setpoint is synced to the loaded atmosphere
        /// and the loaded value is published even if unchanged. RequireSave is cleared last so the
        /// freshly loaded values count as saved.
        /// </summary>
        private void CalibrationViewModel_FileLoaded(object sender, string fileName)
        {
            if (!string.IsNullOrWhiteSpace(fileName))
            {
                UpdateAtmosphereSetpointValues();

                RaiseCalibrationAtmosphereChanged(CalibrationAtmospherePsia);

                RequireSave = false;
            }
        }

        /// <summary>
        /// Only a non-blank file name clears the dirty flag.
        /// </summary>
        private void CalibrationViewModel_FileSaved(object sender, string fileName)
        {
            if (!string.IsNullOrWhiteSpace(fileName))
            {
                RequireSave = false;
            }
        }

        /// <summary>
        /// Skips changes made while a file is loading and names on the ignore list, such as the two
        /// setpoints. Any other property change, including those forwarded from the model, marks
        /// the file dirty and blanks FileSavedAt.
        /// </summary>
        private void CalibrationViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (IsFileLoading)
                return;

            if (RequiredSaveIgnoreList.Contains(e.PropertyName))
                return;

            //Setting require sve to true will triger an event that will check if require save on parent are false, if false parent.require save will be true
            RequireSave = true;
            FileSavedAt = string.Empty;
        }

        /// <summary>
        /// Sets the file extension, export format and folder, and fills the ignore list before the
        /// model is attached. Handlers are subscribed last, so notifications raised by the
        /// assignments above reach none of them.
        /// </summary>
        void Initialize()
        {
            DefaultExtension = "FPCalibration";
            DefaultSelectedExportFormat = "FPCalibration";
            DefaultFolder = Infrastructure.Directories.Paths.GetPaths("C:\\").Calibration;

            //Setting IO ViewModelBase Property so that these dont cause save
            AddToIgnoreList(PropertySupport.ExtractPropertyName(() => CalibrationElevationFtSetpoint));
            AddToIgnoreList(PropertySupport.ExtractPropertyName(() => CalibrationAtmospherePsiaSetpoint));//value assigned to setpoint values as loaded from a file or event subscription from other ViewModel
            // Goes through the Model setter, which attaches Model_PropertyChanged to the new
            // model.
            Model = new CalibrationFile();

            //Events that we subscribe
            PropertyChanged += CalibrationViewModel_PropertyChanged;
            FileSaved += CalibrationViewModel_FileSaved;
            FileLoaded += CalibrationViewModel_FileLoaded;
        }

        /// <summary>
        /// For the atmosphere property the value is published first. Every model property name is
        /// then re-raised on this view model, so bindings refresh and
        /// CalibrationViewModel_PropertyChanged can mark the file dirty.
        /// </summary>
        private void Model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => CalibrationAtmospherePsia))
            {
                RaiseCalibrationAtmosphereChanged(CalibrationAtmospherePsia);
            }

            OnPropertyChanged(e.PropertyName);
        }

        private void RaiseCalibrationAtmosphereChanged(double value)
        {
            // Does nothing when no aggregator was given, as with the parameterless constructor.
            if (_EventAggregator != null)
                _EventAggregator.GetEvent<WelvoVel.Events.Pressure.AtmospherePsiaChangedEvent>().Publish(new WelvoVel.Events.Pressure.AtmospherePsiaChangedEventArgs(value));
        }

        private void SetDefaultValues()
        {
            Model.SetDefaultValues();
        }

        void UpdateAtmosphereSetpointValues()
        {
            CalibrationAtmospherePsiaSetpoint = CalibrationAtmospherePsia;
        }

        #endregion Private Methods

        #region Private Fields

        /// <summary>
        /// Setpoint backing fields, not stored in the model; the atmosphere one is refreshed from
        /// the model only by UpdateAtmosphereSetpointValues.
        /// </summary>
        private double _CalibrationAtmospherePsiaSetpoint;
        private int _CalibrationElevationFtSetpoint;
        private EventAggregator _EventAggregator;
        private CalibrationFile _Model;

        #endregion Private Fields
    }
}
