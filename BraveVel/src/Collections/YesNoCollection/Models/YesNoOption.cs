/*
 * Pairs a display name with a YesNoTypes value through OptionModelBase; YesNoOptionCollection
 * builds its two choices from it.
 */
using BraveVel.Collections.OptionModels;
using BraveVel.Collections.YesNoCollection.Enum;

namespace BraveVel.Collections.YesNoCollection.Models
{
    public class YesNoOption : OptionModelBase<YesNoTypes>
    {
        public YesNoOption() { }

        public YesNoOption(string displayName, YesNoTypes yesNoValue) : base(displayName, yesNoValue) { }
    }
}
