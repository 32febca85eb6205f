/*
 * Turns the selected device, together with a device named by the binding parameter, into a boolean
 * that is true only when the two are the same. Both inputs go through
 * FPDevicesConverter.FromObject, so the parameter may be given in any form that converter accepts,
 * not only as an FPDevices value.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using SyreTro.OptionCollections.FPDeviceCollection.Converters;
using SyreTro.OptionCollections.FPDeviceCollection.Enum;

namespace SyreTro.Modules.LeftNavMenu.ViewModels {

    /// <summary>
    /// SelectedFPToBooleanConverter class.
    /// </summary>
    public class SelectedFPToBooleanConverter : IValueConverter {
        /// <summary>
        /// Convert.
        /// </summary>
        /// <param name="value">SelectedFP</param>
        /// <param name="targetType">targetType</param>
        /// <param name="parameter">FPDevice</param>
        /// <param name="culture">CultureInfo</param>
        /// <returns>bool</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // Checked before conversion so FromObject is never called with null; either input
            // being null yields false.
            if (value == null || parameter == null) {
                return false;
            }

            FPDevices selectedFP    = FPDevicesConverter.FromObject(value);
            FPDevices fpDevice      = FPDevicesConverter.FromObject(parameter);

            // Compares the enum values: if both inputs resolve to the same FPDevices member the
            // result is true, and any two different members give false.
            return selectedFP.Equals(fpDevice);
        }

        /// <summary>
        /// ConvertBack.
        /// </summary>
        /// <param name="value">value</param>
        /// <param name="targetType">targetType</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">CultureInfo</param>
        /// <returns>object</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }
    }
}
