using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Threading;

namespace WelvoVel.Modules.Communication
{
    /// <summary>
    /// Polls one device: every CommunicationIntervalMS it writes the live write buffer, raises the
    /// write-success action, reads a reply of ReadBufferSize bytes and raises the data-received
    /// action. A timeout or a port that cannot be opened raises the bytes read so far (possibly
    /// none), so the device shows as not communicating. Created without parameters it is disabled.
    /// </summary>
    public class SerialCommunication
    {
        private readonly SerialCommunicationParameters _Parameters;
        private readonly object _Lock = new object();
        private SerialPort _Port;
        private Thread _Thread;
        private volatile bool _IsStopping;

        /// <summary>
        /// Turns the comport number into a port name; a test or a run without hardware points it
        /// at another device, e.g. a pseudo-terminal.
        /// </summary>
        public static string PortNameFormat { get; set; } = "COM{0}";

        public SerialCommunication()
        {
        }

        public SerialCommunication(SerialCommunicationParameters parameters)
        {
            _Parameters = parameters;
        }

        public bool IsStopped
        {
            get { return _Thread == null; }
        }

        public string PortName
        {
            get { return _Parameters == null ? null : string.Format(PortNameFormat, _Parameters.Comport); }
        }

        public void Start()
        {
            lock (_Lock)
            {
                if (_Parameters == null || _Thread != null)
                {
                    return;
                }
                _IsStopping = false;
                _Thread = new Thread(Poll) { IsBackground = true, Name = PortName };
                _Thread.Start();
            }
        }

        public void Stop()
        {
            Thread thread;
            lock (_Lock)
            {
                thread = _Thread;
                _IsStopping = true;
            }
            if (thread != null && thread != Thread.CurrentThread)
            {
                thread.Join();
            }
            lock (_Lock)
            {
                _Thread = null;
            }
        }

        public void Restart()
        {
            Stop();
            Start();
        }

        private void Poll()
        {
            try
            {
                while (!_IsStopping)
                {
                    var started = DateTime.Now;
                    _Parameters.RaiseDataReceivedAction?.Invoke(_Parameters.EventAggregator, WriteAndRead(), _Parameters.DeviceId);
                    var wait = _Parameters.CommunicationIntervalMS - (int)(DateTime.Now - started).TotalMilliseconds;
                    while (wait > 0 && !_IsStopping)
                    {
                        Thread.Sleep(Math.Min(wait, 50));
                        wait -= 50;
                    }
                }
            }
            finally
            {
                ClosePort();
            }
        }

        private byte[] WriteAndRead()
        {
            var received = new byte[_Parameters.ReadBufferSize];
            var count = 0;
            try
            {
                OpenPort();
                _Port.DiscardInBuffer();
                _Port.Write(_Parameters.WriteBuffer, 0, _Parameters.WriteBufferSize);
                _Parameters.RaiseSerialWriteSuccessAction?.Invoke(_Parameters.EventAggregator, _Parameters.DeviceId);
                // Read by length: the terminator 13 may also occur inside a reply.
                while (count < received.Length)
                {
                    count += _Port.Read(received, count, received.Length - count);
                }
            }
            catch (TimeoutException)
            {
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("{0}: {1}", PortName, ex.Message));
                ClosePort();
            }
            Array.Resize(ref received, count);
            return received;
        }

        private void OpenPort()
        {
            if (_Port != null && _Port.IsOpen)
            {
                return;
            }
            ClosePort();
            _Port = new SerialPort(PortName, _Parameters.BaudRate, _Parameters.Parity, _Parameters.DataBits, _Parameters.StopBits)
            {
                ReadTimeout = _Parameters.TimeOutMS,
                WriteTimeout = _Parameters.TimeOutMS
            };
            _Port.Open();
        }

        private void ClosePort()
        {
            try
            {
                _Port?.Close();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
            _Port = null;
        }
    }
}
