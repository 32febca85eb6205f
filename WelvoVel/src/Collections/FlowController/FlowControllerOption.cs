/*
 * Wraps ManifoldVolume values as option models labelled by their display names, and keeps one
 * shared list of the two flow controller choices for selection lists to bind to.
 */
using System.Collections.ObjectModel;
using WelvoVel.Enums;
using WelvoVel.Extensions;

namespace WelvoVel.Collections.FlowController
{
    public sealed class FlowControllerOption : BraveVel.Collections.OptionModels.OptionModelBase<ManifoldVolume>
    {
        public FlowControllerOption()
        {
        }

        public FlowControllerOption(ManifoldVolume value)
            : base(value.GetDisplayName(), value)
        {
        }
    }

    public static class FlowControllerOptionCollection
    {       
        /// <summary>
        /// Built once, when the class is first used, so every caller sees the same collection
        /// instance.
        /// </summary>
        public static ObservableCollection<FlowControllerOption> FlowControllerOptions = GetFlowControllerOptions();

        private static ObservableCollection<FlowControllerOption> GetFlowControllerOptions()
        {
            return new ObservableCollection<FlowControllerOption>
            {
                new FlowControllerOption(ManifoldVolume.FPWithCS1200E), new FlowControllerOption(ManifoldVolume.FPWithCS1200P)
            };
        }
    }
}
