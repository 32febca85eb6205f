/*
 * Publishing side of the skip-visibility flag for one device: setting IsSkipVisible stores the
 * value and, only when it actually changed, hands the new value and property name to
 * RaiseOnPropertyChanged in the generic base. CreateEventArgs is the factory that builds
 * IsSkipVisibleChangedEventArgs, placing the filter in the deviceId slot that
 * IsSkipVisibleViewModel instances match.
 */
using Belrador.MVVM.Models.Base;
using WelvoVel.Events.StepStatus;
using Prism.Events;

namespace WelvoVel.Modules.StepStatus.Models
{
    public sealed class IsSkipVisiblePub : GenericPubBindableBase<
        IsSkipVisibleChangedEvent,
        IsSkipVisibleChangedEventArgs,
        bool,
        byte>, ISkipVisible
    {
        private bool _IsSkipVisible;

        #region Constructors

        public IsSkipVisiblePub()
            : base(eventAggregator: null)
        {
        }

        public IsSkipVisiblePub(EventAggregator eventAggregator, byte deviceId)
            : base(eventAggregator, deviceId)
        {
        }

        #endregion Constructors

        #region Properties

        public bool IsSkipVisible
        {
            get { return _IsSkipVisible; }
            set
            {
                // Setting the same value again makes SetProperty return false, so nothing is
                // published.
                if (SetProperty(ref _IsSkipVisible, value))
                {
                    RaiseOnPropertyChanged(value, nameof(IsSkipVisible), null);
                }
            }
        }

        #endregion Properties

        #region Methods

        protected override IsSkipVisibleChangedEventArgs CreateEventArgs(bool value, byte filter, string propertyName = null, object sender = null)
        {
            return new IsSkipVisibleChangedEventArgs(value, filter, propertyName, sender);
        }

        #endregion Methods
    }
}
