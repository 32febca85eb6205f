/*
 * Runs data-annotation validation on one named property or on every annotated property of the
 * entity given to the constructor. It keeps a map from property name to that property's error
 * messages. ValidateProperty and SetAllErrors update the map and raise ErrorsChanged for each name
 * whose errors may have changed, while the indexer, Errors and GetAllErrors read it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace Belrador.MVVM.Models.Base
{
    /// <summary>
    /// Validates the properties of an object through their data annotation attributes and keeps
    /// the error messages per property name.
    /// </summary>
    public class BindableValidator
    {
        /// <summary>
        /// Shared empty list that the indexer returns for a property without errors, so callers
        /// never receive null.
        /// </summary>
        private static readonly ReadOnlyCollection<string> _EmptyErrors = new ReadOnlyCollection<string>(new string[0]);
        private readonly INotifyPropertyChanged _EntityToValidate;
        /// <summary>
        /// Holds only properties with at least one message, because both writers skip empty lists;
        /// a valid property has no key at all.
        /// </summary>
        private IDictionary<string, ReadOnlyCollection<string>> _Errors = new Dictionary<string, ReadOnlyCollection<string>>();

        public BindableValidator(INotifyPropertyChanged entityToValidate)
        {
            if (entityToValidate == null) throw new ArgumentNullException(nameof(entityToValidate));
            _EntityToValidate = entityToValidate;
            IsValidationEnabled = true;
        }

        /// <summary>
        /// The sender is the validated entity, not this validator.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public ReadOnlyDictionary<string, ReadOnlyCollection<string>> Errors
        {
            // A new read-only wrapper on each read, viewing the current dictionary; after
            // SetAllErrors swaps in a new dictionary, a wrapper taken earlier still shows the old
            // one.
            get { return new ReadOnlyDictionary<string, ReadOnlyCollection<string>>(_Errors); }
        }

        public bool IsValidationEnabled { get; set; }

        public ReadOnlyCollection<string> this[string propertyName]
        {
            get
            {
                // A null name, or a name with no key such as a property that last passed
                // validation, gives the shared empty list.
                return propertyName != null && _Errors.ContainsKey(propertyName) ? _Errors[propertyName] : _EmptyErrors;
            }
        }

        public ReadOnlyDictionary<string, ReadOnlyCollection<string>> GetAllErrors()
        {
            return Errors;
        }

        public void SetAllErrors(IDictionary<string, ReadOnlyCollection<string>> entityErrors)
        {
            if (entityErrors == null) throw new ArgumentNullException(nameof(entityErrors));
            // Old and new keys are collected before the swap, so a property whose errors are being
            // cleared also gets an event; old {A,B} and new {B,C} raise events for A, B and C.
            var changed = _Errors.Keys.Union(entityErrors.Keys).ToList();
            // Entries with empty lists are dropped to keep the rule that only failing properties
            // have keys; a null list value throws here when Count is read.
            _Errors = new Dictionary<string, ReadOnlyCollection<string>>(entityErrors.Where(e => e.Value.Count > 0).ToDictionary(e => e.Key, e => e.Value));
            changed.ForEach(OnErrorsChanged);
        }

        public bool ValidateProperties()
        {
            var isValid = true;
            foreach (var property in GetValidatedProperties())
            {
                // A non-short-circuiting &= so every property is still validated and its errors
                // stored after an earlier one fails.
                isValid &= ValidateProperty(property);
            }
            return isValid;
        }

        public bool ValidateProperty(string propertyName)
        {
            // An empty name is rejected here too, also with ArgumentNullException.
            if (string.IsNullOrEmpty(propertyName)) throw new ArgumentNullException(nameof(propertyName));
            var property = _EntityToValidate.GetType().GetRuntimeProperty(propertyName);
            if (property == null) throw new ArgumentException("The entity has no property " + propertyName, nameof(propertyName));

            var results = new List<ValidationResult>();
            var context = new ValidationContext(_EntityToValidate) { MemberName = propertyName };
            // Checks the property's current value against its validation attributes and collects
            // one ValidationResult per failure into results.
            var isValid = Validator.TryValidateProperty(property.GetValue(_EntityToValidate), context, results);
            var errors = results.Select(r => r.ErrorMessage).ToList();

            // Read before the update, so removing errors raises an event only when there were
            // errors; a property that stays valid raises nothing.
            var hadErrors = _Errors.ContainsKey(propertyName);
            if (errors.Count > 0)
            {
                // Replaces any earlier list and raises an event even when the messages are the
                // same as before.
                _Errors[propertyName] = new ReadOnlyCollection<string>(errors);
                OnErrorsChanged(propertyName);
            }
            else if (hadErrors)
            {
                _Errors.Remove(propertyName);
                OnErrorsChanged(propertyName);
            }
            return isValid;
        }

        private IEnumerable<string> GetValidatedProperties()
        {
            // Every runtime property with at least one ValidationAttribute-derived attribute;
            // Distinct keeps a repeated name from being validated twice.
            return _EntityToValidate.GetType().GetRuntimeProperties()
                .Where(p => p.GetCustomAttributes(typeof(ValidationAttribute)).Any())
                .Select(p => p.Name)
                .Distinct();
        }

        private void OnErrorsChanged(string propertyName)
        {
            ErrorsChanged?.Invoke(_EntityToValidate, new DataErrorsChangedEventArgs(propertyName));
        }
    }
}
