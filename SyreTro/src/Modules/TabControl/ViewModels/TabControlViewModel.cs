/*
 * Gathers what the main tab area binds to: the top navigation menu, the left main menu, and six
 * tab view models taken from the tab items container. The internal constructor copies each
 * reference once, and the private setters are never used afterwards, so a view model later
 * replaced in the container is not seen here. The parameterless constructor leaves every property
 * null.
 */
using SyreTro.Infrastructure.Models.Containers;
using SyreTro.Infrastructure.ViewModels;
using SyreTro.Modules.Calibration.ViewModels;
using SyreTro.Modules.Configuration.ViewModels;
using SyreTro.Modules.LeftNavMenu.ViewModels;
using SyreTro.Modules.Override.ViewModels;
using SyreTro.Modules.TileControl.ViewModels;
using SyreTro.Modules.TopNavMenu.ViewModels;

using Belrador.MVVM.ViewModels.Base;
using WelvoVel.Modules.Methods.ViewModels;

namespace SyreTro.Modules.TabControl.ViewModels {

    /// <summary>
    /// TabControlViewModel class.
    /// </summary>
    public class TabControlViewModel : BelradorViewModelBase {

        /// <summary>
        /// CTOR.
        /// </summary>
        public TabControlViewModel() {
            if (this.IsDesignTime) { }
        }

        /// <summary>
        /// CTOR.
        /// </summary>
        internal TabControlViewModel(ITopNavMenu topNavMenu, ILeftNavMainMenu leftNavMainMenu, ITabItems tabItems) {

            // Held through the full ITopNavMenu interface, whereas LeftNavMenuControlViewModel
            // receives only ITopNavMenuReadOnly.
            this.TopNavMenu         = topNavMenu;
            this.LeftNavMainMenu    = leftNavMainMenu;

            // Property names don't all match their types: ConfigFileViewModel holds a
            // ConfigurationViewModel and OverrideFileViewModel holds an OverrideViewModel.
            // Bindings must use the property names.
            this.ConfigFileViewModel                = tabItems.ConfigFileViewModel;
            this.FlowReferenceViewModel             = tabItems.FlowReferenceViewModel;
            this.MethodViewModel                    = tabItems.MethodViewModel;
            this.OverrideFileViewModel              = tabItems.OverrideFileViewModel;
            this.TileControlViewModel               = tabItems.TileControlViewModel;
            // When both are built from the same tab items, this is the view model whose nested
            // CalibrationFileViewModel supplies the calibration save command in
            // LeftNavMainMenuCommands.
            this.InstrumentCalibrationViewModel     = tabItems.InstrumentCalibrationViewModel;
        }

        #region PROPERTIES

        /// <summary>
        /// ConfigFileViewModel property.
        /// </summary>
        public ConfigurationViewModel ConfigFileViewModel { get; private set; }

        /// <summary>
        /// FlowReferenceViewModel property.
        /// </summary>
        public FlowReferenceViewModel FlowReferenceViewModel { get; private set; }

        /// <summary>
        /// InstrumentCalibrationViewModel property.
        /// </summary>
        public InstrumentCalibrationViewModel InstrumentCalibrationViewModel { get; private set; }

        /// <summary>
        /// LeftNavMainMenu property.
        /// </summary>
        public ILeftNavMainMenu LeftNavMainMenu { get; private set; }

        /// <summary>
        /// MethodViewModel property.
        /// </summary>
        public MethodViewModel MethodViewModel { get; private set; }

        /// <summary>
        /// OverrideFileViewModel property.
        /// </summary>
        public OverrideViewModel OverrideFileViewModel { get; private set; }

        /// <summary>
        /// TileControlViewModel
        /// </summary>
        public TileControlViewModel TileControlViewModel { get; private set; }

        /// <summary>
        /// TopNavMenu property.
        /// </summary>
        public ITopNavMenu TopNavMenu { get; private set; }

        #endregion // PROPERTIES
    }
}
