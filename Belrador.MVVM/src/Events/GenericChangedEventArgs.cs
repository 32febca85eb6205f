/*
 * Abstract payload for a single changed value of type TValue, with an optional Sender, on top of
 * the library's PropertyChangedEventArgs. Each constructor sets only what it receives. Anything
 * omitted stays at default(TValue) or null, and the parameterless one leaves the property name
 * empty.
 */
using System;
using System.Runtime.CompilerServices;

namespace Belrador.MVVM.Events
{
    public abstract class GenericChangedEventArgs<TValue> : PropertyChangedEventArgs, IGenericChangedEventArgs<TValue>
    {
        public GenericChangedEventArgs()
        {
        }

        public GenericChangedEventArgs([CallerMemberName] string propertyName = null)
          : base(propertyName)
        {
        }

        public GenericChangedEventArgs(TValue value, [CallerMemberName] string propertyName = null)
          : base(propertyName)
        {
            this.Value = value;
        }

        public GenericChangedEventArgs(TValue value, [CallerMemberName] string propertyName = null, object sender = null)
          : base(propertyName)
        {
            this.Sender = sender;
            this.Value = value;
        }

        public GenericChangedEventArgs([CallerMemberName] string propertyName = null, object sender = null)
          : base(propertyName)
        {
            this.Sender = sender;
        }

        /// <summary>
        /// Object that initiated the event.
        /// </summary>
        public virtual object Sender { get; private set; }

        public virtual TValue Value { get; private set; }

        public override string ToString()
        {
            // Calls Value.ToString directly, so a reference-type Value must be non-null here.
            return Value.ToString();
        }
    }
}
