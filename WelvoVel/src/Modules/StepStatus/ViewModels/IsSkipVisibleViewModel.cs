/*
 * Receiving side of the skip-visibility flag: it subscribes on a background thread to
 * IsSkipVisibleChangedEvent, keeps only events whose Filter equals its device id, and copies the
 * value into IsSkipVisible, whose private setter notifies bindings. Its only constructor takes an
 * aggregator argument and a device id.
 */
using Belrador.MVVM.ViewModels.Base;
using WelvoVel.Events.StepStatus;
using WelvoVel.Modules.StepStatus.Models;
using Prism.Events;

namespace WelvoVel.Modules.StepStatus.ViewModels
{
    public sealed class IsSkipVisibleViewModel : SubViewModelBase<IsSkipVisibleChangedEvent, IsSkipVisibleChangedEventArgs>, ISkipVisible
    {
        private byte _DeviceId;
        private bool _IsSkipVisible;

        #region Constructors

        public IsSkipVisibleViewModel(EventAggregator eventAggregator, byte deviceId)
            : base(eventAggregator, isAutoSubscribe: false)
        {
            _DeviceId = deviceId;
            SubscribeToEventAggregator(ThreadOption.BackgroundThread);
        }

        #endregion Constructors

        #region Properties

        public bool IsSkipVisible
        {
            get { return _IsSkipVisible; }
            private set { SetProperty(ref _IsSkipVisible, value); }
        }

        #endregion Properties

        #region Methods

        protected override void OnChangeCallBack(IsSkipVisibleChangedEventArgs e)
        {
            if (e.Filter != _DeviceId)
                return;

            IsSkipVisible = e.Value;
        }

        #endregion Methods
    }
}
