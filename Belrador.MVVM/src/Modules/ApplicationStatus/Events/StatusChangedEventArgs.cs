/*
 * Carries status text named Status by default, or under a property name the publisher supplies.
 * The parameterless constructor leaves both the text and the sender null.
 */
using Belrador.MVVM.Events;

namespace Belrador.MVVM.Modules.ApplicationStatus.Events
{
    public class StatusChangedEventArgs : GenericChangedEventArgs<string>
    {
        public StatusChangedEventArgs()
        {
        }

        public StatusChangedEventArgs(string value, object sender = null)
            : base(value, "Status", sender)
        {
        }

        public StatusChangedEventArgs(string value, string propertyName, object sender = null)
            : base(value, propertyName, sender)
        {
        }
    }
}
