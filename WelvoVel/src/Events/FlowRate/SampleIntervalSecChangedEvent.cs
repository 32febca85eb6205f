/*
 * Prism pub-sub event carrying SampleIntervalSecChangedEventArgs from publishers to subscribers.
 */
using Prism.Events;

namespace WelvoVel.Events.FlowRate
{
    public class SampleIntervalSecChangedEvent : PubSubEvent<SampleIntervalSecChangedEventArgs>
    {
    }
}
