/*
 * Tab view model that pairs the step-status display, passed to the base, with a ChameleonViewModel
 * built over the same process, so the tab shows both run status and the process inputs.
 */
using SyreTro.Infrastructure.ViewModels;
using SyreTro.Modules.Chameleon.Process;
using WelvoVel.Modules.StepStatus.ViewModels;

namespace SyreTro.Modules.Chameleon.ViewModels
{
    public sealed class TabChameleonViewModel : StepStatusViewModelBase
    {
        public TabChameleonViewModel()
        {
            if (IsDesignTime == true)
            {
            }
        }

        internal TabChameleonViewModel(ChameleonProcess process, StepStatusViewModel stepStatusViewModel)
            : base(stepStatusViewModel)
        {
            ChameleonViewModel = new ChameleonViewModel(process);
        }

       
        public ChameleonViewModel ChameleonViewModel { get; private set; }
    }
}
