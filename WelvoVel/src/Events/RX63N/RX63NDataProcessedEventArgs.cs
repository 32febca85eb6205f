using Belrador.MVVM.Events;

namespace WelvoVel.Events.RX63N
{
    /// <summary>
    /// The raw pressure count of a valid reply; the filter is the device id.
    /// </summary>
    public class RX63NDataProcessedEventArgs : GenericChangedEventArgs<int, byte>
    {
        public RX63NDataProcessedEventArgs()
        {
        }

        public RX63NDataProcessedEventArgs(int value, byte deviceId, string propertyName = null, object sender = null)
            : base(value, deviceId, propertyName, sender)
        {
        }
    }
}
