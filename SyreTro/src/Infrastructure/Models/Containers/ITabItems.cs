/*
 * Groups the view models behind the main tabs: configuration, flow reference, instrument
 * calibration, method, override and tile control. Each one is read-only, so holders cannot swap
 * them through this interface.
 */
using SyreTro.Infrastructure.ViewModels;
using SyreTro.Modules.Calibration.ViewModels;
using SyreTro.Modules.Configuration.ViewModels;
using SyreTro.Modules.Override.ViewModels;
using SyreTro.Modules.TileControl.ViewModels;
using WelvoVel.Modules.Methods.ViewModels;

namespace SyreTro.Infrastructure.Models.Containers
{
    public interface ITabItems
    {
        ConfigurationViewModel ConfigFileViewModel { get; }
        FlowReferenceViewModel FlowReferenceViewModel { get; }
        InstrumentCalibrationViewModel InstrumentCalibrationViewModel { get; }
        /// <summary>
        /// This view model comes from the WelvoVel namespace, not from a SyreTro module.
        /// </summary>
        MethodViewModel MethodViewModel { get; }
        OverrideViewModel OverrideFileViewModel { get; }
        TileControlViewModel TileControlViewModel { get; }
    }
}
