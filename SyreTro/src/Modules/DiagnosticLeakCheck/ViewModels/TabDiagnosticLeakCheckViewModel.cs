/*
 * Tab view model that pairs the step status display from its base with a leak check view model
 * built around the same process.
 */
using SyreTro.Infrastructure.ViewModels;
using SyreTro.Modules.DiagnosticLeakCheck.Process;
using WelvoVel.Modules.StepStatus.ViewModels;

namespace SyreTro.Modules.DiagnosticLeakCheck.ViewModels
{
    public class TabDiagnosticLeakCheckViewModel : StepStatusViewModelBase
    {
        #region Constructors

        public TabDiagnosticLeakCheckViewModel() : base()
        {
            if (IsDesignTime)
            { }
        }
        
        /// <summary>
        /// The status view model goes to the base; the parameterless constructor leaves
        /// DiagnosticLeakCheckViewModel null.
        /// </summary>
        internal TabDiagnosticLeakCheckViewModel(SyreTro.Modules.DiagnosticLeakCheck.Process.DiagnosticLeakCheckProcess process, StepStatusViewModel statusViewModel) : base(statusViewModel)
        {
            DiagnosticLeakCheckViewModel = new DiagnosticLeakCheckViewModel(process);
        }

        #endregion Constructors

        #region Properties

        public DiagnosticLeakCheckViewModel DiagnosticLeakCheckViewModel { get; private set; }

        #endregion Properties
    }
}
