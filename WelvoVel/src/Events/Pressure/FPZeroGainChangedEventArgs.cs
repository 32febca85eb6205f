/*
 * Payload pairing an integer value with a byte device id, plus an optional property name and
 * sender for the base.
 */
using Belrador.MVVM.Events;

namespace WelvoVel.Events.Pressure
{
    public class FPZeroGainChangedEventArgs : GenericChangedEventArgs<int, byte>
    {
        public FPZeroGainChangedEventArgs()
        {
        }

        public FPZeroGainChangedEventArgs(int value, byte deviceId, string propertyName = null, object sender = null)
            : base(value, deviceId, propertyName, sender)
        {
        }
    }
}
