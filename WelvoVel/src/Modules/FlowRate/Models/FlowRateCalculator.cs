/*
 * Turns a stream of timestamped reservoir psia readings into cc-per-minute flow rates for one
 * device and publishes each as a FlowRateChangedEvent instead of returning it. The first reading
 * after construction or Reset becomes the baseline. Once a reading is at least the sample interval
 * past the baseline, FlowRateCalculatorHelper computes the rate between them from the current
 * volume and atmospheric psia, and that reading becomes the new baseline. Volume and sample
 * interval arrive through events filtered by device id, while the atmospheric psia event updates
 * every instance.
 */
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.ViewModels.Base;
using WelvoVel.Events.FlowRate;
using WelvoVel.Events.Pressure;
using Prism.Events;
using System;
using System.Collections.Generic;

namespace WelvoVel.Modules.FlowRate.Models
{
    public class FlowRateCalculator : SubViewModelBase<FlowProfessorVolumeChangedEvent, FlowProfessorVolumeChangedEventArgs>, IFlowRateCalculator
    {
        /// <summary>
        /// Default spacing between computed rates when no interval is passed or later set by event.
        /// </summary>
        private const double SAMPLE_INTERVAL_SEC = 1;
        private double _CurrentAtmospherePsia;
        private double _CurrentVolume;
        private readonly byte _DeviceId;
        /// <summary>
        /// Null means no baseline yet, whether from construction, Reset or the calculation
        /// control's reset.
        /// </summary>
        private KeyValuePair<DateTimeOffset, double>? _PreviousReading;
        private double _SampleIntervalSec;

        public FlowRateCalculator(EventAggregator eventAggregator, byte deviceId,
            double currentVolume, double currentAtmospherePsia, double sampleInterval = SAMPLE_INTERVAL_SEC) : base(eventAggregator, false)
        {
            _DeviceId = deviceId;
            _SampleIntervalSec = sampleInterval;
            _CurrentVolume = currentVolume;
            _CurrentAtmospherePsia = currentAtmospherePsia;
            _PreviousReading = null;
            SubscribeToCalibrationAtmospherePsiaChanged();
            SubscribeToSampleIntervalSecChanged();
            SubscribeToEventAggregator(ThreadOption.BackgroundThread);
        }

        /// <summary>
        /// Sampling of the Reservoir Pressure.  No immediate return of value,
        /// this triggers event based on sample rate
        /// </summary>
        /// <param name="currentReading"></param>
        public void CalculateFlowRate(KeyValuePair<DateTimeOffset, double> currentReading)
        {
            if (!_PreviousReading.HasValue)
            {
                // With a positive interval, the reading that becomes the baseline shows 0 s
                // elapsed, so nothing is published for it.
                _PreviousReading = currentReading;
            }

            SampleFlowRateIfIntervalHasElapsed(currentReading);
        }

        public void Reset()
        {
            _PreviousReading = null;
        }

        protected override void OnChangeCallBack(FlowProfessorVolumeChangedEventArgs e)
        {
            if (e.Filter != _DeviceId)
            {
                return;
            }
            // The new volume applies from the next computed rate onward.
            _CurrentVolume = e.Value;
        }

        private double GetFlowRate(KeyValuePair<DateTimeOffset, double> currentReading, KeyValuePair<DateTimeOffset, double> previousReading,
                    double currentVolume, double atmPsia)
        {
            return FlowRateCalculatorHelper.CalculateCCPerMinute(previousReading, currentReading, currentVolume, atmPsia);
        }

        private double GetTotalSecondsElapsed(DateTimeOffset currentReadingTime)
        {
            if (!_PreviousReading.HasValue)
            {
                return 0;
            }
            // Example: baseline at 0 s and a reading at 1.2 s give 1.2, which meets a 1 s
            // interval.
            return (currentReadingTime - _PreviousReading.Value.Key).TotalSeconds;
        }

        private void OnCalibrationAtmospherePsiaChangedCallBack(AtmospherePsiaChangedEventArgs e)
        {
            // No device filter here, so every calculator takes the same atmospheric value.
            _CurrentAtmospherePsia = e.Value;
        }

        private void OnSampleIntervalSecChangedEvent(SampleIntervalSecChangedEventArgs e)
        {
            if (e.Filter != _DeviceId)
            {
                return;
            }
            _SampleIntervalSec = e.Value;
        }

        private void RaiseFlowRateChanged(double value)
        {
            // With no event aggregator, the computed rate is silently not published.
            EventAggregator?.GetEvent<FlowRateChangedEvent>().Publish(new FlowRateChangedEventArgs(value, _DeviceId));
        }

        private void SampleFlowRateIfIntervalHasElapsed(KeyValuePair<DateTimeOffset, double> currentReading)
        {
            // With an interval of 0 or less, even the baseline reading passes. The helper then
            // returns 0 for equal pressures, and 0 is published.
            if (GetTotalSecondsElapsed(currentReading.Key) < _SampleIntervalSec)
            {
                return;
            }

            // Volume and atmospheric psia are read once into locals for this calculation.
            double savedVolume = _CurrentVolume;
            double savedAtmPressure = _CurrentAtmospherePsia;
            var flowRate = GetFlowRate(currentReading, _PreviousReading.Value, savedVolume, savedAtmPressure);
            // The baseline advances only when a rate is computed. Readings in between are
            // discarded, so each rate spans at least one interval.
            _PreviousReading = currentReading;
            RaiseFlowRateChanged(flowRate);
        }

        private void SubscribeToCalibrationAtmospherePsiaChanged()
        {
            EventAggregator?.GetEvent<AtmospherePsiaChangedEvent>().Subscribe(OnCalibrationAtmospherePsiaChangedCallBack);
        }

        private void SubscribeToSampleIntervalSecChanged()
        {
            EventAggregator?.GetEvent<SampleIntervalSecChangedEvent>().Subscribe(OnSampleIntervalSecChangedEvent);
        }
    }
}
