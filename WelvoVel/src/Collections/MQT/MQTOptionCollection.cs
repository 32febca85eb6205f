/*
 * Builds a single shared observable list of the two MQT choices (without and with), each labelled
 * by the MQTTypes DisplayName extension.
 */
using WelvoVel.Enums;
using System.Collections.ObjectModel;
using static WelvoVel.Extensions.MQTTypesExtensions;

namespace WelvoVel.Collections.MQT
{
    public static class MQTOptionCollection
    {
        private static MQTOption GetMQTOption(MQTTypes mqt)
        {
            return new MQTOption(mqt.DisplayName(), mqt);
        }

        private static ObservableCollection<MQTOption> GetMQTOptions()
        {
            return new ObservableCollection<MQTOption>
            {
                GetMQTOption(MQTTypes.NoMQT),
                GetMQTOption(MQTTypes.WithMQT)
            };
        }

        /// <summary>
        /// This one public list instance is created once and shared by every caller.
        /// </summary>
        public static ObservableCollection<MQTOption> MQTOptions = GetMQTOptions();
    }
}
