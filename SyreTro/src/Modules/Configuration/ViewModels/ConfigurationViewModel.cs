/*
 * Presents a Configuration model to the view and stores it in files. Each public property reads
 * and writes straight through to the model. Once SubscribeToPropertyChanged has been called, each
 * model change marks the file as requiring a save. The change is also published on the event
 * aggregator with its property name and new value, and re-raised here for bindings. Refresh
 * publishes every property at once, and load and save events clear the dirty flag for a non-blank
 * file name. The Model setter attaches no handlers, so a replaced model needs another
 * SubscribeToPropertyChanged call.
 */
#region Using Directives

using Belrador.MVVM.ViewModels;
using Belrador.MVVM.ViewModels.Base;
//Non - Circular Dependency

using SyreTro.Infrastructure.Extensions;
using SyreTro.Modules.Configuration.Models;
using Prism.Events; //Event aggregator
using Prism.Mvvm;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;

#endregion Using Directives

namespace SyreTro.Modules.Configuration.ViewModels
{
    public class ConfigurationViewModel : IOViewModelBase<SyreTro.Modules.Configuration.Models.Configuration>, IConfiguration, IFileViewModel<SyreTro.Modules.Configuration.Models.Configuration>
    {
        #region Public Constructors

        /// <summary>
        /// Only creates an empty model: no aggregator, no file defaults and no load or save
        /// handlers, so nothing is ever published.
        /// </summary>
        public ConfigurationViewModel()
        {
            Model = new Models.Configuration();
        }

        public ConfigurationViewModel(EventAggregator eventAggregator)
        {
            _EventAggregator = eventAggregator;

            DefaultExtension = "FPConfig";
            DefaultSelectedExportFormat = "FPConfig";
            DefaultFolder = Infrastructure.Directories.Paths.GetPaths("C:\\").Configuration;

            Model = new Models.Configuration(); //View expects to have an empty model
            // Model events are not attached here; the owner must call SubscribeToPropertyChanged
            // before edits mark the file dirty or get published.
            FileLoaded += ConfigurationViewModel_FileLoaded;

            FileSaved += ConfigurationViewModel_FileSaved;
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Pass-through like every property below: the setter raises nothing itself, and the
        /// notification returns through Model_PropertyChanged once subscribed.
        /// </summary>
        public int CommunicationIntervalMS
        {
            get { return Model.CommunicationIntervalMS; }
            set
            {
                Model.CommunicationIntervalMS = value;
            }
        }

        public WelvoVel.Enums.MQTTypes DefaultMQTSetting
        {
            get
            {
                return Model.DefaultMQTSetting;
            }
            set
            {
                Model.DefaultMQTSetting = value;
            }
        }

        public bool EnableCalibrationLog
        {
            get
            {
                return Model.EnableCalibrationLog;
            }
            set
            {
                Model.EnableCalibrationLog = value;
            }
        }

        public double ExpectedRateOfChange
        {
            get
            {
                return Model.ExpectedRateOfChange;
            }
            set
            {
                Model.ExpectedRateOfChange = value;
            }
        }

        public bool IsDiagnosticLeakCheckEnabled
        {
            get
            {
                return Model.IsDiagnosticLeakCheckEnabled;
            }
            set
            {
                Model.IsDiagnosticLeakCheckEnabled = value;
            }
        }

        public bool IsExtraFittingUsed
        {
            get
            {
                return Model.IsExtraFittingUsed;
            }
            set
            {
                Model.IsExtraFittingUsed = value;
            }
        }

        public byte LeakCheckMaxStabilityCount
        {
            get
            {
                return Model.LeakCheckMaxStabilityCount;
            }
            set
            {
                Model.LeakCheckMaxStabilityCount = value;
            }
        }
        public double LeakCheckSampleIntervalPrecision
        {
            get
            {
                return Model.LeakCheckSampleIntervalPrecision;
            }
            set
            {
                Model.LeakCheckSampleIntervalPrecision = value;
            }
        }

        public double LeakCheckSeedFlowRate
        {
            get
            {
                return Model.LeakCheckSeedFlowRate;
            }
            set
            {
                Model.LeakCheckSeedFlowRate = value;
            }
        }

        public double LeakCheckTargetFlowRate
        {
            get
            {
                return Model.LeakCheckTargetFlowRate;
            }
            set
            {
                Model.LeakCheckTargetFlowRate = value;
            }
        }

        public double MaxAllowedLeakRate
        {
            get
            {
                return Model.MaxAllowedLeakRate;
            }
            set
            {
                Model.MaxAllowedLeakRate = value;
            }
        }

        public byte MaxStabilityCount
        {
            get
            {
                return Model.MaxStabilityCount;
            }
            set
            {
                Model.MaxStabilityCount = value;
            }
        }

        public double SampleIntervalPrecision
        {
            get
            {
                return Model.SampleIntervalPrecision;
            }
            set
            {
                Model.SampleIntervalPrecision = value;
            }
        }

        #endregion Public Properties

        #region Protected Properties

        /// <summary>
        /// Plain assignment that moves no PropertyChanged handlers. After replacing the model, call
        /// SubscribeToPropertyChanged; the old model keeps any handler it already had.
        /// </summary>
        protected override SyreTro.Modules.Configuration.Models.Configuration Model
        {
            get
            {
                return _Model;
            }
            set
            {
                _Model = value;
            }
        }

        #endregion Protected Properties

        #region Public Methods

        /// <summary>
        /// Loads the default file if present; otherwise applies the model defaults and saves them
        /// as the default file. Exceptions are traced and swallowed, so the caller cannot tell
        /// which path ran or whether it failed.
        /// </summary>
        public void LoadDefaultFile()
        {
            try
            {
                //Check if Default Exists, then load, else default values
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
            catch (System.Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
        }

        public SyreTro.Modules.Configuration.Models.Configuration ShallowCloneOfUnderLyingModel()
        {
            return Model.ShallowClone();
        }

        #endregion Public Methods

        #region Internal Methods

        /// <summary>
        /// Reflects over the public properties of Configuration and publishes one
        /// ConfigurationChangedEvent per property with its current value, changed or not, so
        /// subscribers can resync. With a fresh model the publications include 400 for
        /// CommunicationIntervalMS. Nothing is sent without a model or an aggregator.
        /// </summary>
        internal void Refresh()
        {
            if (Model == null)
                return;

            var configurationProperties = typeof(SyreTro.Modules.Configuration.Models.Configuration).GetProperties();

            foreach (var item in configurationProperties)
            {
                var value = item.GetValue(Model);
                RaiseConfigurationChangedEvent(value, item.Name);
            }
        }

        /// <summary>
        /// Required after each model replacement and can be called repeatedly; it does nothing when
        /// there is no model.
        /// </summary>
        internal void SubscribeToPropertyChanged()
        {
            if (Model == null)
                return;

            //Dont want more than one here
            Model.PropertyChanged -= Model_PropertyChanged;
            Model.PropertyChanged += Model_PropertyChanged;
        }

        #endregion Internal Methods

        #region Private Methods

        private void ConfigurationViewModel_FileLoaded(object sender, string fileName)
        {
            if (Model == null)
                return;

            // Runs on every load, even with a blank file name. If the model is subscribed, any
            // change it makes dirties the file and is published; clearing RequireSave below undoes
            // that dirty mark.
            Model.CheckForEmptyValuesAndSetDefaults();

            //Update Flag on File as being unchanged
            if (!string.IsNullOrWhiteSpace(fileName))
            {
                RequireSave = false;
            }
        }

        private void ConfigurationViewModel_FileSaved(object sender, string fileName)
        {
            //Update Flag on File as being unchanged
            if (!string.IsNullOrWhiteSpace(fileName))
            {
                RequireSave = false;
            }
        }

        /// <summary>
        /// Unlike the calibration file view model, there is no loading or ignore-list check, so
        /// every model change dirties the file. The new value is read back from the sender by
        /// reflection using the event's property name. Setting MaxAllowedLeakRate to 0.1, for
        /// example, publishes 0.1 with the name MaxAllowedLeakRate and then re-raises that name
        /// here.
        /// </summary>
        private void Model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            //Setting require sve to true will triger an event that will check if require save on parent are false, if false parent.require save will be true
            RequireSave = true;
            FileSavedAt = string.Empty;
            var value = typeof(SyreTro.Modules.Configuration.Models.Configuration).GetProperty(e.PropertyName).GetValue(sender);
            RaiseConfigurationChangedEvent(value, e.PropertyName);

            OnPropertyChanged(e.PropertyName);
        }

        private void RaiseConfigurationChangedEvent(Object value, string propertyName)
        {
            // Does nothing without an aggregator, which is the case after the parameterless
            // constructor.
            if (_EventAggregator != null)
                _EventAggregator.GetEvent<Infrastructure.Events.ConfigurationChangedEvent>().Publish(new Infrastructure.Events.ConfigurationChangedEventArgs(value, propertyName));
        }

        private void SetDefaultValues()
        {
            Model.SetDefaultValues();
        }

        #endregion Private Methods

        #region Private Fields

        private EventAggregator _EventAggregator;
        private Models.Configuration _Model;
        #endregion Private Fields
    }
}
