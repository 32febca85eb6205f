/*
 * Shows an element only when the bound FPDevices value matches the converter parameter by name,
 * regardless of case. The conversion is one-way.
 */
using SyreTro.OptionCollections.FPDeviceCollection.Enum;
using System;
using System.Windows.Data;

namespace SyreTro.OptionCollections.FPDeviceCollection.Converters
{
    public class FPDeviceToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string param = string.Empty;
            if (parameter != null)
            {
                // A null parameter leaves param empty, which matches no enum name, so the result
                // is Collapsed.
                param = parameter.ToString().ToUpper();
            }

            if ((value == null) || !(value is FPDevices))
            {
                return System.Windows.Visibility.Collapsed;
            }
            FPDevices device = (FPDevices)value;
            // Case-insensitive name comparison: FP2 with parameter "fp2" gives Visible, and with
            // "FP3" gives Collapsed.
            if (device.ToString().ToUpper().Equals(param))
            {
                return System.Windows.Visibility.Visible;
            }
            return System.Windows.Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Two-way bindings through this converter throw.
            throw new NotSupportedException();
        }
    }
}
