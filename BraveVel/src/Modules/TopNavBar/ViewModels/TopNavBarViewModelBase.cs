/*
 * Owns the top bar items and makes them act as a radio group. The constructor builds one standard
 * item per map entry, sorts the view by Index and selects a default item. Only then does it
 * subscribe to item changes, so the initial selection publishes no event. Each later item change
 * publishes a TopNavBarItemIsSelectedEvent for TopNavBarItemSub listeners and then enforces a
 * single selection. The parameterless constructor uses LayoutConstants.DEFAULT_MAP with no event
 * aggregator, so nothing is published.
 */
using BraveVel.Modules.TopNavBar.Constants;
using BraveVel.Modules.TopNavBar.Events;
using BraveVel.Modules.TopNavBar.Interfaces;
using BraveVel.Modules.TopNavBar.Models;
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace BraveVel.Modules.TopNavBar.ViewModels
{
    public abstract class TopNavBarViewModelBase : EventAggregatorBindableBase
    {
        public TopNavBarViewModelBase() : this(null) { }

        public TopNavBarViewModelBase(EventAggregator eventAggregator) : this(eventAggregator, LayoutConstants.DEFAULT_MAP) { }

        public TopNavBarViewModelBase(
            EventAggregator eventAggregator, 
            IEnumerable<TopNavBarItem> buttons)
            :
            this(eventAggregator, new TopNavBarMap(buttons)) { }

        public TopNavBarViewModelBase(
            EventAggregator eventAggregator, 
            TopNavBarMap map) : base(eventAggregator)
        {
            AddTopNavBarButtons(map);
            SortCollectionViewByIndex();
            SetDefaultSelectedButton();
            SubscribeToTopNavBarItemChanged();
        }

        // ********************************************** PROPERTIES

        ITopNavBarData _Data = new TopNavBarData();
        public ICollectionView CollectionView => _Data.CollectionView;

        // ********************************************** PRIVATE METHODS

        private void AddTopNavBarButtons(TopNavBarMap map)
        {
            // The first item is flagged first and default and the last is flagged last, so a
            // single entry gets all three flags. Items go in in map order, and display order comes
            // from the Index sort on the view.
            if (map == null)
            {
                return;
            }

            var topNavBarItems = new List<TopNavBarItem>();

            foreach (var buttonMap in map)
            {
                topNavBarItems.Add(TopNavBarItemFactory.CreateStandardButton(buttonMap));
            }

            if (!topNavBarItems.Any())
            {
                return;
            }

            var firstItem = topNavBarItems.FirstOrDefault();
            if (firstItem == null)
            {
                return;
            }

            firstItem.SetIsSelectedByDefault(true);
            firstItem.SetIsFirstButton(true);

            var lastItem = topNavBarItems.LastOrDefault();
            if (lastItem == null)
            {
                return;
            }

            lastItem.SetIsLastButton(true);

            foreach (var item in topNavBarItems)
            {
                _Data.Collection.Add(item);
            }
        }

        private void DeselectAllOtherButtons(TopNavBarItem buttonSelected)
        {
            foreach (var item in _ThreadSafeCollection)
            {
                if (item != buttonSelected)
                {
                    item.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Three cases follow. If the item was deselected while another stays selected, nothing
        /// happens. If it was selected, it becomes _LastSelectedButton and the others are cleared;
        /// each cleared item re-enters here and returns at the first check. If it was deselected
        /// and none remains selected, _LastSelectedButton, normally that same item, is set back to
        /// true, so the bar is never left empty.
        /// </summary>
        private void EnforceRadioButtonBehavior(TopNavBarItem buttonChanged)
        {
            if (!buttonChanged.IsSelected)
            {
                if (GetIsAnyButtonSelected())
                {
                    return;
                }
            }

            if (buttonChanged.IsSelected)
            {
                _LastSelectedButton = buttonChanged;
            }

            if (GetIsAnyButtonSelected())
            {
                DeselectAllOtherButtons(_LastSelectedButton);
            }

            if (!GetIsAnyButtonSelected())
            {
                _LastSelectedButton.IsSelected = true;
            }
        }

        private bool GetIsAnyButtonSelected()
        {
            return _ThreadSafeCollection.Any(q => q.IsSelected);
        }

        /// <summary>
        /// Runs for any property name, so one IsSelected change, which also raises CurrentImage,
        /// publishes twice. Publishing precedes enforcement, so subscribers may first see a
        /// deselection that is then reverted.
        /// </summary>
        private void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var item = sender as TopNavBarItem;
            if (item == null)
            {
                return;
            }

            RaiseTopNavBarItemSelected(item);
            EnforceRadioButtonBehavior(item);
        }

        /// <summary>
        /// Sends the value, kind and selection name that TopNavBarItemSub compares against its own
        /// Button and IsSelectedName.
        /// </summary>
        private void RaiseTopNavBarItemSelected(TopNavBarItem button)
        {
            if (EventAggregator != null)
            {
                EventAggregator.GetEvent<TopNavBarItemIsSelectedEvent>().Publish(
                    new TopNavBarItemIsSelectedEventArgs(button.IsSelected, button.Button, button.IsSelectedName, null));
            }
        }

        /// <summary>
        /// AddTopNavBarButtons already flags the first item, so the fallback only applies if no
        /// item carries the flag. An empty collection leaves _LastSelectedButton null.
        /// </summary>
        private void SetDefaultSelectedButton()
        {
            var defaultItem = _Data.Collection.FirstOrDefault(q => q.IsSelectedByDefault);
            if (defaultItem == null)
            {
                defaultItem = _Data.Collection.FirstOrDefault();
            }

            if (defaultItem == null)
            {
                return;
            }

            defaultItem.SetIsSelectedByDefault(true);
            defaultItem.IsSelected = true;

            _LastSelectedButton = defaultItem;
        }

        private void SortCollectionViewByIndex()
        {
            if (_Data.CollectionView == null)
            {
                return;
            }

            // The string must match the property name TopNavBarItem.Index for the sort to apply.
            _Data.CollectionView.SortDescriptions.Add(new SortDescription("Index", ListSortDirection.Ascending));
        }

        private void SubscribeToTopNavBarItemChanged()
        {
            foreach (var item in _Data.Collection)
            {
                item.PropertyChanged += item_PropertyChanged;
            }
        }

        // ********************************************** PRIVATE PROPERTIES

        private object _Lock = new object();
        private TopNavBarItem _LastSelectedButton;

        private System.Collections.ObjectModel.ObservableCollection<TopNavBarItem> _ThreadSafeCollection
        {
            get
            {
                lock (_Lock)
                {
                    return _Data.Collection;
                }
            }
        }
    }
}
