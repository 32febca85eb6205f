using Belrador.MVVM.Events;

namespace WelvoVel.Events.FlowRate
{
    /// <summary>
    /// Indicates when the new target flow rate, sample interval or cartridge flow rate
    /// have all been set and can be used to calculate a flow rate.
    /// </summary>
    public class CanFlowRateCalculateChangedEventArgs : GenericChangedEventArgs<bool, byte>
    {
        public CanFlowRateCalculateChangedEventArgs()
        {
        }

        /// <summary>
        /// True means all inputs are set; deviceId is the filter subscribers compare against their
        /// own id.
        /// </summary>
        public CanFlowRateCalculateChangedEventArgs(bool value, byte deviceId, string propertyName = null, object sender = null)
            : base(value, deviceId, propertyName, sender)
        {
        }
    }
}
