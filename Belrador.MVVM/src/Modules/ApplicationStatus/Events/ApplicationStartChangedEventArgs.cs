/*
 * Carries an application start DateTime under the fixed property name ApplicationStart. The
 * parameterless constructor satisfies the new() constraint on the subscriber bases.
 */
using Belrador.MVVM.Events;
using Prism.Events;
using System;

namespace Belrador.MVVM.Modules.ApplicationStatus.Events
{
    public class ApplicationStartChangedEventArgs : GenericChangedEventArgs<DateTime>
    {
        public ApplicationStartChangedEventArgs()
        { }

        public ApplicationStartChangedEventArgs(DateTime value, object sender = null)
            : base(value, "ApplicationStart", sender)
        { }
    }
}
