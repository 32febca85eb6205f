/*
 * Gives read-only access to four FlowProfessor view models, one for each FP slot.
 */
using SyreTro.Modules.FlowProfessor.ViewModels;

namespace SyreTro.Modules.FlowProfessor.Models
{
    internal interface IFlowProfessors
    {
        FlowProfessorViewModel FP1 { get; }
        FlowProfessorViewModel FP2 { get; }
        FlowProfessorViewModel FP3 { get; }
        FlowProfessorViewModel FP4 { get; }

    }
}
