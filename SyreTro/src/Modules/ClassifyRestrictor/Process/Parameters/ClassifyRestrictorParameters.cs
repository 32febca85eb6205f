/*
 * Parameters of the classify run, adding nothing to the base parameters.
 */
using SyreTro.Infrastructure.Models;

namespace SyreTro.Modules.ClassifyRestrictor.Process.Parameters
{
    internal sealed class ClassifyRestrictorParameters : ProcessParametersBase
    {
    }
}
