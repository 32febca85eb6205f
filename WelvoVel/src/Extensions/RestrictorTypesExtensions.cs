/*
 * Maps restrictor codes between text and the RestrictorTypes enum, and looks up fixed
 * per-restrictor timing, pressure and flow values. Parsing accepts codes with or without leading
 * '#', and GetDisplayName and ConvertToString produce the prefixed and bare forms, so text and
 * enum round-trip. Every flow figure derives from GetHiMaxFlow: low max and maximum operating flow
 * are 75% of it, minimum operating flow is 25%, and the ideal values are midpoints from
 * CalculateIdealFlow. Values outside the listed restrictors, Error included, fall back to 0 or
 * TimeSpan.Zero for most lookups, 30 seconds for the leak-check wait, and "Error" for names. No
 * state is kept, so calls can come in any order.
 */
using WelvoVel.Enums;
using System;
using System.Diagnostics.CodeAnalysis;

namespace WelvoVel.Extensions
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public static  class RestrictorTypesExtensions
    {
        public static RestrictorTypes ConvertToRestrictorType(this string restrictorName)
        {
            // Null and empty input are caught here because TrimStart would throw on null.
            if (string.IsNullOrEmpty(restrictorName))
            {
                return RestrictorTypes.Error;
            }

            // TrimStart removes every leading '#', so "3", "#3" and "##3" all parse to
            // Restrictor3.
            var trimmedRestrictorName = restrictorName.TrimStart('#');

            // Matching is exact and case- and whitespace-sensitive: " 3" and "3 +" fall to the
            // default branch and give Error.
            switch (trimmedRestrictorName)
            {
                case "0":
                    return RestrictorTypes.Restrictor0;
                case "1":
                    return RestrictorTypes.Restrictor1;
                case "2":
                    return RestrictorTypes.Restrictor2;
                case "3":
                    return RestrictorTypes.Restrictor3;
                case "3+":
                    return RestrictorTypes.Restrictor3Plus;
                case "4":
                    return RestrictorTypes.Restrictor4;
                case "4+":
                    return RestrictorTypes.Restrictor4Plus;
                case "5":
                    return RestrictorTypes.Restrictor5;
                case "6":
                    return RestrictorTypes.Restrictor6;
                case "7":
                    return RestrictorTypes.Restrictor7;
                default:
                    // Unknown text gives Error rather than throwing, so callers must check for
                    // Error themselves.
                    return RestrictorTypes.Error;
            }
        }

        public static double GetLeakCheckWaitDurationSecs(this RestrictorTypes restrictor)
        {
            switch (restrictor)
            {
                case RestrictorTypes.Restrictor0:
                    return 5;

                case RestrictorTypes.Restrictor1:
                    return 5;
                case RestrictorTypes.Restrictor2:
                    return 5;
                case RestrictorTypes.Restrictor3:
                    return 10;
                case RestrictorTypes.Restrictor3Plus:
                    return 15;
                case RestrictorTypes.Restrictor4:
                    return 30;
                case RestrictorTypes.Restrictor4Plus:
                    return 60;
                case RestrictorTypes.Restrictor5:
                    return 180;
                case RestrictorTypes.Restrictor6:
                    return 300;
                case RestrictorTypes.Restrictor7:
                    return 600;
                default:
                    // Error and any unlisted value get 30 seconds, the same as Restrictor4, unlike
                    // the other lookups, which return zero for them.
                    return 30;
            }
        }

        public static string ConvertToString(this RestrictorTypes restrictorValue)
        {
            // Building on GetDisplayName keeps both string forms in step, so a new enum member
            // needs only one new case there.
            var restrictorString = GetDisplayName(restrictorValue);

            // For Restrictor3Plus, "#3+" becomes "3+", which ConvertToRestrictorType parses back
            // to Restrictor3Plus; "Error" passes through unchanged and also parses back to Error.
            return restrictorString.TrimStart('#');
        }

        public static string GetDisplayName(this RestrictorTypes restrictorValue)
        {
            switch (restrictorValue)
            {
                case RestrictorTypes.Restrictor0:
                    return "#0";
                case RestrictorTypes.Restrictor1:
                    return "#1";
                case RestrictorTypes.Restrictor2:
                    return "#2";
                case RestrictorTypes.Restrictor3:
                    return "#3";
                case RestrictorTypes.Restrictor3Plus:
                    return "#3+";
                case RestrictorTypes.Restrictor4:
                    return "#4";
                case RestrictorTypes.Restrictor4Plus:
                    return "#4+";
                case RestrictorTypes.Restrictor5:
                    return "#5";
                case RestrictorTypes.Restrictor6:
                    return "#6";
                case RestrictorTypes.Restrictor7:
                    return "#7";
                default:
                    return "Error";
            }
        }

        /// <summary>
        /// This table is the single source for all derived flows; changing an entry changes the low
        /// max, operating range and ideal values for that restrictor.
        /// </summary>
        public static double GetHiMaxFlow(this RestrictorTypes restrictor)
        {
            switch (restrictor)
            {
                case RestrictorTypes.Restrictor0:
                    return 600;
                case RestrictorTypes.Restrictor1:
                    return 200;
                case RestrictorTypes.Restrictor2:
                    return 80;
                case RestrictorTypes.Restrictor3:
                    return 28;
                case RestrictorTypes.Restrictor3Plus:
                    return 16;
                case RestrictorTypes.Restrictor4:
                    return 8;
                case RestrictorTypes.Restrictor4Plus:
                    return 4;
                case RestrictorTypes.Restrictor5:
                    return 2;
                case RestrictorTypes.Restrictor6:
                    return 0.8;
                case RestrictorTypes.Restrictor7:
                    return 0.4;
                default:
                    // A zero here makes every derived flow zero for Error and unlisted values.
                    return 0;
            }
        }

        public static double GetIdealMaxFlow(this RestrictorTypes restrictor)
        {
            // This works out to 0.875 times the high maximum: for Restrictor3, the high maximum is
            // 28, the low maximum is 21, and the ideal is (21 + 28) / 2 = 24.5.
            return CalculateIdealFlow(restrictor.GetLowMaxFlow(), restrictor.GetHiMaxFlow());
        }

        public static double GetIdealOperatingFlow(this RestrictorTypes restrictor)
        {
            // This works out to half the high maximum: for Restrictor3, the bounds are 7 and 21,
            // so the result is 14.
            return CalculateIdealFlow(restrictor.GetMinimumOperatingFlow(), restrictor.GetMaximumOperatingFlow());
        }

        public static double GetLowMaxFlow(this RestrictorTypes restrictor)
        {
            // For Restrictor2, 80 × 0.75 = 60.
            return restrictor.GetHiMaxFlow() * 0.75;
        }

        public static double GetMaximumOperatingFlow(this RestrictorTypes restrictor)
        {
            // The maximum operating flow is defined as the low maximum, so changing the 0.75
            // factor also moves the top of the operating range and both ideal values.
            return restrictor.GetLowMaxFlow();
        }

        public static double GetMinimumOperatingFlow(this RestrictorTypes restrictor)
        {
            // For Restrictor6, 0.8 × 0.25 = 0.2, a third of the maximum operating flow.
            return restrictor.GetHiMaxFlow() * .25;
        }

        public static double GetMinPsidChangeRequired(this RestrictorTypes restrictor)
        {
            switch (restrictor)
            {
                // These cases fall through to one shared value, so restrictors #0 through #4+ all
                // need a change of 0.1.
                case RestrictorTypes.Restrictor0:
                case RestrictorTypes.Restrictor1:
                case RestrictorTypes.Restrictor2:
                case RestrictorTypes.Restrictor3:
                case RestrictorTypes.Restrictor3Plus:
                case RestrictorTypes.Restrictor4:
                case RestrictorTypes.Restrictor4Plus:
                    return 0.1;
                case RestrictorTypes.Restrictor5:
                    return 0.05;
                case RestrictorTypes.Restrictor6:
                    return 0.02;
                case RestrictorTypes.Restrictor7:
                    return 0.01;
                default:
                    // Error and unlisted values require a change of 0.
                    return 0;
            }
        }

        public static TimeSpan GetNormalFillTimeFor6L(this RestrictorTypes restrictor)
        {
            switch (restrictor)
            {
                case RestrictorTypes.Restrictor0:
                    return TimeSpan.FromHours(0.25); //15 minutos
                case RestrictorTypes.Restrictor1:
                    return TimeSpan.FromHours(1); //1 hour
                case RestrictorTypes.Restrictor2:
                    return TimeSpan.FromHours(3); //3 hours
                case RestrictorTypes.Restrictor3:
                    return TimeSpan.FromHours(8); //(8 hours or one work day)
                case RestrictorTypes.Restrictor3Plus:
                    return TimeSpan.FromHours(12); //(12 hours)
                case RestrictorTypes.Restrictor4:
                    return TimeSpan.FromHours(24); //1 day
                case RestrictorTypes.Restrictor4Plus:
                    return TimeSpan.FromHours(48); //2 days
                case RestrictorTypes.Restrictor5:
                    return TimeSpan.FromHours(168); //1 week
                case RestrictorTypes.Restrictor6:
                    return TimeSpan.FromHours(336); //2 weeks
                case RestrictorTypes.Restrictor7:
                    return TimeSpan.FromHours(720); //1 month
                default:
                    // TimeSpan.Zero marks Error and unlisted values; it is not a real fill time.
                    return TimeSpan.Zero;
            }
        }

        public static double GetNormalFlowFor6L(this RestrictorTypes restrictor)
        {
            // The values drop as the restrictor number rises, in step with GetHiMaxFlow.
            switch (restrictor)
            {
                case RestrictorTypes.Restrictor0:
                    return 350;
                case RestrictorTypes.Restrictor1:
                    return 87;
                case RestrictorTypes.Restrictor2:
                    return 25;
                case RestrictorTypes.Restrictor3:
                    return 10.8;
                case RestrictorTypes.Restrictor3Plus:
                    return 7.2;
                case RestrictorTypes.Restrictor4:
                    return 3.5;
                case RestrictorTypes.Restrictor4Plus:
                    return 1.8;
                case RestrictorTypes.Restrictor5:
                    return 0.5;
                case RestrictorTypes.Restrictor6:
                    return 0.25;
                case RestrictorTypes.Restrictor7:
                    return 0.12;
                default:
                    // Error and unlisted values give 0 here as well.
                    return 0;
            }
        }

        private static double CalculateIdealFlow(double lowFlow, double hiFlow)
        {
            // This is the plain arithmetic mean, so the argument order does not matter: (7 + 21) /
            // 2 = 14.
            return (lowFlow + hiFlow) / 2;
        }
    }
}
