/*
 * Prism event announcing the serial port names that disappeared since the previous scan, carried
 * as a set in generic changed-event arguments.
 */
using System.Collections.Generic;
using Belrador.MVVM.Events;
using Prism.Events;

namespace WelvoVel.Events.Communication
{
    public class ComportsRemovedEvent : PubSubEvent<ComportsRemovedEventArgs>
    {
    }

    public class ComportsRemovedEventArgs : GenericChangedEventArgs<HashSet<string>>
    {
        public ComportsRemovedEventArgs()
        {
        }

        /// <summary>
        /// The optional property name and sender pass unchanged to the base.
        /// </summary>
        public ComportsRemovedEventArgs(HashSet<string> value, string propertyName = null, object sender = null)
            : base(value, propertyName, sender)
        {
        }
    }
}
