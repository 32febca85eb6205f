using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using BraveVel.Modules.LeftNavBar.Enums;
using BraveVel.Modules.TopNavBar.Enums;
using Belrador.MVVM.Commands;
using Prism.Mvvm;

namespace BraveVel.Modules.LeftNavBar.Models
{
    /// <summary>
    /// The model used to populate a view's toggle buttons/navigation buttons
    /// Designed to be implemented by a Navigation model but can be used as a standalone as well
    /// </summary>
    public sealed class LeftNavBarItem : BindableBase, ILeftNavBarItem
    {
        #region Construction and Destruction
        /// <summary>
        /// Builds sub-items recursively from the parameters, then sorts their view before the
        /// remaining fields are set.
        /// </summary>
        public LeftNavBarItem(
            LeftNavBarItemParameters parameters
        )
        {
            Button = parameters.Button;
            SubItems = CreateSubItems(parameters.SubItems);
            // GetDefaultView returns the view that all bindings to SubItems share.
            SubItemsView = CollectionViewSource.GetDefaultView(SubItems);
            SortSubItemsViewByIndex();
            Command = parameters.Command;
            CommandParameter = parameters.CommandParameter;
            Header = parameters.Header;
            Group = parameters.Group;
            Index = parameters.Index;
            NameOfIsSelected = parameters.NameOfIsSelected;
        }
        #endregion

        #region Variables

        private bool _IsSelected;
        private bool _IsVisible;
        /// <summary>
        /// Never used by any code in this class.
        /// </summary>
        private object _Lock = new object();
        #endregion

        #region Properties

        /// <summary>
        /// TopNavigation Button or Left Nav bar toggle button
        /// </summary>
        public LeftNavButton Button
        {
            get; private set;
        }
        /// <summary>
        /// Only navigation and view-toggle buttons count as toggleable; the view model ignores
        /// changes on any other kind.
        /// </summary>
        public bool CanToggle
        {
            get
            {
                if (Button == LeftNavButton.Navigation)
                {
                    return true;
                }
                if (Button == LeftNavButton.ViewToggle)
                {
                    return true;
                }

                return false;
            }
        }
        /// <summary>
        /// Command that needs to be run when clicked
        /// </summary>
        public BelradorCommand Command
        {
            get; private set;
        }
        /// <summary>
        /// Command parameter that would be passed to the Command
        /// 
        /// This is usually a string (nav to view)
        /// or a bool (visible or not)
        /// or void
        /// </summary>
        public object CommandParameter
        {
            get; private set;
        }
        /// <summary>
        /// Which models in the top nav bar to display
        /// </summary>
        public TopNavButton Group
        {
            get; private set;
        }
        public string Header
        {
            get; private set;
        }
        /// <summary>
        /// This index will be used to know where top nav bar button should be positioned.
        /// </summary>
        public int Index
        {
            get; private set;
        }
        /// <summary>
        /// Determines if this button is selected (toggled on)
        /// </summary>
        public bool IsSelected
        {
            get { return _IsSelected; }
            // Raises PropertyChanged, which the view model turns into a published selection event.
            set { SetProperty(ref _IsSelected, value); }
        }
        /// <summary>
        /// Set only through SetIsSelectedByDefault; the view model uses it to pick the button that
        /// starts out selected.
        /// </summary>
        public bool IsSelectedByDefault
        {
            get; private set;
        }
        /// <summary>
        /// Determines if this button is visible (toggled on or off)
        /// </summary>
        public bool IsVisible
        {
            get { return _IsVisible; }
            private set { SetProperty(ref _IsVisible, value); }
        }
        /// <summary>
        /// A bindable property to change when this button is toggled on.  For example.
        /// "DashboardViewIsVisible"
        /// </summary>
        public string NameOfIsSelected
        {
            get; private set;
        }
        /// <summary>
        /// A bindable property to change when this left nav button is toggled on.  For example.
        /// "DeviceConfigButtonVisibility"
        /// </summary>
        public string NameOfLeftNavItemSelectedVisibility
        {
            get; private set;
        }
        /// <summary>
        /// A bindable property to change when the Top Nav Button is toggled on.  For example.
        /// "SettingsButtonVisibility"
        /// </summary>
        public string NameOfTopNavItemSelectedVisibility
        {
            get; private set;
        }
        /// <summary>
        /// If this button has sub buttons they will be here
        /// </summary>
        public ObservableCollection<LeftNavBarItem> SubItems
        {
            get; private set;
        }
        /// <summary>
        /// A CollectionView that is bindable to SubItems
        /// Useful for sorting by Index
        /// </summary>
        public ICollectionView SubItemsView
        {
            get; private set;
        }
        #endregion

        #region Methods

        public void SetIsSelectedByDefault(bool isSelectedByDefault)
        {
            IsSelectedByDefault = isSelectedByDefault;
        }

        public void SetIsVisible(bool isVisible)
        {
            IsVisible = isVisible;
        }

        public void SetNameOfLeftNavItemSelectedVisibility(string isSelectedName)
        {
            NameOfLeftNavItemSelectedVisibility = isSelectedName;
        }

        public void SetNameOfTopNavItemSelectedVisibility(string isSelectedName)
        {
            NameOfTopNavItemSelectedVisibility = isSelectedName;
        }

        private ObservableCollection<LeftNavBarItem> CreateSubItems(IEnumerable<LeftNavBarItemParameters> subItems)
        {
            var parameters = new ObservableCollection<LeftNavBarItem>();

            // A null sub-item list gives an empty collection, so SubItems is never null.
            if (subItems == null)
            {
                return parameters;
            }

            foreach (var subItem in subItems)
            {
                parameters.Add(new LeftNavBarItem(subItem));
            }

            return parameters;
        }

        private void SortSubItemsViewByIndex()
        {
            if (SubItemsView == null)
            {
                return;
            }

            // Sorts by the property named "Index"; renaming Index would stop the sort without any
            // compile error.
            SubItemsView.SortDescriptions.Add(
                new SortDescription("Index", ListSortDirection.Ascending)
            );
        }
        #endregion
    }
}
