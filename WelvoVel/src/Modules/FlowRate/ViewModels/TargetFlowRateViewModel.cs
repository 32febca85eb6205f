/*
 * Mirrors the flow-rate view model for the target flow rate: TargetFlowRateChangedEvent arrives on
 * a background thread, events for other devices are dropped by comparing Filter with the stored
 * device id, and the value goes into TargetFlowRate, whose setter notifies bindings only when the
 * string changes.
 */
using Belrador.MVVM.ViewModels.Base;
using WelvoVel.Events.FlowRate;
using Prism.Events;

namespace WelvoVel.Modules.FlowRate.ViewModels
{
    public class TargetFlowRateViewModel : SubViewModelBase<TargetFlowRateChangedEvent, TargetFlowRateChangedEventArgs>
    {
        private byte _DeviceId;
        private string _TargetFlowRate;

        #region Constructors

        public TargetFlowRateViewModel()
            : base(eventAggregator: null, isAutoSubscribe: true)
        {
        }

        public TargetFlowRateViewModel(EventAggregator eventAggregator, byte deviceId)
            : base(eventAggregator: eventAggregator, isAutoSubscribe: false)
        {
            _DeviceId = deviceId;
            // Subscription waits until the device id is set, so early events are not compared
            // against 0.
            SubscribeToEventAggregator(ThreadOption.BackgroundThread);
        }

        #endregion Constructors

        #region Properties

        public string TargetFlowRate
        {
            get { return _TargetFlowRate; }
            private set { SetProperty(ref _TargetFlowRate, value); }
        }

        #endregion Properties

        #region Methods

        protected override void OnChangeCallBack(TargetFlowRateChangedEventArgs e)
        {
            if (e.Filter != _DeviceId)
                return;

            TargetFlowRate = e.Value;
        }

        #endregion Methods
    }
}
