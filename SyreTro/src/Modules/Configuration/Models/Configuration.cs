/*
 * Holds the instrument configuration as a bindable, serializable model covering communication
 * interval, MQT mode, leak-check and stability settings. Each setter goes through SetProperty,
 * which raises PropertyChanged only when the value differs. ConfigurationViewModel listens to that
 * notification to mark the file dirty and publish the change. Field initializers give a new
 * instance its starting values. SetDefaultValues resets the properties explicitly, with
 * notifications.
 */
using Belrador.MVVM.Models;
using WelvoVel.Enums;
using Prism.Mvvm;
using System.Xml.Serialization;

namespace SyreTro.Modules.Configuration.Models
{
    /// <summary>
    /// The XML type name is fixed to ConfigurationModel, so the serialized type name does not
    /// follow the class name.
    /// </summary>
    [System.Serializable]
    [XmlType(TypeName = "ConfigurationModel")]
    public class Configuration : BindableBase, IFileModel<Configuration>, IConfiguration
    {
        #region Default Constructor

        public Configuration()
        {

        }

        #endregion Default Constructor

        #region Public Properties

        /// <summary>
        /// Starts at 400 from the field initializer and is reset to 400 by SetDefaultValues.
        /// </summary>
        public int CommunicationIntervalMS
        {
            get
            {
                return _CommunicationIntervalMS;
            }
            set
            {
                SetProperty(ref _CommunicationIntervalMS, value);
            }
        }

        public MQTTypes DefaultMQTSetting
        {
            get
            {
                return _DefaultMQTSetting;
            }
            set
            {
                SetProperty(ref _DefaultMQTSetting, value);
            }
        }

        public double ExpectedRateOfChange
        {
            get
            {
                return _ExpectedRateOfChange;
            }
            set
            {
                SetProperty(ref _ExpectedRateOfChange, value);
            }
        }

        public bool IsDiagnosticLeakCheckEnabled
        {
            get
            {
                return _IsDiagnosticLeakCheckEnabled;
            }
            set
            {
                SetProperty(ref _IsDiagnosticLeakCheckEnabled, value);
            }
        }

        public bool EnableCalibrationLog
        {
            get
            {
                return _EnableCalibrationLog;
            }
            set
            {
                SetProperty(ref _EnableCalibrationLog, value);
            }
        }

        public bool IsExtraFittingUsed
        {
            get
            {
                return _IsExtraFittingUsed;
            }
            set
            {
                SetProperty(ref _IsExtraFittingUsed, value);
            }
        }

        /// <summary>
        /// Stored as a byte, so only values from 0 to 255 can be held.
        /// </summary>
        public byte LeakCheckMaxStabilityCount
        {
            get
            {
                return _LeakCheckMaxStabilityCount;
            }
            set
            {
                SetProperty(ref _LeakCheckMaxStabilityCount, value);
            }
        }

        public double LeakCheckSeedFlowRate
        {
            get
            {
                return _LeakCheckSeedFlowRate;
            }
            set
            {
                SetProperty(ref _LeakCheckSeedFlowRate, value);
            }
        }

        public double LeakCheckTargetFlowRate
        {
            get
            {
                return _LeakCheckTargetFlowRate;
            }
            set
            {
                SetProperty(ref _LeakCheckTargetFlowRate, value);
            }
        }

        public double MaxAllowedLeakRate
        {
            get
            {
                return _MaxAllowedLeakRate;
            }
            set
            {
                SetProperty(ref _MaxAllowedLeakRate, value);
            }
        }

        public byte MaxStabilityCount
        {
            get
            {
                return _MaxStabilityCount;
            }
            set
            {
                SetProperty(ref _MaxStabilityCount, value);
            }
        }
        public double SampleIntervalPrecision
        {
            get
            {
                return _SampleIntervalPrecision;
            }
            set
            {
                SetProperty(ref _SampleIntervalPrecision, value);
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Resets each listed property through its setter, so every value that actually changes
        /// raises PropertyChanged. EnableCalibrationLog is not listed and keeps its current value.
        /// </summary>
        public void SetDefaultValues()
        {
            CommunicationIntervalMS = 400;

            DefaultMQTSetting = MQTTypes.WithMQT;

            IsDiagnosticLeakCheckEnabled = false;

            IsExtraFittingUsed = false;

            MaxAllowedLeakRate = 0.05;

            SampleIntervalPrecision = 0.1;

            LeakCheckSampleIntervalPrecision = 0.25;

            LeakCheckSeedFlowRate = 0;

            LeakCheckTargetFlowRate = 1;

            LeakCheckMaxStabilityCount = 1;

            // Set to 10 here, while a newly constructed instance starts at 8 from its field
            // initializer.
            MaxStabilityCount = 10;

            ExpectedRateOfChange = 5;
        }

        /// <summary>
        /// MemberwiseClone copies every field. Since all properties are value types, changing the
        /// clone's settings leaves this instance's values untouched.
        /// </summary>
        public Configuration ShallowClone()
        {
            return base.MemberwiseClone() as Configuration;
        }

        #endregion Public Methods

        #region Private Fields

        /// <summary>
        /// Starting values for a new instance; fields without an initializer start at false or 0.
        /// </summary>
        private int _CommunicationIntervalMS = 400;        
        private MQTTypes _DefaultMQTSetting = MQTTypes.WithMQT;
        private double _ExpectedRateOfChange = 5;
        private byte _LeakCheckMaxStabilityCount = 1;
        private double _LeakCheckTargetFlowRate = 1;
        private double _MaxAllowedLeakRate = 0.05;
        private byte _MaxStabilityCount = 8;
        private double _SampleIntervalPrecision = 0.1;
        private double _LeakCheckSampleIntervalPrecision = 0.25;
        private bool _IsDiagnosticLeakCheckEnabled;
        private bool _EnableCalibrationLog;
        private bool _IsExtraFittingUsed;
        private double _LeakCheckSeedFlowRate;

        /// <summary>
        /// Bindable like the other properties; both its starting value and its default are 0.25.
        /// </summary>
        public double LeakCheckSampleIntervalPrecision
        {
            get
            {
                return _LeakCheckSampleIntervalPrecision;
            }
            set
            {
                SetProperty(ref _LeakCheckSampleIntervalPrecision, value);
            }
        }
        #endregion Private Fields
    }
}
