/*
 * Event payload for a successful serial write, carrying the device id as the generic byte value of
 * its base class.
 */
using Belrador.MVVM.Events;

namespace WelvoVel.Events.Communication
{
    public class SerialWriteSuccessEventArgs : GenericChangedEventArgs<byte>
    {
        public SerialWriteSuccessEventArgs()
        {
        }

        /// <summary>
        /// The device id becomes the base value; the property name and sender default to null.
        /// </summary>
        public SerialWriteSuccessEventArgs(byte deviceId, string propertyName = null, object sender = null) : base(deviceId, propertyName, sender)
        {
        }
    }
}
