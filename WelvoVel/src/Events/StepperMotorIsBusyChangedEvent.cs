/*
 * Prism event reporting whether a stepper motor is busy, pairing the bool state with the byte id
 * of the device it concerns.
 */
using Belrador.MVVM.Events;
using Prism.Events;

namespace WelvoVel.Events
{
    public class StepperMotorIsBusyChangedEvent : PubSubEvent<StepperMotorIsBusyChangedEventArgs>
    {
    }

    public class StepperMotorIsBusyChangedEventArgs : GenericChangedEventArgs<bool, byte>
    {
        public StepperMotorIsBusyChangedEventArgs()
        {
        }

        /// <summary>
        /// The values pass unchanged to the base arguments.
        /// </summary>
        public StepperMotorIsBusyChangedEventArgs(bool value, byte deviceId, string propertyName = null, object sender = null)
            : base(value, deviceId, propertyName, sender)
        {
        }
    }
}
