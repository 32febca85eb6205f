/*
 * Holds the latest error text taken from ErrorChangedEvent args and exposes IsErrorVisible, which
 * is derived from it. An optional filter given at construction limits updates to events whose
 * PropertyName equals that filter. Setting Error also notifies IsErrorVisible, because that
 * property has no field of its own.
 */
using Belrador.MVVM.Modules.ApplicationStatus.Events;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using Prism.Mvvm;
using System;
using System.Linq.Expressions;

namespace Belrador.MVVM.Modules.ApplicationStatus.ViewModels
{
    public class ErrorViewModel : SubViewModelBase<ErrorChangedEvent, ErrorChangedEventArgs>
    {
        #region Fields.

        /// <summary>
        /// Empty and unused when the filter is off.
        /// </summary>
        private readonly string _PropertyNameFilter;
        private readonly bool _IsFilterEnabled;
        private string _Error;

        #endregion Fields

        #region Constructors.

         public ErrorViewModel(EventAggregator eventAggregator)
            : base (eventAggregator, true)
        { 
            _IsFilterEnabled = false;
            _PropertyNameFilter = string.Empty;
        }

         public ErrorViewModel(EventAggregator eventAggregator, string propertyNameFilter)
            : base(eventAggregator, true)
        {
            // A null or empty filter is rejected because an empty filter could never pass the
            // check in OnChangeCallBack.
            if (string.IsNullOrEmpty(propertyNameFilter))
                throw new ArgumentNullException("propertyNameFilter", "Parameter: propertyNameFilter cannot be null or empty.");

            _IsFilterEnabled = true;
            _PropertyNameFilter = propertyNameFilter;
        }

        #endregion

        #region Properties.

        public string Error
        {
            get
            {
                if (this.IsDesignTime)
                    return "Design Time";

                return _Error;
            }
            private set
            {
                // IsErrorVisible is notified only when SetProperty reports that Error actually
                // changed, so repeating the same error raises nothing for either property.
                if (SetProperty(ref _Error, value))
                    OnPropertyChanged(PropertySupport.ExtractPropertyName(() => IsErrorVisible));
            }
        }

        /// <summary>
        /// True for any non-empty error. In design time it is also true, because Error then returns
        /// a placeholder.
        /// </summary>
        public bool IsErrorVisible
        {
            get { return !String.IsNullOrEmpty(Error); }
        }


        #endregion Properties.

        #region Protected Methods.

        /// <summary>
        /// With a filter, only args whose PropertyName equals it update Error, and args with a null
        /// or empty name are dropped. For example, with the filter Import, args named Export are
        /// ignored. Without a filter, every value is applied, including null, which hides the
        /// error.
        /// </summary>
        protected override void OnChangeCallBack(ErrorChangedEventArgs e)
        {
            if (_IsFilterEnabled)
            {
                if (!string.IsNullOrEmpty(_PropertyNameFilter) &&
                   !string.IsNullOrEmpty(e.PropertyName) &&
                   e.PropertyName == _PropertyNameFilter)
                    Error = e.Value;
            }
            else
            {
                Error = e.Value;
            }
        }

        #endregion Protected Methods.
    }
}
