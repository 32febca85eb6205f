/*
 * Keeps at most a fixed number of items in a thread-safe first-in, first-out queue, and drops the
 * oldest items once that limit is passed. Enqueue adds the item to the inner ConcurrentQueue.
 * Then, under _SyncObject, it dequeues from the front until the count is back within _Size. Clear
 * drains the queue under the same lock. Enumeration goes straight to the inner queue, whose
 * enumerator works on a snapshot.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace BraveVel.Collections
{
    public class FixedConcurrentQueue<T> : IReadOnlyCollection<T>
    {
        private ConcurrentQueue<T> _Que;
        /// <summary>
        /// Maximum number of items kept; with 0, each enqueued item is removed again at once.
        /// </summary>
        private int _Size;

        private readonly object _SyncObject = new object();

        #region Construction and Destruction

        public FixedConcurrentQueue(int size)
        {
            _Size = size;
            _Que = new ConcurrentQueue<T>();
        }

        #endregion // Construction and Destruction

        #region Properties

        public int Count
        {
            get { return _Que.Count; }
        }

        public bool IsEmpty
        {
            get { return _Que.Count == 0; }
        }

        public bool IsFull
        {
            get { return _Que.Count == _Size; }
        }

        #endregion // Properties

        #region Methods

        public void Clear()
        {
            if (IsEmpty)
            {
                return;
            }

            T discardObj;
            lock (_SyncObject)
            {
                while (_Que.Count > 0)
                {
                    _Que.TryDequeue(out discardObj);
                }
            }
        }

        public virtual void Enqueue(T obj)
        {
            _Que.Enqueue(obj);

            T discardObj;
            lock (_SyncObject)
            {
                // Example: with size 3 holding a, b, c, enqueuing d makes the count 4, so a is
                // removed and b, c, d remain.
                while (_Que.Count > _Size)
                {
                    _Que.TryDequeue(out discardObj);
                }
            }
        }

        public System.Collections.Generic.IEnumerator<T> GetEnumerator()
        {
            return _Que.GetEnumerator();
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return _Que.GetEnumerator();
        }
        #endregion
    }
}
