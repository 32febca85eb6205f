/*
 * Prism event type through which ElapsedChangedEventArgs with TimeSpan values are published.
 */
using Prism.Events;

namespace Belrador.MVVM.Modules.ApplicationStatus.Events
{
    public class ElapsedChangedEvent : PubSubEvent<ElapsedChangedEventArgs>
    {
    }
}
