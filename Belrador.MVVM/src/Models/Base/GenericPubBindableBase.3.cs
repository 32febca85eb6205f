/*
 * Publisher base that turns a property name into a TEventArgs instance and hands it to the
 * inherited RaiseEvent. Both RaiseOnPropertyChanged overloads end in the string overload. The
 * expression form extracts the name with Prism's PropertySupport. The string form checks the args
 * type, builds the args by reflection in CreateEventArgs and raises them. Disposal detaches the
 * aggregator through SetEventAggregator(null), and the _Disposed flag makes it happen once.
 */
using Belrador.MVVM.Events;
using Prism.Events;
using Prism.Mvvm;
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Belrador.MVVM.Models.Base
{
    public abstract class GenericPubBindableBase<TEvent, TEventArgs> : PubBindableBase<TEvent, TEventArgs>, IDisposable where TEvent : PubSubEvent<TEventArgs>, new() where TEventArgs : PropertyChangedEventArgs, IPropertyChangedEventArgs, new()
    {
        #region Declaration Section

        #region Declaration Section - Private

        private bool _Disposed;

        #endregion Declaration Section - Private

        #endregion Declaration Section

        #region Constructors

        public GenericPubBindableBase(EventAggregator eventAggregator)
            : base(eventAggregator)
        {

        }

        #endregion Constructors

        #region Methods

        #region Methods - Protected

        protected void RaiseOnPropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            // ExtractPropertyName needs a property-access lambda such as () => this.Name and
            // throws for other expression shapes.
            var propertyName = PropertySupport.ExtractPropertyName<T>(propertyExpression);
            this.RaiseOnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Throws when TEventArgs does not derive from PropertyChangedEventArgs. When it does, the
        /// args are published as TEvent.
        /// </summary>
        protected void RaiseOnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (this.IsSubclassOfRawGeneric(typeof(PropertyChangedEventArgs), typeof(TEventArgs)))
            {
                var eventArgs = this.CreateEventArgs(propertyName);
                this.RaiseEvent(eventArgs);
            }
            else
            {
                throw new Exception("TEventArgs must be inherited from Belrador.MVVM.Events.PropertyChangedEventArgs.");
            }
        }

        protected virtual TEventArgs CreateEventArgs([CallerMemberName] string propertyName = null)
        {
            var args = new object[] { propertyName };
            // Activator looks for a public TEventArgs constructor that accepts one string argument
            // and throws MissingMethodException if none exists. Args types without such a
            // constructor therefore need this method overridden.
            TEventArgs eventArgs = (TEventArgs)Activator.CreateInstance(typeof(TEventArgs), args);
            return eventArgs;
        }

        #endregion Methods - Protected

        #region Methods - Private

        private bool IsSubclassOfRawGeneric(Type generic, Type toCheck)
        {
            // Walks the base-type chain of toCheck, comparing each type, or its open generic
            // definition, with generic. Example: for StatusChangedEventArgs it tests
            // StatusChangedEventArgs, then GenericChangedEventArgs<>, then
            // PropertyChangedEventArgs, which matches and returns true. Reaching object or null
            // returns false.
            while (toCheck != null && toCheck != typeof(object))
            {
                var cur = toCheck.IsGenericType ? toCheck.GetGenericTypeDefinition() : toCheck;
                if (generic == cur)
                {
                    return true;
                }
                toCheck = toCheck.BaseType;
            }
            return false;
        }

        #endregion Methods - Private

        #region Methods - IDisposable

        ~GenericPubBindableBase()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (this._Disposed)
            {
                return;
            }
            // Runs for both explicit disposal and the finalizer; the flag turns later calls into
            // no-ops.
            this.SetEventAggregator(null);
            this._Disposed = true;
        }

        #endregion Methods - IDisposable

        #endregion Methods
    }
}
