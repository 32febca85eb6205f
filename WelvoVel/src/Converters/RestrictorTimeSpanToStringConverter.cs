/*
 * Formats a TimeSpan for display: minutes below one hour, the singular "Hour" at exactly one,
 * hours up to 36, and days beyond that; any other value leaves the target untouched.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace WelvoVel.Converters
{
    public class RestrictorTimeSpanToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is TimeSpan)
            {
                var ts = (TimeSpan) value;

                // Totals keep their fractions, so 90 minutes shows "1.5 Hours" and 48 hours shows
                // "2 Days".
                if (ts.TotalHours < 1)
                {
                    return $"{ts.TotalMinutes.ToString()} Minutes";
                }

                if (ts.TotalHours.Equals(1.0))
                {
                    return $"{ts.TotalHours.ToString()} Hour";
                }

                if (ts.TotalHours <= 36)
                {
                    return $"{ts.TotalHours.ToString()} Hours";
                }

                if (ts.TotalHours > 36)
                {
                    return $"{ts.TotalDays.ToString()} Days";
                }

                return "Error";
            }

            // Binding.DoNothing keeps the target's current value when the source is not a
            // TimeSpan.
            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
