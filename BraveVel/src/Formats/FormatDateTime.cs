namespace BraveVel.Formats
{
    /// <summary>
    /// Utility for formatting dateTime statuses
    /// </summary>
    public static class FormatDateTime
    {
        /// <summary>
        /// Formats minute statuses
        /// </summary>
        /// <param name="message">Status message</param>
        /// <param name="actual">Actual value</param>
        /// <param name="setpoint">Setpoint value</param>
        /// <returns>Utilized formatted string as passed</returns>
        public static string FormatMinutes(string message, double actual, double setpoint)
        {
            // N2 adds group separators and two decimals in the current culture. For example,
            // 1234.5 and 60 give "msg 1,234.50 (60.00) min".
            return string.Format("{0} {1} ({2}) min", message, actual.ToString("N2"), setpoint.ToString("N2"));
        }

        /// <summary>
        /// Formats second statuses
        /// </summary>
        /// <param name="message">Status message</param>
        /// <param name="actual">Actual value</param>
        /// <param name="setpoint">Setpoint value</param>
        /// <returns>Utilized formatted string as passed</returns>
        public static string FormatSeconds(string message, double actual, double setpoint)
        {
            // N0 rounds to whole seconds. For example, 59.6 shows as "60".
            return string.Format("{0} {1} ({2}) sec", message, actual.ToString("N0"), setpoint.ToString("N0"));
        }
    }
}
