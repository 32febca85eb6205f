/*
 * Prism pub/sub event that RX63NData publishes with the pressure value from each accepted frame.
 */
using Prism.Events;

namespace WelvoVel.Events.RX63N
{
    public class RX63NDataProcessedEvent : PubSubEvent<RX63NDataProcessedEventArgs>
    {
        public RX63NDataProcessedEvent()
        {
        }
    }
}
