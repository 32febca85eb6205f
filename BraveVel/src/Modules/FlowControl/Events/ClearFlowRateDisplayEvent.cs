/*
 * Declares a Prism pub/sub event whose payload carries a bool in GenericChangedEventArgs.
 */
using Belrador.MVVM.Events;
using Prism.Events;

namespace BraveVel.Modules.FlowControl.Events
{
    public class ClearFlowRateDisplayEvent : PubSubEvent<ClearFlowRateDisplayEventArgs>
    {

    }

    public class ClearFlowRateDisplayEventArgs : GenericChangedEventArgs<bool>
    {
        public ClearFlowRateDisplayEventArgs() { }

        /// <summary>
        /// Hands the value, optional property name and sender unchanged to the base constructor.
        /// </summary>
        public ClearFlowRateDisplayEventArgs(bool value, string propertyName = null, object sender = null)
            : base(value, propertyName, sender) { }
    }
}
