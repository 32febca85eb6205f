/*
 * Names the four FP slots; None is zero, so it is the default.
 */
using System;

namespace SyreTro.OptionCollections.FPDeviceCollection.Enum
{
    public enum FPDevices
    {
        None,
        FP1,
        FP2,
        FP3,
        FP4
    }

}
