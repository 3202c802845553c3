/*
 * A lock-guarded FIFO queue with an optional size limit. Producers call PostItem, which wakes one
 * waiting consumer, and consumers call GetItem with a wait limit in milliseconds. A limit of 0
 * means unbounded.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Witness.Framework.Common
{
    public class SafeQueue<T>
    {
        private readonly Queue<T> _queue = new Queue<T>();
        private DateTime _lastPostedTime;
        private int _maxSize;

        public SafeQueue() : this(0)
        {
        }

        public SafeQueue(int maxsize)
        {
            _maxSize = maxsize;
            _lastPostedTime = DateTime.MinValue;
        }

        public int MaxSize
        {
            get { return _maxSize; }
            // Cannot shrink below the current count: with 5 items queued, setting 3 stores 5.
            set { _maxSize = value < _queue.Count ? _queue.Count : value; }
        }

        public int Count
        {
            get { return _queue.Count; }
        }

        public bool IsFull
        {
            get { return MaxSize > 0 && Count == MaxSize; }
        }

        public DateTime LastPosted
        {
            get { return _lastPostedTime; }
        }

        public void PostItem(T item)
        {
            lock (_queue)
            {
                // When full, the item is silently dropped, and LastPosted is left unchanged.
                if (_maxSize > 0 && _queue.Count + 1 > _maxSize)
                    return;

                _lastPostedTime = DateTime.UtcNow; // UTC per http://msdn.microsoft.com/en-us/library/system.datetime.lastwritetimeutc.aspx
                _queue.Enqueue(item);
                Monitor.Pulse(_queue);
            }
        }

        /// <summary>
        /// With an empty queue, maxWait 0 returns default(T) at once. Otherwise it waits up to
        /// maxWait ms for a pulse and returns default(T) if the queue is still empty.
        /// </summary>
        public T GetItem(int maxWait)
        {
            lock (_queue)
            {
                if (_queue.Count == 0)
                    if (maxWait == 0)
                        return default(T);
                    else
                    {
                        Monitor.Wait(_queue, maxWait);
                        if (_queue.Count == 0)
                            return default(T);
                    }

                return _queue.Dequeue();
            }
        }

        public void Clear()
        {
            lock (_queue)
            {
                _queue.Clear();
            }
        }
    }
}
