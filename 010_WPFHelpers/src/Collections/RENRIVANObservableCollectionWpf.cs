/*
 * Wraps an observable list so that each change can be announced beforehand through
 * PropertyChanging, with the operation name and, for single items, the index affected. Single-item
 * changes raise the usual CollectionChanged event and then commit any pending row edit in
 * subscribed ListCollectionView objects. Range methods set isOperationMultiItem so that the
 * per-item events are dropped. They then send one combined event, in which WPF views are refreshed
 * and other handlers receive the arguments. CollectionChanged is redeclared here, so handlers that
 * subscribe through this type are stored by this class and called from its own loop.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Kernel.Collections;

#endregion

namespace WPFHelpers.Collections
{
    public class RENRIVANObservableCollectionWpf<T> : ObservableCollection<T>, ICloneable, INotifyPropertyChanging
    {
        #region Methods

        protected void NotifyChanging(string propertyName)
        {
            if (PropertyChanging != null) PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
        }

        /// <summary>
        /// The index travels in the event arguments, so a listener can see which position is about
        /// to change.
        /// </summary>
        protected void NotifyChanging(string propertyName, int itemIndex)
        {
            if (PropertyChanging != null)
                PropertyChanging(this, new RENRIVANNotifyCollectionChangingEventArgs(propertyName, itemIndex));
        }

        /// <summary>
        /// Only a view that is editing an existing row, and not adding a new one, has its edit
        /// committed and is refreshed. Handlers whose target is not a ListCollectionView are
        /// skipped.
        /// </summary>
        public void CommitListCollctionViewEditing()
        {
            var collectionChanged = CollectionChanged;
            if (collectionChanged == null) return;
            foreach (var eh in collectionChanged.GetInvocationList())
                if (eh.Target is ListCollectionView)
                {
                    if (!((ListCollectionView)eh.Target).IsAddingNew)
                    {
                        if (((ListCollectionView)eh.Target).IsEditingItem)
                        {
                            ((ListCollectionView)eh.Target).CommitEdit();
                            ((CollectionView)(ListCollectionView)eh.Target).Refresh();
                        }
                    }
                }
        }

        /// <summary>
        /// Delivers one event for a whole range. A ListCollectionView has any pending edit
        /// committed and is refreshed instead of receiving the arguments, and it is left alone
        /// while it is adding a new item. Any other CollectionView is refreshed, and only plain
        /// handlers receive e. ListCollectionView is itself a CollectionView, so its test has to
        /// come first.
        /// </summary>
        protected void OnCollectionChangedMultiItem(NotifyCollectionChangedEventArgs e)
        {
            var collectionChanged = CollectionChanged;
            if (collectionChanged == null) return;
            foreach (var eh in collectionChanged.GetInvocationList())
                if (eh.Target is ListCollectionView)
                {
                    if (!((ListCollectionView)eh.Target).IsAddingNew)
                    {
                        if (((ListCollectionView)eh.Target).IsEditingItem)
                            ((ListCollectionView)eh.Target).CommitEdit();
                        ((CollectionView)(ListCollectionView)eh.Target).Refresh();
                    }
                }
                else if (eh.Target is CollectionView)
                    ((CollectionView)eh.Target).Refresh();
                else
                    ((NotifyCollectionChangedEventHandler)eh)(this, e);
        }

        public RENRIVANObservableCollectionWpf()
        {
        }

        public RENRIVANObservableCollectionWpf(ICollection<T> list) : base(list)
        {
        }

        #endregion

        #region Data

        /// <summary>
        /// While true, OnCollectionChanged returns at once, so items added by a range method raise
        /// no per-item events until the flag is cleared.
        /// </summary>
        private bool isOperationMultiItem = false;

        #endregion

        #region ObservableCollection Overrides

        public new void Add(T item)
        {
            // Count is the index the new item will take, for example 3 when the list holds three
            // items.
            NotifyChanging("Add", Count);
            base.Add(item);
            CommitListCollctionViewEditing();
        }

        public new void Insert(int index, T item)
        {
            NotifyChanging("Insert", index);
            // This writes to Items directly, so only the notifications raised below announce the change.
            Items.Insert(index, item);
            // These are the property names the base class raises for its own inserts, so bindings
            // on Count and on the indexer still update.
            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            var selectedItems = new List<T>();
            selectedItems.Add(item);
            // The Add event carries the item and its index and goes through the overridden
            // OnCollectionChanged.
            OnCollectionChanged(new RENRIVANNotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, (object) item,
                "Insert", item,
                index));
        }

        public void AddRange(IList<T> collection)
        {
            // The old count becomes the start index of the new block: with 4 items and 2 added,
            // the event reports index 4. An empty collection still raises the event.
            var iCountTemp = Items.Count;
            NotifyChanging("AddRange");
            isOperationMultiItem = true;
            foreach (var i in collection)
                base.Add(i);
            isOperationMultiItem = false;
            OnCollectionChangedMultiItem(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add,
                new List<T>(collection), iCountTemp));
        }

        public void AddRemoveRange(IList<T> removeCollection, IList<T> addCollection)
        {
            var iCountTemp = Items.Count;

            // No flag is set here, so each removal and each addition raises its own
            // CollectionChanged event, and no combined event follows. The base Remove passes over
            // items that are not present.
            NotifyChanging("AddRemoveRange");
            foreach (var i in removeCollection)
                base.Remove(i);
            foreach (var i in addCollection)
                base.Add(i);
        }

        public new bool Remove(T item)
        {
            // An exception thrown by a PropertyChanging handler, by the removal or by the edit
            // commit makes the method return false.
            try
            {
                // IndexOf gives -1 for an absent item, and false is returned then.
                NotifyChanging("Remove", IndexOf(item));
                var removed = base.Remove(item);
                CommitListCollctionViewEditing();
                return removed;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public new void RemoveAt(int index)
        {
            // Negative and too-large indexes are ignored without an exception, and no event is
            // raised for them.
            if (index <= -1) return;
            if (index < Count)
            {
                NotifyChanging("RemoveAt", index);
                base.RemoveAt(index);
                CommitListCollctionViewEditing();
            }
        }

        public void RemoveRange(IList<T> collection)
        {
            NotifyChanging("RemoveRange");
            // Absent items are skipped. One Reset event covers the whole list.
            foreach (var i in collection)
                Items.Remove(i);
            OnCollectionChangedMultiItem(
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            CommitListCollctionViewEditing();
        }

        public new void Clear()
        {
            // Only a property name is sent, with no index. The base Clear raises a Reset event,
            // and no edit commit follows.
            NotifyChanging("Count");
            base.Clear();
        }

        public void OnlyRemove(int index)
        {
            // Removes the item without PropertyChanging and without an edit commit. Unlike
            // RemoveAt, an index out of range throws.
            base.RemoveAt(index);
        }

        /// <summary>
        /// Each element is cast to IComparable, so elements must implement it or be null. A null
        /// item never matches, and the method then returns false.
        /// </summary>
        public bool Contains(IComparable item)
        {
            using (var enumerator = Items.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var current = (IComparable) enumerator.Current;
                    if (item != null)
                        if (item.CompareTo(current) == 0)
                            return true;
                }
            }

            return false;
        }

        public void SetCollection(Collection<T> collection)
        {
            // The clear happens before the flag is set, so it raises its own Reset event ahead of
            // the combined Add.
            base.Clear();
            isOperationMultiItem = true;
            // ICloneable elements are cloned, the others copied as they are. A null source
            // leaves the list empty but still raises the Add event.
            if (collection != null)
                foreach (var t in collection)
                    base.Add(t is ICloneable cloneable ? (T) cloneable.Clone() : t);
            isOperationMultiItem = false;
            // The Add event lists every item now held but gives no start index.
            OnCollectionChangedMultiItem(
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new List<T>(Items)));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override event NotifyCollectionChangedEventHandler CollectionChanged;

        public bool IsOnCollectionChangedRegistered(NotifyCollectionChangedEventHandler prospectiveHandler)
        {
            // Matching is by method and target object.
            if (CollectionChanged != null)
                for (var i = 0; i < CollectionChanged.GetInvocationList().Length; ++i)
                    if (CollectionChanged.GetInvocationList()[i].Method == prospectiveHandler.Method &&
                        CollectionChanged.GetInvocationList()[i].Target == prospectiveHandler.Target)
                        return true;
            return false;
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            try
            {
                // Range methods return here, so their per-item events are not raised.
                if (isOperationMultiItem)
                    return;
                base.OnCollectionChanged(e);
                // Each handler runs in its own try block, so one that throws does not stop the
                // rest, and its exception is dropped.
                if (CollectionChanged != null)
                    foreach (NotifyCollectionChangedEventHandler handler in CollectionChanged.GetInvocationList())
                        try
                        {
                            handler(this, e);
                        }
                        catch
                        {
                        }
            }
            catch
            {
            }
        }

        #endregion

        #region INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;

        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (PropertyChanging != null)
            {
                // Removing the handler first keeps at most one handler per method and object.
                UnregisterOnPropertyChanging(handler);
                PropertyChanging += handler;
            }
            else
                PropertyChanging += handler;
        }

        /// <summary>
        /// Every entry with the same method and target is removed, so duplicates all go at once.
        /// </summary>
        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (PropertyChanging != null)
            {
                var eh = PropertyChanging.GetInvocationList();
                for (var i = 0; i < eh.Length; ++i)
                    if (eh[i].Method == handler.Method && eh[i].Target == handler.Target)
                        PropertyChanging -= (PropertyChangingEventHandler) eh[i];
            }
        }

        /// <summary>
        /// Matching is by method and target, as in IsOnCollectionChangedRegistered, so a new
        /// delegate built from the same method on the same object counts as registered.
        /// </summary>
        public bool IsPropertyChangingRegistered(PropertyChangingEventHandler prospectiveHandler)
        {
            if (PropertyChanging != null)
            {
                var eh = PropertyChanging.GetInvocationList();
                for (var i = 0; i < eh.Length; ++i)
                    if (eh[i].Method == prospectiveHandler.Method && eh[i].Target == prospectiveHandler.Target)
                        return true;
            }

            return false;
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // GetType() gives the runtime type, so a derived class keeps its own type in the copy
            // but needs a public parameterless constructor.
            var csinstance = Activator.CreateInstance(GetType());
            ((RENRIVANObservableCollectionWpf<T>) csinstance).SetCollection(this);
            return csinstance;
        }

        #endregion

        public T Find(Predicate<T> match)
        {
            // Searches a snapshot list and returns default(T), for example null for a reference
            // type, when nothing matches.
            return Items.ToList().Find(match);
        }
    }
}
