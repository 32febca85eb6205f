/*
 * Builds InstrumentParameters in one step. It derives DeviceId from the chosen device and copies
 * the leak-check flag and communication interval out of the configuration.
 */
using WelvoVel.Instrument;
using Prism.Events;
using SyreTro.OptionCollections.FPDeviceCollection.Enum;
using SyreTro.Modules.Configuration.Models;

namespace SyreTro.Infrastructure.Models.Instruments
{
    internal static class InstrumentParametersFactory
    {
        internal static InstrumentParameters Create(EventAggregator eventAggregator, FPDevices fpDevice, IConfiguration configuration, byte comport, bool isAutoConnect)
        {
            // The configuration must be non-null, since its members are read here. Because comport
            // is a byte it can't be negative, so zero is the only value that makes
            // InstrumentFactory build a disabled instrument.
            var parameters = new InstrumentParameters()
            {
                EventAggregator = eventAggregator,
                DeviceId = fpDevice.GetDeviceId(),
                Configuration = configuration,
                IsDiagnosticLeakCheckEnabled = configuration.IsDiagnosticLeakCheckEnabled,
                FPDevice = fpDevice,
                CommunicationIntervalMS = configuration.CommunicationIntervalMS,
                Comport = comport,
                IsAutoConnectEnabled = isAutoConnect
            };
            return parameters;
        }
    }
}
