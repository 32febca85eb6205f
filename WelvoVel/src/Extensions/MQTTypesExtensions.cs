/*
 * Extension methods that give each MQTTypes value a Yes/No display label and an added volume in
 * mL, each through a private switch helper.
 */
using WelvoVel.Enums;

namespace WelvoVel.Extensions
{
    public static class MQTTypesExtensions
    {
        #region Public Methods

        public static string DisplayName(this MQTTypes mqtValue)
        {
            return GetDisplayName(mqtValue);
        }

        public static double VolumeML(this MQTTypes mqtValue)
        {
            return GetMQTVolume(mqtValue);
        }

        #endregion Public Methods

        #region Private Methods

        private static string GetDisplayName(this MQTTypes mqtValue)
        {
            switch (mqtValue)
            {
                case MQTTypes.NoMQT:
                    return "No";

                case MQTTypes.WithMQT:
                    return "Yes";

                // Any value other than the two listed cases shows "Error" rather than throwing.
                default:
                    return "Error";
            }
        }

        private static double GetMQTVolume(this MQTTypes mqtValue)
        {
            switch (mqtValue)
            {
                case MQTTypes.WithMQT:
                    return 0.2;

                // NoMQT and any unlisted value add no volume, so only WithMQT contributes 0.2 mL.
                default:
                    return 0;
            }
        }

        #endregion Private Methods
    }
}
