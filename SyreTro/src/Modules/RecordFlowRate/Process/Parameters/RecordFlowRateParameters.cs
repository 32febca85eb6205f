/*
 * Record-flow-rate parameter type; adds no members to ProcessParametersBase.
 */
using SyreTro.Infrastructure.Models;

namespace SyreTro.Modules.RecordFlowRate.Process.Parameters
{
    internal sealed class RecordFlowRateParameters : ProcessParametersBase
    {     
    }
}
