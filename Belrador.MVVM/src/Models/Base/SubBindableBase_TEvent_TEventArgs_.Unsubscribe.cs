namespace Belrador.MVVM.Models.Base
{
    public abstract partial class SubBindableBase<TEvent, TEventArgs>
    {
        /// <summary>
        /// Removes every subscription of OnChangeCallBack on this instance.
        /// </summary>
        protected virtual void UnsubscribeFromEventAggregator()
        {
            if (this.EventAggregator != null)
            {
                this.EventAggregator.GetEvent<TEvent>().Unsubscribe(this.OnChangeCallBack);
            }
        }
    }
}
