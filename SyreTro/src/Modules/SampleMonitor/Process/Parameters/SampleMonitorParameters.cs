/*
 * Process parameter type for the sample monitor, adding nothing to ProcessParametersBase.
 */
using SyreTro.Infrastructure.Models;

namespace SyreTro.Modules.SampleMonitor.Process.Parameters
{
    internal sealed class SampleMonitorParameters : ProcessParametersBase
    {
        public SampleMonitorParameters()
        {
        }
    }
}
