/*
 * Extension methods map a TargetVacuumTypes value to a display label, to a number in inches of
 * mercury, and to a Custom check. GetDisplayName and InchesHg switch over the same seven fixed
 * levels, InHg0 to InHg6. Custom has a label but no fixed pressure, so InchesHg falls to its
 * default and returns 0 for it. A value for which IsCustom is true therefore yields the same
 * number as InHg0.
 */
using WelvoVel.Enums;

namespace WelvoVel.Extensions
{
    public static class TargetVacuumTypesExtensions
    {
        #region Constants

        /// <summary>
        /// These are the fixed vacuum levels in inches of mercury, one per InHgN member, and
        /// InchesHg returns them.
        /// </summary>
        private const double TARGET_VACUUM_IN_HG_FIVE = 5;
        private const double TARGET_VACUUM_IN_HG_FOUR = 4;
        private const double TARGET_VACUUM_IN_HG_ONE = 1;
        private const double TARGET_VACUUM_IN_HG_SIX = 6;
        private const double TARGET_VACUUM_IN_HG_THREE = 3;
        private const double TARGET_VACUUM_IN_HG_TWO = 2;
        private const double TARGET_VACUUM_IN_HG_ZERO = 0;

        #endregion Constants

        #region Methods

        /// <summary>
        /// Returns a fixed label; any value outside the listed members, such as an out-of-range
        /// cast, gives "Error".
        /// </summary>
        public static string GetDisplayName(this TargetVacuumTypes targetVacuumValue)
        {
            switch (targetVacuumValue)
            {
                case TargetVacuumTypes.InHg0:
                    return "0 inHg";
                case TargetVacuumTypes.InHg1:
                    return "1 inHg";
                case TargetVacuumTypes.InHg2:
                    return "2 inHg";
                case TargetVacuumTypes.InHg3:
                    return "3 inHg";
                case TargetVacuumTypes.InHg4:
                    return "4 inHg";
                case TargetVacuumTypes.InHg5:
                    return "5 inHg";
                case TargetVacuumTypes.InHg6:
                    return "6 inHg";
                // Custom has a label here but no entry in InchesHg.
                case TargetVacuumTypes.Custom:
                    return "Custom";
                default:
                    return "Error";
            }
        }

        /// <summary>
        /// Maps each InHgN member to its constant, so InHg3 gives 3.0.
        /// </summary>
        public static double InchesHg(this TargetVacuumTypes targetVacuumValue)
        {
            switch (targetVacuumValue)
            {
                case TargetVacuumTypes.InHg0:
                    return TARGET_VACUUM_IN_HG_ZERO;

                case TargetVacuumTypes.InHg1:
                    return TARGET_VACUUM_IN_HG_ONE;

                case TargetVacuumTypes.InHg2:
                    return TARGET_VACUUM_IN_HG_TWO;

                case TargetVacuumTypes.InHg3:
                    return TARGET_VACUUM_IN_HG_THREE;

                case TargetVacuumTypes.InHg4:
                    return TARGET_VACUUM_IN_HG_FOUR;

                case TargetVacuumTypes.InHg5:
                    return TARGET_VACUUM_IN_HG_FIVE;

                case TargetVacuumTypes.InHg6:
                    return TARGET_VACUUM_IN_HG_SIX;

                // Custom and any unlisted value both return 0, which by value alone cannot be told
                // apart from InHg0.
                default:
                    return TARGET_VACUUM_IN_HG_ZERO;
            }
        }

        /// <summary>
        /// True only for Custom; every InHgN member and any other value give false.
        /// </summary>
        public static bool IsCustom(this TargetVacuumTypes targetVacuum)
        {
            if (targetVacuum == TargetVacuumTypes.Custom)
            {
                return true;
            }

            return false;
        }

        #endregion Methods
    }
}
