/*
 * Payload for StepErrorChangedEvent, carrying the error as a string with a byte device id.
 */
using Belrador.MVVM.Events;
using System;

namespace WelvoVel.Events.StepStatus
{
    public class StepErrorChangedEventArgs : GenericChangedEventArgs<string, byte>
    {
        #region Constructors

        public StepErrorChangedEventArgs()
        {
        }

        /// <summary>
        /// The optional propertyName and sender default to null and go to the base along with the
        /// value.
        /// </summary>
        public StepErrorChangedEventArgs(string value, byte deviceId, string propertyName = null, Object sender = null)
            : base(value, deviceId, propertyName, sender)
        {
        }

        #endregion Constructors

    }
}
