/*
 * Adds the diagnostic leak check data to the shared process parameters, so the steps of this check
 * can reach it.
 */
using SyreTro.Infrastructure.Models;
using SyreTro.Modules.DiagnosticLeakCheck.Models;

namespace SyreTro.Modules.DiagnosticLeakCheck.Process.Parameters
{
    internal sealed class DiagnosticLeakCheckParameters : ProcessParametersBase
    {
        #region Public Properties

        internal DiagnosticLeakCheckData DiagnosticsLeakCheckData { get; set; }

        #endregion Public Properties
    }
}
