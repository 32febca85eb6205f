using WelvoVel.Classes.Process;
using WelvoVel.Enums;
using SyreTro.Modules.Chameleon.Models;
using SyreTro.Modules.StatusBar.Models;
using SyreTro.Modules.StatusBar.Services;
using WelvoVel.Modules.Log.Models;
using SyreTro.OptionCollections.ReferenceFlow.Collection;
using SyreTro.OptionCollections.ReferenceFlow.Enum;
using WelvoVel.Modules.CS1200Interface.Adaptor;

namespace SyreTro.Modules.Chameleon.Models
{
    /// <summary>
    /// None comes first, so it is the default value (0) of an unset field.
    /// </summary>
    public enum RestrictedSamplerFlowRates
    {
        /// <summary>
        /// Default (0) value, meaning no restricted flow rate is chosen.
        /// </summary>
        None,
        CCMin13,
        CCMin50,
        CCMin100,
        CCMin150,
        CCMin200
    }
}
