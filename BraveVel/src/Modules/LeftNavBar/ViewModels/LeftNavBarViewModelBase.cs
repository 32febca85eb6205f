/*
 * Base view model for a left nav bar. The constructor copies the buttons of a LeftNavBarMap into
 * its data, sorts the bound view by Index, selects a default button and then subscribes to each
 * button's PropertyChanged. When a toggleable button raises a property change, its IsSelected
 * value and NameOfIsSelected are published through the event aggregator as a
 * LeftNavBarItemIsSelectedEvent. The order of the constructor steps matters: the default selection
 * happens before the subscription, so it publishes no event.
 */
using BraveVel.Modules.LeftNavBar.Events;
using BraveVel.Modules.LeftNavBar.Models;
using BraveVel.Modules.TopNavBar.Enums;
using Belrador.MVVM.Models.Base;
using Prism.Events;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;

namespace BraveVel.Modules.LeftNavBar.ViewModels
{
    public abstract class LeftNavBarViewModelBase : EventAggregatorBindableBase
    {
        #region Construction and Destruction

        /// <summary>
        /// Passes no aggregator; RaiseLeftNavBarItemSelected publishes only when EventAggregator is
        /// not null.
        /// </summary>
        public LeftNavBarViewModelBase()
            : this(eventAggregator: null, map: new LeftNavBarMap())
        {
        }

        public LeftNavBarViewModelBase(
            EventAggregator eventAggregator,
            LeftNavBarMap map
        )
            : base(eventAggregator)
        {
            AddLeftNavBarButtons(map);
            SortCollectionViewByIndex();
            SetDefaultSelectedButton();
            SubscribeToTopNavBarItemChanged();
        }

        #endregion

        #region Properties
        public ICollectionView CollectionView { get { return _Data.CollectionView; } }
        private System.Collections.ObjectModel.ReadOnlyDictionary<TopNavButton, LeftNavBarItem> _LastSelectedButtonByGroup;
        private ILeftNavBarData _Data = new LeftNavBarData();
        private object _Lock = new object();

        private ObservableCollection<LeftNavBarItem> _ThreadSafeCollection
        {
            get
            {
                lock (_Lock)
                {
                    return this._Data.Collection;
                }
            }
        }
        #endregion

        #region Methods
        private void AddLeftNavBarButtons(LeftNavBarMap map)
        {
            // A null map leaves the bar empty.
            if (map == null)
            {
                return;
            }
            foreach (var item in map)
            {
                _Data.Collection.Add(item);
            }
        }

        private void DeselectAllOtherButtons(LeftNavBarItem buttonSelected)
        {
            foreach (var item in _ThreadSafeCollection)
            {
                // Buttons are compared by reference. Each item whose IsSelected actually changes
                // raises PropertyChanged, which goes through item_PropertyChanged.
                if (item != buttonSelected)
                {
                    item.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Builds one entry per Group. Each entry holds the first button in that group flagged
        /// IsSelectedByDefault, or null when the group has none.
        /// </summary>
        private System.Collections.ObjectModel.ReadOnlyDictionary<TopNavButton, LeftNavBarItem> CreateLastSelectedButtonByGroupDictionary()
        {
            var retValue = new Dictionary<TopNavButton, LeftNavBarItem>();

            if (_ThreadSafeCollection == null)
            {
                return new System.Collections.ObjectModel.ReadOnlyDictionary<TopNavButton, LeftNavBarItem>(retValue);
            }

            var grouping = _ThreadSafeCollection.GroupBy(q => q.Group);

            if (grouping == null)
            {
                return new System.Collections.ObjectModel.ReadOnlyDictionary<TopNavButton, LeftNavBarItem>(retValue);
            }

            foreach (var item in grouping)
            {
                retValue.Add(key: item.Key, value: item.FirstOrDefault(q => q.IsSelectedByDefault == true));
            }

            return new System.Collections.ObjectModel.ReadOnlyDictionary<TopNavButton, LeftNavBarItem>(retValue);
        }

        private void EnforceRadioButtonBehavior(LeftNavBarItem buttonChanged)
        {            
        }

        private bool GetIsAnyButtonSelectedForGroup(TopNavButton group)
        {
            return true;
        }

        private void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var button = sender as LeftNavBarItem;

            if (button == null)
            {
                return;
            }

            // This handles any property change on the button, not only IsSelected, so a change to
            // IsVisible also publishes the current IsSelected value.
            if (button.CanToggle == false)
            {
                return;
            }

            //// Raises the left nav bar item IsSelected event if the button has a NameOfIsSelected string
            RaiseLeftNavBarItemSelected(button);

            EnforceRadioButtonBehavior(button);
        }

        private void RaiseLeftNavBarItemSelected(LeftNavBarItem button)
        {
            if (EventAggregator != null)
            {
                // The published payload names the button's NameOfIsSelected and carries its
                // IsSelected value; sender is null.
                EventAggregator.GetEvent<LeftNavBarItemIsSelectedEvent>().Publish(
                    new LeftNavBarItemIsSelectedEventArgs(
                        value: button.IsSelected,
                        propertyName: button.NameOfIsSelected,
                        sender: null
                    )
                );
            }
        }

        private void SetDefaultSelectedButton()
        {
            // Picks the first button flagged IsSelectedByDefault in collection order, which is map
            // order and not the sorted view order; otherwise it takes the first button added.
            // Example: with no flags on A (Index 2) and B (Index 1), added in that order, A is
            // selected.
            var defaultButton = _Data.Collection.FirstOrDefault(q => q.IsSelectedByDefault == true);
            if (defaultButton == null)
            {
                defaultButton = _Data.Collection.FirstOrDefault();
            }

            if (defaultButton == null)
            {
                return;
            }

            // Marks the chosen button as the default and then selects it. No handler is attached
            // yet, so this publishes nothing.
            defaultButton.SetIsSelectedByDefault(isSelectedByDefault: true);
            defaultButton.IsSelected = true;

        }

        private void SetButtonGroupProperties()
        {
            if (_ThreadSafeCollection == null)
            {
                return;
            }

            var grouping = _ThreadSafeCollection.GroupBy(q => q.Group);

            if (grouping == null)
            {
                return;
            }

            foreach (var item in grouping)
            {
                var topIndex = item.Min(q => q.Index);

                // Example: a group with indexes 3, 1 and 2 flags the button with index 1; on a
                // tie, the first in collection order wins.
                var defaultButton = item.FirstOrDefault(q => q.Index == topIndex);
                if (defaultButton == null)
                {
                    defaultButton = item.FirstOrDefault();
                }

                if (defaultButton != null)
                {
                    defaultButton.SetIsSelectedByDefault(isSelectedByDefault: true);
                }
            }

        }

        private void SortCollectionViewByIndex()
        {
            if (_Data.CollectionView == null)
            {
                return;
            }

            // Sorting the view leaves _Data.Collection in map order.
            _Data.CollectionView.SortDescriptions.Add(
                new SortDescription("Index", ListSortDirection.Ascending)
            );
        }

        private void SubscribeToTopNavBarItemChanged()
        {
            // Only the top-level buttons present now are subscribed; sub items and buttons added
            // later are not handled here.
            foreach (var item in _Data.Collection)
            {
                item.PropertyChanged += item_PropertyChanged;
            }
        }
        #endregion
    }
}
