namespace BraveVel.Formats
{
    /// <summary>
    /// Utility for formatting temperature statuses
    /// </summary>
    public static class FormatTemperatures
    {
        /// <summary>
        /// Common formatter for temperature statuses
        /// </summary>
        /// <param name="message">Status message</param>
        /// <param name="actual">Actual temperature value</param>
        /// <param name="setpoint">Setpoint temperature value</param>
        /// <returns>Utilized formatted string as passed</returns>
        public static string TemperatureStatus(string message, double actual, double setpoint)
        {
            // Temperatures are rounded to whole degrees. For example, 99.6 and 100 give "msg 100
            // (100)°C".
            return string.Format("{0} {1} ({2})°C", message, actual.ToString("N0"), setpoint.ToString("N0"));
        }
    }
}
