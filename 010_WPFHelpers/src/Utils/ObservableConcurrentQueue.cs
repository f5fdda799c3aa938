/*
 * Wraps a thread-safe FIFO queue so that adding, removing and clearing through this type raise
 * CollectionChanged and then a Count PropertyChanged, which lets bindings observe it. Enqueue,
 * Dequeue and Clear all go through OnCollectionChanged, which chooses the event arguments by
 * action. These methods hide the base ones rather than override them, so calls made through a
 * ConcurrentQueue<T> reference raise nothing.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace WPFHelpers.Utils
{
    public class ObservableConcurrentQueue<T> : ConcurrentQueue<T>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        public ObservableConcurrentQueue()
        {
        }

        public ObservableConcurrentQueue(IEnumerable<T> collection) : base(collection)
        {
        }

        /// <summary>
        /// On an empty queue this returns default and raises no event.
        /// </summary>
        public virtual new T? Dequeue()
        {
            if (this.TryDequeue(out var result))
            {
                this.OnCollectionChanged(NotifyCollectionChangedAction.Remove,result);
            }
            return result;
        }
        public virtual new void Enqueue(T item)
        {
            base.Enqueue(item);
            this.OnCollectionChanged(NotifyCollectionChangedAction.Add, item);
        }
        public virtual new void Clear()
        {
            while(this.Count>0)
            {
                this.TryDequeue(out _);
            }
            // One Reset is raised after the loop, even if the queue was already empty.
            this.OnCollectionChanged(NotifyCollectionChangedAction.Reset, default);
        }
        public virtual event NotifyCollectionChangedEventHandler? CollectionChanged;
        /// <summary>
        /// Adds are reported at index Count - 1 and removes at index 0, the two ends of the queue;
        /// a null item gets index -1. Handlers run synchronously on the calling thread.
        /// </summary>
        protected virtual void OnCollectionChanged(NotifyCollectionChangedAction action, T? item)
        {
            if (action == NotifyCollectionChangedAction.Reset)
                CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(action));
            else if (action != NotifyCollectionChangedAction.Remove)
                CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(action, item, item == null ? -1 : this.Count - 1));
            else
                CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(action, item, item == null ? -1 : 0));
            OnPropertyChanged(nameof(Count));
        }

        public virtual event PropertyChangedEventHandler? PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var changed = PropertyChanged;
            if (changed == null)
                return;
            changed.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
