// Stand-in for Prism.Events (Prism is not served by our NuGet): only the members this program calls.
// Events are delivered for real: on the publishing thread, on a pool thread, or through the
// SynchronizationContext captured when subscribing (UIThread).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Prism.Events
{
    public enum ThreadOption { PublisherThread, UIThread, BackgroundThread }

    public class SubscriptionToken
    {
    }

    public abstract class EventBase
    {
    }

    public class PubSubEvent<T> : EventBase
    {
        private class Subscription
        {
            public Action<T> Action;
            public ThreadOption ThreadOption;
            public SynchronizationContext Context;
            public SubscriptionToken Token;
        }

        private readonly List<Subscription> _Subscriptions = new List<Subscription>();

        public SubscriptionToken Subscribe(Action<T> action)
        {
            return Subscribe(action, ThreadOption.PublisherThread);
        }

        /// <summary>
        /// Keeps a strong reference to the action, unlike Prism's default weak one, and takes the
        /// context current at subscription rather than the one Prism's EventAggregator captured.
        /// </summary>
        public SubscriptionToken Subscribe(Action<T> action, ThreadOption threadOption)
        {
            var subscription = new Subscription
            {
                Action = action,
                ThreadOption = threadOption,
                Context = SynchronizationContext.Current,
                Token = new SubscriptionToken()
            };
            lock (_Subscriptions) _Subscriptions.Add(subscription);
            return subscription.Token;
        }

        public void Unsubscribe(Action<T> action)
        {
            lock (_Subscriptions)
            {
                var subscription = _Subscriptions.FirstOrDefault(s => s.Action == action);
                if (subscription != null) _Subscriptions.Remove(subscription);
            }
        }

        public void Publish(T payload)
        {
            Subscription[] subscriptions;
            lock (_Subscriptions) subscriptions = _Subscriptions.ToArray();
            foreach (var s in subscriptions)
            {
                switch (s.ThreadOption)
                {
                    case ThreadOption.BackgroundThread:
                        ThreadPool.QueueUserWorkItem(_ => s.Action(payload));
                        break;
                    // Runs inline when no context was captured or it is already current; Prism
                    // throws on such a subscription and otherwise always posts.
                    case ThreadOption.UIThread when s.Context != null && s.Context != SynchronizationContext.Current:
                        s.Context.Post(_ => s.Action(payload), null);
                        break;
                    default:
                        s.Action(payload);
                        break;
                }
            }
        }
    }

    public class EventAggregator
    {
        private readonly Dictionary<Type, EventBase> _Events = new Dictionary<Type, EventBase>();

        public TEvent GetEvent<TEvent>() where TEvent : EventBase, new()
        {
            lock (_Events)
            {
                if (!_Events.TryGetValue(typeof(TEvent), out var e))
                {
                    e = new TEvent();
                    _Events.Add(typeof(TEvent), e);
                }
                return (TEvent)e;
            }
        }
    }
}
