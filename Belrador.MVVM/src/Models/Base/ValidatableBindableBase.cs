/*
 * Bindable base that keeps validation state in one BindableValidator built over this instance. The
 * error event, the error queries and bulk error setting all forward to that validator. The
 * SetProperty override revalidates a property each time its value actually changes while
 * validation is enabled. Design mode is detected once in the constructor through WPF
 * DesignerProperties, and these infrastructure properties are excluded from XML serialization.
 */
using Belrador.MVVM.Attributes;
using Prism.Mvvm;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Xml.Serialization;

namespace Belrador.MVVM.Models.Base
{
    public abstract class ValidatableBindableBase : BindableBase, IValidatableBindableBase
    {
        #region Declaration Section

        #region Declaration Section - Private

        private readonly BindableValidator _BindableValidator;
        private bool _IsDesignTime;

        #endregion Declaration Section - Private

        #endregion Declaration Section

        #region Constructors

        public ValidatableBindableBase()
        {
            // The validator receives this instance. GetIsInDesignMode reads an attached property
            // from a dependency object, so a temporary DependencyObject is created just for that
            // check.
            _BindableValidator = new BindableValidator(this);
            IsDesignTime = DesignerProperties.GetIsInDesignMode(new DependencyObject());
        }

        #endregion Constructors

        #region Events

        /// <summary>
        /// Custom accessors store handlers on the validator, so subscribers are notified whenever
        /// the validator raises its own ErrorsChanged.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            add
            {
                _BindableValidator.ErrorsChanged += value;
            }

            remove
            {
                _BindableValidator.ErrorsChanged -= value;
            }
        }

        #endregion Events

        #region Properties

        [PublishIgnore]
        [XmlIgnore]
        public BindableValidator Errors
        {
            get { return _BindableValidator; }
        }

        [PublishIgnore]
        [XmlIgnore]
        public bool HasErrors
        {
            get
            {
                // Counts the entries in the validator's Errors collection; any entry makes this
                // true.
                return Errors.Errors.Count > 0;
            }
        }

        [PublishIgnore]
        [XmlIgnore]
        public bool IsDesignTime
        {
            get
            {
                return _IsDesignTime;
            }
            private set
            {
                _IsDesignTime = value;
            }
        }

        [PublishIgnore]
        [XmlIgnore]
        public bool IsValidationEnabled
        {
            get { return _BindableValidator.IsValidationEnabled; }
            set { _BindableValidator.IsValidationEnabled = value; }
        }

        #endregion Properties

        #region Methods

        #region Methods - Public

        public ReadOnlyDictionary<string, ReadOnlyCollection<string>> GetAllErrors()
        {
            return _BindableValidator.GetAllErrors();
        }

        public IEnumerable GetErrors(string propertyName)
        {
            return Errors[propertyName];
        }

        public void SetAllErrors(IDictionary<string, ReadOnlyCollection<string>> entityErrors)
        {
            _BindableValidator.SetAllErrors(entityErrors);
        }

        public bool ValidateProperties()
        {
            return this._BindableValidator.ValidateProperties();
        }

        public bool ValidateProperty(string propertyName)
        {
            // With validation disabled this reports success without consulting the validator, and
            // any existing errors remain in place.
            if (!_BindableValidator.IsValidationEnabled)
            {
                return true;
            }
            return _BindableValidator.ValidateProperty(propertyName);
        }

        #endregion Methods - Public

        #region Methods - Protected Overrides

        protected override bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            var propertyChanged = base.SetProperty(ref storage, value, propertyName);
            // Validation runs only after a real change, for a non-empty name and while validation
            // is enabled. The returned flag still reports the change, not whether the new value is
            // valid.
            if (propertyChanged == true && !string.IsNullOrEmpty(propertyName) && this._BindableValidator.IsValidationEnabled)
            {
                _BindableValidator.ValidateProperty(propertyName);
            }
            return propertyChanged;
        }

        #endregion Methods - Protected Overrides

        #endregion Methods
    }
}
