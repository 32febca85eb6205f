/*
 * Abstract holder for a Prism EventAggregator; the constructor sets the reference once and
 * subclasses can only read it.
 */
using Prism.Events;

namespace Belrador.MVVM.Models.Base
{
    public abstract class EventAggregatorBase
    {
        public EventAggregatorBase (EventAggregator eventAggregator)
        {
            EventAggregator = eventAggregator;
        }

        // Properties

        protected EventAggregator EventAggregator { get; private set; }
    }
}
