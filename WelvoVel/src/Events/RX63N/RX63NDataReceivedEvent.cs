using Belrador.MVVM.Events;
using Prism.Events;

namespace WelvoVel.Events.RX63N
{
    /// <summary>
    /// Raised with the bytes read from a device's serial port; the filter is the device id.
    /// </summary>
    public class RX63NDataReceivedEvent : PubSubEvent<RX63NDataReceivedEventArgs>
    {
    }

    public class RX63NDataReceivedEventArgs : GenericChangedEventArgs<byte[], byte>
    {
        public RX63NDataReceivedEventArgs()
        {
        }

        public RX63NDataReceivedEventArgs(byte[] value, byte deviceId, string propertyName = null, object sender = null)
            : base(value, deviceId, propertyName, sender)
        {
        }
    }
}
