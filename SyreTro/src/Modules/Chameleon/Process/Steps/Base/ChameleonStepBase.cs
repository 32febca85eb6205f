/*
 * Base for Chameleon process steps. It hides the inherited Parameters with a typed view that casts
 * with "as", matching the ChameleonParameters that the constructor requires.
 */
using SyreTro.Infrastructure.Models.Core.Base;
using SyreTro.Infrastructure.Models.Steps.Base;
using SyreTro.Modules.Chameleon.Process.Parameters;

namespace SyreTro.Modules.Chameleon.Process.Steps.Base
{
    internal abstract class ChameleonStepBase : StepBase
    {
        public ChameleonStepBase(CoreBase core,
                                 ChameleonParameters parameters)
            : base(core, parameters)
        {
        }

        protected new ChameleonParameters Parameters
        {
            get { return base.Parameters as ChameleonParameters; }
        }
    }
}
