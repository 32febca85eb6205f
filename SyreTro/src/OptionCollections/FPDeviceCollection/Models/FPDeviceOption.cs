/*
 * An option model that pairs a display name with an FPDevices value. Both constructors pass
 * straight through to OptionModelBase.
 */
using BraveVel.Collections.OptionModels;
using SyreTro.OptionCollections.FPDeviceCollection.Enum;

namespace SyreTro.OptionCollections.FPDeviceCollection.Models
{
    public class FPDeviceOption : OptionModelBase<FPDevices>
    {
       #region Constructors

        public FPDeviceOption()
            : base()
        {
        }

        public FPDeviceOption(string displayName, FPDevices value)
            : base(displayName, value)
        {
        }

        #endregion Constructors
    }
}
