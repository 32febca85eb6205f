// Stand-in for the RX63N firmware of one FlowProfessor unit: opens the device end of a serial line
// (a socat pty) and answers every 20-byte request frame with a 20-byte reply from DeviceModel.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Ports;

namespace FlowProfessorDevice
{
    public static class Program
    {
        private const int FRAME_LENGTH = 20;

        private const string USAGE = "usage: FlowProfessorDevice <pty path> [--volume cc] [--flow-per-step cc/min]"
            + " [--position steps] [--atm psia] [--pump-psia psia] [--pump-rate 1/s]"
            + " [--steps-per-second n] [--regulation-psid psid] [--firmware n]";

        public static int Main(string[] args)
        {
            DeviceModel model = new DeviceModel();
            if (args.Length == 0 || args[0].StartsWith("-") || !TryApplyOptions(model, args))
            {
                Console.Error.WriteLine(USAGE);
                return 2;
            }
            model.Reset();

            using (SerialPort port = new SerialPort(args[0], 115200, Parity.None, 8, StopBits.One))
            {
                port.Open();
                Console.WriteLine("ready {0}", args[0]);
                try
                {
                    Serve(port, model);
                }
                catch (Exception e) when (e is IOException || e is ObjectDisposedException)
                {
                    Console.WriteLine("line closed: {0}", e.Message);
                }
            }
            return 0;
        }

        /// <summary>
        /// Frames are read by length, since 13 can occur inside one. A frame whose byte 19 is not
        /// 13 is out of step: bytes are dropped until one fits; a part frame whose last byte came
        /// more than 100 ms before the next is dropped as broken.
        /// </summary>
        private static void Serve(SerialPort port, DeviceModel model)
        {
            List<byte> pending = new List<byte>();
            byte[] chunk = new byte[256];
            Stopwatch clock = Stopwatch.StartNew();
            double lastSeconds = 0;
            double lastByteSeconds = 0;
            byte lastCommand = 0;
            bool wasValveOpen = false;
            while (true)
            {
                int read = port.Read(chunk, 0, chunk.Length);
                double now = clock.Elapsed.TotalSeconds;
                if (now - lastByteSeconds > 0.1)
                {
                    pending.Clear();
                }
                lastByteSeconds = now;
                for (int i = 0; i < read; i++)
                {
                    pending.Add(chunk[i]);
                }
                while (pending.Count >= FRAME_LENGTH)
                {
                    if (pending[FRAME_LENGTH - 1] != 13)
                    {
                        pending.RemoveAt(0);
                        continue;
                    }
                    byte[] request = pending.GetRange(0, FRAME_LENGTH).ToArray();
                    pending.RemoveRange(0, FRAME_LENGTH);
                    double seconds = clock.Elapsed.TotalSeconds;
                    byte[] reply = model.Answer(request, seconds - lastSeconds);
                    lastSeconds = seconds;
                    port.Write(reply, 0, FRAME_LENGTH);
                    if (request[2] != lastCommand || model.IsValveOpen != wasValveOpen)
                    {
                        Console.WriteLine("{0:F1}s command {1} valve {2} reply {3} position {4:F0} psia {5:F2}",
                            seconds, request[2], model.IsValveOpen ? "open" : "closed", reply[3], model.Position, model.Pressure);
                        lastCommand = request[2];
                        wasValveOpen = model.IsValveOpen;
                    }
                }
            }
        }

        private static bool TryApplyOptions(DeviceModel model, string[] args)
        {
            for (int i = 1; i < args.Length; i += 2)
            {
                double value;
                if (i + 1 >= args.Length || !double.TryParse(args[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                {
                    return false;
                }
                switch (args[i])
                {
                    case "--volume": model.VolumeCC = value; break;
                    case "--flow-per-step": model.FlowPerStep = value; break;
                    case "--position": model.Position = value; break;
                    case "--atm": model.AtmospherePsia = value; break;
                    case "--pump-psia": model.PumpPsia = value; break;
                    case "--pump-rate": model.PumpRate = value; break;
                    case "--steps-per-second": model.StepsPerSecond = value; break;
                    case "--regulation-psid": model.RegulationPsid = value; break;
                    case "--firmware": model.FirmwareVersion = (byte)value; break;
                    default: return false;
                }
            }
            return true;
        }
    }
}
