/*
 * Carries error text as a string value named Error by default, or under a property name the caller
 * gives. Sender is optional and stays null when omitted.
 */
using Belrador.MVVM.Events;

namespace Belrador.MVVM.Modules.ApplicationStatus.Events
{
    public class ErrorChangedEventArgs : GenericChangedEventArgs<string>
    {
        public ErrorChangedEventArgs()
        {
        }

        public ErrorChangedEventArgs(string value, object sender = null)
            : base(value, "Error", sender)
        {
        }

        public ErrorChangedEventArgs(string value, string propertyName, object sender = null)
            : base(value, propertyName, sender)
        {
        }
    }
}
