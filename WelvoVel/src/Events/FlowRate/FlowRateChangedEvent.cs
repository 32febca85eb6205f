/*
 * Prism pub-sub message that carries a flow-rate change as FlowRateChangedEventArgs.
 */
using Prism.Events;

namespace WelvoVel.Events.FlowRate
{
    public class FlowRateChangedEvent : PubSubEvent<FlowRateChangedEventArgs>
    {
    }
}
