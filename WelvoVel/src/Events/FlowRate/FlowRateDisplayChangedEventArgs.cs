/*
 * Payload whose string value is the flow-rate text; FlowRateViewModel compares its Filter with its
 * own device id before showing it.
 */
using Belrador.MVVM.Events;

namespace WelvoVel.Events.FlowRate
{
    public class FlowRateDisplayChangedEventArgs : GenericChangedEventArgs<string, byte>
    {
        public FlowRateDisplayChangedEventArgs()
        {
        }

        public FlowRateDisplayChangedEventArgs(string value, byte deviceId, string propertyName = null, object sender = null)
            : base(value, deviceId, propertyName, sender)
        {
        }
    }
}
