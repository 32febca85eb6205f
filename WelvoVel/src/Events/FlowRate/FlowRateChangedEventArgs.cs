/*
 * Payload for FlowRateChangedEvent: a double flow-rate value tagged with a byte device id.
 */
using Belrador.MVVM.Events;
using System;

namespace WelvoVel.Events.FlowRate
{
    public class FlowRateChangedEventArgs : GenericChangedEventArgs<double, byte>
    {
        #region Constructors

        public FlowRateChangedEventArgs()
        {
        }

        /// <summary>
        /// The propertyName and sender arguments default to null, and all four arguments go to the
        /// generic base unchanged.
        /// </summary>
        public FlowRateChangedEventArgs(double value, byte deviceId, string propertyName = null, Object sender = null)
            : base(value, deviceId, propertyName, sender)
        {
        }

        #endregion Constructors

    }
}
