/*
 * Declares a Prism pub-sub event whose payload is PropertyChangedEventArgs, for publishing through
 * an event aggregator.
 */
using Prism.Events;

namespace Belrador.MVVM.Events
{
  public class PropertyChangedEvent : PubSubEvent<PropertyChangedEventArgs>
  {
  }
}
