/*
 * Payload pairing a double sample-interval value with a byte device id, plus an optional property
 * name and sender for the base.
 */
using Belrador.MVVM.Events;

namespace WelvoVel.Events.FlowRate
{
    public class SampleIntervalSecChangedEventArgs : GenericChangedEventArgs<double, byte>
    {
        public SampleIntervalSecChangedEventArgs()
        {
        }

        public SampleIntervalSecChangedEventArgs(double value, byte deviceId, string propertyName = null, object sender = null)
            : base(value, deviceId, propertyName, sender)
        {
        }
    }
}
