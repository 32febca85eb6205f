/*
 * Holds the four flow professor view models, one per device slot FP1 to FP4, fixed once
 * constructed.
 */
using SyreTro.Modules.FlowProfessor.ViewModels;

namespace SyreTro.Modules.FlowProfessor.Models
{
    public class FlowProfessors : IFlowProfessors
    {
        /// <summary>
        /// Internal, so only this assembly can build the set; arguments are stored as given.
        /// </summary>
        internal FlowProfessors(FlowProfessorViewModel fp1, FlowProfessorViewModel fp2, FlowProfessorViewModel fp3, FlowProfessorViewModel fp4)
        {
            FP1 = fp1;
            FP2 = fp2;
            FP3 = fp3;
            FP4 = fp4;
        }

        public FlowProfessorViewModel FP1 { get; private set; }

        public FlowProfessorViewModel FP2 { get; private set; }

        public FlowProfessorViewModel FP3 { get; private set; }

        public FlowProfessorViewModel FP4 { get; private set; }
    }
}
