/*
 * Carries a TimeSpan named Elapsed by default. The three-argument constructor lets a publisher
 * choose another property name, and the parameterless one exists for new() constraints.
 */
using Belrador.MVVM.Events;
using System;

namespace Belrador.MVVM.Modules.ApplicationStatus.Events
{
    public class ElapsedChangedEventArgs : GenericChangedEventArgs<TimeSpan>
    {
        public ElapsedChangedEventArgs()
        {
        }

        public ElapsedChangedEventArgs(TimeSpan value, object sender = null)
            : base(value, "Elapsed", sender)
        {
        }

        public ElapsedChangedEventArgs(TimeSpan value, string propertyName, object sender = null)
            : base(value, propertyName, sender)
        {
        }
    }
}
