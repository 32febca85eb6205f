/*
 * Chooses the caption for a diagnostics toggle from a bool state and an integer converter
 * parameter, so one converter serves six buttons, each with its own fixed text for each state.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace WelvoVel.Converters
{
    [ValueConversion(typeof(bool), typeof(string))]
    public class DiagnosticsContentConverter : IValueConverter
    {
        /// <summary>
        /// Values must match the number passed as ConverterParameter; 0 and anything above 6 have
        /// no member.
        /// </summary>
        private enum ParameterTypes : byte
        {
            Valve = 1,
            Spin = 2,
            FPPower = 3,
            PumpSolenoid = 4,
            Channel1LED = 5,
            Channel2LED = 6
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var boolVal = System.Convert.ToBoolean(value);
            // Convert.ToInt32 accepts the string form a XAML parameter arrives in, so "4" selects
            // PumpSolenoid, and a true value then gives "Pump Off".
            var type = System.Convert.ToInt32(parameter);
            var t = (ParameterTypes) type;

            switch (t)
            {
                case ParameterTypes.Valve:
                    return boolVal ? "Close Valve" : "Open Valve";

                case ParameterTypes.Spin:
                    return boolVal ? "Spin Open" : "Spin Close";

                case ParameterTypes.FPPower:
                    return boolVal ? "FP Power Off" : "FP Power On";

                case ParameterTypes.PumpSolenoid:
                    return boolVal ? "Pump Off" : "Pump On";

                case ParameterTypes.Channel1LED:
                    return boolVal ? "CH1 LED Off" : "CH1 LED On";

                case ParameterTypes.Channel2LED:
                    return boolVal ? "CH2 LED Off" : "CH2 LED On";

                // Unmatched parameters yield an empty caption instead of throwing.
                default:
                    return "";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported.
            throw new NotImplementedException();
        }
    }
}
