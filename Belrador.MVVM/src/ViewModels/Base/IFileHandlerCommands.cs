using Belrador.MVVM.Commands;

namespace Belrador.MVVM.ViewModels.Base
{
    /// <summary>
    /// The load and save commands of a file view model.
    /// </summary>
    public interface IFileHandlerCommands
    {
        BelradorCommand LoadCommand { get; }

        BelradorCommand LoadDefaultCommand { get; }

        BelradorCommand SaveCommand { get; }

        BelradorCommand SaveDefaultCommand { get; }
    }
}
