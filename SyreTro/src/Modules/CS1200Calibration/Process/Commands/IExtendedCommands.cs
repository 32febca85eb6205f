/*
 * Adds one extra command for loading a method to the shared process command set.
 */
using Belrador.MVVM.Commands;
using Belrador.MVVM.Process.Commands;

namespace SyreTro.Modules.CS1200Calibration.Process.Commands
{
    public interface IExtendedCommands : IProcessCommands
    {
        BelradorCommand LoadMethodCommand { get; }
    }
}
