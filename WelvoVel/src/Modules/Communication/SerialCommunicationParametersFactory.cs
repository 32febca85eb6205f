/*
 * Turns RX63N parameters into serial port settings. Only the comport, communication interval,
 * device id and event aggregator come from the input. The line format is fixed at 115200 baud, 8
 * data bits, no parity and one stop bit, with a 1000 ms timeout and 20-byte buffers.
 */
using System.IO.Ports;
using WelvoVel.Events.Communication;
using WelvoVel.Events.RX63N;
using WelvoVel.Modules.RX63N;
using Prism.Events;

namespace WelvoVel.Modules.Communication
{
    public static class SerialCommunicationParametersFactory
    {
        public static SerialCommunicationParameters Create(RX63NParameters parameters, byte[] writeBuffer)
        {
            return new SerialCommunicationParameters
            {
                BaudRate = 115200,
                CommunicationIntervalMS = parameters.CommunicationIntervalMS,
                Comport = parameters.Comport,
                DataBits = 8,
                DeviceId = parameters.DeviceId,
                EventAggregator = parameters.EventAggregator,
                Parity = Parity.None,
                RaiseDataReceivedAction = (eventAggregator, received, deviceId) =>
                {
                    // The aggregator and device id arrive as arguments, so the delegate captures
                    // nothing from parameters; with a null aggregator the ?. skips publishing and
                    // no event is raised.
                    eventAggregator?.GetEvent<RX63NDataReceivedEvent>().Publish(new RX63NDataReceivedEventArgs(received, deviceId));
                },
                RaiseSerialWriteSuccessAction = (eventAggregator, deviceId) =>
                {
                    // Same pattern as the receive callback: a null aggregator means the
                    // write-success event is never published.
                    eventAggregator?.GetEvent<SerialWriteSuccessEvent>().Publish(new SerialWriteSuccessEventArgs(deviceId));
                },
                ReadBufferSize = 20,
                StopBits = StopBits.One,
                TimeOutMS = 1000,
                WriteBuffer = writeBuffer,
                WriteBufferSize = 20
            };
        }
    }
}
