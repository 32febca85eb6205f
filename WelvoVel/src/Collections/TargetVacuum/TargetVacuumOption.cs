/*
 * Pairs a TargetVacuumTypes value with its display text through the shared option base class.
 */
using BraveVel.Collections.OptionModels;
using WelvoVel.Enums;

namespace WelvoVel.Collections.TargetVacuum
{
    public sealed class TargetVacuumOption : OptionModelBase<TargetVacuumTypes>
    {
        public TargetVacuumOption()
        {

        }

        public TargetVacuumOption(string displayName, TargetVacuumTypes value)
            : base(displayName, value)
        {

        }
    }
}
