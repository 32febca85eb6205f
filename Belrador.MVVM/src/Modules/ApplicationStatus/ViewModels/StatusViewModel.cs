/*
 * Holds the latest status text taken from StatusChangedEvent args and raises a property change
 * when it is set. An optional filter given at construction restricts updates to events whose
 * PropertyName equals it. In design time the getter returns a fixed placeholder instead of the
 * stored text.
 */
using Belrador.MVVM.Modules.ApplicationStatus.Events;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using System;

namespace Belrador.MVVM.Modules.ApplicationStatus.ViewModels
{
    public class StatusViewModel
        : SubViewModelBase<StatusChangedEvent, StatusChangedEventArgs>
    {
        #region Fields.

        private string _Status;
        /// <summary>
        /// Empty and unused when the filter is off.
        /// </summary>
        private readonly string _PropertyNameFilter;
        private readonly bool _IsFilterEnabled;
        
        #endregion Fields.

        #region Constructors.

        public StatusViewModel(EventAggregator eventAggregator)
            : base (eventAggregator, true)
        {
            _IsFilterEnabled = false;
            _PropertyNameFilter = string.Empty;
        }

        public StatusViewModel(EventAggregator eventAggregator, string propertyNameFilter)
            : base(eventAggregator, true)
        {
            // A null or empty filter is rejected because an empty filter could never pass the
            // check in OnChangeCallBack.
            if (string.IsNullOrEmpty(propertyNameFilter))
                throw new ArgumentNullException("propertyNameFilter", "Parameter: propertyNameFilter cannot be null or empty.");

            _IsFilterEnabled = true;
            _PropertyNameFilter = propertyNameFilter;
        }

        #endregion Constructors.

        #region Protected Methods.

        /// <summary>
        /// With a filter, only args whose PropertyName equals it update Status, and unnamed args
        /// are dropped. For example, with the filter Backup, args named Restore are ignored.
        /// Without a filter, every value is applied, including null.
        /// </summary>
        protected override void OnChangeCallBack(StatusChangedEventArgs e)
        {
            if (_IsFilterEnabled)
            {
                if (!string.IsNullOrEmpty(_PropertyNameFilter) &&
                    !string.IsNullOrEmpty(e.PropertyName) &&
                    e.PropertyName == _PropertyNameFilter)
                    Status = e.Value;
            }
            else
            {
                Status = e.Value;
            }
        }

        #endregion Protected Methods.

        #region Properties.

        public string Status
        {
            get
            {
                if (this.IsDesignTime)
                    return "Design Time";

                return _Status;
            }
            // The setter is private, so the text changes only through events; SetProperty raises
            // the change notification.
            private set { SetProperty(ref _Status, value); }
        }

        #endregion Properties
    }
}
