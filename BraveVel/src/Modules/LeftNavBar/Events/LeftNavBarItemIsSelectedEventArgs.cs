/*
 * Event payload that carries a button's selection state as a bool, plus an optional property name
 * and sender, which are passed on to the base class.
 */
using Belrador.MVVM.Events;

namespace BraveVel.Modules.LeftNavBar.Events
{
    public class LeftNavBarItemIsSelectedEventArgs : GenericChangedEventArgs<bool>
    {
        #region Construction and Destruction

        public LeftNavBarItemIsSelectedEventArgs() : base()
        {
        }

        public LeftNavBarItemIsSelectedEventArgs(bool value, string propertyName = null, object sender = null) : base(value, propertyName, sender)
        {
        }
        #endregion
    }
}
