/*
 * Payload whose value is a DateTimeOffset rather than a reading, paired with a byte device id and
 * an optional property name and sender.
 */
using Belrador.MVVM.Events;
using System;

namespace WelvoVel.Events.Pressure
{
    public class FPPressureUpdatedEventArgs : GenericChangedEventArgs<DateTimeOffset, byte>
    {
        public FPPressureUpdatedEventArgs()
        {
        }

        public FPPressureUpdatedEventArgs(DateTimeOffset value, byte deviceId, string propertyName = null, object sender = null)
            : base(value, deviceId, propertyName, sender)
        {
        }
    }
}
