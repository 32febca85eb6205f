/*
 * Declares a Prism pub/sub event whose payload pairs a bool value with a byte device id, and
 * passes an optional property name and sender to the generic base args.
 */
using Prism.Events;

namespace WelvoVel.Events.Communication
{
    public class RX63NCommunicationEvent : PubSubEvent<RX63NCommunicationEventArgs>
    {
    }

    public class RX63NCommunicationEventArgs : Belrador.MVVM.Events.GenericChangedEventArgs<bool, byte>
    {
        public RX63NCommunicationEventArgs()
        {
        }

        public RX63NCommunicationEventArgs(bool value, byte deviceId, string propertyName = null, object sender = null)
            : base(value, deviceId, propertyName, sender)
        {
        }
    }
}
