/*
 * Prism event carrying a new target flow rate as a string, together with the byte id of the device
 * it belongs to.
 */
using Belrador.MVVM.Events;
using Prism.Events;

namespace WelvoVel.Events.FlowRate
{
    public class TargetFlowRateChangedEvent : PubSubEvent<TargetFlowRateChangedEventArgs>
    {
    }


    public class TargetFlowRateChangedEventArgs : GenericChangedEventArgs<string, byte>
    {
        public TargetFlowRateChangedEventArgs()
        {
        }

        /// <summary>
        /// Both values reach the two-value base arguments unchanged.
        /// </summary>
        public TargetFlowRateChangedEventArgs(string value, byte deviceId, string propertyName = null, object sender = null)
            : base(value, deviceId, propertyName, sender)
        {
        }
    }
}
