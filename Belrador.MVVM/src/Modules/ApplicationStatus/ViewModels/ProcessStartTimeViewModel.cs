/*
 * View model holding the latest start time for a process, fed by ProcessStartTimeChangedEvent on a
 * background thread. Without a filter, every event's value is taken. With a filter name, only
 * events whose ProcessName matches it exactly, case-sensitively, update ProcessStartTime.
 */
using Belrador.MVVM.Modules.ApplicationStatus.Events;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using Prism.Mvvm;
using System;

namespace Belrador.MVVM.Modules.ApplicationStatus.ViewModels
{
    public class ProcessStartTimeViewModel : SubViewModelBase<ProcessStartTimeChangedEvent, ProcessStartTimeChangedEventArgs>
    {
        #region Declaration Section

        #region Declaration Section - Private

        private DateTime? _ProcessStartTime;
        private string _ProcessNameFilter;
        private bool _IsFilterEnabled;

        #endregion Declaration Section - Private

        #endregion Declaration Section

        #region Constructors

        public ProcessStartTimeViewModel(EventAggregator eventAggregator)
            : base(eventAggregator, isAutoSubscribe: true)
        {
        }

        /// <summary>
        /// ProcessName will be used to filter incoming processStartTime events.
        /// </summary>
        public ProcessStartTimeViewModel(EventAggregator eventAggregator, string processNameFilter)
            : base(eventAggregator, isAutoSubscribe: true)
        {
            // A null or empty filter throws ArgumentNullException, so an enabled filter always has
            // text.
            if (string.IsNullOrEmpty(processNameFilter))
            {
                throw new ArgumentNullException("processName", "Parameter: processName cannot be null or empty.");
            }
            this._IsFilterEnabled = true;
            this._ProcessNameFilter = processNameFilter;
        }

        #endregion Constructors

        #region Properties

        public DateTime? ProcessStartTime
        {
            get
            {
                if (this.IsDesignTime)
                {
                    return default(DateTime?);
                }
                // Null means either that no start time has arrived yet or that a publisher sent
                // null.
                return _ProcessStartTime;
            }
            private set
            {
                this.SetProperty(ref _ProcessStartTime, value);
            }
        }

        #endregion Properties

        #region Methods

        #region Methods - Protected Overrides

        /// <summary>
        /// A published null Value still replaces the current time when the event passes the filter
        /// check.
        /// </summary>
        protected override void OnChangeCallBack(ProcessStartTimeChangedEventArgs e)
        {
            if (this._IsFilterEnabled)
            {
                // Example: with filter Import, an event with ProcessName Import updates the value,
                // while Export, null or an empty name leaves it unchanged.
                if (!string.IsNullOrEmpty(_ProcessNameFilter) &&
                    !string.IsNullOrEmpty(e.ProcessName) &&
                    e.ProcessName == this._ProcessNameFilter)
                {
                    this.ProcessStartTime = e.Value;
                }
            }
            else
            {
                this.ProcessStartTime = e.Value;
            }
        }

        #endregion Methods - Protected Overrides

        #endregion Methods
    }
}
