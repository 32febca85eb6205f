/*
 * Builds SerialCommunication instances. Create derives settings from RX63N parameters and the
 * caller's write buffer through SerialCommunicationParametersFactory. CreateDisabled uses the
 * parameterless constructor and passes no settings.
 */
using WelvoVel.Modules.RX63N;

namespace WelvoVel.Modules.Communication
{
    public static class SerialCommunicationFactory
    {
        public static SerialCommunication Create(RX63NParameters parameters, byte[] writeBuffer)
        {
            var communicationParams = SerialCommunicationParametersFactory.Create(parameters, writeBuffer);
            return new SerialCommunication(communicationParams);
        }

        public static SerialCommunication CreateDisabled()
        {
            return new SerialCommunication();
        }
    }
}
