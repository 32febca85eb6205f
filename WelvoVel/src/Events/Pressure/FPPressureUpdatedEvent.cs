/*
 * Prism pub-sub event carrying FPPressureUpdatedEventArgs from publishers to subscribers.
 */
using Prism.Events;

namespace WelvoVel.Events.Pressure
{
    public class FPPressureUpdatedEvent : PubSubEvent<FPPressureUpdatedEventArgs>
    {
    }
}
