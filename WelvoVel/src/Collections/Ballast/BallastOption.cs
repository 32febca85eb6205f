/*
 * Pairs a BallastTypes value with its display text through the shared option base class.
 */
using BraveVel.Collections.OptionModels;
using WelvoVel.Enums;

namespace WelvoVel.Collections.Ballast
{
    public class BallastOption : OptionModelBase<BallastTypes>
    {
        public BallastOption()
        {

        }

        public BallastOption(string displayName, BallastTypes value)
            :base(displayName, value)
        {

        }
    }
}
