/*
 * Payload for StepTitleChangedEvent, carrying the title as a string with a byte device id.
 */
using Belrador.MVVM.Events;
using System;

namespace WelvoVel.Events.StepStatus
{
    public class StepTitleChangedEventArgs : GenericChangedEventArgs<string, byte>
    {
        #region Constructors

        public StepTitleChangedEventArgs()
        {
        }

        /// <summary>
        /// The optional propertyName and sender default to null and go to the base along with the
        /// value.
        /// </summary>
        public StepTitleChangedEventArgs(string value, byte deviceId, string propertyName = null, Object sender = null)
            : base(value, deviceId, propertyName, sender)
        {
        }

        #endregion Constructors

    }
}
