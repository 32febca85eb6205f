/*
 * Converts between the RX63NResponse enum and its one-byte code in both directions. Codes 0 to 7
 * follow the enum members in order from None to Error. Both switches must change together when a
 * response is added, or the conversions stop being inverses.
 */
using WelvoVel.Enums;

namespace WelvoVel.Extensions
{
	public static class RX63NResponseExtensions
	{
		public static byte ConvertToByte(this RX63NResponse rx63nResponse)
		{
			switch (rx63nResponse)
			{
				case RX63NResponse.None:
                    return 0;

				case RX63NResponse.Idle:
                    return 1;

				case RX63NResponse.MoveClockwiseRcvd:
                    return 2;

				case RX63NResponse.MoveCounterClockwiseRcvd:
                    return 3;

				case RX63NResponse.MotorBusyCmdIgnored:
                    return 4;

				case RX63NResponse.KillCommandRcvd:
                    return 5;

				case RX63NResponse.UnrecognizedCmd:
                    return 6;

				case RX63NResponse.Error:
                    return 7;

				// Any value outside the named members, such as an enum cast from an unlisted
				// integer, is reported as 7, the same code as Error.
				default:
                    return 7;
			}
		}

        public static RX63NResponse ConvertToRX63NResponse(this byte value)
	    {
            switch (value)
            {
				case 0:
                    return RX63NResponse.None;

				case 1:
                    return RX63NResponse.Idle;

				case 2:
                    return RX63NResponse.MoveClockwiseRcvd;

				case 3:
                    return RX63NResponse.MoveCounterClockwiseRcvd;

				case 4:
                    return RX63NResponse.MotorBusyCmdIgnored;

				case 5:
                    return RX63NResponse.KillCommandRcvd;

				case 6:
                    return RX63NResponse.UnrecognizedCmd;

				case 7:
                    return RX63NResponse.Error;

				// Bytes 8 to 255 also become Error, so they do not survive a round trip: 200
				// converts to Error and back to 7.
				default:
                    return RX63NResponse.Error;
            }
	    }
	}
}
