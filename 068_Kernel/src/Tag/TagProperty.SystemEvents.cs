/*
 * Signals, while holding a lock on the subscriber list, each subscribed event whose target engine
 * name is empty, and leaves all other subscribers unsignaled.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Kernel.Tag {
    public partial class TagProperty : ITagProperty, System.IComparable, System.IDisposable, System.ICloneable {

        /// <summary>
        /// 加载件事件
        /// </summary>
        public void SendSystemEvents() {
            if (this.subscribers != null) {
                List<IEvent> events = this.subscribers;

                // The lock only excludes other code that locks this same list object.
                lock (events) {
                    for (int i = 0; i < this.subscribers.Count; i++) {
                        IEvent e = this.subscribers[i];

                        //  判空
                        if (!e.To.EngineName.Equals("")) continue;

                        // Events are set in list order; each entry and its To must be non-null, or
                        // the check above throws.
                        e.Set();
                    }
                }
            }
        }
    }
}
