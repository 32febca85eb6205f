/*
 * Payload for IsSkipVisibleChangedEvent: a bool visibility flag plus a byte device id.
 */
using Belrador.MVVM.Events;

namespace WelvoVel.Events.StepStatus
{
    public class IsSkipVisibleChangedEventArgs : GenericChangedEventArgs<bool, byte>
    {
        #region Constructors

        public IsSkipVisibleChangedEventArgs()
        {
        }

        /// <summary>
        /// The propertyName and sender arguments default to null, and all four arguments pass
        /// straight to the base.
        /// </summary>
        public IsSkipVisibleChangedEventArgs(bool value, byte deviceId, string propertyName = null, object sender = null) : base(value, deviceId, propertyName, sender)
        {
        }

        #endregion Constructors
    }
}
