/*
 * Adds nothing to ProcessParametersBase; it gives the Chameleon process and its steps their own
 * parameter type.
 */
using SyreTro.Infrastructure.Models;

namespace SyreTro.Modules.Chameleon.Process.Parameters
{
    internal sealed class ChameleonParameters : ProcessParametersBase
    {
        public ChameleonParameters()
        {
        }
    }
}
