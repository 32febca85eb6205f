/*
 * Pairs an MQTTypes value with its display text through the shared option base class.
 */
using BraveVel.Collections.OptionModels;
using WelvoVel.Enums;

namespace WelvoVel.Collections.MQT
{
    public sealed class MQTOption : OptionModelBase<MQTTypes>
    {
        public MQTOption()
        {

        }

        public MQTOption(string displayName, MQTTypes value)
            : base(displayName, value)
        {

        }
    }
}
