/*
 * Payload for FPPressureChangedEvent; the value is typed Object, so subscribers must cast it.
 */
using Belrador.MVVM.Events;
using System;

namespace WelvoVel.Events.Pressure
{
    public class FPPressureChangedEventArgs : GenericChangedEventArgs<Object, byte>
    {
        #region Constructors

        public FPPressureChangedEventArgs()
        {
        }

        /// <summary>
        /// Unlike the flow-rate args, propertyName here has no default and must be passed.
        /// </summary>
        public FPPressureChangedEventArgs(Object value, byte deviceId, string propertyName, Object sender = null)
            : base(value, deviceId, propertyName, sender)
        {
        }

        #endregion Constructors
    }
}
