// Stand-in for the RX63N firmware of one FlowProfessor unit: the plain physical model behind its
// replies (a volume pumped down through the valve, filled through the CS1200, a stepper motor
// that turns the CS1200) and the 20-byte reply it builds for each request frame.
using System;

namespace FlowProfessorDevice
{
    public class DeviceModel
    {
        private const double STEP_SECONDS = 0.001;

        private int _Direction;
        private double _StepsRemaining;

        public double AtmospherePsia { get; set; } = 14.7;

        public byte FirmwareVersion { get; set; } = 3;

        /// <summary>
        /// CS1200 flow in cc/min per motor step away from fully closed (position 0).
        /// </summary>
        public double FlowPerStep { get; set; } = 0.00075;

        public bool IsMotorBusy
        {
            get { return _StepsRemaining > 0; }
        }

        public bool IsValveOpen { get; private set; }

        /// <summary>
        /// Motor position in steps; counter-clockwise raises it (opens the CS1200).
        /// </summary>
        public double Position { get; set; } = 4000;

        public double Pressure { get; private set; } = 14.7;

        public double PumpPsia { get; set; } = 1.0;

        /// <summary>
        /// Fraction per second of the gap to PumpPsia the pump removes while the valve is open.
        /// </summary>
        public double PumpRate { get; set; } = 1.0;

        /// <summary>
        /// Below this difference to atmosphere the CS1200 cannot hold its flow, which then falls in
        /// proportion to the difference.
        /// </summary>
        public double RegulationPsid { get; set; } = 1.5;

        public double StepsPerSecond { get; set; } = 1000;

        public double VolumeCC { get; set; } = 4.3;

        public void Reset()
        {
            Pressure = AtmospherePsia;
        }

        /// <summary>
        /// Inverse of the host scaling psia = round(980 * count / 1000 - 20) / 4096 * 15.
        /// </summary>
        public int GetCount()
        {
            double count = (Pressure * 4096 / 15 + 20) * 1000 / 980;
            return (int)Math.Max(0, Math.Min(65535, Math.Round(count)));
        }

        /// <summary>
        /// Runs the model up to now with the previous valve state, then takes the request's valve
        /// bit and command and builds the reply.
        /// </summary>
        public byte[] Answer(byte[] request, double elapsedSeconds)
        {
            Advance(elapsedSeconds);
            IsValveOpen = (request[4] & 1) != 0;
            int steps = (request[6] << 16) | (request[7] << 8) | request[8];
            int count = GetCount();
            byte[] reply = new byte[20];
            reply[0] = request[0];
            reply[1] = request[1];
            reply[3] = HandleCommand(request[2], steps);
            reply[9] = (byte)(count >> 8);
            reply[10] = (byte)count;
            reply[16] = FirmwareVersion;
            reply[19] = 13;
            return reply;
        }

        private void Advance(double seconds)
        {
            while (seconds > 0)
            {
                double dt = Math.Min(STEP_SECONDS, seconds);
                seconds -= dt;
                if (_StepsRemaining > 0)
                {
                    double moved = Math.Min(_StepsRemaining, StepsPerSecond * dt);
                    _StepsRemaining -= moved;
                    Position = Math.Max(0, Position + _Direction * moved);
                }
                double difference = Math.Max(0, AtmospherePsia - Pressure);
                double flow = Position * FlowPerStep * Math.Min(1, difference / RegulationPsid);
                double pressure = Pressure + flow * AtmospherePsia / (VolumeCC * 60) * dt;
                if (IsValveOpen)
                {
                    pressure -= (pressure - PumpPsia) * PumpRate * dt;
                }
                Pressure = pressure;
            }
        }

        /// <summary>
        /// Kill always stops the motor; while it moves every other command is ignored (code 4).
        /// </summary>
        private byte HandleCommand(byte command, int steps)
        {
            if (command == 5)
            {
                _StepsRemaining = 0;
                return 5;
            }
            if (IsMotorBusy)
            {
                return 4;
            }
            switch (command)
            {
                case 0:
                case 1:
                    return 1;
                case 2:
                    _Direction = -1;
                    _StepsRemaining = steps;
                    return 2;
                case 3:
                    _Direction = 1;
                    _StepsRemaining = steps;
                    return 3;
                default:
                    return 6;
            }
        }
    }
}
