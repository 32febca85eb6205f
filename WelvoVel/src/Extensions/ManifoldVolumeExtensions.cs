/*
 * Maps ManifoldVolume selectors to a display label and to a volume in mL, with different handling
 * of unknown values in each method.
 */
using System;
using WelvoVel.Enums;

namespace WelvoVel.Extensions
{
    public static class ManifoldVolumeExtensions
    {
        #region Public Methods

        public static string GetDisplayName(this ManifoldVolume manifoldVolume)
        {
            switch (manifoldVolume)
            {
                case ManifoldVolume.FPWithCS1200E:
                    return "CS1200E";

                case ManifoldVolume.FPWithCS1200P:
                    return "IH1200";

                // Only the two FP CS1200 selectors have labels; every other value, including the
                // E1900, OtherBrand and Chameleon selectors, shows "Error" instead of throwing.
                default:
                    return "Error";
            }
        }

        public static double GetVolumeML(this ManifoldVolume assemblyVolumeValue)
        {
            double value = 0.0;
            switch (assemblyVolumeValue)
            {
                case ManifoldVolume.FPWithCS1200E:
                    value = 4.3;
                    break;

                case ManifoldVolume.FPWithCS1200P:
                    value = 4.5;
                    break;

                case ManifoldVolume.E1900Channel1:
                    value = 4.1;
                    break;

                case ManifoldVolume.E1900Channel1NoPositions:
                    value = 7;
                    break;

                case ManifoldVolume.E1900Channel2:
                    value = 4.6;
                    break;

                case ManifoldVolume.OtherBrand:
                    value = 5.4;
                    break;

                case ManifoldVolume.FPWithChameleon:
                    value = 4.2;
                    break;

                // Unlike GetDisplayName, an unlisted value throws ArgumentException instead of
                // returning a fallback, so each new enum member needs a case here before callers
                // ask for its volume.
                default:
                    throw new ArgumentException("GetVolumeML: Unrecognized volume selector value provided");
            }
            return value;
        }

        #endregion Public Methods
    }
}
