/*******************************************************************************
 * RENRIVANObservableCollection Class
 *
 * This class extends the ObservableCollection class. Most (most not all) WPF binded collections take this data type.
 * Why extend this class? Many of the items in the app will need to be notified when an item is changed in the collection.
 *
 * Implementing ICloneable allows us to create a deep clone of this class.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Kernel.Collections
{
    public class RENRIVANObservableCollection<T> : ObservableCollection<T>, ICloneable, INotifyPropertyChanging
    {
        private bool suppressChanged;
        private NotifyCollectionChangedEventHandler collectionChanged;
        private PropertyChangingEventHandler propertyChanging;

        public void CommitListCollctionViewEditing()
        {
        }

        /// <summary>
        /// Ignores suppressChanged and the base call, and invokes each handler directly, so one
        /// multi-item event reaches every listener. Unlike OnCollectionChanged, a handler exception
        /// propagates to the caller.
        /// </summary>
        protected void OnCollectionChangedMultiItem(NotifyCollectionChangedEventArgs e)
        {
            NotifyCollectionChangedEventHandler handler = collectionChanged;
            if (handler != null)
            {
                Delegate[] delegates = handler.GetInvocationList();
                for (int index = 0; index < delegates.Length; ++index)
                    ((NotifyCollectionChangedEventHandler)delegates[index])(this, e);
            }
        }

        /// <summary>
        /// Exceptions thrown by base.OnCollectionChanged or by any handler are swallowed, so a
        /// mutation always stands even when a listener fails. When suppressChanged is set, nothing
        /// is raised at all.
        /// </summary>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            try
            {
                if (!suppressChanged)
                {
                    do
                    {
                        base.OnCollectionChanged(e);
                    }
                    while (false);
                    // Handlers registered through the overridden event are kept in
                    // collectionChanged, not in the base event, so they have to be invoked here in
                    // addition to the base call.
                    if (collectionChanged != null)
                        foreach (NotifyCollectionChangedEventHandler handler in collectionChanged.GetInvocationList())
                            try
                            {
                                handler(this, e);
                            }
                            catch
                            {
                            }
                }
            }
            catch
            {

            }
        }

        public RENRIVANObservableCollection()
        {
        }

        public RENRIVANObservableCollection(System.Collections.Generic.ICollection<T> list)
            : base(list)
        {
        }

        public new void Add(T item)
        {
            // Count is the index the item will take: with 3 items, the new one is at 3.
            NotifyChanging("Add", Count);
            base.Add(item);
            CommitListCollctionViewEditing();
        }

        /// <summary>
        /// Writes straight to Items, which skips the base insert path, so the Count and indexer
        /// PropertyChanged and the single CollectionChanged are raised here.
        /// </summary>
        public new void Insert(int index, T item)
        {
            NotifyChanging("Insert", index);
            this.Items.Insert(index, item);
            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));

            System.Collections.Generic.List<T> newItems = new List<T>();
            newItems.Add(item);

            OnCollectionChanged(new PHINotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, "Insert", item, index));
        }

        /// <summary>
        /// Batch collection addition. Prevents additional NotifyCollectionChanged events each time Add() is called in loop.
        /// Only one OnCollectionChanged event is sent.
        ///
        /// Usage - m_CalibratorList.AddRange(cal.Calibrators.FindAll(c => c.EquipmentKey == m_ProbeKeys[probe]));
        /// </summary>
        /// <param name="collection"></param>
        public void AddRange(IList<T> collection)
        {
            var index = Items.Count;

            // notify of change
            NotifyChanging("AddRange");

            // temp OnCollectionChanged var
            suppressChanged = true;

            // add new items to collection
            foreach (T item in collection)
                base.Add(item);

            // turn off temp OnCollectionChanged flag
            suppressChanged = false;

            // send collection changed event
            OnCollectionChangedMultiItem(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new List<T>(collection), index));
        }

        /// <summary>
        /// Removal and addition in a single batch
        /// </summary>
        /// <param name="removeCollection"></param>
        /// <param name="addCollection"></param>
        public void AddRemoveRange(IList<T> removeCollection, IList<T> addCollection)
        {
            var index = Items.Count;

            // notify of change
            NotifyChanging("AddRemoveRange");

            // remove old items from collection
            foreach (T item in removeCollection)
                base.Remove(item);

            // add new items to collection
            foreach (T item in addCollection)
                base.Add(item);
        }

        public new bool Remove(T item)
        {
            // send notifying event
            try
            {
                // Sent before removal. IndexOf gives -1 for an absent item, and that call
                // returns false.
                NotifyChanging("Remove", this.IndexOf(item));

                bool removed = base.Remove(item);

                CommitListCollctionViewEditing();
                return removed;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public new void RemoveAt(int index)
        {
            // check that the index exists
            if (index > -1)
            {
                if (index < Count)
                {
                    NotifyChanging("RemoveAt", index);
                    base.RemoveAt(index);
                    CommitListCollctionViewEditing();
                }
            }
        }

        /// <summary>
        /// Batch collection removal. Prevents additional NotifyCollectionChanged events each time Remove() is called in loop.
        /// One Remove event, with its index, is sent for each item actually removed.
        /// </summary>
        /// <param name="collection"></param>
        public void RemoveRange(IList<T> collection)
        {
            // notify of change
            NotifyChanging("RemoveRange");

            int countBefore = Count;

            // remove items from collection
            foreach (T item in collection)
            {
                int itemIndex = this.Items.IndexOf(item);
                if (itemIndex < 0)
                    continue;
                this.Items.RemoveAt(itemIndex);

                // send collection changed event
                OnCollectionChangedMultiItem(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, itemIndex));
            }

            if (Count != countBefore)
            {
                OnPropertyChanged(new PropertyChangedEventArgs("Count"));
                OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            }

            CommitListCollctionViewEditing();
        }

        public new void Clear()
        {
            // Clear is announced under the name "Count". base.Clear then raises a Reset event.
            NotifyChanging("Count");

            base.Clear();
        }

        public void OnlyRemove(int index)
        {
            // No PropertyChanging is sent, but base.RemoveAt still raises CollectionChanged. An
            // out-of-range index throws.
            base.RemoveAt(index);
        }

        public new bool Contains(IComparable item)
        {
            // Each element is cast to IComparable, so an element type that does not implement it
            // throws. A null item always gives false.
            foreach (IComparable t in this.Items)
            {
                if (item != null)
                {
                    if (item.CompareTo(t) == 0)
                        return true;
                }
            }

            return false;
        }

        public void SetCollection(Collection<T> collection)
        {
            // The Reset from this clear is not suppressed. Passing this same collection empties
            // it, because the clear runs before the copy.
            base.Clear();

            suppressChanged = true;

            foreach (var item in collection)
            {
                ICloneable cloneMe = item as ICloneable;
                // Items that are not ICloneable are copied as they are.
                base.Add(cloneMe != null ? (T)cloneMe.Clone() : item);
            }

            suppressChanged = false;

            // collection changed event fixes binding issue
            OnCollectionChangedMultiItem(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new List<T>(Items), 0));
        }

        public override int GetHashCode()
        {
            // Uses the inherited reference-based hash, so a clone never hashes equal to its
            // source.
            return base.GetHashCode();
        }

        // Implementation of the CollectionChanged event
        public override event NotifyCollectionChangedEventHandler CollectionChanged
        {
            // Implementation of the add method for the event
            add
            {
                NotifyCollectionChangedEventHandler original, current;
                // Lock-free add: if another thread replaced the delegate between the read and the
                // swap, the loop retries with the new value. Adding the same handler twice is not
                // prevented here.
                do
                {
                    original = collectionChanged;

                    NotifyCollectionChangedEventHandler updated = (NotifyCollectionChangedEventHandler)Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref collectionChanged, updated, original);
                }
                while (current != original);
            }
            // Implementation of the remove method for the event
            remove
            {
                NotifyCollectionChangedEventHandler original, current;
                do
                {
                    original = collectionChanged;
                    if (original == null)
                        return;

                    NotifyCollectionChangedEventHandler updated = (NotifyCollectionChangedEventHandler)Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref collectionChanged, updated, original);
                }
                while (current != original);
            }
        }

        public bool IsOnCollectionChangedRegistered(NotifyCollectionChangedEventHandler prospectiveHandler)
        {
            if (collectionChanged == null)
                return false;

            Delegate[] delegates = collectionChanged.GetInvocationList();
            for (int index = 0; index < delegates.Length; ++index)
            {
                // Compares the method and the target object.
                if (delegates[index].Method == prospectiveHandler.Method && delegates[index].Target == prospectiveHandler.Target)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Keeps one subscription per method, as RegisterOnPropertyChanging does.
        /// </summary>
        public void RegisterOnCollectionChanged(NotifyCollectionChangedEventHandler handler)
        {
            if (collectionChanged != null)
                UnregisterOnCollectionChanged(handler);
            CollectionChanged += handler;
        }

        public void UnregisterOnCollectionChanged(NotifyCollectionChangedEventHandler handler)
        {
            if (collectionChanged != null)
            {
                Delegate[] delegates = collectionChanged.GetInvocationList();
                for (int index = 0; index < delegates.Length; ++index)
                {
                    Delegate d = delegates[index];
                    if (d.Method == handler.Method)
                        CollectionChanged -= (NotifyCollectionChangedEventHandler)d;
                }
            }
        }

        /// <summary>
        /// INotifyPropertyChanging inheritence
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging
        {
            // Implementation of the add method for the event
            add
            {
                PropertyChangingEventHandler original, current;
                do
                {
                    original = propertyChanging;

                    PropertyChangingEventHandler updated = (PropertyChangingEventHandler)Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref propertyChanging, updated, original);
                }
                while (current != original);
            }
            // Implementation of the remove method for the event
            remove
            {
                PropertyChangingEventHandler original, current;
                do
                {
                    original = propertyChanging;
                    if (original == null)
                        return;

                    PropertyChangingEventHandler updated = (PropertyChangingEventHandler)Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref propertyChanging, updated, original);
                }
                while (current != original);
            }
        }

        protected void NotifyChanging(string propertyName)
        {
            if (propertyChanging != null)
            {
                do
                {
                    {
                        propertyChanging(this, new PropertyChangingEventArgs(propertyName));
                    }
                    do { } while (false);
                }
                while (false);
            }
        }

        protected void NotifyChanging(string propertyName, int itemIndex)
        {
            if (propertyChanging != null)
            {
                do
                {
                    {
                        propertyChanging(this, new PHINotifyCollectionChangingEventArgs(propertyName, itemIndex));
                    }
                    do { } while (false);
                }
                while (false);
            }
        }

        /// <summary>
        /// Any existing handler with the same method and target is dropped first, which keeps one
        /// subscription per method and object.
        /// </summary>
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (propertyChanging == null)
            {
                PropertyChanging += handler;
            }
            else
            {
                UnregisterOnPropertyChanging(handler);
                PropertyChanging += handler;
            }
        }

        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {

            if (propertyChanging != null)
            {
                Delegate[] delegates = propertyChanging.GetInvocationList();
                for (int index = 0; index < delegates.Length; ++index)
                {
                    Delegate d = delegates[index];
                    // Matches on MethodInfo and target. The loop runs over a snapshot, so removing
                    // inside it is allowed.
                    if (d.Method == handler.Method && d.Target == handler.Target)
                    {
                        PropertyChanging -= (PropertyChangingEventHandler)d;
                    }
                }
            }
        }


        public bool IsPropertyChangingRegistered(PropertyChangingEventHandler prospectiveHandler)
        {
            if (propertyChanging != null)
            {
                Delegate[] delegates = propertyChanging.GetInvocationList();
                for (int index = 0; index < delegates.Length; ++index)
                {
                    if (delegates[index].Method == prospectiveHandler.Method && delegates[index].Target == prospectiveHandler.Target)
                        return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Howto: Collection<Screw> newColl = m_che.Screws.Clone() (nice, simple, it deep copies)
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Needs a public parameterless constructor on the runtime type. Handlers are not
            // carried over to the copy.
            object newobj = Activator.CreateInstance(this.GetType());
            ((RENRIVANObservableCollection<T>)newobj).SetCollection(this);
            return newobj;
        }

        /// <summary>
        /// Wrapper for internal type Find
        /// </summary>
        /// <param name="match"></param>
        /// <returns></returns>
        public T Find(Predicate<T> match) => this.Items.ToList().Find(match);

    }
}
