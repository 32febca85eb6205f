using Belrador.MVVM.Commands;

namespace Belrador.MVVM.Process.Commands
{
    /// <summary>
    /// The command that selects the file a process works on.
    /// </summary>
    public interface IFileSelectCommands
    {
        BelradorCommand FileSelectCommand { get; }
    }
}
