/*
 * Prism pub-sub event that LeftNavBarViewModelBase publishes when a toggleable left nav bar button
 * raises a property change.
 */
using Prism.Events;

namespace BraveVel.Modules.LeftNavBar.Events
{
    public class LeftNavBarItemIsSelectedEvent : PubSubEvent<LeftNavBarItemIsSelectedEventArgs>
    {
        #region Construction and Destruction
        public LeftNavBarItemIsSelectedEvent()
        {
        }
        #endregion
    }
}
