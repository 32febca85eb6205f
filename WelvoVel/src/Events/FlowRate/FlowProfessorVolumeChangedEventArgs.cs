/*
 * Payload for FlowProfessorVolumeChangedEvent: a double value and a byte device id, passed with an
 * optional property name and sender to the generic base.
 */
using Belrador.MVVM.Events;

namespace WelvoVel.Events.FlowRate
{
    public class FlowProfessorVolumeChangedEventArgs : GenericChangedEventArgs<double, byte>
    {
        public FlowProfessorVolumeChangedEventArgs()
        {
        }

        public FlowProfessorVolumeChangedEventArgs(double value, byte deviceId, string propertyName = null, object sender = null)
            : base(value, deviceId, propertyName, sender)
        {
        }
    }
}
