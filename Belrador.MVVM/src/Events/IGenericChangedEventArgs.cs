namespace Belrador.MVVM.Events
{
    /// <summary>
    /// Event arguments that carry the new value and the object that raised it.
    /// </summary>
    public interface IGenericChangedEventArgs<TValue> : IPropertyChangedEventArgs
    {
        object Sender { get; }

        TValue Value { get; }
    }

    /// <summary>
    /// Event arguments that also carry a filter, e.g. the device the value belongs to.
    /// </summary>
    public interface IGenericChangedEventArgs<TValue, TFilter> : IGenericChangedEventArgs<TValue>
    {
        TFilter Filter { get; }
    }
}
