/*
 * Prism publish-subscribe event that carries ConfigurationChangedEventArgs to subscribers when the
 * configuration changes.
 */
using Prism.Events;

namespace SyreTro.Infrastructure.Events
{
  public class ConfigurationChangedEvent : PubSubEvent<ConfigurationChangedEventArgs>
  {
    #region Constructors & Destructors

    public ConfigurationChangedEvent()
    {
    }

    #endregion

  }
}
