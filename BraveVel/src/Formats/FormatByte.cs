using System;

namespace BraveVel.Formats
{
    /// <summary>
    /// Utility to format values into typed bytes
    /// </summary>
    public static class FormatByte
    {
        /// <summary>
        /// Converts an int into its correct byte value for Modbus storage
        /// </summary>
        /// <param name="value">Value to convert</param>
        /// <returns>Values byte value</returns>
        public static byte ConvertByteValue(int value)
        {
            // Values are clamped to 0–255 and never throw. For example, 300 gives 255 and -5 gives
            // 0.
            if (value > 255)
                return 255;

            if (value < 0)
                return 0;

            return Convert.ToByte(value);
        }

        /// <summary>
        /// Converts a double into its correct byte value for Modbus storage
        /// </summary>
        /// <param name="value">Value to convert</param>
        /// <returns>Values byte value</returns>
        public static byte ConvertByteValue(double value)
        {
            if (value > 255)
                return 255;

            if (value < 0)
                return 0;

            // Convert.ToByte rounds to the nearest value, with ties to even, so 2.5 gives 2 and
            // 3.5 gives 4. A NaN value passes both checks and makes Convert.ToByte throw.
            return Convert.ToByte(value);
        }

        /// <summary>
        /// Converts a byte into its correct byte value for Modbus storage
        /// </summary>
        /// <param name="value">Value to convert</param>
        /// <returns>Values byte value</returns>
        public static byte ConvertByteValue(byte value)
        {
            // A byte is always in 0–255, so the value is returned unchanged.
            if (value > 255)
                return 255;

            if (value < 0)
                return 0;

            return Convert.ToByte(value);
        }

        /// <summary>
        /// Converts a value into a byte to be used in serial communication
        /// </summary>
        /// <param name="value">Value to convert</param>
        /// <returns>Byte value of number</returns>
        public static byte ConvertValueToByteForSerialCommunication(int value)
        {
            byte toReturn = ConvertByteValue(value);

            // A 13 is sent as 12, so the byte value 13 never goes on the wire. Every other value
            // is passed through.
            return (toReturn == 13 ? (byte)12 : toReturn);
        }

        /// <summary>
        /// Converts a value into a byte to be used in serial communication
        /// </summary>
        /// <param name="value">Value to convert</param>
        /// <returns>Byte value of number</returns>
        public static byte ConvertValueToByteForSerialCommunication(double value)
        {
            byte toReturn = ConvertByteValue(value);

            return (toReturn == 13 ? (byte)12 : toReturn);
        }

        /// <summary>
        /// Converts a value into a byte to be used in serial communication
        /// </summary>
        /// <param name="value">Value to convert</param>
        /// <returns>Byte value of number</returns>
        public static byte ConvertValueToByteForSerialCommunication(byte value)
        {
            byte toReturn = ConvertByteValue(value);

            return (toReturn == 13 ? (byte)12 : toReturn);
        }
    }
}
