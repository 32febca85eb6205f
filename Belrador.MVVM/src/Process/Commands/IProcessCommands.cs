using Belrador.MVVM.Commands;
using System;

namespace Belrador.MVVM.Process.Commands
{
    /// <summary>
    /// The commands that start, stop and skip (continue) a process.
    /// </summary>
    public interface IProcessCommands
    {
        event EventHandler Completed;

        bool IsBusy { get; }

        BelradorCommand SkipCommand { get; }

        BelradorCommand StartCommand { get; }

        BelradorCommand StopCommand { get; }

        void DisableAllCommands();

        void EnableAllCommands();
    }
}
