/*
 * Prism pub-sub event carrying FlowProfessorVolumeChangedEventArgs from publishers to subscribers.
 */
using Prism.Events;

namespace WelvoVel.Events.FlowRate
{
    public class FlowProfessorVolumeChangedEvent : PubSubEvent<FlowProfessorVolumeChangedEventArgs>
    {
    }
}
