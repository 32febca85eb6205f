/*
 * Subscriber base that listens on the shared PropertyChangedEvent and routes each published args
 * object to the abstract OnChangeCallBack. Subscription happens inside this constructor. Subclass
 * overrides of SubscribeToEventAggregator and OnChangeCallBack may therefore run before the
 * subclass constructor body. Dispose(true) unsubscribes by delegate, while the finalizer path only
 * marks the object disposed.
 */
using Belrador.MVVM.Events;
using Prism.Events;
using System;

namespace Belrador.MVVM.Models.Base
{
    public abstract class SubBindableBase : EventAggregatorBindableBase, IDisposable
    {
        #region Declaration Section

        #region Declaration Section - Private

        private bool _Disposed;

        #endregion Declaration Section - Private

        #endregion Declaration Section

        #region Constructors

        public SubBindableBase(EventAggregator eventAggregator)
           : base(eventAggregator)
        {
            this.SubscribeToEventAggregator();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Holds the token returned by Subscribe; it stays null when there was no aggregator at
        /// construction.
        /// </summary>
        protected SubscriptionToken SubscriptionToken { get; private set; }

        #endregion Properties

        #region Methods

        #region Methods - Protected

        protected abstract void OnChangeCallBack(PropertyChangedEventArgs e);

        protected virtual void SubscribeToEventAggregator()
        {
            if (this.EventAggregator != null)
            {
                this.SubscriptionToken = this.EventAggregator.GetEvent<PropertyChangedEvent>()
                    .Subscribe(this.OnChangeCallBack);
            }
        }

        protected virtual void UnsubscribeFromEventAggregator()
        {
            if (this.EventAggregator != null)
            {
                // Removes the subscription by matching the OnChangeCallBack delegate, not by
                // SubscriptionToken.
                this.EventAggregator.GetEvent<PropertyChangedEvent>()
                    .Unsubscribe(this.OnChangeCallBack);
            }
        }

        #endregion Methods - Protected

        #region Methods - IDisposable

        ~SubBindableBase()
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
            // Only explicit disposal touches the aggregator; during finalization other managed
            // objects may already be finalized.
            if (disposing)
            {
                this.UnsubscribeFromEventAggregator();
            }
            this._Disposed = true;
        }

        #endregion Methods - IDisposable

        #endregion Methods
    }
}
