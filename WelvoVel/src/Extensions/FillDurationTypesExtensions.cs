/*
 * Converts FillDurationTypes values into display text and into lengths in minutes, hours, days or
 * weeks. GetMinutes holds the only table of lengths; each other unit is derived from the one below
 * it, so InWeeks calls InDays, which calls InHours, which calls InMinutes, and each step divides
 * by one of the constants. Custom and any unlisted value come out as 0 in every unit, while the
 * display name has its own switch, so a new enum member needs a case in both switches.
 */
using WelvoVel.Enums;

namespace WelvoVel.Extensions
{
    public static class FillDurationTypesExtensions
    {
        /// <summary>
        /// Shared by the minute table and by the divisions in the derived conversions, so each
        /// factor affects every unit that passes through it.
        /// </summary>
        private const double DAYS_TO_HOURS = 24D;
        private const double HOURS_TO_MINUTES = 60D;
        private const double WEEKS_TO_DAYS = 7D;

        #region Public Methods

        /// <summary>
        /// Returns the display name for the provided fill duration type
        /// </summary>
        public static string DisplayName(this FillDurationTypes fillDurationValue)
        {
            return GetDisplayName(fillDurationValue);
        }

        public static double InDays(this FillDurationTypes fillDurationValue)
        {
            return GetDays(fillDurationValue);
        }

        public static double InHours(this FillDurationTypes fillDurationValue)
        {
            return GetHours(fillDurationValue);
        }

        public static double InMinutes(this FillDurationTypes fillDurationValue)
        {
            return GetMinutes(fillDurationValue);
        }

        public static double InWeeks(this FillDurationTypes fillDurationValue)
        {
            return GetWeeks(fillDurationValue);
        }

        /// <summary>
        /// Only Custom counts as custom; it is also the one listed value whose length converts to 0
        /// in every unit.
        /// </summary>
        public static bool IsCustom(this FillDurationTypes value)
        {
            if (value == FillDurationTypes.Custom)
                return true;

            return false;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Get the duration value converted to days.
        /// </summary>
        private static double GetDays(this FillDurationTypes fillDurationValue)
        {
            // Hours come from minutes, so Days30 gives 43200 minutes, then 720 hours, then 720 /
            // 24 = 30 days.
            var hours = fillDurationValue.InHours();
            var days = hours / DAYS_TO_HOURS;
            return days;
        }

        private static string GetDisplayName(this FillDurationTypes fillDurationValue)
        {
            switch (fillDurationValue)
            {
                case FillDurationTypes.Minutes15: return "15 minutes";
                case FillDurationTypes.Minutes30: return "30 minutes";
                case FillDurationTypes.Hours1: return "1 hour";
                case FillDurationTypes.Hours3: return "3 hours";
                case FillDurationTypes.Hours8: return "8 hours";
                case FillDurationTypes.Hours12: return "12 hours";
                case FillDurationTypes.Hours24: return "24 hours";
                case FillDurationTypes.Weeks1: return "1 week";
                case FillDurationTypes.Weeks2: return "2 weeks";
                case FillDurationTypes.Days30: return "30 Days";
                case FillDurationTypes.Custom: return "Custom";
                // Values outside the list, such as casts from unknown integers, get the text
                // "Error" rather than an exception.
                default: return "Error";
            }
        }

        /// <summary>
        /// Get the duration value converted to hours.
        /// </summary>
        private static double GetHours(this FillDurationTypes fillDurationValue)
        {
            // Minutes divided by 60, so Minutes15 gives 0.25 hours and Hours24 gives 1440 / 60 =
            // 24.
            var minutes = fillDurationValue.InMinutes();
            var hours = minutes / HOURS_TO_MINUTES;
            return hours;
        }

        /// <summary>
        /// Get the duration value converted to minutes.
        /// </summary>
        private static double GetMinutes(this FillDurationTypes fillDurationValue)
        {
            // Each length is built from the unit constants, so Weeks2 is 14 × 24 × 60 = 20160
            // minutes, which the chain turns into 336 hours, 14 days and 2 weeks.
            switch (fillDurationValue)
            {
                case FillDurationTypes.Minutes15: return 15;
                case FillDurationTypes.Minutes30: return 30;

                case FillDurationTypes.Hours1: return 1D * HOURS_TO_MINUTES;
                case FillDurationTypes.Hours3: return 3D * HOURS_TO_MINUTES;
                case FillDurationTypes.Hours8: return 8D * HOURS_TO_MINUTES;
                case FillDurationTypes.Hours12: return 12D * HOURS_TO_MINUTES;
                case FillDurationTypes.Hours24: return 1D * DAYS_TO_HOURS * HOURS_TO_MINUTES;

                case FillDurationTypes.Weeks1: return 7D * DAYS_TO_HOURS * HOURS_TO_MINUTES;
                case FillDurationTypes.Weeks2: return 14D * DAYS_TO_HOURS * HOURS_TO_MINUTES;
                case FillDurationTypes.Days30: return 30D * DAYS_TO_HOURS * HOURS_TO_MINUTES;
                // Custom falls through to here with unknown values, so its length is 0 minutes and
                // therefore 0 hours, days and weeks as well.
                default: return 0;
            }
        }

        /// <summary>
        /// Get the duration value converted to weeks.
        /// </summary>
        private static double GetWeeks(this FillDurationTypes fillDurationValue)
        {
            var days = fillDurationValue.InDays();
            // Weeks need not be whole: Days30 gives 30 / 7 ≈ 4.2857 weeks, and Minutes15 gives
            // about 0.00149.
            var weeks = days / WEEKS_TO_DAYS;
            return weeks;
        }

        #endregion Private Methods
    }
}
