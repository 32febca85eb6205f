/*
 * Declares a Prism pub/sub event whose payload pairs an untyped object value with a byte device
 * id, and passes an optional property name and sender to the generic base args.
 */
using Prism.Events;

namespace WelvoVel.Events.RX63N
{
    public class RX63NDiagnosticChangedEvent : PubSubEvent<RX63NDiagnosticChangedEventArgs>
    {
    }

    public class RX63NDiagnosticChangedEventArgs : Belrador.MVVM.Events.GenericChangedEventArgs<object, byte>
    {
        public RX63NDiagnosticChangedEventArgs()
        {
        }

        public RX63NDiagnosticChangedEventArgs(object value, byte deviceId, string propertyName = null, object sender = null)
            : base(value, deviceId, propertyName, sender)
        {
        }
    }
}
