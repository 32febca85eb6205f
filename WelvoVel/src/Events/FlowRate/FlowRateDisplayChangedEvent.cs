/*
 * Prism pub-sub message for flow-rate display changes, carrying FlowRateDisplayChangedEventArgs.
 */
using Prism.Events;

namespace WelvoVel.Events.FlowRate
{
    public class FlowRateDisplayChangedEvent : PubSubEvent<FlowRateDisplayChangedEventArgs>
    {
    }
}
