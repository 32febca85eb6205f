/*
 * Base for the steps of the diagnostic leak check. It hides the base Parameters with a typed view,
 * so steps read the leak check data without casting.
 */
using SyreTro.Infrastructure.Models.Core.Base;
using SyreTro.Infrastructure.Models.Steps.Base;
using SyreTro.Modules.DiagnosticLeakCheck.Process.Parameters;

namespace SyreTro.Modules.DiagnosticLeakCheck.Process.Steps.Base
{
    internal abstract class DiagnosticLeakCheckStepBase : StepBase
    {
        #region Constructor(s)

        public DiagnosticLeakCheckStepBase(CoreBase core, DiagnosticLeakCheckParameters parameters) : base(core, parameters)
        {
        }

        #endregion Constructor(s)

        #region Protected Properties

        protected new DiagnosticLeakCheckParameters Parameters
        {
            // The as cast yields null rather than throwing if the stored object is of another
            // type.
            get { return base.Parameters as DiagnosticLeakCheckParameters; }
        }

        #endregion Protected Properties
    }
}
