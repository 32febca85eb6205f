/*
 * Prism pub/sub event that carries TopNavBarItemIsSelectedEventArgs to subscribers through the
 * event aggregator.
 */
using Belrador.MVVM.Events;
using Prism.Events;

namespace BraveVel.Modules.TopNavBar.Events
{
    public class TopNavBarItemIsSelectedEvent : PubSubEvent<TopNavBarItemIsSelectedEventArgs>
    {
    }
}
