/*
 * Exposes the main menu commands that save calibration, configuration, method and override data
 * and load a method.
 */
using Belrador.MVVM.Commands;

namespace SyreTro.Modules.LeftNavMenu.Models
{
    public interface ILeftNavMainMenuCommands
    {
        BelradorCommand CalibrationSaveCommand { get; }
        BelradorCommand ConfigSaveCommand { get; }
        BelradorCommand MethodLoadCommand { get; }
        BelradorCommand MethodSaveCommand { get; }
        BelradorCommand OverrideSaveCommand {get;}
    }
}
