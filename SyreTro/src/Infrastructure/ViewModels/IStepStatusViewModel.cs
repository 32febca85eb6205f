/*
 * Exposes a read-only step status view model to whatever holds it.
 */
using WelvoVel.Modules.StepStatus.ViewModels;

namespace SyreTro.Infrastructure.ViewModels
{
    public interface IStepStatusViewModel
    {
        StepStatusViewModel StepStatusViewModel { get; }
    }
}
