/*
 * Prism pub-sub message announcing a pressure change with an FPPressureChangedEventArgs payload.
 */
using Prism.Events;

namespace WelvoVel.Events.Pressure
{
    public class FPPressureChangedEvent : PubSubEvent<FPPressureChangedEventArgs>
    {
    }
}
