/*
 * Builds the FP device options for FP1 to FP4, in that order, each labelled by
 * FPDevicesConverter.DisplayName. The static FPDeviceOptions field is filled once when the class
 * is initialized. Each GetFPDeviceOptions call returns a new collection, so that shared instance
 * is separate from later calls.
 */
using SyreTro.OptionCollections.FPDeviceCollection.Converters;
using SyreTro.OptionCollections.FPDeviceCollection.Models;
using System.Collections.ObjectModel;

namespace SyreTro.OptionCollections.FPDeviceCollection
{
    public static class FPDeviceOptionCollection
    {
        #region Public Fields

        public static ObservableCollection<FPDeviceOption> FPDeviceOptions = GetFPDeviceOptions();

        #endregion Public Fields

        #region Public Methods

        public static ObservableCollection<FPDeviceOption> GetFPDeviceOptions()
        {
            return new ObservableCollection<FPDeviceOption>
            {
                GetFPDeviceOption(Enum.FPDevices.FP1),
                GetFPDeviceOption(Enum.FPDevices.FP2),
                GetFPDeviceOption(Enum.FPDevices.FP3),
                GetFPDeviceOption(Enum.FPDevices.FP4),
            };
        }

        #endregion Public Methods

        #region Private Methods

        private static FPDeviceOption GetFPDeviceOption(Enum.FPDevices fpDevice)
        {
            return new FPDeviceOption(FPDevicesConverter.DisplayName(fpDevice), fpDevice);
        }

        #endregion Private Methods
    }
}
