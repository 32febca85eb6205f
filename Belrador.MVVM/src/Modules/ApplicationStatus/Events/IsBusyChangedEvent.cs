/*
 * Prism event type for publishing IsBusyChangedEventArgs busy-state changes.
 */
using Prism.Events;

namespace Belrador.MVVM.Modules.ApplicationStatus.Events
{
    public class IsBusyChangedEvent : PubSubEvent<IsBusyChangedEventArgs>
    {
    }
}
