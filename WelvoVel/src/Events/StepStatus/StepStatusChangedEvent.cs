/*
 * Prism pub-sub message reporting a change in a step's status text.
 */
using Prism.Events;

namespace WelvoVel.Events.StepStatus
{
    public class StepStatusChangedEvent : PubSubEvent<StepStatusChangedEventArgs>
    {
    }
}
