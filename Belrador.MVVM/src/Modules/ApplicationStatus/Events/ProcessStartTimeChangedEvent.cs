/*
 * Prism event type that ProcessStartTimeViewModel subscribes to in order to receive process start
 * times.
 */
using Belrador.MVVM.Events;
using Prism.Events;

namespace Belrador.MVVM.Modules.ApplicationStatus.Events
{
    public class ProcessStartTimeChangedEvent : PubSubEvent<ProcessStartTimeChangedEventArgs>
    {
    }
}
