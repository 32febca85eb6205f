/*
 * Shows the flow-rate text for one device: it subscribes on a background thread to
 * FlowRateDisplayChangedEvent, ignores events whose Filter differs from its device id, and stores
 * the string in FlowRate, whose SetProperty call notifies bindings. The parameterless constructor
 * passes no aggregator and leaves the device id at 0.
 */
using Belrador.MVVM.ViewModels.Base;
using WelvoVel.Events.FlowRate;
using Prism.Events;

namespace WelvoVel.Modules.FlowRate.ViewModels
{
    public class FlowRateViewModel : SubViewModelBase<FlowRateDisplayChangedEvent, FlowRateDisplayChangedEventArgs>
    {
        private byte _DeviceId;
        private string _FlowRate;

        #region Constructors

        public FlowRateViewModel()
            : base(eventAggregator: null, isAutoSubscribe: true)
        {
        }

        public FlowRateViewModel(EventAggregator eventAggregator, byte deviceId)
            : base(eventAggregator: eventAggregator, isAutoSubscribe: false)
        {
            _DeviceId = deviceId;
            // Subscribing only after the id is stored means no event is filtered against the
            // default id of 0.
            SubscribeToEventAggregator(ThreadOption.BackgroundThread);
        }

        #endregion Constructors

        #region Properties

        public string FlowRate
        {
            get { return _FlowRate; }
            private set { SetProperty(ref _FlowRate, value); }
        }

        #endregion Properties

        #region Methods

        protected override void OnChangeCallBack(FlowRateDisplayChangedEventArgs e)
        {
            if (e.Filter != _DeviceId)
                return;

            this.FlowRate = e.Value;
        }

        #endregion Methods
    }
}
