/*
 * Abstract event payload carrying a changed value of type TValue and a second value of type
 * TFilter, along with the property name inherited from PropertyChangedEventArgs. Each shorter
 * overload fills in defaults and forwards to the four-argument constructor. That constructor is
 * the only place Sender, Value and Filter are assigned. The parameterless constructor leaves the
 * property name empty and the values at their defaults.
 */
using System;
using System.Runtime.CompilerServices;

namespace Belrador.MVVM.Events
{
    public abstract class GenericChangedEventArgs<TValue, TFilter> : PropertyChangedEventArgs, IGenericChangedEventArgs<TValue, TFilter>
    {
        public GenericChangedEventArgs()
        {
        }

        public GenericChangedEventArgs([CallerMemberName] string propertyName = null)
          : this(default(TValue), default(TFilter), propertyName)
        {
        }

        public GenericChangedEventArgs(TValue value, TFilter filter, [CallerMemberName] string propertyName = null)
          : this(value, filter, propertyName, null)
        {
        }

        public GenericChangedEventArgs([CallerMemberName] string propertyName = null, object sender = null)
          : this(default(TValue), default(TFilter), propertyName, sender)
        {
        }

        public GenericChangedEventArgs(TValue value, TFilter filter, [CallerMemberName] string propertyName = null, object sender = null)
          : base(propertyName)
        {
            this.Sender = sender;
            this.Value = value;
            this.Filter = filter;
        }

        /// <summary>
        /// Object that initiated the event.
        /// </summary>
        public virtual object Sender { get; private set; }

        public virtual TValue Value { get; private set; }

        public virtual TFilter Filter { get; private set; }

        public override string ToString()
        {
            // Calls ToString on Value and Filter directly, so for reference types both must be
            // non-null here.
            return string.Format("Value: {0} - Filter: {1}", Value.ToString(), Filter.ToString());
        }
    }
}
