/*
 * Payload for ConfigurationChangedEvent that holds the changed value as an object, optionally with
 * the property name and the sender, all passed to the library base class.
 */
using Belrador.MVVM.Events;

namespace SyreTro.Infrastructure.Events
{
  public class ConfigurationChangedEventArgs : GenericChangedEventArgs<object>
  {
    #region Constructors & Destructors

    public ConfigurationChangedEventArgs()
    {
    }

    public ConfigurationChangedEventArgs(object value, string propertyName = null, object sender = null)
      : base(value, propertyName, sender)
    {
    }

    #endregion
  }
}
