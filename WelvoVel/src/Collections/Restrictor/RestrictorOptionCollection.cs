/*
 * Builds a single shared observable list of the restrictor choices, each labelled by text from the
 * restrictor type extensions.
 */
using WelvoVel.Enums;
using System.Collections.ObjectModel;
using static WelvoVel.Extensions.RestrictorTypesExtensions;

namespace WelvoVel.Collections.Restrictor
{
    public static class RestrictorOptionCollection
    {
        private static RestrictorOption GetRestrictorOption(RestrictorTypes restrictor)
        {
            // The label comes from the GetDisplayName extension, which is brought in by the static
            // using of RestrictorTypesExtensions.
            return new RestrictorOption(restrictor.GetDisplayName(), restrictor);
        }

        private static ObservableCollection<RestrictorOption> GetRestrictorOptions()
        {
            // The list order is the order consumers see, with each Plus variant placed directly
            // after its base size.
            return new ObservableCollection<RestrictorOption>
            {
                GetRestrictorOption(RestrictorTypes.Restrictor0),
                GetRestrictorOption(RestrictorTypes.Restrictor1),
                GetRestrictorOption(RestrictorTypes.Restrictor2),
                GetRestrictorOption(RestrictorTypes.Restrictor3),
                GetRestrictorOption(RestrictorTypes.Restrictor3Plus),
                GetRestrictorOption(RestrictorTypes.Restrictor4),
                GetRestrictorOption(RestrictorTypes.Restrictor4Plus),
                GetRestrictorOption(RestrictorTypes.Restrictor5),
                GetRestrictorOption(RestrictorTypes.Restrictor6),
                GetRestrictorOption(RestrictorTypes.Restrictor7)
            };
        }

        /// <summary>
        /// The static initializer runs once per type, so every caller shares this one public list
        /// instance.
        /// </summary>
        public static ObservableCollection<RestrictorOption> RestrictorOptions = GetRestrictorOptions();
    }
}
