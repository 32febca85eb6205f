/*
 * Keeps an editable set of configuration values that follows configuration change events. The
 * copying constructor seeds every value from another IConfiguration while a loading flag mutes
 * incoming events. After that, OnChangeCallBack applies each event by finding the property named
 * in it through reflection and setting it. ShallowClone hands out a separate snapshot of the
 * current values.
 */
using Belrador.MVVM.ViewModels.Base;
using SyreTro.Infrastructure.Events;
using WelvoVel.Enums;
using Prism.Events;
using System.Reflection;

namespace SyreTro.Modules.Configuration.Models
{
    //creates copy for editing, does not update application properties//
    internal sealed class ConfigurationSub : SubViewModelBase<ConfigurationChangedEvent, ConfigurationChangedEventArgs>, IConfiguration
    {
        #region Private Member Variables

        /// <summary>
        /// Every field here is a value type, so a copy made by ShallowClone holds its own settings
        /// rather than sharing them.
        /// </summary>
        private bool _EnableCalibrationLog;
        private int _CommunicationIntervalMS;
        private MQTTypes _DefaultMQTSetting;
        private double _ExpectedRateOfChange;
        private bool _IsDiagnosticLeakCheckEnabled;
        private bool _IsExtraFittingUsed;
        /// <summary>
        /// This is true only while the copying constructor runs; while it is set, OnChangeCallBack
        /// ignores events.
        /// </summary>
        private bool _IsLoading;
        private byte _LeakCheckMaxStabilityCount;
        private double _LeakCheckSampleIntervalPrecision;
        private double _LeakCheckSeedFlowRate;
        private double _LeakCheckTargetFlowRate;
        private double _MaxAllowedLeakRate;
        private byte _MaxStabilityCount;
        private double _SampleIntervalPrecision;

        #endregion Private Member Variables

        #region Constructor(s)

        /// <summary>
        /// Leaves every setting at its type default: zero, false or the enum's zero value.
        /// </summary>
        internal ConfigurationSub(EventAggregator eventAggregator) : base(eventAggregator, true)
        {
        }

        /// <summary>
        /// Copies every setting from the source; later values arrive through change events.
        /// </summary>
        internal ConfigurationSub(EventAggregator eventAggregator, IConfiguration configuration) : base(eventAggregator, true)
        {
            // While the values are copied, OnChangeCallBack returns without applying events; the
            // flag is cleared once the last setting is assigned.
            _IsLoading = true;

            // Assigning through the properties rather than the fields routes each copy through the
            // same SetProperty call that event updates reach through reflection.
            CommunicationIntervalMS = configuration.CommunicationIntervalMS;
            DefaultMQTSetting = configuration.DefaultMQTSetting;
            IsDiagnosticLeakCheckEnabled = configuration.IsDiagnosticLeakCheckEnabled;
            IsExtraFittingUsed = configuration.IsExtraFittingUsed;
            MaxAllowedLeakRate = configuration.MaxAllowedLeakRate;
            EnableCalibrationLog = configuration.EnableCalibrationLog;
            ExpectedRateOfChange = configuration.ExpectedRateOfChange;
            LeakCheckMaxStabilityCount = configuration.LeakCheckMaxStabilityCount;
            LeakCheckSampleIntervalPrecision = configuration.LeakCheckSampleIntervalPrecision;
            LeakCheckSeedFlowRate = configuration.LeakCheckSeedFlowRate;
            LeakCheckTargetFlowRate = configuration.LeakCheckTargetFlowRate;
            MaxStabilityCount = configuration.MaxStabilityCount;
            SampleIntervalPrecision = configuration.SampleIntervalPrecision;

            _IsLoading = false;
        }

        #endregion Constructor(s)

        #region Public Properties

        public int CommunicationIntervalMS
        {
            get { return _CommunicationIntervalMS; }
            private set
            {
                SetProperty(ref _CommunicationIntervalMS, value, "CommunicationIntervalMS");
            }
        }

        public MQTTypes DefaultMQTSetting
        {
            get { return _DefaultMQTSetting; }
            private set
            {
                SetProperty(ref _DefaultMQTSetting, value, "DefaultMQTSetting");
            }
        }

        public double ExpectedRateOfChange
        {
            get { return _ExpectedRateOfChange; }
            private set
            {
                SetProperty(ref _ExpectedRateOfChange, value, "ExpectedRateOfChange");
            }
        }

        /// <summary>
        /// This is the only public setter here; every other setting changes only through
        /// construction or a change event.
        /// </summary>
        public bool EnableCalibrationLog
        {
            get { return _EnableCalibrationLog; }
            set { SetProperty(ref _EnableCalibrationLog, value, "EnableCalibrationLog"); }
        }

        public bool IsDiagnosticLeakCheckEnabled
        {
            get { return _IsDiagnosticLeakCheckEnabled; }
            private set
            {
                SetProperty(ref _IsDiagnosticLeakCheckEnabled, value, "IsDiagnosticLeakCheckEnabled");
            }
        }

        public bool IsExtraFittingUsed
        {
            get { return _IsExtraFittingUsed; }
            private set
            {
                SetProperty(ref _IsExtraFittingUsed, value, "IsExtraFittingUsed");
            }
        }

        public byte LeakCheckMaxStabilityCount
        {
            get { return _LeakCheckMaxStabilityCount; }
            private set
            {
                SetProperty(ref _LeakCheckMaxStabilityCount, value, "LeakCheckMaxStabilityCount");
            }
        }

        public double LeakCheckSampleIntervalPrecision
        {
            get { return _LeakCheckSampleIntervalPrecision; }
            private set
            {
                SetProperty(ref _LeakCheckSampleIntervalPrecision, value, "LeakCheckSampleIntervalPrecision");
            }
        }

        public double LeakCheckSeedFlowRate
        {
            get { return _LeakCheckSeedFlowRate; }
            private set
            {
                SetProperty(ref _LeakCheckSeedFlowRate, value, "LeakCheckSeedFlowRate");
            }
        }

        public double LeakCheckTargetFlowRate
        {
            get { return _LeakCheckTargetFlowRate; }
            private set
            {
                SetProperty(ref _LeakCheckTargetFlowRate, value, "LeakCheckTargetFlowRate");
            }
        }

        public double MaxAllowedLeakRate
        {
            get { return _MaxAllowedLeakRate; }
            private set
            {
                SetProperty(ref _MaxAllowedLeakRate, value, "MaxAllowedLeakRate");
            }
        }

        public byte MaxStabilityCount
        {
            get { return _MaxStabilityCount; }
            private set
            {
                SetProperty(ref _MaxStabilityCount, value, "MaxStabilityCount");
            }
        }

        public double SampleIntervalPrecision
        {
            get { return _SampleIntervalPrecision; }
            private set
            {
                SetProperty(ref _SampleIntervalPrecision, value, "SampleIntervalPrecision");
            }
        }

        #endregion Public Properties

        #region Internal Methods

        /// <summary>
        /// MemberwiseClone copies all fields at once, including those of the base class, and the
        /// result is returned as IConfiguration.
        /// </summary>
        internal IConfiguration ShallowClone()
        {
            return MemberwiseClone() as ConfigurationSub;
        }

        /// <summary>
        /// Applies one change event to this copy unless it is still loading.
        /// </summary>
        protected override void OnChangeCallBack(ConfigurationChangedEventArgs e)
        {
            if (_IsLoading)
            {
                return;
            }

            // The event's PropertyName must match a property of this class exactly, since
            // GetProperty returns null for an unknown name. Value must already be of the
            // property's type, e.g. a boxed double for MaxAllowedLeakRate, because SetValue does
            // not convert an int into a double.
            typeof(ConfigurationSub).GetProperty(e.PropertyName).SetValue(this, e.Value);
        }

        #endregion Internal Methods
    }
}
