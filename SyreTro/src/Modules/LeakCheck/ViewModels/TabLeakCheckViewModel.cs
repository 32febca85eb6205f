/*
 * Tab-level view model for the leak check. It passes the step status view model to
 * StepStatusViewModelBase and wraps the process in a new LeakCheckViewModel. The parameterless
 * constructor builds nothing, so LeakCheckViewModel stays null.
 */
using SyreTro.Infrastructure.ViewModels;
using SyreTro.Modules.LeakCheck.Process;
using WelvoVel.Modules.StepStatus.ViewModels;
using Prism.Events;

namespace SyreTro.Modules.LeakCheck.ViewModels
{
    public class TabLeakCheckViewModel : StepStatusViewModelBase
    {
        public TabLeakCheckViewModel()
        {
            if ( IsDesignTime ) return;
        }
        internal TabLeakCheckViewModel( LeakCheckProcess process, 
                                        StepStatusViewModel statusViewModel )  : base( statusViewModel )
        {
            LeakCheckViewModel = new LeakCheckViewModel( process );
        }

        public LeakCheckViewModel LeakCheckViewModel { get; private set; }
    }
}
