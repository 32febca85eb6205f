/*
 * Prism pub-sub message for a change to one identified status line.
 */
using Prism.Events;

namespace WelvoVel.Events.StepStatus
{
    public class StepStatusLineChangedEvent : PubSubEvent<StepStatusLineChangedEventArgs>
    {
    }
}
