/*
 * Holds the latest elapsed TimeSpan taken from ElapsedChangedEvent args and raises a property
 * change when it is set. An optional filter given at construction limits updates to events whose
 * PropertyName matches it. Without a filter, every event's value is applied.
 */
using Belrador.MVVM.Modules.ApplicationStatus.Events;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using System;

namespace Belrador.MVVM.Modules.ApplicationStatus.ViewModels
{
    public class ElapsedViewModel : SubViewModelBase<ElapsedChangedEvent, ElapsedChangedEventArgs>
    {
        #region Fields.

        private TimeSpan _Elapsed;
        private string _PropertyNameFilter;
        private bool _IsFilterEnabled = false;

        #endregion Fields.

        #region Constructors.

        public ElapsedViewModel(EventAggregator eventAggregator)
            : base(eventAggregator, true)
        { }

        /// <summary>
        /// A null or empty filter is rejected because the check in OnChangeCallBack could never
        /// match it. With a filter set, events carrying any other PropertyName are ignored.
        /// </summary>
        public ElapsedViewModel(EventAggregator eventAggregator, string propertyNameFilter)
            : base(eventAggregator, true)
        {
            if (string.IsNullOrEmpty(propertyNameFilter))
                throw new ArgumentNullException("propertyNameFilter", "Parameter: propertyNameFilter cannot be null or empty.");

            _IsFilterEnabled = true;
            _PropertyNameFilter = propertyNameFilter;
        }
        
        #endregion Constructors.        

        #region Protected Methods.

        /// <summary>
        /// For example, with the filter Download, args named Download set Elapsed, while args named
        /// Upload or args with no name are dropped. Without a filter, every args value is applied.
        /// </summary>
        protected override void OnChangeCallBack(ElapsedChangedEventArgs e)
        {
            if (_IsFilterEnabled)
            {
                if (!string.IsNullOrEmpty(_PropertyNameFilter) &&
                    !string.IsNullOrEmpty(e.PropertyName) &&
                    e.PropertyName == _PropertyNameFilter)
                    Elapsed = e.Value;
            }
            else
            {
                Elapsed = e.Value;
            }
        }

        #endregion Protected Methods.        

        #region Properties.

        public TimeSpan Elapsed
        {
            get
            {
                if (this.IsDesignTime)
                    return default(TimeSpan);

                return _Elapsed;
            }
            // The setter is private, so the value changes only through events; it goes through
            // SetProperty, which raises the change notification.
            private set { SetProperty(ref _Elapsed, value); }
        }

        #endregion Properties.
    }
}
