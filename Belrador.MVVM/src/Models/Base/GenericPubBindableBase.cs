using Belrador.MVVM.Events;
using Prism.Events;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Belrador.MVVM.Models.Base
{
    /// <summary>
    /// Publishes arbitrary TEventArgs on the TEvent taken from the aggregator. It does nothing
    /// while the aggregator is null.
    /// </summary>
    public abstract class PubBindableBase<TEvent, TEventArgs>
        : EventAggregatorBindableBase
        where TEvent : PubSubEvent<TEventArgs>, new()
        where TEventArgs : EventArgs, new()
    {
        public PubBindableBase(EventAggregator eventAggregator)
            : base(eventAggregator)
        { }

        protected void RaiseEvent(TEventArgs args)
        {
            // GetEvent returns the same TEvent instance per aggregator, so all publishers of this
            // event type share subscribers.
            if (EventAggregator != null)
            {
                // Get the event
                TEvent eventPublisher = EventAggregator.GetEvent<TEvent>();

                // Publish the data
                eventPublisher.Publish(args);
            }
        }
    }

    /// <summary>
    /// Represents an object that can interface between an viewModel's binding context and an Event (of PubSubEvent).
    /// </summary>
    /// <typeparam name="TEvent">The type of the event.</typeparam>
    /// <typeparam name="TEventArgs">The type of the event arguments.</typeparam>
    /// <typeparam name="TValue">The type of the value.</typeparam>
    public abstract class GenericPubBindableBase<TEvent, TEventArgs, TValue>
        : PubBindableBase<TEvent, TEventArgs>, IDisposable
        where TEvent : PubSubEvent<TEventArgs>, new()
        where TEventArgs : GenericChangedEventArgs<TValue>, IPropertyChangedEventArgs, new()
    {
        #region Fields
        /// <summary>
        /// Holds the names cached by CacheInterface for RefreshInterface. It is null after Dispose.
        /// </summary>
        private List<string> _Properties;
        private bool _Disposed = false;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericPubBindableBase{TEvent,
        /// TEventArgs, TValue}"/> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        public GenericPubBindableBase(EventAggregator eventAggregator)
            : base(eventAggregator)
        {
            _Properties = new List<string>();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Caches the interface to allow for RefreshInterface operations.
        /// </summary>
        /// <param name="type">The type.</param>
        protected void CacheInterface(Type type)
        {
            // Throws for a null or non-interface type before any property is read.
            ValidateType(type);

            foreach (PropertyInfo propertyInfo in type.GetProperties())
            {
                string propertyName = propertyInfo.Name;
                // Only names that also exist as public properties on the runtime type are kept,
                // and duplicates are skipped. GetProperties on an interface omits properties of
                // its base interfaces, so those are not cached. GetProperty throws
                // AmbiguousMatchException when the runtime type has several public properties with
                // this name.
                PropertyInfo inheritedPropertyInfo = GetType().GetProperty(propertyName);

                if (inheritedPropertyInfo != null &&
                    !_Properties.Contains(propertyName))
                {
                    _Properties.Add(propertyName);
                }
            }
        }

        /// <summary>
        /// Raises the property changed EventAggregator event based on the propertyName.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="sender">The sender.</param>
        protected void RaiseOnPropertyChanged(TValue value, [CallerMemberName]string propertyName = null, object sender = null)
        {
            // Create the instance of the EventArgs
            TEventArgs eventArgs = CreateEventArgs(value, propertyName, sender);

            // The args are built even without an aggregator, so CreateEventArgs overrides still
            // run and only the publish is skipped.
            if (EventAggregator != null)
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
            // For example, () => Name yields "Name".
            string propertyName = Prism.Mvvm.PropertySupport.ExtractPropertyName<T>(propertyExpression);

            RaiseOnPropertyChanged(value, propertyName, sender);
        }

        /// <summary>
        /// Creates the event arguments. A filter type can by operated upon by overriding this method.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="sender">The sender.</param>
        /// <returns></returns>
        protected virtual TEventArgs CreateEventArgs(TValue value, [CallerMemberName]string propertyName = null, object sender = null)
        {
            // TEventArgs needs a public constructor taking (TValue, string, object) in that order.
            // The new() constraint does not ensure this, and Activator throws
            // MissingMethodException without it.
            object[] args = new object[] { value, propertyName, sender };
            TEventArgs eventArgs = (TEventArgs)Activator.CreateInstance(typeof(TEventArgs), args);

            return eventArgs;
        }

        /// <summary>
        /// Refresh the event aggregator for all properties regitered in the CacheType.
        /// </summary>
        protected void RefreshInterface()
        {
            // A property whose type is not exactly TValue is skipped silently, including derived
            // and Nullable types.
            foreach (string propertyName in _Properties)
            {
                // If this fails it might be because the object didn't implement the property as public. Make sure it is Public.
                PropertyInfo propertyInfo = GetType().GetProperty(propertyName);

                if (propertyInfo != null &&
                    propertyInfo.PropertyType == typeof(TValue))
                {
                    object propertyObj = propertyInfo.GetValue(this);
                    TValue castValue = (TValue)propertyObj;

                    RaiseOnPropertyChanged(castValue, propertyName, null);
                }
            }
        }

        /// <summary>
        /// Refreshs the interface.
        /// </summary>
        /// <param name="type">The type.</param>
        protected void RefreshInterface(Type type)
        {
            // Nothing needs to be cached first, because the interface is read again on every call.
            ValidateType(type);

            foreach (PropertyInfo propertyInfo in type.GetProperties())
            {
                string propertyName = propertyInfo.Name;
                PropertyInfo inheritedPropertyInfo = GetType().GetProperty(propertyName);

                if (inheritedPropertyInfo != null &&
                    inheritedPropertyInfo.PropertyType == typeof(TValue))
                {
                    object propertyObj = inheritedPropertyInfo.GetValue(this);
                    TValue castValue = (TValue)propertyObj;

                    RaiseOnPropertyChanged(castValue, propertyName, null);
                }
            }
        }

        /// <summary>
        /// Validates the type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <exception cref="ArgumentNullException">type</exception>
        /// <exception cref="ArgumentException">Only interface types supported.</exception>
        private void ValidateType(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }
            else if (!type.IsInterface)
            {
                throw new ArgumentException("Only interface types supported.");
            }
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
        /// Runs on both the dispose and the finalizer paths. Overrides must call it, and the flag
        /// makes repeat calls return at once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_Disposed) // Check to make sure we don't double dispose
                return;

            if (_Properties != null)
            {
                _Properties.Clear();
                _Properties = null;
            }

            // After this, every publish path sees a null aggregator and returns without
            // publishing.
            SetEventAggregator(null);

            // Indicate that the instance has been disposed.
            _Disposed = true;
        }

        #endregion IDisposable
    }
}
