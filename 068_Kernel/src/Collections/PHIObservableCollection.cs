/*
 * An observable list that tells listeners before a change, through PropertyChanging with a name
 * and often the affected index, and after it, through CollectionChanged. Both events keep their
 * own delegate fields, updated lock-free, and the Register helpers drop an earlier subscription of
 * the same method instead of stacking a second one. Bulk loads (AddRange, SetCollection) raise the
 * _addInProgress flag so the per-item collection events are dropped, then send one Add event
 * listing all the items. Clone builds a new instance of the runtime type and fills it with clones
 * of the items.
 */
#region using

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;

#endregion

namespace Kernel.Collections
{
	public class PHIObservableCollection<T> : ObservableCollection<T>, ICloneable, INotifyPropertyChanging
	{
		/// <summary>
		/// While true, OnCollectionChanged returns at once, so every collection event raised in
		/// that window is lost, not queued; AddRange and SetCollection set it around their loops
		/// and clear it before their single summary event.
		/// </summary>
		bool _addInProgress = false;
		private NotifyCollectionChangedEventHandler collectionChanged;
		private PropertyChangingEventHandler propertyChanging;

		public void CommitListCollctionViewEditing()
		{
		}

		protected void OnCollectionChangedMultiItem(NotifyCollectionChangedEventArgs e)
		{
			// Calls each subscriber in turn; unlike OnCollectionChanged it ignores _addInProgress
			// and lets a handler's exception stop the loop and reach the caller.
			NotifyCollectionChangedEventHandler handler = collectionChanged;
			if (handler == null)
				return;
			foreach (NotifyCollectionChangedEventHandler item in handler.GetInvocationList())
				item(this, e);
		}

		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			if (_addInProgress)
				return;

			// Exceptions thrown by any listener are swallowed here, so one failing handler neither
			// stops later ones nor reaches the caller.
			try
			{
				base.OnCollectionChanged(e);
				if (collectionChanged != null)
				{
					foreach (NotifyCollectionChangedEventHandler handler in collectionChanged.GetInvocationList())
					{
						try
						{
							handler(this, e);
						}
						catch
						{
						}
					}
				}
			}
			catch
			{
			}
		}

		public PHIObservableCollection()
		{
		}

		public PHIObservableCollection(ICollection<T> list) : base(list)
		{
		}

		public new void Add(T item)
		{
			// Count before adding is the index the new item gets, e.g. 3 for a list of three
			// items.
			NotifyChanging("Add", Count);
			base.Add(item);
			CommitListCollctionViewEditing();
		}

		public new void Insert(int index, T item)
		{
			NotifyChanging("Insert", index);
			// Writing to Items skips InsertItem, so the Count and Item[] property notifications
			// and the collection event are raised here by hand.
			Items.Insert(index, item);
			OnPropertyChanged(new PropertyChangedEventArgs("Count"));
			OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
			OnCollectionChanged(new PHINotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, "Insert", item, index));
		}

		public void AddRange(IList<T> collection)
		{
			NotifyChanging("AddRange");
			_addInProgress = true;
			foreach (T item in collection)
				base.Add(item);
			_addInProgress = false;
			// The event carries a copy of the input, so later changes to that list do not alter
			// it; an empty input still produces an Add event with no items.
			OnCollectionChangedMultiItem(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new List<T>(collection)));
		}

		public void AddRemoveRange(IList<T> removeCollection, IList<T> addCollection)
		{
			NotifyChanging("AddRemoveRange");
			// These go through base.Remove and base.Add, so each item raises its own collection
			// event and no per-item PropertyChanging is sent.
			foreach (T item in removeCollection)
				base.Remove(item);
			foreach (T item in addCollection)
				base.Add(item);
		}

		public new bool Remove(T item)
		{
			try
			{
				// IndexOf gives -1 when the item is absent; nothing is removed, listeners are not
				// told and false is returned.
				int index = IndexOf(item);
				if (index < 0)
					return false;
				// The index is taken before removal, so listeners see where the item was.
				NotifyChanging("Remove", index);
				bool removed = base.Remove(item);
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
			// Out-of-range indexes such as -1 or Count are ignored without notice or exception.
			if ((index > -1) && (index < Count))
			{
				NotifyChanging("RemoveAt", index);
				base.RemoveAt(index);
				CommitListCollctionViewEditing();
			}
		}

		public void RemoveRange(IList<T> collection)
		{
			NotifyChanging("RemoveRange");
			// Removes through Items, bypassing per-item events; one Reset event follows.
			foreach (T item in collection)
				Items.Remove(item);
			// The Reset is sent even if none of the given items was present.
			OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
			CommitListCollctionViewEditing();
		}

		public new void Clear()
		{
			// Uses the overload without an index, so listeners get a plain
			// PropertyChangingEventArgs.
			NotifyChanging("Count");
			base.Clear();
		}

		public void OnlyRemove(int index)
		{
			// Raises the base events but no PropertyChanging; an out-of-range index throws from
			// the base list.
			base.RemoveAt(index);
		}

		public bool Contains(IComparable item)
		{
			// Each element is cast to IComparable, so an element that does not implement it throws
			// InvalidCastException; a null item scans the whole list and returns false.
			foreach (IComparable element in Items)
			{
				if (item != null && item.CompareTo(element) == 0)
				{
					return true;
				}
			}
			return false;
		}

		public void SetCollection(Collection<T> collection)
		{
			// Runs before the flag is set, so listeners get a Reset for the clearing and then one
			// Add for the new content.
			base.Clear();
			_addInProgress = true;
			foreach (T item in collection)
			{
				// Items that are not ICloneable are copied as they are.
				base.Add(item is ICloneable cloneable ? (T)cloneable.Clone() : item);
			}
			_addInProgress = false;
			OnCollectionChangedMultiItem(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new List<T>(Items)));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		#region Ivents

		public override event NotifyCollectionChangedEventHandler CollectionChanged
		{
			add
			{
				// Delegates are immutable, so the combined one is swapped in with CompareExchange;
				// if another thread changed the field since it was read, the loop retries with the
				// new value.
				NotifyCollectionChangedEventHandler prev;
				NotifyCollectionChangedEventHandler curr = collectionChanged;
				do
				{
					prev = curr;
					NotifyCollectionChangedEventHandler comp = (NotifyCollectionChangedEventHandler)Delegate.Combine(curr, value);
					curr = Interlocked.CompareExchange(ref collectionChanged, comp, curr);
				} while (curr != prev);
			}
			remove
			{
				NotifyCollectionChangedEventHandler prev;
				NotifyCollectionChangedEventHandler curr = collectionChanged;
				do
				{
					prev = curr;
					NotifyCollectionChangedEventHandler comp = (NotifyCollectionChangedEventHandler)Delegate.Remove(curr, value);
					curr = Interlocked.CompareExchange(ref collectionChanged, comp, curr);
				} while (curr != prev);
			}
		}

		public bool IsOnCollectionChangedRegistered(NotifyCollectionChangedEventHandler prospectiveHandler)
		{
			if (collectionChanged != null)
			{
				Delegate[] delegates = collectionChanged.GetInvocationList();
				for (int i = 0; i < delegates.Length; i++)
				{
					// Matches by method and target object.
					if (delegates[i].Method == prospectiveHandler.Method && delegates[i].Target == prospectiveHandler.Target)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Keeps one subscription per method, as RENRIVANObservableCollection.RegisterOnCollectionChanged does (the
		/// rule documents call it on their PHIObservableCollection members).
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
					// Matches by method only, unlike UnregisterOnPropertyChanging, so delegates of
					// the same method bound to other objects are removed too.
					if (d.Method == handler.Method)
						CollectionChanged -= (NotifyCollectionChangedEventHandler)d;
				}
			}
		}

		/// <summary>
		/// Occurs when a property value is changing.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				PropertyChangingEventHandler prev;
				PropertyChangingEventHandler curr = propertyChanging;
				do
				{
					prev = curr;
					PropertyChangingEventHandler comp = (PropertyChangingEventHandler)Delegate.Combine(curr, value);
					curr = Interlocked.CompareExchange(ref propertyChanging, comp, curr);
				} while (curr != prev);
			}
			remove
			{
				PropertyChangingEventHandler prev;
				PropertyChangingEventHandler curr = propertyChanging;
				do
				{
					prev = curr;
					PropertyChangingEventHandler comp = (PropertyChangingEventHandler)Delegate.Remove(curr, value);
					curr = Interlocked.CompareExchange(ref propertyChanging, comp, curr);
				} while (curr != prev);
			}
		}

		protected void NotifyChanging(string propertyName)
		{
			if (propertyChanging == null)
				return;
			propertyChanging(this, new PropertyChangingEventArgs(propertyName));
		}

		protected void NotifyChanging(string propertyName, int itemIndex)
		{
			if (propertyChanging == null)
				return;
			// The arguments are built from both the name and the index, e.g. "Remove" and 2, so
			// listeners can tell which item is affected.
			PHINotifyCollectionChangingEventArgs e = new PHINotifyCollectionChangingEventArgs(propertyName, itemIndex);
			propertyChanging(this, e);
		}

		public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
		{
			if (propertyChanging == null)
			{
				PropertyChanging += handler;
				return;
			}

			// Removing first keeps one subscription per method and object, so calling this
			// repeatedly does not stack duplicate handlers.
			UnregisterOnPropertyChanging(handler);
			PropertyChanging += handler;
		}

		public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
		{
			if (propertyChanging == null)
				return;
			Delegate[] delegates = propertyChanging.GetInvocationList();
			foreach (Delegate t in delegates)
			{
				// Compares the method and the target, so only that instance's delegate is removed.
				if (t.Method == handler.Method && t.Target == handler.Target)
				{
					this.PropertyChanging -= (PropertyChangingEventHandler) t;
				}
			}
		}

		public bool IsPropertyChangingRegistered(PropertyChangingEventHandler prospectiveHandler)
		{
			if (propertyChanging != null)
			{
				Delegate[] delegates = propertyChanging.GetInvocationList();
				for (int i = 0; i < delegates.Length; i++)
				{
					if (delegates[i].Method == prospectiveHandler.Method && delegates[i].Target == prospectiveHandler.Target)
					{
						return true;
					}
				}
			}
			return false;
		}

		#endregion

		public object Clone()
		{
			// Needs a public parameterless constructor on the runtime type; SetCollection then
			// clones each ICloneable item, so the copy shares no cloneable items with this
			// collection.
			object res = Activator.CreateInstance(GetType());
			((PHIObservableCollection<T>) res).SetCollection(this);
			return res;
		}

		public T Find(Predicate<T> match)
		{
			// Copies the items to a List first; returns default(T) when nothing matches.
			return Items.ToList().Find(match);
		}
	}
}
