/*
 * A queue bounded by its construction capacity that drops its oldest item when full.
 */
using System.Collections.Generic;

namespace GrpcService.HelpersGrpc
{
    public class RoundQueue<T> : Queue<T>
    {
        private int _maxCap;
        private static object sync1;

        public RoundQueue(int capacity) : base(capacity)
        {
            this._maxCap = capacity;
        }

        public void RoundlyEnqueue(T item)
        {
            // With capacity 3 and 3 items held, the oldest is removed before the new one is added.
            if (this.Count >= _maxCap)
                base.Dequeue();
            base.Enqueue(item);
        }
    }
}
