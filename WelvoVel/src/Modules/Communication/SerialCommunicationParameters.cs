/*
 * Holds the settings that SerialCommunication reads for one device. Comport fills the port name
 * through PortNameFormat, and TimeOutMS sets both the read and write timeouts. Either callback may
 * be null and is then skipped.
 */
using Prism.Events;
using System;
using System.IO.Ports;

namespace WelvoVel.Modules.Communication
{
    /// <summary>
    /// Port settings, poll interval and the callbacks of one device's serial link.
    /// </summary>
    public class SerialCommunicationParameters
    {
        public int BaudRate { get; set; }

        /// <summary>
        /// Measured from the start of one poll to the start of the next. For example, 500 with a
        /// 120 ms poll leaves 380 ms of sleep.
        /// </summary>
        public int CommunicationIntervalMS { get; set; }

        public byte Comport { get; set; }

        public int DataBits { get; set; }

        public byte DeviceId { get; set; }

        public EventAggregator EventAggregator { get; set; }

        public Parity Parity { get; set; }

        public Action<EventAggregator, byte[], byte> RaiseDataReceivedAction { get; set; }

        public Action<EventAggregator, byte> RaiseSerialWriteSuccessAction { get; set; }

        /// <summary>
        /// Sets the reply length, and the read waits for exactly this many bytes.
        /// </summary>
        public int ReadBufferSize { get; set; }

        public StopBits StopBits { get; set; }

        public int TimeOutMS { get; set; }

        public byte[] WriteBuffer { get; set; }

        /// <summary>
        /// Sets how many bytes of WriteBuffer are sent each poll.
        /// </summary>
        public int WriteBufferSize { get; set; }
    }
}
