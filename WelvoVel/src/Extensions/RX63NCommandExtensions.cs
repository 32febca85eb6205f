/*
 * Converts RX63N commands to and from the byte codes used with the device. Code 4 has no command.
 * Any byte not in the table, including 4, becomes Error, and any unlisted command becomes 6, so
 * unknown values on either side end up as Error.
 */
using WelvoVel.Enums;

namespace WelvoVel.Extensions
{
    public static class RX63NCommandExtensions
    {
        /// <summary>
        /// For example, KillMotor becomes 5, and an enum value with no case also becomes 6, the
        /// same code as Error.
        /// </summary>
        public static byte ConvertToByte(this RX63NCommand rx63nCommand)
        {
            switch (rx63nCommand)
            {
                case RX63NCommand.None:
                    return 0;
                case RX63NCommand.NoAction:
                    return 1;
                case RX63NCommand.MoveClockwise:
                    return 2;
                case RX63NCommand.MoveCounterClockwise:
                    return 3;
                case RX63NCommand.KillMotor:
                    return 5;
                case RX63NCommand.Error:
                    return 6;
                default:
                    return 6;
            }
        }

        /// <summary>
        /// For example, 3 becomes MoveCounterClockwise, while 4 or 255 fall to the default and
        /// become Error.
        /// </summary>
        public static RX63NCommand ConvertToRX63NCommand(this byte value)
        {
            switch (value)
            {
                case 0:
                    return RX63NCommand.None;
                case 1:
                    return RX63NCommand.NoAction;
                case 2:
                    return RX63NCommand.MoveClockwise;
                case 3:
                    return RX63NCommand.MoveCounterClockwise;
                case 5:
                    return RX63NCommand.KillMotor;
                case 6:
                    return RX63NCommand.Error;
                default:
                    return RX63NCommand.Error;
            }
        }
    }
}
