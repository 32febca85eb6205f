/*
 * Maps each VolumeTypes value to a label and to volumes in millilitres. There are two tables. The
 * masked one returns the figure that matches each label, and the true one returns different
 * figures for some sizes. GetMaskedVolumeML and GetTrueVolumeML both go through GetMilliliters,
 * which picks the table.
 */
using BraveVel.Enums;

namespace BraveVel.Extensions
{
    public static class VolumeTypesExtensions
    {
        public static string GetDisplayName(this VolumeTypes volume)
        {
            switch (volume)
            {
                case VolumeTypes.Canister450mL:
                    return "450 mL";
                case VolumeTypes.Canister600mL:
                    return "600 mL";
                case VolumeTypes.Canister1L:
                    return "1 Liter";
                case VolumeTypes.Canister1_4L:
                    return "1.4 Liter";
                case VolumeTypes.Canister2_7L:
                    return "2.7 Liter";
                case VolumeTypes.Canister3_2L:
                    return "3.2 Liter";
                case VolumeTypes.Canister6L:
                    return "6 Liter";
                case VolumeTypes.Canister15L:
                    return "15 Liter";
                case VolumeTypes.Custom:
                    return "Custom";
                // Any value not listed, including one cast from an undefined number, gives
                // "Error".
                default:
                    return "Error";
            }
        }
        /// <summary>
        /// Custom falls to the default case of both volume tables, so it gets 0.0 from each.
        /// </summary>
        public static bool IsCustom(this VolumeTypes volume)
        {
            if (volume == VolumeTypes.Custom)
            {
                return true;
            }

            return false;
        }

        public static double GetMaskedVolumeML(this VolumeTypes volume)
        {
            // The masked table has no 3.2 L variant, so the flag is always false here.
            return GetMilliliters(volume, isMasked: true, useActual3200Volume: false);
        }

        public static double GetTrueVolumeML(this VolumeTypes volume, bool useActual3200Volume = false)
        {
            return GetMilliliters(volume, isMasked: false, useActual3200Volume: useActual3200Volume);
        }

        /// <summary>
        /// Here every listed value matches its display label: Canister1_4L gives 1400 and
        /// Canister3_2L gives 3200.
        /// </summary>
        private static double GetMaskedVolumeMLInternal(this VolumeTypes volume)
        {
            switch (volume)
            {
                case VolumeTypes.Canister450mL:
                    return 450.0;
                case VolumeTypes.Canister600mL:
                    return 600.0;
                case VolumeTypes.Canister1L:
                    return 1000.0;
                case VolumeTypes.Canister1_4L:
                    return 1400.0;
                case VolumeTypes.Canister2_7L:
                    return 2700.0;
                case VolumeTypes.Canister3_2L:
                    return 3200.0;
                case VolumeTypes.Canister6L:
                    return 6000.0;
                case VolumeTypes.Canister15L:
                    return 15000.0;
                default:
                    return 0.0;
            }
        }

        private static double GetMilliliters(this VolumeTypes volume, bool isMasked, bool useActual3200Volume)
        {
            // Example: Canister1_4L gives 1400 when masked and 1290 otherwise.
            if (isMasked)
            {
                return GetMaskedVolumeMLInternal(volume);
            }

            return GetTrueVolumeMLInternal(volume, useActual3200Volume: useActual3200Volume);
        }

        private static double GetTrueVolumeMLInternal(this VolumeTypes volume, bool useActual3200Volume = false)
        {
            switch (volume)
            {
                case VolumeTypes.Canister450mL:
                    return 450.0;
                case VolumeTypes.Canister600mL:
                    return 600.0;
                case VolumeTypes.Canister1L:
                    return 1000.0;
                case VolumeTypes.Canister1_4L:
                    // This differs from the masked table, which gives 1400 for this size.
                    return 1290.0;
                case VolumeTypes.Canister2_7L:
                    return 2700.0;
                case VolumeTypes.Canister3_2L:
                    // Example: Canister3_2L gives 2890 with the flag set and 3000 without it,
                    // while the masked table gives 3200.
                    if (useActual3200Volume)
                    {
                        return 2890.0;
                    }
                    return 3000.0;
                case VolumeTypes.Canister6L:
                    return 6000.0;
                case VolumeTypes.Canister15L:
                    return 15000.0;
                // Custom and any unlisted value give 0.0, as in the masked table.
                default:
                    return 0.0;
            }
        }
    }
}
