/*
 * An ObservableCollection for WPF binding that keeps its own list of CollectionChanged
 * subscribers, raises PropertyChanging before most mutations and adds bulk operations. Single-item
 * changes go through OnCollectionChanged, which calls each subscriber separately and swallows
 * their exceptions. AddRange and SetCollection set a suppress flag so the per-item events are
 * dropped, then send one multi-item event through OnCollectionChangedMultiItem: plain subscribers
 * get the args, and CollectionView subscribers are refreshed instead.
 * CommitListCollctionViewEditing closes pending add or edit transactions on ListCollectionView
 * subscribers before refreshing them. Both subscriber lists are updated with lock-free
 * compare-and-swap loops, and Clone copies into a new instance of the runtime type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Data;
using Kernel.Collections;

namespace WPFHelpers.Collections
{
    /// <summary>
    /// Add, Insert, RemoveAt and Clear are declared with new, so they run only when called through
    /// this type; calls through ObservableCollection&lt;T&gt;, Collection&lt;T&gt; or
    /// IList&lt;T&gt; reach the base versions and skip the changing notification and view commits.
    /// </summary>
    public class RENRIVANObservableCollectionWpf<T> : ObservableCollection<T>, ICloneable, INotifyPropertyChanging
    {
        // true when we're in the middle of setting a collection, so that we should suppress sending events until it's done, and then blast everyone with a multi-item add.
        private bool boolSuppressCollectionChangedMessageDuringCloning = false;

        /// <summary>
        /// Backing store for the overridden CollectionChanged event. It is written only by the
        /// compare-and-swap accessors and is read by taking its invocation list.
        /// </summary>
        NotifyCollectionChangedEventHandler onCollectionChanged;
        /// <summary>
        /// Backing store for PropertyChanging, updated the same way as onCollectionChanged.
        /// </summary>
        PropertyChangingEventHandler onPropertyChanging;

        /// <summary>
        /// Walks the subscribers and acts only on those whose target is a ListCollectionView; other
        /// subscribers are ignored.
        /// </summary>
        public void CommitListCollctionViewEditing() {
            // lets trip the Refresh of a ListCollectionView and make the DataGrid (or other
            // ListCollectionView SORT for us after AddRange updates the list.
            if (onCollectionChanged != null) {
                var invocationList = onCollectionChanged.GetInvocationList();
                for (int n = 0; n < invocationList.Length; n++) {
                    var method = (NotifyCollectionChangedEventHandler)invocationList[n];

                    if (method.Target is ListCollectionView) {
                        // WPF throws if Refresh is called while an AddNew or EditItem transaction
                        // is open, so any open new item is committed first, then any open edit,
                        // and only then is the view refreshed.
                        if (!((ListCollectionView)method.Target).IsEditingItem && !((ListCollectionView)method.Target).IsAddingNew) {
                            ((ListCollectionView)method.Target).Refresh();
                        } else {
                            if (((ListCollectionView)method.Target).IsAddingNew) {
                                ((ListCollectionView)method.Target).CommitNew();
                            }
                            if (((ListCollectionView)method.Target).IsEditingItem) {
                                ((ListCollectionView)method.Target).CommitEdit();
                            }
                            ((ListCollectionView)method.Target).Refresh();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Unlike OnCollectionChanged, the suppress flag is not checked and no exception is caught
        /// here, so a subscriber that throws ends the loop and the exception reaches the caller.
        /// </summary>
        protected void OnCollectionChangedMultiItem(NotifyCollectionChangedEventArgs e) {
            if (onCollectionChanged != null) {
                var invocationList = onCollectionChanged.GetInvocationList();
                for (int n = 0; n < invocationList.Length; n++) {
                    var method = (NotifyCollectionChangedEventHandler)invocationList[n];

                    // WPF collection views do not accept multi-item change args, so views are
                    // never handed e directly.
                    if (!(method.Target is CollectionView)) {
                        method(this, e);
                    }

                    // Each non-view subscriber gets the args on its own; a view subscriber is
                    // instead refreshed so it re-reads the whole list.
                    if (method.Target is ListCollectionView) {
                        if (((ListCollectionView)method.Target).IsAddingNew) {
                            ((ListCollectionView)method.Target).CommitNew();
                        }
                        if (((ListCollectionView)method.Target).IsEditingItem) {
                            ((ListCollectionView)method.Target).CommitEdit();
                        }
                        ((ListCollectionView)method.Target).Refresh();
                    } else if (method.Target is CollectionView) {
                        ((CollectionView)method.Target).Refresh();
                    }
                }
            }
        }
        /// <summary>
        /// Each subscriber is called inside its own try, so one throwing handler does not stop the
        /// rest of the invocation list.
        /// </summary>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e) {
            // While the flag is set, the event is dropped rather than queued; the bulk method that
            // set the flag sends one summary event afterwards.
            if (!boolSuppressCollectionChangedMessageDuringCloning) {
                // An exception from any subscriber is swallowed here. Each subscriber is called on
                // its own, so the others still get the event, and the base notification still runs.
                try {
                    if (onCollectionChanged != null) {
                        foreach (NotifyCollectionChangedEventHandler subscriber in onCollectionChanged.GetInvocationList()) {
                            try {
                                subscriber(this, e);
                            } catch {
                            }
                        }
                    }
                    base.OnCollectionChanged(e);
                } catch {
                    // sometime this gets called in an area where awaits exist.  We research trying to get on a foreground thread, but they can't.  Try this and catch.
                    base.OnCollectionChanged(e);
                }
            }
        }

        public RENRIVANObservableCollectionWpf() : base() { }        

        /// <summary>
        /// The base constructor copies the items, and no change events are raised for them.
        /// </summary>
        public RENRIVANObservableCollectionWpf(ICollection<T> list) : base(list) { }

        /// <summary>
        /// The changing index is the slot the item will take: with Count 3 the handlers receive 3.
        /// The view commit runs after the base add has raised its own event.
        /// </summary>
        public new void Add(T item) {
            NotifyChanging("Add", Count);
            base.Add(item);
            this.CommitListCollctionViewEditing();
        }

        /// <summary>
        /// The index is not checked before NotifyChanging, so an out-of-range index still raises
        /// the changing event before Items.Insert throws. Unlike Add, no view commit follows.
        /// </summary>
        public new void Insert(int index, T item) {
            NotifyChanging("Insert", index);

            // Writing to Items skips InsertItem, so the Count and indexer property changes are
            // raised here; no view commit follows.
            this.Items.Insert(index, item);
            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));

            List<T> localList = new List<T>() {
                item
            };

            OnCollectionChanged(new PHINotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, "Insert", item, index));
        }

        /// <summary>
        /// One plain changing event, then per-item adds with collection events suppressed. The
        /// Count and Item[] property changes from each base.Add are still raised.
        /// </summary>
        public void AddRange(IList<T> collection) {
            NotifyChanging("AddRange");
            this.boolSuppressCollectionChangedMessageDuringCloning = true;
            foreach (var item in collection)
                base.Add(item);

            this.boolSuppressCollectionChangedMessageDuringCloning = false;
            // The args hold a copy of the input, so later changes to the caller's list do not
            // alter what subscribers see.
            OnCollectionChangedMultiItem(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new List<T>(collection)));
        }

        /// <summary>
        /// No suppression is applied here: each remove and add raises its own collection event, and
        /// no view commit runs. An item that is not in the list is skipped by base.Remove.
        /// </summary>
        public void AddRemoveRange(IList<T> removeCollection, IList<T> addCollection) {
            NotifyChanging("AddRemoveRange");
            foreach (var item in removeCollection)
                base.Remove(item);

            foreach (var item in addCollection)
                base.Add(item);
        }

        /// <summary>
        /// Returns false when the item was not in the list or an exception occurs. When the item
        /// is missing, IndexOf yields -1, and the changing event receives -1.
        /// </summary>
        public bool Remove(T item) {
            bool removed;
            try {
                NotifyChanging("Remove", IndexOf(item));
                removed = base.Remove(item);
                CommitListCollctionViewEditing();
            } catch (Exception) {
                return false;
            }
            return removed;
        }

        public new void RemoveAt(int index) {
            // Out-of-range indexes are ignored without any event: with Count 3, index 3 or -1 does
            // nothing.
            if (index > -1 && index < Count) {
                NotifyChanging("RemoveAt", index);
                base.RemoveAt(index);
                CommitListCollctionViewEditing();
            }
        }

        /// <summary>
        /// Views are refreshed once by the multi-item event and again by the commit that follows.
        /// </summary>
        public void RemoveRange(IList<T> collection) {
            NotifyChanging("RemoveRange");
            foreach (var item in collection) {
                // Removing from Items bypasses RemoveItem, so no per-item collection events and no
                // Count or Item[] property changes are raised. Items not found are skipped, yet
                // they still appear in the Remove args.
                this.Items.Remove(item);
            }
            OnCollectionChangedMultiItem(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, new List<T>(collection)));
            CommitListCollctionViewEditing();
        }

        /// <summary>
        /// An empty list raises nothing. The changing name is "Count", and base.Clear sends a Reset
        /// through OnCollectionChanged.
        /// </summary>
        public new void Clear() {
            if (Count > 0) {
                NotifyChanging("Count");
                base.Clear();           
            }
        }

        /// <summary>
        /// No changing notification or view commit. A negative index is ignored, while an index at
        /// or past Count throws from Collection&lt;T&gt;.RemoveAt.
        /// </summary>
        public void OnlyRemove(int index) {
            if (index < 0) return;
            base.RemoveAt(index);
        }


        /// <summary>
        /// C# prefers this overload to the base Contains(T) whenever the argument converts to
        /// IComparable, such as a boxed int. A match means item.CompareTo(element) returns 0, and
        /// the scan stops at the first match.
        /// </summary>
        public bool Contains(IComparable item) {
            IComparable CurrentObject;
            bool state = false;
            var enumerator = Items.GetEnumerator();
            try {
                while (enumerator.MoveNext()) {
                    // Every element is cast to IComparable, so an element that does not implement
                    // it throws InvalidCastException.
                    CurrentObject = (IComparable)enumerator.Current;

                    // A null item gives false, and so does an empty list, since the loop never
                    // runs.
                    if (item == null) {
                        return false;
                    }
                    if (item.CompareTo(CurrentObject) == 0) {
                        state = true;
                        break;
                    }
                }
            } finally {
                if (enumerator != null) {
                    enumerator.Dispose();
                }
            }

            return state;
        }

        /// <summary>
        /// Replaces the contents with copies of the given items and ends with a single multi-item
        /// Add event.
        /// </summary>
        public void SetCollection(Collection<T> collection) {
            // The clear runs before suppression, so subscribers first receive a Reset. Passing
            // this same instance therefore empties it before the copy loop reads it.
            base.Clear();
            this.boolSuppressCollectionChangedMessageDuringCloning = true;
            if (collection != null) {
                foreach (var item in collection) {
                    // Items that do not implement ICloneable are copied as they are.
                    if (item is ICloneable) {
                        base.Add((T)((ICloneable)item).Clone());
                    } else {
                        base.Add(item);
                    }
                }
            }
            this.boolSuppressCollectionChangedMessageDuringCloning = false;
            // The args list every item now in the list. A null collection leaves the list empty
            // and sends an Add with no items.
            OnCollectionChangedMultiItem(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new List<T>(this.Items)));
        }

        /// <summary>
        /// Returns the base hash code unchanged.
        /// </summary>
        public override int GetHashCode() {
            return base.GetHashCode();
        }

        #region "Events Actions"

        // Implemented backing field for CollectionChanged event so we can handle in a thread safe manner
        public override event NotifyCollectionChangedEventHandler CollectionChanged {
            // Lock-free add: read the field, build the combined delegate and swap it in only if
            // the field is still the value read. CompareExchange returns the value it found, so a
            // mismatch means another thread changed the field and the loop retries.
            add {
                NotifyCollectionChangedEventHandler snapshot;
                NotifyCollectionChangedEventHandler handler = this.onCollectionChanged;
                do {
                    snapshot = handler;
                    // Example: this thread reads A, another thread stores A+B, and this thread's
                    // swap of A+C fails and returns A+B; the retry then stores A+B+C.
                    handler = Interlocked.CompareExchange(ref this.onCollectionChanged, (NotifyCollectionChangedEventHandler)Delegate.Combine(snapshot, value), handler);
                } while (handler != snapshot);
            }
            // Same retry loop as add, using Delegate.Remove on the latest snapshot.
            remove {
                NotifyCollectionChangedEventHandler snapshot;
                NotifyCollectionChangedEventHandler handler = this.onCollectionChanged;
                do {
                    snapshot = handler;
                    handler = Interlocked.CompareExchange(ref this.onCollectionChanged, (NotifyCollectionChangedEventHandler)Delegate.Remove(snapshot, value), handler);
                } while (handler != snapshot);
            }
        }

        /// <summary>
        /// Keeps one subscription per method, as RegisterOnPropertyChanging does.
        /// </summary>
        public void RegisterOnCollectionChanged(NotifyCollectionChangedEventHandler handler) {
            // Any existing subscription to the same method is removed first, then handler is added
            // once.
            if (onCollectionChanged != null)
                UnregisterOnCollectionChanged(handler);
            CollectionChanged += handler;
        }

        /// <summary>
        /// Removes every subscription whose Method matches, whatever its target, so instances
        /// sharing a handler method are all dropped. Example: two objects of one class subscribe
        /// the same method, and registering the second removes the first. A null handler throws
        /// once any subscriber exists.
        /// </summary>
        public void UnregisterOnCollectionChanged(NotifyCollectionChangedEventHandler handler) {
            if (onCollectionChanged != null) {
                Delegate[] delegates = onCollectionChanged.GetInvocationList();
                for (int i = 0; i < delegates.Length; i++) {
                    if (delegates[i].Method == handler.Method)
                        CollectionChanged -= (NotifyCollectionChangedEventHandler)delegates[i];
                }
            }
        }

        /// <summary>
        /// Returns false when there are no subscribers.
        /// </summary>
        public bool IsOnCollectionChangedRegistered(NotifyCollectionChangedEventHandler prospectiveHandler) {
            if (onCollectionChanged != null) {
                Delegate[] delegates = onCollectionChanged.GetInvocationList();

                for (int i = 0; i < delegates.Length; i++) {
                    // Matches by method and target object.
                    if (delegates[i].Method == prospectiveHandler.Method && delegates[i].Target == prospectiveHandler.Target) {
                        return (true);
                    }
                }
            }
            return (false);
        }
        #endregion

        #region "INotifyPropertyChanging Members"

        /// <summary>
        /// Not present on ObservableCollection; declared here to satisfy INotifyPropertyChanging,
        /// with the same compare-and-swap accessors as CollectionChanged.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging {
            add {
                PropertyChangingEventHandler snapshot;
                PropertyChangingEventHandler handler = this.onPropertyChanging;
                do {
                    snapshot = handler;
                    handler = Interlocked.CompareExchange(ref this.onPropertyChanging, (PropertyChangingEventHandler)Delegate.Combine(snapshot, value), handler);
                } while (handler != snapshot);
            }
            remove {
                PropertyChangingEventHandler snapshot;
                PropertyChangingEventHandler handler = this.onPropertyChanging;
                do {
                    snapshot = handler;
                    handler = Interlocked.CompareExchange(ref this.onPropertyChanging, (PropertyChangingEventHandler)Delegate.Remove(snapshot, value), handler);
                } while (handler != snapshot);
            }
        }

        /// <summary>
        /// The field is copied to a local so that a concurrent unsubscribe between the null check
        /// and the call cannot leave a null delegate to invoke.
        /// </summary>
        protected void NotifyChanging(string propertyName) {
            var handler = onPropertyChanging;
            if (handler != null) {
                handler(this, new PropertyChangingEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The index travels in the args object, so handlers see a PropertyChangingEventArgs and
        /// must cast to read it. The name passed is the operation, such as "Add" or "RemoveAt", not
        /// a property.
        /// </summary>
        protected void NotifyChanging(string propertyName, int itemIndex) {
            var handler = onPropertyChanging;
            if (handler != null) {
                handler(this, new PHINotifyCollectionChangingEventArgs(propertyName, itemIndex));
            }
        }

        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler) {
            // Uses the method-and-target check, so only the same handler on the same object is not added again.
            if (onPropertyChanging != null && IsPropertyChangingRegistered(handler)) {
                return;
            }

            PropertyChanging += handler;
        }

        /// <summary>
        /// Does nothing when there are no subscribers.
        /// </summary>
        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler) {
            if (onPropertyChanging == null) {
                return;
            }

            Delegate[] delegates = onPropertyChanging.GetInvocationList();

            for (int i = 0; i < delegates.Length; i++) {
                // Matches by MethodInfo and target, and removes only the first match.
                if (delegates[i].Method == handler.Method && delegates[i].Target == handler.Target) {
                    PropertyChanging -= (PropertyChangingEventHandler)delegates[i];
                    return;
                }
            }
        }

        /// <summary>
        /// This is the method-and-target test that RegisterOnPropertyChanging uses to skip
        /// duplicates.
        /// </summary>
        public bool IsPropertyChangingRegistered(PropertyChangingEventHandler prospectiveHandler) {
            if (onPropertyChanging != null) {
                Delegate[] delegates = onPropertyChanging.GetInvocationList();

                for (int i = 0; i < delegates.Length; i++) {
                    if (delegates[i].Method == prospectiveHandler.Method && delegates[i].Target == prospectiveHandler.Target) {
                        return (true);
                    }
                }
            }
            return (false);
        }
        #endregion

        /// <summary>
        /// Builds a new instance of the runtime type, so a derived class keeps its type, then fills
        /// it through SetCollection. Cloneable items are cloned, and the rest are shared with this
        /// list.
        /// </summary>
        public object Clone() {
            // Needs a public parameterless constructor on the runtime type, or Activator throws.
            object typeInstance = Activator.CreateInstance(this.GetType());
            ((RENRIVANObservableCollectionWpf<T>)typeInstance).SetCollection(this);
            return typeInstance;
        }

        /// <summary>
        /// Copies the items into a new List on every call and returns the first match, or
        /// default(T) if none matches. A null match throws from List&lt;T&gt;.Find.
        /// </summary>
        public T Find(Predicate<T> match) {
            return this.Items.ToList().Find(match);
        }

    }
}
