/*
 * Maps the selected device against the device named by the binding parameter onto a Visibility.
 * The element is shown only when the two match, so several menus bound to the same selection, each
 * with its own parameter, leave visible only the one whose device is selected. Inputs are resolved
 * with FPDevicesConverter.FromObject, as in SelectedFPToBooleanConverter.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using SyreTro.OptionCollections.FPDeviceCollection.Converters;
using SyreTro.OptionCollections.FPDeviceCollection.Enum;

namespace SyreTro.Modules.LeftNavMenu.ViewModels {
    /// <summary>
    /// SelectedFPToNavMenuVisibilityConverter class.
    /// </summary>
    public class SelectedFPToNavMenuVisibilityConverter : IValueConverter {
        /// <summary>
        /// Convert.
        /// </summary>
        /// <param name="value">SelectedFP</param>
        /// <param name="targetType">targetType</param>
        /// <param name="parameter">FPDevice</param>
        /// <param name="culture">CultureInfo</param>
        /// <returns>Visibility</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // Collapsed rather than Hidden, so when the selection or the parameter is missing the
            // element also gives up its layout space.
            if (value == null || parameter == null) {
                return Visibility.Collapsed;
            }

            FPDevices selectedFP    = FPDevicesConverter.FromObject(value);
            FPDevices fpDevice      = FPDevicesConverter.FromObject(parameter);

            // Same test as SelectedFPToBooleanConverter; a device that does not match falls
            // through to Collapsed.
            if (selectedFP == fpDevice) {
                return Visibility.Visible;
            }

            return Visibility.Collapsed;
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
