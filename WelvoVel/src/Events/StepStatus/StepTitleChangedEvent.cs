/*
 * Prism pub-sub message reporting a change to a step's title text.
 */
using Prism.Events;

namespace WelvoVel.Events.StepStatus
{
    public class StepTitleChangedEvent : PubSubEvent<StepTitleChangedEventArgs>
    {
    }
}
