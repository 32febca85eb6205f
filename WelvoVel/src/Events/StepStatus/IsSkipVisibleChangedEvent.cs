/*
 * Prism pub-sub message signalling whether a skip option is visible.
 */
using Prism.Events;

namespace WelvoVel.Events.StepStatus
{
    public class IsSkipVisibleChangedEvent : PubSubEvent<IsSkipVisibleChangedEventArgs>
    {
    }
}
