/*
 * Holds a busy flag taken from IsBusyChangedEvent args and raises a property change when it is
 * set. Unlike the other status view models, the optional filter compares the event's ProcessGroup
 * instead of a property name, so one instance can track a single group of processes.
 */
using Belrador.MVVM.Annotations;
using Belrador.MVVM.Modules.ApplicationStatus.Events;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using System;

namespace Belrador.MVVM.Modules.ApplicationStatus.ViewModels
{
    public class IsBusyViewModel : SubViewModelBase<IsBusyChangedEvent, IsBusyChangedEventArgs>
    {
        #region Fields.

        private bool _IsBusy = false;
        private string _ProcessGroupFilter;
        private bool _IsFilterEnabled = false;

        #endregion Fields.

        #region Constructors.

        [UsedImplicitly]
        public IsBusyViewModel()
            : base (null, true)
        { }

        public IsBusyViewModel([CanBeNull] EventAggregator eventAggregator)
            : base (eventAggregator, true)
        { }
        
        /// <summary>
        /// A null or empty group is rejected because the check in OnChangeCallBack could never
        /// match it.
        /// </summary>
        public IsBusyViewModel([CanBeNull] EventAggregator eventAggregator, string processGroupFilter)
            : base (eventAggregator, true)
        {
            if (string.IsNullOrEmpty(processGroupFilter))
                throw new ArgumentNullException("processGroupFilter", "Parameter: processGroupFilter cannot be null or empty.");

            _IsFilterEnabled = true;
            _ProcessGroupFilter = processGroupFilter;
        }
        
        #endregion Constructors.

        #region Protecteed Methods.

        /// <summary>
        /// For example, with the filter Sync, args from group Sync set IsBusy, while args from
        /// group Print or with no group leave it unchanged. Without a filter, the last event from
        /// any group wins.
        /// </summary>
        protected override void OnChangeCallBack(IsBusyChangedEventArgs e)
        {
            if (_IsFilterEnabled)
            {
                if (!string.IsNullOrEmpty(_ProcessGroupFilter) &&
                    !string.IsNullOrEmpty(e.ProcessGroup) &&
                    e.ProcessGroup == _ProcessGroupFilter)
                    IsBusy = e.Value;
            }
            else
            {
                IsBusy = e.Value;
            }
        }

        #endregion Protecteed Methods.

        #region Properties.

        /// <summary>
        /// Has no design-time branch and reads false until an accepted event arrives. The setter is
        /// private, so only events can change it.
        /// </summary>
        public bool IsBusy
        {
            get { return _IsBusy; }
            private set { SetProperty(ref _IsBusy, value); }
        }

        #endregion Properties.        
    }
}
