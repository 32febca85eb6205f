/*
 * Prism event type for publishing StatusChangedEventArgs status text.
 */
using Prism.Events;

namespace Belrador.MVVM.Modules.ApplicationStatus.Events
{
    public class StatusChangedEvent : PubSubEvent<StatusChangedEventArgs>
    {
    }
}
