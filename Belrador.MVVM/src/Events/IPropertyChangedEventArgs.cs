namespace Belrador.MVVM.Events
{
    /// <summary>
    /// Event arguments that carry the name of the property that changed.
    /// </summary>
    public interface IPropertyChangedEventArgs
    {
        string PropertyName { get; }
    }
}
