/*
 * Tab view model for classify restrictor. It hands the step status view model to its base and
 * wraps the process in an inner view model. The parameterless constructor leaves
 * ClassifyRestrictorViewModel null.
 */
using SyreTro.Infrastructure.ViewModels;
using SyreTro.Modules.ClassifyRestrictor.Process;
using WelvoVel.Modules.StepStatus.ViewModels;

namespace SyreTro.Modules.ClassifyRestrictor.ViewModels
{
    public class TabClassifyRestrictorViewModel : StepStatusViewModelBase
    {
        public TabClassifyRestrictorViewModel()
        {
            if ( IsDesignTime ) return;
        }

        internal TabClassifyRestrictorViewModel( ClassifyRestrictorProcess process,
                                                 StepStatusViewModel statusViewModel ) : base( statusViewModel )
        {
            // A new inner view model is made for each tab, sharing the process passed in.
            ClassifyRestrictorViewModel = new ClassifyRestrictorViewModel( process );
        }

        public ClassifyRestrictorViewModel ClassifyRestrictorViewModel { get; private set; }
    }
}
