/*
 * Lists the restricted sampler flow rate choices. None is the first member, so it is the enum's
 * default value.
 */
using WelvoVel.Enums;
using SyreTro.Modules.Chameleon.Models;

namespace SyreTro.Modules.Chameleon.Models
{
    public enum RestrictedSamplerFlowRates
    {
        None,
        CCMin13,
        CCMin50,
        CCMin100,
        CCMin150,
        CCMin200
    }
}
