using Prism.Events;
using Prism.Mvvm;

namespace Belrador.MVVM.Models.Base
{
    /// <summary>
    /// Represents an object that keep track of the EventAggregator field and can be updated anywhere in the inheritance chain.
    /// </summary>
    public abstract class EventAggregatorBindableBase
        : BindableBase
    {
        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EventAggregatorBindableBase"/> class.
        /// </summary>
        public EventAggregatorBindableBase() 
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="EventAggregatorBindableBase"/> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        public EventAggregatorBindableBase(EventAggregator eventAggregator)
        {
            // May be null. Every publish path checks for null and then does nothing.
            EventAggregator = eventAggregator;
        }

        #endregion Public Constructors

        #region Protected Properties

        /// <summary>
        /// Gets the event aggregator.
        /// </summary>
        protected EventAggregator EventAggregator
        {
            get;
            private set;
        }

        #endregion Protected Properties

        #region Protected Methods

        /// <summary>
        /// Lets any class in the chain replace or clear the aggregator. Passing null stops all
        /// later publishing.
        /// </summary>
        protected void SetEventAggregator(EventAggregator eventAggregator)
        {
            EventAggregator = eventAggregator;
        }

        #endregion Protected Methods
    }
}
