/*
 * Prism pub-sub event that announces a successful serial write.
 */
using Prism.Events;

namespace WelvoVel.Events.Communication
{
    public class SerialWriteSuccessEvent : PubSubEvent<SerialWriteSuccessEventArgs>
    {
    }
}
