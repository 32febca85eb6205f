/*
 * Payload with a double value but, unlike the device-scoped arguments, no byte device id, so it
 * has no per-device filter.
 */
using Belrador.MVVM.Events;

namespace WelvoVel.Events.Pressure
{
    public class AtmospherePsiaChangedEventArgs : GenericChangedEventArgs<double>
    {
        public AtmospherePsiaChangedEventArgs()
        {
        }

        public AtmospherePsiaChangedEventArgs(double value, string propertyName = null, object sender = null)
            : base(value, propertyName, sender)
        {
        }
    }
}
