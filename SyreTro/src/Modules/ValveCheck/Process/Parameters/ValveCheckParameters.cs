/*
 * Gives the valve check process its own parameter type and adds nothing to ProcessParametersBase.
 */
using SyreTro.Infrastructure.Models;

namespace SyreTro.Modules.ValveCheck.Process.Parameters
{
    internal sealed class ValveCheckParameters : ProcessParametersBase
    {
    }
}
