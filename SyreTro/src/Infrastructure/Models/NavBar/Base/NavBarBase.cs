/*
 * Base for nav-bar view models whose boolean properties act like radio buttons. A
 * subclass-supplied dictionary maps property names to selection state, and setting one item true
 * sets every other item false through reflection. Clearing the only selected item is refused,
 * except inside DeselectAllItems, which lifts that guard temporarily. When remembering is enabled,
 * the last selected name is stored so SelectLastSelected can restore it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;

namespace SyreTro.Infrastructure.Models.NavBar.Base
{
    public abstract class NavBarBase : BelradorViewModelBase
    {
        public NavBarBase()
        {
            // The subclass override must supply the dictionary, typically via
            // SetValuesByPropertyNameDictionary, because every lookup below dereferences it. It
            // runs before the derived constructor body.
            CreateValuesByPropertyNameDictionary();
            // Remembering starts off, so subclasses must call EnableRememberLastSelectedItem to
            // track selections.
            DisableRememberLastSelectedItem();
            DisableAllowAllItemsToDeselect();
        }

        protected void SetInitialLastSelection(String propertyName)
        {
            _LastSelection = propertyName;
        }

        private Dictionary<String, Boolean> _SafeValuesByPropertyName
        {
            get
            {
                lock(_DictLock)
                {
                    return _ValuesByPropertyName;
                }
            }
        }

        protected void DeselectAllItems()
        {
            EnableAllowAllItemsToDeselect();
            // Keys are snapshotted so the reflective setters, which may write to the dictionary,
            // don't run while it is being enumerated.
            var keysOfItemsToDeselect = new List<String>();
            foreach(var item in _SafeValuesByPropertyName)
            {
                keysOfItemsToDeselect.Add(item.Key);
            }
            var type = this.GetType();
            foreach(var key in keysOfItemsToDeselect)
            {
                // Each key must name a public property of the runtime type, or GetProperty returns
                // null and SetValue throws.
                var info = type.GetProperty(key);
                info.SetValue(this, false);
            }
            // Restores the guard so single items can't be cleared to leave nothing selected.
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

        /// <summary>
        /// Unlike SetInitialLastSelection, this stores the name only while remembering is enabled.
        /// </summary>
        protected void SetLastSelected(String propertyName)
        {
            if(_RememberLastSelectedItem == false)
            {
                return;
            }
            _LastSelection = propertyName;
        }

        /// <summary>
        /// Example: A is true and B is false. Setting A false is ignored because A is the only
        /// selected item. Setting B true stores it and sets dict[B] true, then sets A false by
        /// reflection, which is allowed because B is now true. The last-selection update and
        /// deselection of others run even when the value didn't change.
        /// </summary>
        protected virtual void SetPropertyAndEnforceRadioButtonLogic(ref Boolean storageField, Boolean value, [CallerMemberName] String propertyName = null)
        {
            if(GetIsOnlySelectedItem(propertyName) == true && value == false && _AllowAllItemsToDeselect == false)
            {
                return;
            }
            if(SetProperty(ref storageField, value, propertyName) == true)
            {
                UpdateValuesByPropertyNameDictionary(value, propertyName);
            }
            if(value == true)
            {
                SetLastSelected(propertyName);
                DeselectAllOtherItems(propertyName);
            }
        }

        protected void SetValuesByPropertyNameDictionary(Dictionary<String, Boolean> dictionary)
        {
            _ValuesByPropertyName = dictionary;
        }

        private void DeselectAllOtherItems(String propertyName)
        {
            var keysOfItemsToDeselect =  new List<String>();
            foreach(var item in _SafeValuesByPropertyName)
            {
                if(item.Key == propertyName)
                {
                    continue;
                }
                keysOfItemsToDeselect.Add(item.Key);
            }
            var type = this.GetType();
            foreach(var key in keysOfItemsToDeselect)
            {
                var info = type.GetProperty(key);
                info.SetValue(this, false);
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

        private Boolean GetIsOnlySelectedItem(String propertyName)
        {
            // Throws KeyNotFoundException if propertyName isn't in the dictionary.
            var value = _SafeValuesByPropertyName[propertyName];
            if(value == false)
            {
                return false;
            }
            // True only if some other key is selected; when all others are false, the item is the
            // sole selection.
            var otherItemHasTrueValue = _SafeValuesByPropertyName.Any(q => q.Key != propertyName && q.Value == true);
            if(otherItemHasTrueValue == true)
            {
                return false;
            }
            return true;
        }

        protected abstract void CreateValuesByPropertyNameDictionary();

        /// <summary>
        /// _LastSelection must already name a property. If it was never set it is null, and
        /// GetProperty throws.
        /// </summary>
        protected void SelectLastSelected()
        {
            var type = this.GetType();
            var info = type.GetProperty(_LastSelection);
            info.SetValue(this, true);
        }

        private void UpdateValuesByPropertyNameDictionary(Boolean value, String propertyName = null)
        {
            _SafeValuesByPropertyName[propertyName] = value;
        }

        private Boolean _AllowAllItemsToDeselect;
        private Object _DictLock = new Object();
        private String _LastSelection;
        private Boolean _RememberLastSelectedItem;
        private Dictionary<String, Boolean> _ValuesByPropertyName;
    }
}
