/*
 * Prism event announcing the serial port names found since the previous scan, carried as a set in
 * generic changed-event arguments.
 */
using System.Collections.Generic;
using Belrador.MVVM.Events;
using Prism.Events;

namespace WelvoVel.Events.Communication
{
    public class ComportsAddedEvent : PubSubEvent<ComportsAddedEventArgs>
    {
    }

    public class ComportsAddedEventArgs : GenericChangedEventArgs<HashSet<string>>
    {
        public ComportsAddedEventArgs()
        {
        }

        /// <summary>
        /// The property name and sender are optional and go straight to the base.
        /// </summary>
        public ComportsAddedEventArgs(HashSet<string> value, string propertyName = null, object sender = null)
            : base(value, propertyName, sender)
        {
        }
    }
}
