/*
 * Prism event type for publishing ErrorChangedEventArgs with string error text.
 */
using Prism.Events;

namespace Belrador.MVVM.Modules.ApplicationStatus.Events
{
    public class ErrorChangedEvent : PubSubEvent<ErrorChangedEventArgs>
    {
    }
}
