/*
 * Prism pub-sub message reporting a change to a step's error text.
 */
using Prism.Events;

namespace WelvoVel.Events.StepStatus
{
    public class StepErrorChangedEvent : PubSubEvent<StepErrorChangedEventArgs>
    {
    }
}
