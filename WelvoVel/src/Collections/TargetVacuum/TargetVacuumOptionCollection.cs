/*
 * Builds a single shared observable list of the target-vacuum choices, each labelled by text from
 * the vacuum type extensions.
 */
using WelvoVel.Enums;
using System.Collections.ObjectModel;
using static WelvoVel.Extensions.TargetVacuumTypesExtensions;

namespace WelvoVel.Collections.TargetVacuum
{
    public static class TargetVacuumOptionCollection
    {
        private static TargetVacuumOption GetTargetVacuumOption(TargetVacuumTypes targetVacuum)
        {
            // The label comes from the GetDisplayName extension, which is brought in by the static
            // using of TargetVacuumTypesExtensions.
            return new TargetVacuumOption(targetVacuum.GetDisplayName(), targetVacuum);
        }

        private static ObservableCollection<TargetVacuumOption> GetTargetVacuumOptions()
        {
            // Fixed vacuum levels run in ascending order from InHg0 to InHg6, and Custom comes
            // last.
            return new ObservableCollection<TargetVacuumOption>
            {
                GetTargetVacuumOption(TargetVacuumTypes.InHg0),
                GetTargetVacuumOption(TargetVacuumTypes.InHg1),
                GetTargetVacuumOption(TargetVacuumTypes.InHg2),
                GetTargetVacuumOption(TargetVacuumTypes.InHg3),
                GetTargetVacuumOption(TargetVacuumTypes.InHg4),
                GetTargetVacuumOption(TargetVacuumTypes.InHg5),
                GetTargetVacuumOption(TargetVacuumTypes.InHg6),
                GetTargetVacuumOption(TargetVacuumTypes.Custom)
            };
        }

        /// <summary>
        /// This one public list instance is created once and shared by every caller.
        /// </summary>
        public static ObservableCollection<TargetVacuumOption> TargetVacuumOptions = GetTargetVacuumOptions();
    }
}
