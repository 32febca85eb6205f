/*
 * Gates flow-rate calculation for one device. Readings passed to AddCurrentPressureReading reach a
 * FlowRateCalculator built with the starting volume and sea-level psia, but only while the last
 * can-calculate event for this device enabled it. Every such event, enabling or disabling, also
 * resets the calculator so the next reading starts a fresh baseline. A busy flag drops readings
 * that arrive while one is still being handled, and calculator exceptions are written to Trace
 * instead of propagating.
 */
using Belrador.MVVM.ViewModels.Base;
using WelvoVel.Events.FlowRate;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using WelvoVel.Constants;

namespace WelvoVel.Modules.FlowRate.Models
{
    public class FlowRateCalculationControl : SubViewModelBase<CanFlowRateCalculateChangedEvent, CanFlowRateCalculateChangedEventArgs>
    {
        private bool _CanCalculateFlowRate;
        private readonly byte _DeviceId;
        private FlowRateCalculator _FlowRateCalculator;
        private bool _IsWorking;

        public FlowRateCalculationControl(EventAggregator eventAggregator, byte deviceId, double startingVolumeML) : base(eventAggregator, false)
        {
            _DeviceId = deviceId;
            Initialize(startingVolumeML);
            SubscribeToEventAggregator(ThreadOption.BackgroundThread);
        }

        public void AddCurrentPressureReading(KeyValuePair<DateTimeOffset, double> psiaByTime)
        {
            UpdateFlowRate(psiaByTime);
        }

        protected override void OnChangeCallBack(CanFlowRateCalculateChangedEventArgs e)
        {
            // Events carry a device id in Filter, and events for other devices are ignored.
            if (e.Filter != _DeviceId)
            {
                return;
            }

            if (e.Value)
            {
                StartFlowRateCalculation();
            }
            else
            {
                StopFlowRateCalculation();
            }
            // Clearing the calculator's previous reading means the first reading after the switch
            // becomes the new baseline, not one from before it.
            _FlowRateCalculator.Reset();
        }

        private void Initialize(double startingVolumeML)
        {
            _FlowRateCalculator = new FlowRateCalculator(EventAggregator, _DeviceId, startingVolumeML, FlowProfessorPressureConstants.SEA_LEVEL_PSIA);
        }

        private void StartFlowRateCalculation()
        {
            _CanCalculateFlowRate = true;
        }

        private void StopFlowRateCalculation()
        {
            _CanCalculateFlowRate = false;
        }

        private void UpdateFlowRate(KeyValuePair<DateTimeOffset, double> psiaByTime)
        {
            // Drops the reading rather than queuing it while a previous call is still inside.
            if (_IsWorking)
            {
                return;
            }
            _IsWorking = true;
            try
            {
                if (_CanCalculateFlowRate)
                {
                    _FlowRateCalculator.CalculateFlowRate(psiaByTime);
                }

            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                Trace.WriteLine(ex.StackTrace);
            }
            // Placed after the catch so the flag is cleared even when the calculator throws.
            _IsWorking = false;
        }
    }
}
