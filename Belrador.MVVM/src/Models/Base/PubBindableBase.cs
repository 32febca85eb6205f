/*
 * Non-generic publisher base. Each RaiseOnPropertyChanged overload wraps the property name in the
 * library's PropertyChangedEventArgs and publishes it on the shared PropertyChangedEvent.
 * Subscribers such as SubBindableBase therefore receive it through the aggregator rather than a
 * .NET event. When no aggregator is set, both overloads do nothing.
 */
using Belrador.MVVM.Events;
using Prism.Events;
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Belrador.MVVM.Models.Base
{
    public abstract class PubBindableBase : EventAggregatorBindableBase
    {
        #region Constructors

        public PubBindableBase(EventAggregator eventAggregator)
            : base(eventAggregator)
        {
            
        }

        #endregion Constructors

        #region Methods

        protected void RaiseOnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (this.EventAggregator != null)
            {
                this.EventAggregator.GetEvent<PropertyChangedEvent>()
                    .Publish(new PropertyChangedEventArgs(propertyName));
            }
        }

        protected void RaiseOnPropertyChanged<T>(Expression<Func<T>> propertyExpression) 
        {
            // The name is extracted before the null check, so an invalid expression throws even
            // when there is no aggregator.
            var propertyName = Prism.Mvvm.PropertySupport.ExtractPropertyName<T>(propertyExpression);
            if (this.EventAggregator != null)
            {
                this.EventAggregator.GetEvent<PropertyChangedEvent>()
                    .Publish(new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
