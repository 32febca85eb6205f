using System;

namespace BraveVel.Extensions.Logical
{
    /// <summary>
    /// Range checks for comparable values.
    /// </summary>
    public static class ComparableExtensions
    {
        /// <summary>
        /// True when min &lt;= value &lt;= max.
        /// </summary>
        public static bool IsBetweenInclusive<T>(this T value, T min, T max) where T : IComparable<T>
        {
            return value.CompareTo(min) >= 0 && value.CompareTo(max) <= 0;
        }

        /// <summary>
        /// True when min &lt; value &lt; max.
        /// </summary>
        public static bool IsBetweenExclusive<T>(this T value, T min, T max) where T : IComparable<T>
        {
            return value.CompareTo(min) > 0 && value.CompareTo(max) < 0;
        }
    }
}
