/*
 * Gives a view model read access to the selection state of top bar buttons it does not own, keyed
 * by each button's selection name. The constructor builds one TopNavBarItemSub per map entry. It
 * then re-raises each sub's change notifications on this view model under the same name. A derived
 * property named like a button's IsSelectedName can simply return GetIsSelected(), whose
 * caller-name default supplies the key, and its bindings refresh when the event arrives.
 */
using BraveVel.Modules.TopNavBar.Events;
using BraveVel.Modules.TopNavBar.Models;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BraveVel.Modules.TopNavBar.ViewModels
{
    public abstract class TopNavBarSubBase : BelradorViewModelBase
    {
        public TopNavBarSubBase()
        {
            _TopNavBarItemsByName = new ReadOnlyDictionary<string, TopNavBarItemSub>(new Dictionary<string, TopNavBarItemSub>());
        }

        public TopNavBarSubBase(
            EventAggregator eventAggregator, 
            IEnumerable<TopNavBarItem> buttons)
            :
            this(eventAggregator, new TopNavBarMap(buttons)) { }

        public TopNavBarSubBase(
            EventAggregator eventAggregator, 
            TopNavBarMap map) : base(eventAggregator)
        {
            LoadDictionary(map);
            SubscribeToTopNavBarItemPropertyChanged();
        }

        // ********************************************** PUBLIC METHODS

        public bool GetIsSelected([CallerMemberName] string name = null)
        {
            // Returns false for an empty dictionary or an unknown name instead of throwing, so a
            // property whose name matches no button reads as unselected.
            if (!_TopNavBarItemsByName.Any())
            {
                return false;
            }

            if (!_TopNavBarItemsByName.ContainsKey(name))
            {
                return false;
            }

            return _TopNavBarItemsByName[name].IsSelected;
        }

        // ************************************************** PRIVATE METHODS

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The sub raises its notification under the button's selection name, so forwarding
            // e.PropertyName unchanged refreshes the derived property with that name.
            OnPropertyChanged(e.PropertyName);
        }

        private void LoadDictionary(TopNavBarMap map)
        {
            if (map == null)
            {
                return;
            }

            var dictionary = new Dictionary<string, TopNavBarItemSub>();

            foreach (var buttonMap in map)
            {
                // Dictionary.Add throws on a duplicate key, so every entry in the map needs a
                // distinct Name.
                dictionary.Add(buttonMap.Name, new TopNavBarItemSub(EventAggregator, buttonMap));
            }

            _TopNavBarItemsByName = new ReadOnlyDictionary<string, TopNavBarItemSub>(dictionary);
        }

        private void SubscribeToTopNavBarItemPropertyChanged()
        {
            if (_TopNavBarItemsByName == null)
            {
                return;
            }

            foreach (var item in _TopNavBarItemsByName.Values)
            {
                item.PropertyChanged += Item_PropertyChanged;
            }
        }

        // ************************************************** FIELDS

        ReadOnlyDictionary<string, TopNavBarItemSub> _TopNavBarItemsByName;
    }

}
