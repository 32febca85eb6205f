/*
 * Carries a nullable start time named ProcessStartTime, tagged with a process group and name that
 * subscribers can filter on. A null value is an allowed payload.
 */
using Belrador.MVVM.Events;
using Prism.Events;
using System;

namespace Belrador.MVVM.Modules.ApplicationStatus.Events
{
    public class ProcessStartTimeChangedEventArgs : GenericChangedEventArgs<DateTime?>
    {
        public ProcessStartTimeChangedEventArgs()
        {
        }

        public ProcessStartTimeChangedEventArgs(DateTime? value, string processGroup, string processName, object sender = null)
            : base(value, "ProcessStartTime", sender)
        {
            this.ProcessGroup = processGroup;
            this.ProcessName = processName;
        }

        // Properties

        public string ProcessGroup { get; private set; }
        public string ProcessName { get; private set; }
    }
}
