/*
 * Payload for the top navigation selection event, pairing a bool value with the TopNavButton it
 * applies to; every argument is passed straight to the generic base.
 */
using BraveVel.Modules.TopNavBar.Enums;
using Belrador.MVVM.Events;

namespace BraveVel.Modules.TopNavBar.Events
{
    public class TopNavBarItemIsSelectedEventArgs : GenericChangedEventArgs<bool, TopNavButton>
    {
        #region Constructors

        public TopNavBarItemIsSelectedEventArgs() : base()
        {
        }

        /// <summary>
        /// propertyName and sender are optional and default to null.
        /// </summary>
        public TopNavBarItemIsSelectedEventArgs(bool value, TopNavButton filter, string propertyName = null, object sender = null) : base(value, filter, propertyName, sender)
        {
        }

        #endregion Constructors
    }
}
