/*
 * Leak-check parameter type; adds no members to ProcessParametersBase.
 */
using SyreTro.Infrastructure.Models;

namespace SyreTro.Modules.LeakCheck.Process.Parameters
{
    internal sealed class LeakCheckParameters : ProcessParametersBase
    {     
    }
}
