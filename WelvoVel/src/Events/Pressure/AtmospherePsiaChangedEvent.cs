/*
 * Prism pub-sub event carrying AtmospherePsiaChangedEventArgs from publishers to subscribers.
 */
using Prism.Events;

namespace WelvoVel.Events.Pressure
{
    public class AtmospherePsiaChangedEvent : PubSubEvent<AtmospherePsiaChangedEventArgs>
    {
    }
}
