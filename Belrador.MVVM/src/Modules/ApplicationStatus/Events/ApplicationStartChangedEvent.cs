/*
 * Prism event type, looked up through GetEvent, that carries ApplicationStartChangedEventArgs
 * payloads.
 */
using Prism.Events;

namespace Belrador.MVVM.Modules.ApplicationStatus.Events
{
    public class ApplicationStartChangedEvent : PubSubEvent<ApplicationStartChangedEventArgs>
    {
    }
}
