/*
 * Queue that keeps at most the capacity given to its constructor by dropping its oldest item when
 * full.
 */
using System.Collections.Generic;

namespace GrpcService.HelpersGrpc
{
    public class RoundQueue<T> : Queue<T>
    {
        private int _capacity;

        public RoundQueue(int capacity) : base(capacity)
        {
            _capacity = capacity;
        }

        public void RoundlyEnqueue(T item)
        {
            // With capacity 3 and three items, a fourth first dequeues the oldest; plain Enqueue
            // skips this check.
            if (this.Count >= _capacity)
                this.Dequeue();
            base.Enqueue(item);
        }
    }
}
