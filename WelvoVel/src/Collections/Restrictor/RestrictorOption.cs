/*
 * Pairs a RestrictorTypes value with its display text through the shared option base class.
 */
using BraveVel.Collections.OptionModels;
using WelvoVel.Enums;


namespace WelvoVel.Collections.Restrictor
{
    public sealed class RestrictorOption : OptionModelBase<RestrictorTypes>
    {
        public RestrictorOption()
        {

        }

        public RestrictorOption(string displayName, RestrictorTypes value)
            : base(displayName, value)
        {

        }
    }
}
