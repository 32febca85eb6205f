/*
 * Adds the device choice, leak-check flag and configuration to the base flow-professor settings
 * that Instrument receives.
 */
using WelvoVel.Instrument;

namespace SyreTro.Infrastructure.Models.Instruments
{
    internal sealed class InstrumentParameters : FlowProfessorParameters
    {
        internal OptionCollections.FPDeviceCollection.Enum.FPDevices FPDevice { get; set; }
        internal bool IsDiagnosticLeakCheckEnabled { get; set; }
        internal Modules.Configuration.Models.IConfiguration Configuration { get; set; }
    }
}
