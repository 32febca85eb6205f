using System.Collections.Generic;

namespace BraveVel.Globalization.Dictionaries
{
    /// <summary>
    /// Error Dictionary Access holder
    /// </summary>
    public static class ErrorDictionary
    {
        #region Public...

        /// <summary>
        /// Accesses the error dictionary entries
        /// </summary>
        public static Dictionary<int, string> Errors { get { return _Errors; } }

        /// <summary>
        /// Provides a formatted error message based on the passed key
        /// </summary>
        /// <param name="key">Key used to access the dictionary entry</param>
        /// <returns>Formatted error message as a string</returns>
        public static string GetErrorMessage(int key)
        {
            // An unknown key throws KeyNotFoundException and does not return a fallback message.
            // For example, key 2 gives "Error: 2. Instrument is not communicating."
            return string.Format("Error: {0}. {1}", key, Errors[key]);
        }

        /// <summary>
        /// Provides a formatted error message based on the passed key
        /// </summary>
        /// <param name="key">Key used to access the dictionary entry</param>
        /// <param name="customPrefix">Custom prefix provided by caller</param>
        /// <returns>Formatted error message as a string</returns>
        public static string GetErrorMessage(int key, string customPrefix)
        {
            // A null, empty or whitespace prefix falls back to the standard "Error" prefix.
            if (string.IsNullOrWhiteSpace(customPrefix))
            {
                return GetErrorMessage(key);
            }
            else
            {
                // For example, prefix "Warning" with key 3 gives "Warning: 3. Out of range."
                return string.Format("{0}: {1}. {2}", customPrefix, key, Errors[key]);
            }
        }

        /// <summary>
        /// Provides a formatted error message based on the passed error type
        /// </summary>
        /// <param name="errorType">Type of error</param>
        /// <returns>Error message as string</returns>
        public static string GetErrorMessage(BelradorErrorTypes errorType)
        {
            // These keys must exist in the dictionary below. Renumbering entries 1, 2 or 6 changes
            // what these types report.
            switch (errorType)
            {
                case BelradorErrorTypes.Communication:
                    return GetErrorMessage(2);

                case BelradorErrorTypes.Step:
                    return GetErrorMessage(1);

                case BelradorErrorTypes.Configuration:
                    return GetErrorMessage(6);

                case BelradorErrorTypes.Unspecified:
                default:
                    // Unspecified and any unknown value give an empty string rather than throwing,
                    // so callers should check for empty before showing it.
                    return string.Empty;
            }
        }

        /// <summary>
        /// Provides a formatted range error message based on the passed key and the passed range
        /// boundaries
        /// </summary>
        /// <param name="key">Key used to access the dictionary entry</param>
        /// <param name="value">Out of range value to display</param>
        /// <param name="min">Minimum allowed value</param>
        /// <param name="max">Maximum allowed value</param>
        /// <param name="unitOfMeasure">Unit of measure as string — defaults empty</param>
        /// <returns>Formattred error message as a string</returns>
        public static string GetRangeErrorMessage(int key, string value, string min, string max, string unitOfMeasure = "")
        {
            // The unit ({5}) is printed after the value and again after the range. For example,
            // key 3 with "60", "0", "50" and "psia" gives "Error: 3. Out of range. 60 psia Range:
            // 0 to 50 psia". With an empty unit, a double space is left behind.
            return string.Format("Error: {0}. {1} {2} {5} Range: {3} to {4} {5}", key, Errors[key], value, min, max, unitOfMeasure);
        }

        /// <summary>
        /// Provides a formatted range error message based on the passed key and the passed range
        /// boundaries
        /// </summary>
        /// <param name="key">Key used to access the dictionary entry</param>
        /// <param name="value">Out of range value to display</param>
        /// <param name="min">Minimum allowed value</param>
        /// <param name="max">Maximum allowed value</param>
        /// <param name="unitOfMeasure">Unit of measure as string — defaults empty</param>
        /// <returns>Formattred error message as a string</returns>
        public static string GetRangeErrorMessage(int key, int value, int min, int max, string unitOfMeasure = "")
        {
            // This is the same layout as the string overload. The ints are formatted with the
            // current culture.
            return string.Format("Error: {0}. {1} {2} {5} Range: {3} to {4} {5}", key, Errors[key], value, min, max, unitOfMeasure);
        }

        /// <summary>
        /// Provides a formatted range error message based on the passed key and the passed range
        /// boundaries
        /// </summary>
        /// <param name="key">Key used to access the dictionary entry</param>
        /// <param name="value">Out of range value to display</param>
        /// <param name="min">Minimum allowed value</param>
        /// <param name="max">Maximum allowed value</param>
        /// <param name="unitOfMeasure">Unit of measure as string — defaults empty</param>
        /// <returns>Formattred error message as a string</returns>
        public static string GetRangeErrorMessage(int key, double value, double min, double max, string unitOfMeasure = "")
        {
            // Doubles print with default formatting and no fixed decimals, so 0.1+0.2 may show as
            // 0.3 or with more digits depending on the framework's round-trip rules.
            return string.Format("Error: {0}. {1} {2} {5} Range: {3} to {4} {5}", key, Errors[key], value, min, max, unitOfMeasure);
        }

        /// <summary>
        /// Provides a formatted setpoint error message based on the passed key and the passed setpoint 
        /// boundaries
        /// </summary>
        /// <param name="key">Key used to access the dictionary entry</param>
        /// <param name="actual">Actual value</param>
        /// <param name="setpoint">Setpoint value</param>
        /// <returns>Formattred error message as a string</returns>
        public static string GetSetpointErrorMessage(int key, string actual, string setpoint)
        {
            // For example, key 3 with actual "12" and setpoint "10" gives "Error: 3. Out of range.
            // 12 (10)".
            return string.Format("Error: {0}. {1} {2} ({3})", key, Errors[key], actual, setpoint);
        }

        #endregion

        #region Private...

        /// <summary>
        /// Creates a dictionary of error message
        /// </summary>
        /// <returns>Dictionary keyed by ints with string messages as entries.</returns>
        private static Dictionary<int, string> GetErrorDictionary()
        {
            // Keys are grouped by range per instrument family. A duplicate key in this initializer
            // throws at type initialization, which makes the whole class unusable. Messages
            // containing '\r' are shown on two lines.
            return new Dictionary<int, string>()
            {
                // Shared Errors
                { 1, "Critical Step Exception." },
                { 2, "Instrument is not communicating."},
                { 3, "Out of range." },

                // Shared 7650/7200/7410 errors
                { 4, "Instrument 7200 is not communicating."},
                { 5, "Instrument 7650 is not communicating."},
                { 6, "Invalid Configuration File Loaded"},
                { 8, "Instrument 7410 is not communicating."},
                { 42, "The meaning of life is 42." },

                // 7650 Errors
                { 100, "PlateHeater: Overheated. turning off zone." },
                { 101, "PlateHeater: Negative temperature detected turning off zone." },
                { 102, "Trap: Overheated. turning off zone." },
                { 103, "Trap: Negative temperature detected turning off zone." },
                { 105, "Took longer than 15 minutes to cool traps."},
                { 106, "Unable to find sequence item." },
                { 107, "Sequence status is incorrect."},
                { 108, "Method not selected." },
                { 109, "Unable to load method." },
                { 110, "GC Timed Out." },
                { 111, "Invalid Method Extension." },
                { 112, "Inlet must be selected for sample volumes greater than zero."},
                { 113, "Invalid Position."},
                { 114, "Invalid Heated Sample Analysis."},
                { 115, "Invalid Sample Analysis."},
                { 206, "No Samples Can Be Ran" },

                // 7200 Errors
                { 300, "High Vac Pump Overheat\rSafety Tripped" },
                { 301, "Possible Rough Pump Valve Leak\rSafety Tripped" },
                { 302, "Low RPM Duration Exceeded\rSafety Tripped" },
                { 303, "Above Max Allowed Psia\rSafety Tripped" },
                { 304, "Unable to load method file"},
                { 305, "A cleaning run requires at least 1 cycle"},

                // 7410 Errors
                { 400, "Load Method or Select New Method to begin a new dilution.  The current dilution report will be lost unless saved" },
                { 401, "Dilution Method - Method Channel configuration mismatch - use the update button or load a matching channel configuration" },
                { 402, "Dilution Method - Current psia must be below the target psia to proceed" },
                { 403, "Dilution Method - Target Final Psia must be at least 15 psia" },
                { 404, "Dilution Method - Target Final Psia can be no greater than 50 psia" },
                { 405, "Dilution Method - Target Psid cannot be below 0.47, increase target final psia or lower the dilution factor" },
                { 406, "Dilution Method - The current method contains only diluent - use Pressurize for diluent only fills" },
                { 407, "Dilution Method - Current psia must be between 5 and 15 psia to top off standard" },
                { 408, "Dilution Method - Current psia must be below 1 psia for a standard dilution or between 5 and 15 psia to top off" },
                { 410, "Flush Method - At least one channel must be selected before running a flush" },
                { 411, "Flush Method - All flush durations are 0.  Input a duration greater than zero to run a flush" },
                { 420, "Pressurize Method - Select a container type to continue" },
                { 421, "Pressurize Method - Select how to pressurize to continue" },
                { 422, "Pressurize Method = Select a factor option to continue" },
                { 423, "Pressurize Method - Target Pressure must be greater than 0 psia" },
                { 424, "Pressurize Method - Target Pressure for glass bottles cannot exceed 22 psia" },
                { 425, "Pressurize Method - Target Pressure cannot exceed 50 psia" },
                { 426, "Pressurize Method - Target Pressure must be greater than current pressure" },
                { 430, "Spike Method - Select a container type to continue" },
                { 431, "Spike Method - Select how to spike to continue" },
                { 432, "Spike Method = Select a factor option to continue" },
                { 433, "Spike Method - Target Pressure must be greater than 0 psia" },
                { 434, "Spike Method - Target Pressure for glass bottles cannot exceed 22 psia" },
                { 435, "Spike Method - Target Pressure cannot exceed 50 psia" },
                { 436, "Spike Method - Target Pressure must be greater than current pressure" },
                { 437, "Spike Method - At least one channel must be selected to continue" },
                { 440, "Manual Control - At least one channel must be selected" },
                { 499, "System - Current pressure has exceeded the maximum allowed psia.  Reduce pressure to resume operation" },

                // 7700 Errors
                { 700, "Gripper: Overheated. turning off zone." },
                { 701, "Gripper: Negative temperature detected turning off zone." },
                { 702, "Transfer Line: Overheated. turning off zone." },
                { 703, "Transfer Line: Negative temperature detected turning off zone." },
                { 704, "Oven: Overheated. turning off zone." },
                { 705, "Oven: Negative temperature detected turning off zone." },
                { 706, "Chiller A: Overheated. turning off zone." },
                { 707, "Chiller A: Negative temperature detected turning off zone." },
                { 708, "Chiller B: Overheated. turning off zone." },
                { 709, "Chiller B: Negative temperature detected turning off zone." },
                { 710, "Injector: Overheated. turning off zone." },
                { 711, "Injector: Negative temperature detected turning off zone." },
                { 712, "Homing Failed." },
                { 713, "Saving Injection Time." },
                { 714, "Saving Header." },
                { 715, "Saving Sample Data." },
                { 716, "PlateHeater: Overheated. Turning off zone." },
                { 717, "PlateHeater: Negative temperature Detected Turning off zone." },
                { 718, "DehydrationTrap: Overheated. Turning off zone." },
                { 719, "DehydrationTrap: Negative temperature Detected Turning off zone." },
                { 720, "TenaxFan: Overheated. Turning off zone." },
                { 721, "TenaxFan: Negative temperature Detected Turning off zone." },
                { 722, "TenaxTrapHeater: Overheated. Turning off zone." },
                { 723, "TenaxTrapHeater: Negative temperature Detected Turning off zone." },
                { 724, "TransferLineToGC: Overheated. Turning off zone." },
                { 725, "TransferLineToGC: Negative temperature Detected Turning off zone." },
                { 726, "Dehydration Trap: Overheated. Turning off zone." },
                { 727, "Loop Block: Overheated. turning off zone." },
                { 728, "Loop Block: Negative temperature detected turning off zone." },
                { 729, "Line to Junction: Overheated. turning off zone." },
                { 730, "Line to Junction: Negative temperature detected turning off zone." },
                { 731, "Transfer Line to 7200: Overheated. turning off zone." },
                { 732, "Transfer Line to 7200: Negative temperature detected turning off zone." },

                // 7100 Errors
                { 1001, "Trap 1: Overheated. turning off zone." },
                { 1002, "Trap 1: Negative temperature detected turning off zone." },
                { 1003, "Trap 2: Overheated. turning off zone." },
                { 1004, "Trap 2: Negative temperature detected turning off zone." },
                { 1005, "Trap 3: Overheated. turning off zone." },
                { 1006, "Trap 3: Negative temperature detected turning off zone." },
                { 1007, "InletToTraps: Overheated. turning off zone." },
                { 1008, "InletToTraps: Negative temperature detected turning off zone." },
                { 1009, "TransferLineToTraps: Overheated. turning off zone." },
                { 1010, "TransferLineToTraps: Negative temperature detected turning off zone." },
                { 1011, "Focuser: Overheated. turning off zone." },
                { 1012, "LoopValvePlate: Overheated. turning off zone." },
                { 1013, "LoopValvePlate: Negative temperature detected turning off zone." },
                { 1014, "H1H2: Overheated. turning off zone." },
                { 1015, "H1H2: Negative temperature detected turning off zone." },
                { 1016, "Oven required for heated analysis." },

                // 3100 Errors
                { 2000, "7200 Error code not found." },
                { 2001, "Trap 1: Overheated. Turning off zone."},
                { 2002, "Trap 2: Overheated. Turning off zone."},
                { 2003, "M1 BulkHead: Overheated. Turning off zone."},
                { 2004, "M1 BulkHead: Negative temperature detected turning off zone."},
                { 2005, "M2 BulkHead: Overheated. Turning off zone."},
                { 2006, "M2 BulkHead: Negative temperature detected turning off zone."},
                { 2007, "Front Rotary: Overheated. Turning off zone."},
                { 2008, "Front Rotary: Negative temperature detected turning off zone."},
                { 2009, "Back Rotary: Overheated. Turning off zone."},
                { 2010, "Back Rotary: Negative temperature detected turning off zone."},
                { 2011, "GC Transfer Line: Overheated. Turning off zone."},
                { 2012, "GC Transfer Line: Negative temperature detected turning off zone."},
                { 2013, "Sample Transfer Line: Overheated. Turning off zone."},
                { 2014, "Sample Transfer Line: Negative temperature detected turning off zone."},

                //X7300 Errors
                { 4001, "Rotary Valve: Overheated.  Turning off zone"},
                { 4002, "Rotary Valve: Negative temperature detected turning off zone."},
                { 4003, "Transfer Line: Overheated.  Turning off zone"},
                { 4004, "Transfer Line: Negative temperature detected turning off zone."},
                { 4005, "Sample: Overheated.  Turning off zone"},
                { 4006, "Sample: Negative temperature detected turning off zone."},
            };
        }

        /// <summary>
        /// This runs once, in the type initializer. The returned dictionary is the shared mutable
        /// instance, so any change made through Errors affects every caller.
        /// </summary>
        private static Dictionary<int, string> _Errors = GetErrorDictionary();

        #endregion
    }
}
