/*
 * Drives calibration of the core's pressure device. Gain and zero setpoints are copied from, and
 * applied back to, the core's FPPressure, and a valve toggle command opens or closes the core's
 * valve. Communication events arrive through the base class and are filtered to this core's device
 * id. They set IsCommunicating, which alone enables the valve command. Gain or zero changes on
 * FPPressure are reported on this view model as a RequireSave property change. The production
 * constructor needs a core, since FPPressure and FPDevice both read from it.
 */
using Belrador.MVVM.Commands;
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.ViewModels.Base;
using SyreTro.Infrastructure.Models.Core.Base;
using SyreTro.OptionCollections.FPDeviceCollection.Enum;
using Prism.Events;                //Event Aggregator
using Prism.Mvvm;                  //Event and INotifyProperty Changed
using System;
using System.ComponentModel;

namespace SyreTro.Modules.Calibration.ViewModels
{
    public class CalibrationViewModel : SubViewModelBase<WelvoVel.Events.Communication.RX63NCommunicationEvent, WelvoVel.Events.Communication.RX63NCommunicationEventArgs>
    {
        #region Public Constructors

        /// <summary>
        /// Constructor used in design time
        /// </summary>
        public CalibrationViewModel() : base(null, true)
        {
        }

        /// <summary>
        /// Constructor used in production
        /// </summary>
        /// <param name="eventAggregator"></param>
        internal CalibrationViewModel(EventAggregator eventAggregator, CoreBase core)
            : base(eventAggregator)
        {
            // Stored first because the lines below read FPPressure, which comes from the core.
            _Core = core;

            // The command is enabled only while IsCommunicating is true; OnChangeCallBack asks it
            // to re-evaluate after each communication update for this device.
            ValveToggleCommand = new BelradorCommand(ValveToggleExecute, CanExecute);
            FPPressure.PropertyChanged += FPPressure_PropertyChanged;

            // Requests background-thread delivery, so OnChangeCallBack may run off the UI thread.
            SubscribeToEventAggregator(Prism.Events.ThreadOption.BackgroundThread);
        }

        #endregion Public Constructors

        #region Public Properties

        public WelvoVel.Modules.Pressure.Models.FPPressure FPPressure
        {
            get
            {
                return _Core.FPPressure;
            }
        }

        /// <summary>
        /// Design time shows a fixed 970; otherwise it returns the last value stored by a binding
        /// or by LoadSetpoints.
        /// </summary>
        public int GainSetpoint
        {
            get
            {
                if (IsDesignTime)
                    return 970;
                else
                    return _GainSetpoint;
            }
            set
            {
                SetProperty(ref _GainSetpoint, value);
            }
        }

        public bool IsCommunicating
        {
            get
            {
                return _IsCommunicating;
            }

            private set
            {
                SetProperty(ref _IsCommunicating, value);
            }
        }

        public BelradorCommand ValveToggleCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Design time shows a fixed 20; otherwise it returns the last value stored by a binding or
        /// by LoadSetpoints.
        /// </summary>
        public int ZeroSetpoint
        {
            get
            {
                if (IsDesignTime)
                    return 20;
                else
                    return _ZeroSetpoint;
            }
            set
            {
                SetProperty(ref _ZeroSetpoint, value);
            }
        }

        #endregion Public Properties

        #region Internal Properties

        /// <summary>
        /// Its device id is the filter that OnChangeCallBack compares each communication event
        /// against.
        /// </summary>
        internal FPDevices FPDevice
        {
            get
            {
                return _Core.FPDevice;
            }
        }

        #endregion Internal Properties

        #region Public Methods

        /// <summary>
        /// Pushes explicit values to the core's pressure model, bypassing both setpoints.
        /// </summary>
        public void ApplyCalibrationSettings(int gain, int zero)
        {
            //Apply to all devices
            FPPressure.ApplyCalibrationSettings(gain, zero);//Updates FPPressure to the values being modified by calibration process, which in turns causes events to go out to the core
        }

        /// <summary>
        /// Called when user clicks apply calibration settings by user on the UI Control
        /// </summary>
        public void ApplySetpointCalibrationSettings()
        {
            //Apply to all devices
            FPPressure.ApplyCalibrationSettings(GainSetpoint, ZeroSetpoint);//Updates FPPressure to the values being modified by calibration process, which in turns causes events to go out to the core
        }

        /// <summary>
        /// Copies the live gain and zero into the setpoints; ApplySetpointCalibrationSettings is
        /// the reverse step.
        /// </summary>
        public void LoadSetpoints()
        {
            GainSetpoint = FPPressure.Gain;
            ZeroSetpoint = FPPressure.Zero;
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Events for other devices are dropped. For this device the flag is taken from e.Value and
        /// the command is told to re-evaluate, so the valve command follows the connection state.
        /// </summary>
        protected override void OnChangeCallBack(WelvoVel.Events.Communication.RX63NCommunicationEventArgs e)
        {
            //Filter data to the core's device only
            if (e.Filter != FPDevice.GetDeviceId())
                return;

            IsCommunicating = e.Value;
            ValveToggleCommand.RaiseCanExecuteChanged();
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Enabled exactly when IsCommunicating is true; the command parameter is not used.
        /// </summary>
        bool CanExecute(object o)
        {
            if (IsCommunicating)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Only Zero and Gain matter. Each raises a RequireSave change on this view model so that
        /// listeners re-read that property.
        /// </summary>
        private void FPPressure_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(FPPressure.Zero):
                case nameof(FPPressure.Gain):
                    OnPropertyChanged("RequireSave");
                    break;
            }
        }

        /// <summary>
        /// Acts only on a boxed bool parameter: true opens the valve and false closes it. Null or
        /// any other type does nothing.
        /// </summary>
        private void ValveToggleExecute(object o)
        {
            if (ValveToggleCommand != null)
            {
                if (o != null)
                {
                    if (o is bool)
                    {
                        var state = Convert.ToBoolean(o);

                        if (state)
                            _Core.OpenValve();
                        else
                            _Core.CloseValve();
                    }
                }
            }
        }

        #endregion Private Methods

        #region Private Fields

        private CoreBase _Core;
        private int _GainSetpoint;
        private bool _IsCommunicating;
        private int _ZeroSetpoint;
        #endregion Private Fields
    }
}
