/*
 * Prism pub-sub event carrying FPZeroGainChangedEventArgs from publishers to subscribers.
 */
using Prism.Events;

namespace WelvoVel.Events.Pressure
{
    public class FPZeroGainChangedEvent : PubSubEvent<FPZeroGainChangedEventArgs>
    {
    }
}
