/*
 * Presents the left navigation area: the main menu, the top menu through its read-only interface,
 * one tile menu for each of the slots FP1 to FP4 taken from the menu items container, and the
 * currently selected device. SelectedFP has no storage of its own and reads through to the tile
 * control view model. The constructor therefore subscribes to that view model's PropertyChanged
 * and re-raises only the SelectedFP change; without this relay, bindings to SelectedFP here would
 * never refresh.
 */
using System.ComponentModel;

using SyreTro.Infrastructure.Models.Containers;
using SyreTro.Modules.LeftNavMenu.Models;
using SyreTro.Modules.TileControl.ViewModels;
using SyreTro.Modules.TopNavMenu.ViewModels;
using SyreTro.OptionCollections.FPDeviceCollection.Enum;

using Belrador.MVVM.ViewModels.Base;

namespace SyreTro.Modules.LeftNavMenu.ViewModels {

    /// <summary>
    /// LeftNavMenuControlViewModel class.
    /// </summary>
    public class LeftNavMenuControlViewModel : BelradorViewModelBase, ILeftNavMenuControl {

        #region FIELDS

        /// <summary>
        /// Source of the four per-slot tile menus; the FP getters read from it on every access
        /// instead of caching.
        /// </summary>
        private readonly ILeftNavMenuItems _LeftNavMenuItems;

        /// <summary>
        /// Owner of the selected device, kept so SelectedFP can read through to it and so its
        /// change notifications can be relayed.
        /// </summary>
        private readonly TileControlViewModel _TileControlViewModel;

        #endregion // FIELDS

        /// <summary>
        /// CTOR.
        /// </summary>
        public LeftNavMenuControlViewModel() {
            if (this.IsDesignTime) { }
        }

        /// <summary>
        /// CTOR.
        /// </summary>
        internal LeftNavMenuControlViewModel(ILeftNavMainMenu mainNav, ILeftNavMenuItems leftNavMenuItems, TileControlViewModel tileControlViewModel, ITopNavMenuReadOnly topNavMenu) {

            this.MainNav = mainNav;
            _LeftNavMenuItems = leftNavMenuItems;
            _TileControlViewModel = tileControlViewModel;
            this.TopNavMenu = topNavMenu;

            // Hooked once, in the constructor; the handler turns the tile control's SelectedFP
            // notifications into this object's own.
            _TileControlViewModel.PropertyChanged += TileControlViewModel_PropertyChanged;
        }

        #region PROPERTIES

        /// <summary>
        /// TopNavMenu property.
        /// </summary>
        public ITopNavMenuReadOnly TopNavMenu { get; private set; }

        /// <summary>
        /// LeftNavMenuFP1 property.
        /// </summary>
        public ILeftNavTileMenu LeftNavMenuFP1 {
            // Reads straight through to the container, and the other three slots follow the same
            // pattern; no change notification is raised for these properties.
            get {
                return _LeftNavMenuItems.FP1;
            }
        }

        /// <summary>
        /// LeftNavMenuFP2 property.
        /// </summary>
        public ILeftNavTileMenu LeftNavMenuFP2 {
            get {
                return _LeftNavMenuItems.FP2;
            }
        }

        /// <summary>
        /// LeftNavMenuFP3 property.
        /// </summary>
        public ILeftNavTileMenu LeftNavMenuFP3 {
            get {
                return _LeftNavMenuItems.FP3;
            }
        }

        /// <summary>
        /// LeftNavMenuFP4 property.
        /// </summary>
        public ILeftNavTileMenu LeftNavMenuFP4 {
            get {
                return _LeftNavMenuItems.FP4;
            }
        }

        /// <summary>
        /// MainNav property.
        /// </summary>
        public ILeftNavMainMenu MainNav { get; private set; }

        /// <summary>
        /// SelectedFP property.
        /// </summary>
        public FPDevices SelectedFP {
            get {
                return _TileControlViewModel.SelectedFP;
            }
        }

        #endregion // PROPERTIES

        #region EVENT HANDLERS

        /// <summary>
        /// TileControlViewModel_PropertyChanged.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">PropertyChangedEventArgs</param>
        void TileControlViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Other property changes on the tile control are ignored. The match is an exact,
            // case-sensitive string comparison, and the same name is passed on, so both classes
            // must keep the property named SelectedFP.
            if (e.PropertyName.Equals("SelectedFP")) {
                base.OnPropertyChanged(e.PropertyName);
            }
        }

        #endregion // EVENT HANDLERS
    }
}
