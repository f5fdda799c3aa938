/*
 * Supplies alarm wrappers to a data-virtualizing list by passing page fetches and unloads to
 * delegates given at construction, while keeping its own item count. Edits go through AddElement,
 * InsertElement or RemoveElement, which first call the matching delegate so the backing store
 * changes, then adjust the count, then raise CollectionChanged so bound views update. The count is
 * only the constructor value plus these edits; it is never re-read from the store. Any delegate
 * may be null, in which case its step is skipped.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using WPFHelpers.DataVirtualization;

namespace AlarmsEditor.Controls
{
    public delegate IList<AlarmItemWrapper> FetchRangeDelegate(int startIndex, int count);
    public delegate void UnloadPageDelegate(int startIndex, IList<AlarmItemWrapper> page);
    public delegate void AddChangedAlarmDelegate(AlarmItemWrapper element);
    public delegate void InsertChangedAlarmDelegate(int index, AlarmItemWrapper element);
    public delegate void RemoveChangedAlarmDelegate(int index, AlarmItemWrapper element);

    public class AlarmWrapperItemProvider : IItemsProvider<AlarmItemWrapper>, INotifyPropertyChanged, INotifyCollectionChanged
    {
        /// <summary>
        /// Starts at the constructor value, goes up by one per accepted add or insert and down by
        /// one per accepted remove, floored at zero.
        /// </summary>
        private int _count;
        private FetchRangeDelegate _fetchHandler;
        private UnloadPageDelegate _unloadPage;
        private AddChangedAlarmDelegate _addChangedAlarm;
        private InsertChangedAlarmDelegate _insertChangedAlarm;
        private RemoveChangedAlarmDelegate _removeChangedAlarm;

        public AlarmWrapperItemProvider(int count, FetchRangeDelegate fetchHandler, UnloadPageDelegate unloadHandler,
                                        AddChangedAlarmDelegate addChangedAlarmHandler, InsertChangedAlarmDelegate insertChangedAlarmHandler,
                                        RemoveChangedAlarmDelegate removeChangedAlarmHandler)
        {
            _count = count;
            _fetchHandler = fetchHandler;
            _unloadPage = unloadHandler;
            _addChangedAlarm = addChangedAlarmHandler;
            _insertChangedAlarm = insertChangedAlarmHandler;
            _removeChangedAlarm = removeChangedAlarmHandler;
        }

        public int Count
        {
            get { return _count; }
        }

        /// <summary>
        /// Returns null when no fetch handler was given. overallCount is the tracked count, not the
        /// size of the returned page, so a short or null page still reports the full total.
        /// </summary>
        public IList<AlarmItemWrapper> FetchRange(int startIndex, int pageCount, out int overallCount)
        {
            IList<AlarmItemWrapper> ret = null;

            if (_fetchHandler != null)
            {
                ret = _fetchHandler(startIndex, pageCount);
            }

            overallCount = Count;

            return ret;
        }

        public void UnloadPage(int startIndex, IList<AlarmItemWrapper> page)
        {
            if (_unloadPage != null)
            {
                _unloadPage(startIndex, page);
            }
        }

        /// <summary>
        /// Appends at the end: the event index is the new last position, so a count of 5 becomes 6
        /// and the event carries index 5. A null element is ignored and neither the count nor the
        /// event changes.
        /// </summary>
        public void AddElement(AlarmItemWrapper newElement)
        {
            if (newElement != null)
            {
                if (_addChangedAlarm != null)
                {
                    _addChangedAlarm(newElement);
                }

                _count++;

                // Raised after the count changes so a listener reading Count already sees the new
                // size.
                if (CollectionChanged != null)
                {
                    CollectionChanged(this, new NotifyCollectionChangedEventArgs(
                        NotifyCollectionChangedAction.Add,
                        newElement,
                        _count - 1));
                }
            }
        }

        /// <summary>
        /// Only a negative index or a null element is rejected; the index is not checked against
        /// the count before the delegate and the event receive it.
        /// </summary>
        public void RemoveElement(int index, AlarmItemWrapper removedElement)
        {
            if (index >= 0 && removedElement != null)
            {
                if (_removeChangedAlarm != null)
                {
                    _removeChangedAlarm(index, removedElement);
                }

                _count--;

                // Keeps the count from going negative when more items are removed than the
                // provider counted.
                if (_count < 0)
                {
                    _count = 0;
                }

                if (CollectionChanged != null)
                {
                    CollectionChanged(this, new NotifyCollectionChangedEventArgs(
                        NotifyCollectionChangedAction.Remove,
                        removedElement,
                        index));
                }
            }
        }

        public void RemoveManyElements(List<int> indexes, List<AlarmItemWrapper> items)
        {
        }

        /// <summary>
        /// Unlike AddElement, the Add event carries the caller's index rather than the end
        /// position, so views place the item at that index.
        /// </summary>
        public void InsertElement(int index, AlarmItemWrapper addedElement)
        {
            if (addedElement != null && index >= 0)
            {
                if (_insertChangedAlarm != null)
                {
                    _insertChangedAlarm(index, addedElement);
                }

                _count++;

                if (CollectionChanged != null)
                {
                    CollectionChanged(this, new NotifyCollectionChangedEventArgs(
                        NotifyCollectionChangedAction.Add,
                        addedElement,
                        index));
                }
            }
        }

        public void InsertManyElements(List<int> indexes, List<AlarmItemWrapper> items)
        {
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }

        #endregion INotifyPropertyChanged Members

        #region INotifyCollectionChanged Members

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        #endregion INotifyCollectionChanged Members
    }
}
