using Belrador.MVVM.Events;
using Prism.Events;
using Prism.Mvvm;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Belrador.MVVM.Models.Base
{
    /// <summary>
    /// Represents an object that can interface between an viewModel's binding context and an Event (of PubSubEvent).
    /// </summary>
    /// <typeparam name="TEvent">The type of the event.</typeparam>
    /// <typeparam name="TEventArgs">The type of the event arguments.</typeparam>
    /// <typeparam name="TValue">The type of the value.</typeparam>
    /// <typeparam name="TFilter">The type of the filter.</typeparam>
    public abstract class GenericPubBindableBase<TEvent, TEventArgs, TValue, TFilter>
        : PubBindableBase<TEvent, TEventArgs>, IDisposable
        where TEvent : PubSubEvent<TEventArgs>, new()
        where TEventArgs : GenericChangedEventArgs<TValue, TFilter>, IPropertyChangedEventArgs, new()
    {
        #region Fields

        private bool _Disposed = false;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public GenericPubBindableBase()
            : this(null, default(TFilter))
        { }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        public GenericPubBindableBase(EventAggregator eventAggregator)
            : this(eventAggregator, default(TFilter))
        { }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="filter">The filter.</param>
        public GenericPubBindableBase(EventAggregator eventAggregator, TFilter filter)
            : base(eventAggregator)
        {
            // Stays fixed for the object's lifetime, and every event from this instance carries
            // it. It is default(TFilter) when not given.
            Filter = filter;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the filter.
        /// </summary>
        protected TFilter Filter
        {
            get;
            private set;
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Raises the property changed EventAggregator event based on the propertyName.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="sender">The sender.</param>
        protected void RaiseOnPropertyChanged(TValue value, [CallerMemberName]string propertyName = null, object sender = null)
        {
            // Create the instance of the EventArgs
            TEventArgs eventArgs = CreateEventArgs(value, Filter, propertyName, sender);

            // Unlike the unfiltered base, a CreateEventArgs override can return null to drop the
            // event.
            if (EventAggregator != null
                && eventArgs != null)
            {
                // Get the event
                TEvent eventPublisher = EventAggregator.GetEvent<TEvent>();

                // Publish the data
                eventPublisher.Publish(eventArgs);
            }
        }

        /// <summary>
        /// Raises the property changed EventAggregator event based on the property expression.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value">The value.</param>
        /// <param name="propertyExpression">The property expression.</param>
        /// <param name="sender">The sender.</param>
        protected void RaiseOnPropertyChanged<T>(TValue value, System.Linq.Expressions.Expression<Func<T>> propertyExpression, object sender = null)
        {
            // For example, () => Count yields "Count".
            string propertyName = Prism.Mvvm.PropertySupport.ExtractPropertyName<T>(propertyExpression);

            RaiseOnPropertyChanged(value, propertyName, sender);
        }

        /// <summary>
        /// Creates the event arguments. A filter type can by operated upon by overriding this method.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="sender">The sender.</param>
        /// <returns></returns>
        protected virtual TEventArgs CreateEventArgs(TValue value, TFilter filter, [CallerMemberName]string propertyName = null, object sender = null)
        {
            // TEventArgs needs a public constructor taking (TValue, TFilter, string, object) in
            // that order. Otherwise Activator throws MissingMethodException.
            object[] args = new object[] { value, filter, propertyName, sender };
            TEventArgs eventArgs = (TEventArgs)Activator.CreateInstance(typeof(TEventArgs), args);

            return eventArgs;
        }

        #endregion Methods

        #region Destructor

        // Use C# destructor syntax for finalization code.
        ~GenericPubBindableBase()
        {
            // Simply call Dispose(false).
            Dispose(false);
        }

        #endregion Destructor

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Overrides must call this base, and the flag makes repeat calls return at once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_Disposed) // Check to make sure we don't double dispose
                return;

            // Only the aggregator is dropped. Filter stays set, but no further events are
            // published.
            SetEventAggregator(null);

            // Indicate that the instance has been disposed.
            _Disposed = true;
        }

        #endregion IDisposable
    }
}
