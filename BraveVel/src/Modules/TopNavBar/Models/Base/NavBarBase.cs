/*
 * Gives radio-button selection across a derived class's properties of type TValue. A dictionary
 * keyed by property name mirrors each property's value. Setting one property true sets every other
 * registered property false through reflection, and turning off the only selected property is
 * refused unless deselection is allowed. Derived classes register properties with
 * AddInterfacePropertiesToDictionary or SetValuesByPropertyNameDictionary, then route their
 * setters through SetPropertyAndEnforceRadioButtonLogic; an optional memory of the last selection
 * lets SelectLastSelected restore it.
 */
using Belrador.MVVM.Events;
using Belrador.MVVM.Models.Base;
using Prism.Events;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace BraveVel.Modules.TopNavBar.Models.Base
{
    public abstract class NavBarBase<TEvent, TEventArgs, TValue> : GenericPubBindableBase<TEvent, TEventArgs, TValue>
            where TEvent : PubSubEvent<TEventArgs>, new()
            where TEventArgs : GenericChangedEventArgs<TValue>, IPropertyChangedEventArgs, new()
            where TValue : struct
    {
        #region Fields

        /// <summary>
        /// Set true only for the duration of DeselectAllItems, so that clearing can pass the guard
        /// on the last selected item.
        /// </summary>
        private bool _AllowAllItemsToDeselect;
        /// <summary>
        /// Standing permission set through the public methods; while true, the guard never blocks a
        /// deselect.
        /// </summary>
        private bool _AlwaysAllowAllItemsToDeselect;

        private object _DictLock = new object();

        /// <summary>
        /// Name of a property; SetInitialLastSelection always sets it, and SetLastSelected sets it
        /// only when remembering is enabled.
        /// </summary>
        private string _LastSelection;
        private bool _RememberLastSelectedItem;

        /// <summary>
        /// Keys are property names and values mirror each property's current value;
        /// GetIsOnlySelectedItem relies on this mirror.
        /// </summary>
        private Dictionary<string, TValue> _ValuesByPropertyName = new Dictionary<string, TValue>();

        #endregion Fields

        #region Constructors

        public NavBarBase(EventAggregator eventAggregator) : base(eventAggregator)
        {
            // Starts with remembering and both deselect permissions turned off.
            DisableRememberLastSelectedItem();
            DisableAllowAllItemsToDeselect();
            DisableAlwaysAllowAllItemsToDeselect();
        }

        #endregion Constructors

        #region Private Properties

        private Dictionary<string, TValue> _SafeValuesByPropertyName
        {
            get
            {
                // The lock covers only returning the reference; the lookups, adds and enumerations
                // that callers then perform run after it is released.
                lock (_DictLock)
                {
                    return _ValuesByPropertyName;
                }
            }
        }

        #endregion Private Properties

        #region Public methods

        public void EnableAlwaysAllowAllItemsToDeselect()
        {
            _AlwaysAllowAllItemsToDeselect = true;
        }

        public void DisableAlwaysAllowAllItemsToDeselect()
        {
            _AlwaysAllowAllItemsToDeselect = false;
        }

        #endregion Public methods

        #region Protected methods

        /// <summary>
        /// Registers each property of the given type whose type is exactly TValue, starting at
        /// default(TValue); names already present are skipped. GetProperties on an interface
        /// returns only the properties it declares itself, not those of interfaces it inherits.
        /// </summary>
        protected void AddInterfacePropertiesToDictionary(System.Type navInterface)
        {
            PropertyInfo[] propertyInfoArray = navInterface.GetProperties();
            if (propertyInfoArray == null) return;
            if (propertyInfoArray.Length <= 0) return;

            foreach (PropertyInfo piInfo in propertyInfoArray)
            {
                if (piInfo.PropertyType != typeof(TValue)) continue;

                if (_SafeValuesByPropertyName.ContainsKey(piInfo.Name)) continue;

                _SafeValuesByPropertyName.Add(piInfo.Name, default(TValue));
            }
        }

        /// <summary>
        /// Sets every registered property false through its own setter. The allow flag is raised
        /// first so the guard does not keep the last item selected, then lowered again. The boxed
        /// false must match the property type, so this works only when TValue is bool.
        /// </summary>
        protected void DeselectAllItems()
        {
            EnableAllowAllItemsToDeselect();

            // Copying the keys first keeps the enumeration separate from the setters, which write
            // into the same dictionary.
            List<string> keys = new List<string>();

            foreach (var item in _SafeValuesByPropertyName)
            {
                keys.Add(item.Key);
            }

            var type = GetType();

            foreach (string strKey in keys)
            {
                var propInfoItem = type.GetProperty(strKey);

                // Keys with no matching public property are skipped here.
                if (propInfoItem != null) propInfoItem.SetValue(this, false);
            }

            DisableAllowAllItemsToDeselect();
        }

        protected void DisableRememberLastSelectedItem()
        {
            _RememberLastSelectedItem = false;
        }

        protected void EnableRememberLastSelectedItem()
        {
            _RememberLastSelectedItem = true;
        }

        protected void SelectLastSelected()
        {
            // _LastSelection must be set first; a null name makes GetProperty throw. Setting the
            // property true runs its setter, which deselects the others.
            PropertyInfo piInfo = GetType().GetProperty(_LastSelection);

            piInfo.SetValue(this, true);
        }

        protected void SetInitialLastSelection(string propertyName)
        {
            _LastSelection = propertyName;
        }

        protected void SetLastSelected(string propertyName)
        {
            if (_RememberLastSelectedItem)
            {
                _LastSelection = propertyName;
            }
        }

        /// <summary>
        /// Guard example: if only A is true, setting A false returns at once and A stays true.
        /// Selection example: with A true, setting B true stores B, marks it in the dictionary,
        /// then sets A false through A's setter; there B's true value means A is not the only
        /// selected item, so the guard lets A go false. The property must be registered, because
        /// the guard reads the dictionary by name.
        /// </summary>
        protected virtual void SetPropertyAndEnforceRadioButtonLogic(ref TValue storageField, TValue value, [CallerMemberName]string propertyName = null)
        {
            //  Short circuit if this is the last item selected and we are asking to deselect it.
            if (GetIsOnlySelectedItem(propertyName) && (value.Equals(false)) && (!_AllowAllItemsToDeselect) && (!_AlwaysAllowAllItemsToDeselect)) return;

            if (SetProperty<TValue>(ref storageField, value, propertyName))
            {
                // Updates the dictionary only when SetProperty reports a change, so the mirror
                // tracks stored values.
                UpdateValuesByPropertyNameDictionary(value, propertyName);

                RaiseOnPropertyChanged(value, propertyName);
            }

            // Runs even when the value did not change, so re-selecting an item still records it
            // and clears the others.
            if (value.Equals(true))
            {
                //  Record this property as being the last selected.
                SetLastSelected(propertyName);

                //  Deselect all other properties, performing a batchUpdate.
                DeselectAllOtherItems(propertyName);
            }
        }

        protected void SetValuesByPropertyNameDictionary(Dictionary<string, TValue> dictionary)
        {
            // Stores the given instance itself, so later changes made through either reference are
            // shared.
            _ValuesByPropertyName = dictionary;
        }

        #endregion Protected methods

        #region Private methods

        /// <summary>
        /// Every registered key must name a public property of the derived type; otherwise
        /// GetProperty returns null and the SetValue call fails.
        /// </summary>
        private void DeselectAllOtherItems(string propertyName)
        {
            List<string> keys = new List<string>();

            foreach (var item in _SafeValuesByPropertyName)
            {
                if (item.Key == propertyName) continue;
                keys.Add(item.Key);
            }

            var type = GetType();

            foreach (string strKey in keys)
            {
                var propInfoItem = type.GetProperty(strKey);
                propInfoItem.SetValue(this, false);
            }
        }

        private void DisableAllowAllItemsToDeselect()
        {
            _AllowAllItemsToDeselect = false;
        }

        private void EnableAllowAllItemsToDeselect()
        {
            _AllowAllItemsToDeselect = true;
        }

        /// <summary>
        /// This method calculates whether the property being passed in as an argument is the only selected property. Used to determine if RadioButton logic should be enforced on the propety.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        private bool GetIsOnlySelectedItem(string propertyName)
        {
            // Throws KeyNotFoundException for a property that was never registered.
            var value = _SafeValuesByPropertyName[propertyName];

            if (value.Equals(false)) return false;

            // True only when this item is selected and no other entry is; two selected items give
            // false, so neither is protected.
            var result = _SafeValuesByPropertyName.Any(q => q.Key != propertyName && q.Value.Equals(true));

            if (result) return false;

            return true;
        }

        private void UpdateValuesByPropertyNameDictionary(TValue value, string propertyName = null)
        {
            // The indexer adds the key if it is missing and overwrites it otherwise.
            _SafeValuesByPropertyName[propertyName] = value;
        }

        #endregion Private methods
    }
}
