/*
 * Shows a bool as the text "Yes" or "No" in a one-way WPF binding. Values that are not bool leave
 * the target unchanged, and writing back is not supported.
 */
using System;
using System.Windows.Data;

namespace BraveVel.Collections.YesNoCollection.Converters
{
    public class YesNoValueToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null or non-bool input returns Binding.DoNothing instead of a string.
            if (value is bool)
            {
                try
                {
                    bool pass = (bool)value;

                    if (pass)
                    {
                        return "Yes";
                    }
                    else
                    {
                        return "No";
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                    return Binding.DoNothing;
                }
            }
            else
            {
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Throws on any write-back, so bindings that use this converter must not push values
            // to the source.
            throw new NotSupportedException();
        }
    }
}
