/*
 * Maps each FPDevices value to a device name string and a numeric id. FP1 to FP4 give "1" to "4"
 * and 1 to 4, and any other value falls to "0" and 0.
 */
using System;

namespace SyreTro.OptionCollections.FPDeviceCollection.Enum
{
    public static class FPDevicesExtensions
    {
        public static string GetDeviceName(this FPDevices fpDevice)
        {
            switch (fpDevice)
            {
                case FPDevices.FP1:
                    return "1";

                case FPDevices.FP2:
                    return "2";

                case FPDevices.FP3:
                    return "3";

                case FPDevices.FP4:
                    return "4";

                // The "0" fallback covers any value not listed above.
                default:
                    return "0";
            }
        }

        public static byte GetDeviceId(this FPDevices fpDevice)
        {
            switch (fpDevice)
            {
                case FPDevices.FP1:
                    return 1;

                case FPDevices.FP2:
                    return 2;

                case FPDevices.FP3:
                    return 3;

                case FPDevices.FP4:
                    return 4;

                default:
                    return 0;
            }
        }
    }
}
