/*
 * Generic subscriber base that listens on one Prism event type TEvent and routes each TEventArgs
 * payload to the abstract OnChangeCallBack. With autoSubscribe true (the default), the constructor
 * subscribes at once, on a background thread unless told otherwise. With false, the subclass must
 * call SubscribeToEventAggregator itself. Disposal calls UnsubscribeFromEventAggregator only on
 * explicit disposal, and only once.
 */
using Prism.Events;
using System;

namespace Belrador.MVVM.Models.Base
{
    public abstract partial class SubBindableBase<TEvent, TEventArgs> : EventAggregatorBindableBase, IDisposable where TEvent : PubSubEvent<TEventArgs>, new() where TEventArgs : EventArgs, new()
    {
        #region Declaration Section

        #region Declaration Section - Private

        private bool _Disposed;

        #endregion Declaration Section - Private

        #endregion Declaration Section

        #region Constructors

        /// <summary>
        /// Chains with ThreadOption.BackgroundThread, so callbacks run on a background thread
        /// rather than on the publisher's or the UI thread.
        /// </summary>
        public SubBindableBase(EventAggregator eventAggregator, bool autoSubscribe = true)
            : this(eventAggregator, ThreadOption.BackgroundThread, autoSubscribe)
        {

        }

        public SubBindableBase(EventAggregator eventAggregator, ThreadOption threadOption, bool autoSubscribe = true)
           : base(eventAggregator)
        {
            if (autoSubscribe == true)
            {
                this.SubscribeToEventAggregator(threadOption);
            }
        }

        #endregion Constructors

        #region Properties

        protected SubscriptionToken SubscriptionToken { get; private set; }

        #endregion Properties

        #region Methods

        #region Methods - Protected

        protected abstract void OnChangeCallBack(TEventArgs e);

        protected virtual void SubscribeToEventAggregator(ThreadOption threadOption = ThreadOption.BackgroundThread)
        {
            // Without an aggregator nothing is subscribed and SubscriptionToken stays null.
            // Calling this twice adds a second subscription and overwrites the stored token.
            if (this.EventAggregator != null)
            {
                var e = this.EventAggregator.GetEvent<TEvent>();
                this.SubscriptionToken = e.Subscribe(this.OnChangeCallBack, threadOption);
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
            // On the finalizer path disposing is false, so the aggregator is left untouched.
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
