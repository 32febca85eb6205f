using System;

namespace BraveVel.Formats
{
    /// <summary>
    /// Utility class for formatting file sizes.
    /// </summary>
    public static class FormatFileSize
    {
        /// <summary>
        /// Converts a file size provided in bytes to string with correct size twiddle.<br/>
        /// </summary>
        /// <param name="byteCount">File size in bytes</param>
        /// <returns>String representation of bytes converted to most appropriate size twiddler</returns>
        public static string BytesToString(long byteCount)
        {
            string[] suf = { "B", "KB", "MB", "GB", "TB", "PB", "EB" };

            // Zero is handled separately because Log(0) is negative infinity, which cannot be
            // converted to an int place.
            if (byteCount == 0)
                return "0" + suf[0];

            long bytes = Math.Abs(byteCount);
            // place is floor(log1024(bytes)). For example, 1536 gives place 1 and 1.5, so the
            // result is "1.5KB". The sign is restored below.
            int place = Convert.ToInt32(Math.Floor(Math.Log(bytes, 1024)));
            double num = Math.Round(bytes / Math.Pow(1024, place), 1);

            // The sign is put back so negative sizes format as "-1.5KB". For long.MinValue,
            // Math.Abs throws OverflowException.
            return (Math.Sign(byteCount) * num).ToString() + suf[place];
        }
    }
}
