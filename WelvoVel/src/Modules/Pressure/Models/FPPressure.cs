/*
 * Turns raw pressure DAC readings from one device into a zero- and gain-corrected DAC value, a
 * pressure in psia, a rolling average and a relative inches-of-mercury vacuum, and publishes each
 * change on the event aggregator tagged with the device id. UpdatePressureDAC is the entry point:
 * it stores the reading and runs UpdatePressure, which derives every value in a fixed order and
 * then publishes an update timestamp. A change to Gain or Zero, from ApplyCalibrationSettings or
 * from a zero/gain event for this device, reruns that path on the last stored DAC value. An
 * atmosphere event replaces the calibration reference and recomputes only the vacuum. With a null
 * aggregator nothing is published or subscribed.
 */
using Belrador.MVVM.Models.Base;
using WelvoVel.Events.Pressure;
using Prism.Events;
using System;
using System.Linq;
using WelvoVel.Modules.Pressure.ViewModels;
using BraveVel.Collections;
using Belrador.MVVM.Models;
using System.Runtime.CompilerServices;
using WelvoVel.Constants;

namespace WelvoVel.Modules.Pressure.Models
{
    public class FPPressure : EventAggregatorBindableBase, IFPPressure, IFPPressureViewModel, IRefreshable
    {
        #region Private Fields

        /// <summary>
        /// Applied by Initialize; ApplyZeroAndGain divides the gain by 1000, so 980 scales a
        /// reading by 0.98.
        /// </summary>
        private const int DEFAULT_GAIN = 980;
        /// <summary>
        /// Subtracted after gain scaling, in the same DAC units as the reading.
        /// </summary>
        private const int DEFAULT_ZERO = 20;
        /// <summary>
        /// Full-scale value for CalculatePressure: a corrected DAC value of 4096 maps to 15 psia.
        /// </summary>
        private const double MAX_SENSOR_PSIA = 15;

        private byte _DeviceId;
        private int _Gain;
        private double _InHgVacuum;
        private double _Pressure;
        private double _PressureAverage;
        private int _PressureDAC;
        private int _PressureDACAdjusted;
        /// <summary>
        /// Sized in Initialize from the poll interval and the seconds averaged; PressureAverage is
        /// the mean of whatever it holds.
        /// </summary>
        private FixedConcurrentQueue<double> _PressureReadings;
        private int _Zero;

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Uses a null aggregator and device 0; an interval of 1 ms over 1 second gives a window of
        /// 1000 readings.
        /// </summary>
        internal FPPressure() : base(null) 
        {
            _DeviceId = 0;
            Initialize(1, 1);
        }

        internal FPPressure(EventAggregator eventAggregator, byte deviceId, int communicationIntervalMS, int secondsAveraged = 2) : base(eventAggregator) 
        {
            _DeviceId = deviceId;
            Initialize(communicationIntervalMS, secondsAveraged);
        }

        #endregion Constructors

        #region Methods

        public double CalibrationAtmospherePsia { get; private set; }

        public int Gain
        {
            get { return _Gain; }
            private set
            {
                // Runs only when the value actually changes, and recomputes from the stored DAC
                // value, which also enqueues one more reading into the averaging window.
                if (SetProperty(ref _Gain, value))
                {
                    UpdatePressureDAC(_PressureDAC);
                }
            }
        }

        public double InHgVacuum
        {
            get { return _InHgVacuum; }
            private set
            {
                if (SetProperty(ref _InHgVacuum, value))
                {
                    RaiseFPPressureChanged(value);
                }
            }
        }

        public double Pressure
        {
            get { return _Pressure; }
            private set
            {
                if (SetProperty(ref _Pressure, value))
                {
                    RaiseFPPressureChanged(value);
                }
            }
        }

        public double PressureAverage
        {
            get { return _PressureAverage; }
            private set
            {
                if (SetProperty(ref _PressureAverage, value))
                {
                    RaiseFPPressureChanged(value);
                }
            }
        }

        public int PressureDAC
        {
            get { return _PressureDAC; }
            private set
            {
                if (SetProperty(ref _PressureDAC, value))
                {
                    RaiseFPPressureChanged(value);
                }
            }
        }

        public int PressureDACAdjusted
        {
            get { return _PressureDACAdjusted; }
            private set
            {
                if (SetProperty(ref _PressureDACAdjusted, value))
                {
                    RaiseFPPressureChanged(value);
                }
            }
        }

        public int Zero
        {
            get { return _Zero; }
            private set
            {
                if (SetProperty(ref _Zero, value))
                {
                    UpdatePressureDAC(_PressureDAC);
                }
            }
        }

        /// <summary>
        /// Gain is applied before Zero; if both differ, UpdatePressure runs twice and two readings
        /// are enqueued.
        /// </summary>
        public void ApplyCalibrationSettings(int gain, int zero)
        {
            Gain = gain;
            Zero = zero;
        }

        /// <summary>
        /// Property names are passed explicitly because CallerMemberName would otherwise supply
        /// "Refresh"; values are republished even if unchanged.
        /// </summary>
        public void Refresh()
        {
            RaiseFPPressureChanged(PressureDAC, "PressureDAC");
            RaiseFPPressureChanged(PressureDACAdjusted, "PressureDACAdjusted");
            RaiseFPPressureChanged(Pressure, "Pressure");
            RaiseFPPressureChanged(InHgVacuum, "InHgVacuum");
        }

        /// <summary>
        /// The timestamp for the update event is taken here, in UTC, at the time of computation.
        /// </summary>
        public void UpdatePressureDAC(int value)
        {
            PressureDAC = value;
            UpdatePressure(DateTimeOffset.UtcNow);
        }

        /// <summary>
        /// Converts a voltage to a Zero and Gain Corrected Voltage 
        /// </summary>
        /// <param name="voltage">measured voltage in millivolts</param>
        /// <param name="gain">Gain to apply</param>
        /// <param name="zero">Zero offset to apply</param>
        /// <returns>value in millivolts</returns>
        private int ApplyZeroAndGain(int voltage, int gain, int zero)
        {
            double doubleVoltage = Convert.ToDouble(voltage);
            //Zero and Gain Correction 
            double doubleGain = Convert.ToDouble(gain);
            double doubleZero = Convert.ToDouble(zero);
            // Example: voltage 2000, gain 980, zero 20 gives 980 * 2000 / 1000 - 20 = 1940;
            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
            // neighbour.
            int correctValue = Convert.ToInt32((doubleGain * doubleVoltage / 1000) - doubleZero);
            return correctValue;
        }

        /// <summary>
        /// Converts a DAC value to a Pressure in psi
        /// </summary>
        /// <param name="voltage">Pressure DAC value</param>
        /// <returns>pressure in PSIA</returns>
        private double CalculatePressure(int voltage)
        {
            // Example: 1940 / 4096 * 15 is about 7.10 psia; negative corrected values give
            // negative pressures.
            double answer = (Convert.ToDouble(voltage) / 4096) * MAX_SENSOR_PSIA;
            return answer;
        }

        /// <summary>
        /// Calculates the number of pressure readings that should be included in the average
        /// For example if Pressure is being read 20 times a second, and we want a 2 second average, the answer should be 40
        /// </summary>
        /// <param name="secondsAveraged">Seconds over which to average, min 1, max unknown</param>
        /// <returns>number of pressure readings to average</returns>
        private int GetNumberOfPressureReadingsToAverage(int communicationIntervalMS, int secondsAveraged)
        {
            double answer = 1;
            if (communicationIntervalMS <= 0) { return 1; } // Guard against divide by zero
            answer = 1000d / communicationIntervalMS;

            // A secondsAveraged of zero or less makes num zero or negative, and the Max below then
            // yields 1.
            double num = (answer) * secondsAveraged;

            // Rounds to the nearest whole reading, e.g. 30 ms over 2 s is 33.3 * 2 = 66.7, giving
            // 67; slow polls (over 4000 ms for 2 s) still keep one reading.
            return Math.Max(1, Convert.ToInt32(num));
        }

        private void Initialize(int communicationIntervalMS, int secondsAveraged)
        {
            // The queue must exist before Zero and Gain are set, because each of those setters
            // runs UpdatePressure and enqueues. With a DAC of 0, both runs enqueue -20 / 4096 *
            // 15, about -0.073 psia, so the window holds two such readings before the first real
            // one.
            int numberOfPressureReadingsToAverage = GetNumberOfPressureReadingsToAverage(communicationIntervalMS, secondsAveraged);
            _PressureReadings = new FixedConcurrentQueue<double>(numberOfPressureReadingsToAverage);
            Zero = DEFAULT_ZERO;
            Gain = DEFAULT_GAIN;
            CalibrationAtmospherePsia = FlowProfessorPressureConstants.SEA_LEVEL_PSIA;
            // Both subscriptions are skipped when there is no aggregator.
            SubscribeToZeroGainChanged();
            SubscribeToCalibrationAtmosphereChanged();
        }

        /// <summary>
        /// Callback that is executed when the CalibrationAtmosphere is updated
        /// </summary>
        /// <param name="e"></param>
        private void OnCalibrationAtmosphereChangedCallBack(AtmospherePsiaChangedEventArgs e)
        {
            // Reuses the existing average: no reading is enqueued and no update event is
            // published.
            CalibrationAtmospherePsia = e.Value;
            InHgVacuum = VacuumPressureCalculator.GetRelativeInHgVacuum(PressureAverage, CalibrationAtmospherePsia);
        }

        private void OnZeroGainChangedCallBack(FPZeroGainChangedEventArgs e)
        {
            //We have to filter our own events (we are listening to ourselves)
            if (e.Filter != _DeviceId)
            {
                return;
            }

            //We are on the correct device but we still have to filter out gain/zero
            if (e.PropertyName == "Gain")
            {
                Gain = e.Value;
            }
            else if (e.PropertyName == "Zero")
            {
                Zero = e.Value;
            }
        }

        /// <summary>
        /// CallerMemberName fills propertyName with the calling setter's name, such as "Pressure",
        /// so subscribers can tell the values apart.
        /// </summary>
        private void RaiseFPPressureChanged(object value, [CallerMemberName]string propertyName = null)
        {
            if (EventAggregator != null)
            {
                EventAggregator.GetEvent<FPPressureChangedEvent>().Publish(new FPPressureChangedEventArgs(value, _DeviceId, propertyName: propertyName));
            }
        }

        private void RaisePressureUpdated(DateTimeOffset value)
        {
            if (EventAggregator != null)
            {
                EventAggregator.GetEvent<FPPressureUpdatedEvent>().Publish(new FPPressureUpdatedEventArgs(value, _DeviceId));
            }
        }

        private void SubscribeToCalibrationAtmosphereChanged()
        {
            if (EventAggregator != null)
            {
                EventAggregator.GetEvent<AtmospherePsiaChangedEvent>().Subscribe(OnCalibrationAtmosphereChangedCallBack);
            }
        }

        private void SubscribeToZeroGainChanged()
        {
            if (EventAggregator != null)
            {
                EventAggregator.GetEvent<FPZeroGainChangedEvent>().Subscribe(OnZeroGainChangedCallBack);
            }
        }

        private void UpdatePressure(DateTimeOffset timeStamp)
        {
            // Order matters: each value is derived from the previous one, and the reading is
            // enqueued before Average so the queue is never empty when averaged.
            PressureDACAdjusted = ApplyZeroAndGain(_PressureDAC, _Gain, _Zero);
            Pressure = CalculatePressure(PressureDACAdjusted);
            _PressureReadings.Enqueue(Pressure);
            PressureAverage = (double)_PressureReadings.Average();
            InHgVacuum = VacuumPressureCalculator.GetRelativeInHgVacuum(PressureAverage, CalibrationAtmospherePsia);
            // Published last, so listeners see all values already updated for this reading.
            RaisePressureUpdated(timeStamp);
        }

        #endregion Methods
    }
}
