/*
 * Chooses how to build an Instrument: null for FPDevices.None, a disabled instrument when Comport
 * is zero or below, otherwise a fully initialized one that starts communicating.
 */
namespace SyreTro.Infrastructure.Models.Instruments
{
    internal static class InstrumentFactory
    {
        internal static Instrument Create(InstrumentParameters parameters)
        {
            // Callers must handle this null result.
            if (parameters.FPDevice == OptionCollections.FPDeviceCollection.Enum.FPDevices.None)
            {
                return null;
            }
            if(parameters.Comport <= 0)
            {
                return CreateDisabled(parameters);
            }
            return CreateEnabled(parameters);
        }

        private static Instrument CreateDisabled(InstrumentParameters parameters)
        {
            return new Instrument(parameters.FPDevice);
        }

        private static Instrument CreateEnabled(InstrumentParameters parameters)
        {
            return new Instrument(parameters);
        }
    }
}
