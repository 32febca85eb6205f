/*
 * Multi-binding converter that shows an element only when its first value is the bool true and its
 * second, an int, is above zero, and collapses it otherwise.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace WelvoVel.Converters
{
    public class MultiBoolIntToVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Exactly two bound values are required, and any other count throws.
            if (values.Count() != 2)
            {
                throw new ArgumentException("MultiBoolIntToVisibilityConverter: 2 binding values must be provided");
            }

            var boolVal = values[0];
            var intVal = values[1];

            // Both checks use exact types, so a boxed long, a string or an unset value throws
            // instead of being converted.
            var boolObject = VerifyAndConvertObjectToBoolean(boolVal);
            var intObject = VerifyAndConvertObjectToInt32(intVal);

            // For example, (true, 3) gives Visible, while (true, 0) or (false, 5) gives Collapsed.
            if (boolObject && intObject > 0)
            {
                return Visibility.Visible;
            }

            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private static bool VerifyAndConvertObjectToBoolean(object boolObject)
        {
            if (boolObject is bool)
            {
                return System.Convert.ToBoolean(boolObject);
            }

            throw new ArgumentException("MultiBoolIntToVisibilityConverter: First binding value must be of type boolean");
        }

        private static int VerifyAndConvertObjectToInt32(object int32Object)
        {
            if (int32Object is int)
            {
                return System.Convert.ToInt32(int32Object);
            }

            throw new ArgumentException("MultiBoolIntToVisibilityConverter: Second binding value must be of type integer");
        }
    }
}
