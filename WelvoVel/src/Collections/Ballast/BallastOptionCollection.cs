/*
 * Builds a single shared observable list of the three ballast choices, each labelled by the
 * BallastTypes DisplayName extension.
 */
using WelvoVel.Enums;
using System.Collections.ObjectModel;
using static WelvoVel.Extensions.BallastTypesExtensions;

namespace WelvoVel.Collections.Ballast
{
    public static class BallastOptionCollection
    {
        private static BallastOption GetBallastOption(BallastTypes ballast)
        {
            return new BallastOption(ballast.DisplayName(), ballast);
        }

        private static ObservableCollection<BallastOption> GetBallastOptions()
        {
            return new ObservableCollection<BallastOption>
            {
                GetBallastOption(BallastTypes.NoBallast),
                GetBallastOption(BallastTypes.Ballast100cc),
                GetBallastOption(BallastTypes.Ballast600cc)
            };
        }

        /// <summary>
        /// The static initializer runs once per type, so every caller gets this same public list
        /// instance and sees any changes another caller makes to it.
        /// </summary>
        public static ObservableCollection<BallastOption> BallastOptions = GetBallastOptions();
    }
}
