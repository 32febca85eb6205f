/*
 * Carries a busy flag named IsBusy, together with the process group and process name it applies
 * to. The parameterless constructor leaves the flag false and both names null.
 */
using Belrador.MVVM.Events;

namespace Belrador.MVVM.Modules.ApplicationStatus.Events
{
    public class IsBusyChangedEventArgs : GenericChangedEventArgs<bool>
    {
        public IsBusyChangedEventArgs()
        { }

        public IsBusyChangedEventArgs(bool value, string processGroup, string processName, object sender = null)
            : base(value, "IsBusy", sender)
        {
            this.ProcessGroup = processGroup;
            this.ProcessName = processName;
        }

        // Properties

        public string ProcessGroup { get; private set; }
        public string ProcessName { get; private set; }
    }
}
