/*
 * Turns a YesNoTypes value into a Visibility, with the binding parameter choosing the logic.
 * Regular logic shows Yes and collapses No, and inverse logic collapses Yes and shows No. Error,
 * null and any value that is not YesNoTypes always show as Visible.
 */
using System;
using System.Windows;
using System.Windows.Data;
using BraveVel.Collections.YesNoCollection.Enum;

namespace BraveVel.Collections.YesNoCollection.Converters
{
    public class YesNoValueToVisibilityConverter : IValueConverter
    {
        private const string REGULAR_BOOL_LOGIC = "REGULAR";
        private const string INVERSE_BOOL_LOGIC = "INVERSE";

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var logicType = REGULAR_BOOL_LOGIC;

            // The parameter is upper-cased before matching, so "inverse" or "Inverse" both select
            // inverse logic; a null parameter keeps regular logic.
            if (parameter != null) logicType = parameter.ToString().ToUpper();

            bool inverseBool = false;

            switch (logicType)
            {
                case REGULAR_BOOL_LOGIC:
                    inverseBool = false;
                    break;

                case INVERSE_BOOL_LOGIC:
                    inverseBool = true;
                    break;

                // Unrecognised parameter text falls back to regular logic rather than failing.
                default:
                    inverseBool = false;
                    break;
            }

            // Non-enum input, including null, is shown rather than hidden.
            if (!(value is YesNoTypes)) return Visibility.Visible;

            YesNoTypes yesNoValue = (YesNoTypes)value;
            
            switch (yesNoValue)
            {
                case YesNoTypes.No:
                    if (!inverseBool)
                        return Visibility.Collapsed;
                    else
                        return Visibility.Visible;

                case YesNoTypes.Yes:
                    if (inverseBool)
                        return Visibility.Collapsed;
                    else
                        return Visibility.Visible;

                case YesNoTypes.Error:
                    return Visibility.Visible;
            }

            // Reached only for enum values outside the three named cases, such as an integer cast
            // to YesNoTypes.
            return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
