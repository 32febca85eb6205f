using Belrador.MVVM.Modules.StepStatus.Enums;

namespace Belrador.MVVM.Modules.StepStatus.Models
{
    /// <summary>
    /// One line of a step status list.
    /// </summary>
    public interface IStepItem
    {
        string Description { get; }

        string Id { get; }

        StepStatusTypes Status { get; }

        void SetStatus(StepStatusTypes status);
    }
}
