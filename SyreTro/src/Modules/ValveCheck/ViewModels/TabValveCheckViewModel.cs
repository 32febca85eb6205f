/*
 * Pairs the valve check's step status, which is handed to StepStatusViewModelBase, with a
 * ValveCheckViewModel around the same process. The parameterless constructor leaves
 * ValveCheckViewModel null.
 */
using SyreTro.Infrastructure.ViewModels;
using SyreTro.Modules.ValveCheck.Process;
using WelvoVel.Modules.StepStatus.ViewModels;

namespace SyreTro.Modules.ValveCheck.ViewModels
{
    public class TabValveCheckViewModel : StepStatusViewModelBase
    {
        public TabValveCheckViewModel()
        {
            if ( IsDesignTime ) return;
        }

        internal TabValveCheckViewModel( ValveCheckProcess process,
                                         StepStatusViewModel statusViewModel ) : base( statusViewModel )
        {
            ValveCheckViewModel = new ValveCheckViewModel( process );
        }

        public ValveCheckViewModel ValveCheckViewModel { get; private set; }
    }
}
