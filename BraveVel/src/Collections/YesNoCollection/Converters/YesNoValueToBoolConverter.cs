/*
 * Maps between bool and the YesNoTypes enum for WPF bindings. The static helper holds the two
 * one-way mappings, and the converter wraps them: Convert turns a bool source into YesNoTypes, and
 * ConvertBack turns YesNoTypes back into bool. Input of the wrong type yields Binding.DoNothing,
 * so the binding leaves its target or source unchanged.
 */
using System;
using System.Windows.Data;

namespace BraveVel.Collections.YesNoCollection.Converters
{
    public static class YesNoTypesConverter
    {
        /// <summary>
        /// Only Yes gives true; No, Error and any other enum value give false.
        /// </summary>
        public static bool ToBoolean(Enum.YesNoTypes yesNoValue)
        {
            bool returnBool = false;

            if (yesNoValue.Equals(Enum.YesNoTypes.Yes)) returnBool = true;

            return returnBool;
        }
        /// <summary>
        /// True maps to Yes and false to No, so the Error starting value is always overwritten and
        /// never returned.
        /// </summary>
        public static Enum.YesNoTypes ToYesNoTypes(bool boolValue)
        {
            Enum.YesNoTypes returnValue = Enum.YesNoTypes.Error;

            if (boolValue)
            {
                returnValue = Enum.YesNoTypes.Yes;
            }
            else
            {
                returnValue = Enum.YesNoTypes.No;
            }

            return returnValue;
        }
    }
    public class YesNoValueToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null and non-bool values take the else branch and leave the target untouched.
            if (value is bool)
            {
                try
                {
                    bool pass = (bool)value;

                    var yesNoValue = YesNoTypesConverter.ToYesNoTypes(pass);

                    return yesNoValue;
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
            // Only a boxed YesNoTypes reaches the helper; any other input skips the source update.
            if (value is Enum.YesNoTypes)
            {
                try
                {
                    Enum.YesNoTypes yesNoValue = (Enum.YesNoTypes)value;

                    bool pass = YesNoTypesConverter.ToBoolean(yesNoValue);

                    return pass;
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
    }
}
