using Prism.Events;

namespace WelvoVel.Modules.RX63N
{
    /// <summary>
    /// Settings shared by RX63N devices: id used as the event filter, poll interval, serial port
    /// number, event bus and auto-connect flag.
    /// </summary>
    public abstract class RX63NParameters
    {
        /// <summary>
        /// Gets the device identifier.
        /// </summary>
        /// <value>The device identifier.</value>
        public byte DeviceId { get; set; }

        /// <summary>
        /// Gets the communication interval MS.
        /// </summary>
        /// <value>The communication interval MS.</value>
        public int CommunicationIntervalMS { get; set; }

        /// <summary>
        /// Serial port number; 0 leaves the device unsubscribed from port and data events.
        /// </summary>
        public byte Comport { get; set; }

        public EventAggregator EventAggregator { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is auto connect enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is auto connect enabled; otherwise, <c>false</c>.</value>
        public bool IsAutoConnectEnabled { get; set; }
    }
}
