/*
 * Builds a single shared observable list of the fill-duration choices, each labelled by the
 * FillDurationTypes DisplayName extension and compared by value through FillDurationOption's
 * equality.
 */
using WelvoVel.Enums;
using System.Collections.ObjectModel;
using static WelvoVel.Extensions.FillDurationTypesExtensions;

namespace WelvoVel.Collections.FillDuration
{
    public static class FillDurationOptionCollection
    {
        private static FillDurationOption GetFillDurationOption(FillDurationTypes fillDuration)
        {
            return new FillDurationOption(fillDuration.DisplayName(), fillDuration);
        }

        private static ObservableCollection<FillDurationOption> GetFillDurationOptions()
        {
            // The list order is the order consumers see: fixed durations run from 15 minutes up to
            // 30 days, and Custom comes last.
            return new ObservableCollection<FillDurationOption>
            {
                GetFillDurationOption(FillDurationTypes.Minutes15),
                GetFillDurationOption(FillDurationTypes.Minutes30),
                GetFillDurationOption(FillDurationTypes.Hours1),
                GetFillDurationOption(FillDurationTypes.Hours3),
                GetFillDurationOption(FillDurationTypes.Hours8),
                GetFillDurationOption(FillDurationTypes.Hours12),
                GetFillDurationOption(FillDurationTypes.Hours24),
                GetFillDurationOption(FillDurationTypes.Weeks1),
                GetFillDurationOption(FillDurationTypes.Weeks2),
                GetFillDurationOption(FillDurationTypes.Days30),
                GetFillDurationOption(FillDurationTypes.Custom),
            };
        }

        /// <summary>
        /// The static initializer runs once per type, so every caller shares this one public list
        /// instance.
        /// </summary>
        public static ObservableCollection<FillDurationOption> FillDurationOptions = GetFillDurationOptions();
    }
}
