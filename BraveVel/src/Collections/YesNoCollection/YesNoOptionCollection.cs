/*
 * Builds the choice list for YesNoTypes selection, with "No" first and "Yes" second.
 */
using BraveVel.Collections.YesNoCollection.Models;
using System.Collections.ObjectModel;

namespace BraveVel.Collections.YesNoCollection
{
    public static class YesNoOptionCollection
    {
        /// <summary>
        /// Built once when the type initialises and shared by every user. GetYesNoOptions returns a
        /// separate new list on each call, so changing one list does not affect the other.
        /// </summary>
        public static ObservableCollection<YesNoOption> YesNoOptions = GetYesNoOptions();

        public static ObservableCollection<YesNoOption> GetYesNoOptions()
        {
            return new ObservableCollection<YesNoOption>
            {
                GetNoOption(),
                GetYesOption()
            };
        }

        private static YesNoOption GetNoOption()
        {
            return new YesNoOption("No", Enum.YesNoTypes.No);
        }

        private static YesNoOption GetYesOption()
        {
            return new YesNoOption("Yes", Enum.YesNoTypes.Yes);
        }
    }
}
