using System;

namespace Belrador.MVVM.Process
{
    /// <summary>
    /// The state of a running process as shown to the user.
    /// </summary>
    public interface IProcessStatus
    {
        TimeSpan Elapsed { get; }

        string Error { get; }

        bool IsBusy { get; }

        string Status { get; }
    }
}
