/*
 * Maps each ballast type to its display text, its volume in millilitres and whether any ballast is
 * fitted. The public methods forward to private switches. Values outside the three known ballast
 * types fall to defaults: "Error" for text, 0 for volume and false for HasBallast.
 */
using WelvoVel.Enums;

namespace WelvoVel.Extensions
{
    public static class BallastTypesExtensions
    {
        /// <summary>
        /// This public entry point is the label source that BallastOptionCollection uses.
        /// </summary>
        public static string DisplayName(this BallastTypes ballastValue)
        {
            return GetDisplayName(ballastValue);
        }

        public static double VolumeML(this BallastTypes ballastValue)
        {
            return GetMilliliters(ballastValue);
        }

        private static string GetDisplayName(this BallastTypes ballastValue)
        {
            switch (ballastValue)
            {
                case BallastTypes.NoBallast:
                    return "No Ballast";
                case BallastTypes.Ballast100cc:
                    return "100cc";
                case BallastTypes.Ballast600cc:
                    return "600cc";
                default:
                    return "Error";
            }
        }

        /// <summary>
        /// Only the two sized ballast values return true; NoBallast and any unknown value return
        /// false.
        /// </summary>
        public static bool HasBallast(this BallastTypes ballast)
        {
            switch (ballast)
            {
                case BallastTypes.Ballast100cc:
                case BallastTypes.Ballast600cc:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Volume in millilitres; NoBallast and unknown values both give 0, so a caller cannot tell
        /// them apart by volume.
        /// </summary>
        private static double GetMilliliters(this BallastTypes ballastValue)
        {
            switch (ballastValue)
            {
                case BallastTypes.NoBallast:
                    return 0;
                case BallastTypes.Ballast100cc:
                    // Ballast100cc yields 97.0 mL, not 100, so its display text and its volume do
                    // not match numerically.
                    return 97.0;
                case BallastTypes.Ballast600cc:
                    return 600.0;
                default:
                    return 0;
            }
        }
    }
}
