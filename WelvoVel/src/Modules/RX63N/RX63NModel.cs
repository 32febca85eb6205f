/*
 * Stands as one board's facade. It forwards commands and state reads to RX63NData and forwards
 * communication control to the serial link. The parameterized constructor builds the link from the
 * parameters and the data's Output. No polling starts until StartCommunication is called. The link
 * is chosen once in the constructor and never replaced.
 */
using Belrador.MVVM.Models;
using WelvoVel.Modules.Communication;

namespace WelvoVel.Modules.RX63N
{
    /// <summary>
    /// One RX63N board: the command frame and replies (RX63NData) and the serial link that polls
    /// the board with that frame. Comport 0 gives a disabled link that never opens a port.
    /// </summary>
    public class RX63NModel : IRX63N, IRefreshable
    {
        private readonly RX63NData _Data;
        private readonly SerialCommunication _SerialCommunication;

        /// <summary>
        /// With no parameters there is no event aggregator, and CommunicationIntervalMS and Comport
        /// stay 0.
        /// </summary>
        public RX63NModel()
        {
            _Data = new RX63NData();
            _SerialCommunication = SerialCommunicationFactory.CreateDisabled();
        }

        public RX63NModel(RX63NParameters parameters)
        {
            CommunicationIntervalMS = parameters.CommunicationIntervalMS;
            Comport = parameters.Comport;
            // The data must exist before the link, because its Output is passed to the factory
            // below.
            _Data = new RX63NData(parameters.EventAggregator, parameters.DeviceId);
            _SerialCommunication = parameters.Comport == 0
                ? SerialCommunicationFactory.CreateDisabled()
                : SerialCommunicationFactory.Create(parameters, _Data.Output);
        }

        public int CommunicationIntervalMS { get; private set; }

        public byte Comport { get; private set; }

        public byte DeviceId
        {
            get { return _Data.DeviceID; }
        }

        /// <summary>
        /// Gives the device id in decimal; for example, id 7 becomes "7".
        /// </summary>
        public string DeviceName
        {
            get { return DeviceId.ToString(); }
        }

        public byte FirmwareVersion
        {
            get { return _Data.FirmwareVersion; }
        }

        public bool IsCommunicating
        {
            get { return _Data.IsCommunicating; }
        }

        public bool IsCommunicationStopped
        {
            get { return _SerialCommunication.IsStopped; }
        }

        public bool IsMotorBusy
        {
            get { return _Data.IsMotorBusy; }
        }

        public void CloseValve()
        {
            _Data.CloseValve();
        }

        public void KillMotor()
        {
            _Data.KillMotor();
        }

        public void MoveMotorClockwise(int steps)
        {
            _Data.MoveMotorClockwise(steps);
        }

        public void MoveMotorCounterClockwise(int steps)
        {
            _Data.MoveMotorCounterClockwise(steps);
        }

        public void OpenValve()
        {
            _Data.OpenValve();
        }

        public void Refresh()
        {
            _Data.Refresh();
        }

        /// <summary>
        /// Stop waits for the polling thread to end, which closes its port, before Start begins a
        /// new thread.
        /// </summary>
        public void RestartCommunication()
        {
            _SerialCommunication.Restart();
        }

        public void StartCommunication()
        {
            _SerialCommunication.Start();
        }

        /// <summary>
        /// Blocks until the polling thread finishes its current write and read. A wait between
        /// polls is cut short within 50 ms.
        /// </summary>
        public void StopCommunication()
        {
            _SerialCommunication.Stop();
        }
    }
}
