/*
 * Holds the pressure readings for one device and implements IStepPressure so a step view can show
 * them. It subscribes on a background thread to FPPressureChangedEvent, drops events for other
 * devices, and uses the event's PropertyName to choose which of its own properties to set by
 * reflection, so one event type can update vacuum, pressure, average or either DAC count. The
 * three double properties may be rounded on read while their fields keep full precision.
 */
using Belrador.MVVM.ViewModels.Base;
using WelvoVel.Events.Pressure;
using WelvoVel.Modules.StepStatus.Models;
using Prism.Events;
using System;

namespace WelvoVel.Modules.Pressure.ViewModels
{
    public sealed class FPPressureViewModel :
        SubViewModelBase<FPPressureChangedEvent, FPPressureChangedEventArgs>,
        IFPPressureViewModel,
        IStepPressure
    {
        private byte _DeviceId;
        private double _InHgVacuum;
        private double _Pressure;
        private double _PressureAverage;
        private int _PressureDAC;
        private int _PressureDACAdjusted;
        /// <summary>
        /// Passed to Math.Round as the digit count, which must lie between 0 and 15, or the rounded
        /// getters throw ArgumentOutOfRangeException.
        /// </summary>
        private int _RoundTo;
        private bool _UseRounding;

        #region Constructors

        public FPPressureViewModel()
            : base(eventAggregator: null, isAutoSubscribe: true)
        {
            if (IsDesignTime)
            {
                InHgVacuum = 29.67;
                Pressure = 14.357;
                // Written to the field, not the property, so no change notification is raised;
                // rounding is off here, so 14.357 becomes 14.36.
                _PressureAverage = Math.Round(Pressure, 2);
                PressureDAC = 3806;
                PressureDACAdjusted = 3765;
            }
        }

        public FPPressureViewModel(EventAggregator eventAggregator, byte deviceId, bool useRounding = false, int roundTo = 2)
            : base(eventAggregator: eventAggregator, isAutoSubscribe: false)
        {
            _DeviceId = deviceId;
            _UseRounding = useRounding;
            _RoundTo = roundTo;
            SubscribeToEventAggregator(ThreadOption.BackgroundThread);
        }

        #endregion Constructors

        #region Properties

        public double InHgVacuum
        {
            get
            {
                //If we need rounded value return rounded value, otherwise return as double
                if (_UseRounding)
                {
                    // With roundTo 2, a stored 29.6749 reads as 29.67; SetProperty still compares
                    // the unrounded fields, so a change too small to show still raises
                    // PropertyChanged.
                    return Math.Round(_InHgVacuum, _RoundTo);
                }

                return _InHgVacuum;
            }

            private set { SetProperty(ref _InHgVacuum, value); }
        }

        public double Pressure
        {
            get
            {
                //If we need rounded value return rounded value, otherwise return as double
                if (_UseRounding)
                {
                    return Math.Round(_Pressure, _RoundTo);
                }

                return _Pressure;
            }

            private set { SetProperty(ref _Pressure, value); }
        }

        public double PressureAverage
        {
            get
            {
                //If we need rounded value return rounded value, otherwise return as double
                if (_UseRounding)
                {
                    return Math.Round(_PressureAverage, _RoundTo);
                }

                return _PressureAverage;
            }

            private set { SetProperty(ref _PressureAverage, value); }
        }

        public int PressureDAC
        {
            get { return _PressureDAC; }
            private set { SetProperty(ref _PressureDAC, value); }
        }

        public int PressureDACAdjusted
        {
            get { return _PressureDACAdjusted; }
            private set { SetProperty(ref _PressureDACAdjusted, value); }
        }

        #endregion Properties

        #region Methods

        protected override void OnChangeCallBack(FPPressureChangedEventArgs e)
        {
            if (e.Filter != _DeviceId)
                return;
            // A value that does not fit the property's type makes SetValue throw, and the empty
            // catch drops that update silently, as it does for a null property name.
            try
            {
                //Check to see if the class my variable implemented correct
                var propInfo = GetType().GetProperty(e.PropertyName);
                // CanWrite is true for a private setter too, and PropertyInfo.SetValue can call
                // it; apart from the design-time constructor, this is how these private setters
                // receive values.
                if (propInfo != null)
                {
                    //If the class properly implemented, CanWrite will equal true
                    if (propInfo.CanWrite)
                    {
                        //Set the value in the event to the class property
                        propInfo.SetValue(this, e.Value);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion Methods
    }
}
