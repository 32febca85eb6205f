/*
 * Wraps a flow-professor device as an instrument. When built from full parameters, it creates a
 * flow-rate calculation control sized by a fixed manifold volume, subscribes to pressure-updated
 * events and starts communication. Pressure events for other device ids are dropped. A matching
 * event adds a reading, keyed by the event's Value, paired with FPPressure.PressureAverage. The
 * disabled constructor never runs Initialize, so _FlowRateCalculationControl stays null and no
 * callback is registered.
 */
using System;
using System.Collections.Generic;
using SyreTro.OptionCollections.FPDeviceCollection.Enum;
using WelvoVel.Enums;
using WelvoVel.Events.Pressure;
using WelvoVel.Extensions;
using WelvoVel.Instrument;
using WelvoVel.Modules.FlowRate.Models;

namespace SyreTro.Infrastructure.Models.Instruments
{
    internal sealed class Instrument : FlowProfessorBase
    {
        internal Instrument(InstrumentParameters parameters) : base(parameters)
        {
            FPDevice = parameters.FPDevice;
            Initialize();
        }

        /// <summary>
        /// Disabled form: only FPDevice and its device id are set, so no flow-rate control exists
        /// and no pressure events are handled.
        /// </summary>
        internal Instrument(FPDevices fpDevice) : base(new FlowProfessorParameters { DeviceId = fpDevice.GetDeviceId() })
        {
            FPDevice = fpDevice;
        }

        internal FPDevices FPDevice { get; private set; }

        private void Initialize()
        {
            var volumeML = ManifoldVolume.FPWithCS1200E.GetVolumeML();
            // The control must exist before subscribing, because the callback dereferences it.
            _FlowRateCalculationControl = new FlowRateCalculationControl(EventAggregator, DeviceId, volumeML);
            SubscribeToPressureUpdated();
            StartCommunication();
        }

        private void OnPressureUpdatedCallBack(FPPressureUpdatedEventArgs e)
        {
            if (e.Filter != DeviceId)
            {
                return;
            }
            _FlowRateCalculationControl.AddCurrentPressureReading(new KeyValuePair<DateTimeOffset, double>(e.Value, FPPressure.PressureAverage));
        }

        private void SubscribeToPressureUpdated()
        {
            // With no EventAggregator nothing is subscribed, and pressure readings never reach the
            // control.
            EventAggregator?.GetEvent<FPPressureUpdatedEvent>().Subscribe(OnPressureUpdatedCallBack);
        }

        private FlowRateCalculationControl _FlowRateCalculationControl;
    }
}
