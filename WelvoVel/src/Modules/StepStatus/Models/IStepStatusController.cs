/*
 * Read-only contracts for a step status display: a controller exposes a title and four status
 * lines, each pairing a description with an icon.
 */
using BraveVel.Controls.Indicators;

namespace WelvoVel.Modules.StepStatus.Models
{
    public interface IStepStatusController
    {
        /// <summary>
        /// There are exactly four lines, declared as separate properties rather than a collection.
        /// </summary>
        IStepStatusLine StepStatusLine1
        {
            get;
        }
        IStepStatusLine StepStatusLine2
        {
            get;
        }
        IStepStatusLine StepStatusLine3
        {
            get;
        }
        IStepStatusLine StepStatusLine4
        {
            get;
        }
        string Title
        {
            get;
        }
    }

    public interface IStepStatusLine
    {
        string Description
        {
            get;
        }
        StatusIcons StatusIcon
        {
            get;
        }
    }
}
