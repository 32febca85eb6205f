/*
 * Prism pub-sub event carrying CanFlowRateCalculateChangedEventArgs from publishers to
 * subscribers.
 */
using Prism.Events;

namespace WelvoVel.Events.FlowRate
{
    public class CanFlowRateCalculateChangedEvent : PubSubEvent<CanFlowRateCalculateChangedEventArgs>
    {
    }
}
