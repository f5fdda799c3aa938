/*
 * Presents a provider's items as a list of DataWrapper<T> that is filled in fixed-size pages on
 * demand, with the cached pages kept in a dictionary keyed by page number. Each index read is
 * split into a page and an offset. A missing page is fetched through the provider's FetchRange, a
 * neighbouring page may be requested ahead, and idle pages are handed back through UnloadPage.
 * Adds and removes are passed to the provider, and the cached pages change only when the provider
 * raises CollectionChanged. That handler refreshes Count, patches or drops cached pages after the
 * change point, and re-raises the change with wrappers. Count is read from the provider lazily and
 * set again after every page load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using Kernel.Helpers;

namespace WPFHelpers.DataVirtualization
{
    /// <summary>
    /// Read access goes through the indexer, which pulls pages in as needed. Writes never touch the
    /// pages directly: they are forwarded to the provider and come back as provider events.
    /// </summary>
    public class VirtualizingCollection<T> : INotifyPropertyChanged, IList<DataWrapper<T>>, IList, INotifyCollectionChanged where T : class
    {
        private readonly IItemsProvider<T> _itemsProvider;
        private readonly int _pageSize;
        /// <summary>
        /// Milliseconds a page other than page 0 may go untouched before CleanUpPages may drop it.
        /// </summary>
        private readonly long _pageTimeout;

        /// <summary>
        /// -1 means the count has not been read yet; the Count getter loads it on first access.
        /// </summary>
        private int _count;
        private PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Maps a page number to its loaded page, where page n holds absolute indexes n*PageSize up
        /// to (n+1)*PageSize-1.
        /// </summary>
        private Dictionary<int, DataPage<T>> _pageTable;
        private NotifyCollectionChangedEventHandler _collectionChanged;

        /// <summary>
        /// Of the three constructors, only this one subscribes to the provider's CollectionChanged,
        /// so instances built with the others do not follow provider inserts or removals.
        /// </summary>
        public VirtualizingCollection(IItemsProvider<T> itemsProvider, int pageSize, int pageTimeout)
        {
            // These defaults are overwritten by the arguments at the end of the constructor.
            _pageSize = 100;
            _pageTimeout = 10000;
            _count = -1;
            _pageTable = new Dictionary<int, DataPage<T>>();
            _itemsProvider = itemsProvider;
            // Subscribing ties this collection's lifetime to the provider's events, since the
            // provider keeps a reference to these handlers.
            _itemsProvider.PropertyChanged += _itemsProvider_PropertyChanged;
            _itemsProvider.CollectionChanged += _itemsProvider_CollectionChanged;

            _pageSize = pageSize;
            _pageTimeout = pageTimeout;
        }

        /// <summary>
        /// PageTimeout keeps its 10000 ms default here, and only Count changes from the provider
        /// are followed.
        /// </summary>
        public VirtualizingCollection(IItemsProvider<T> itemsProvider, int pageSize)
        {
            _pageSize = 100;
            _pageTimeout = 10000;
            _count = -1;
            _pageTable = new Dictionary<int, DataPage<T>>();
            _itemsProvider = itemsProvider;
            _itemsProvider.PropertyChanged += _itemsProvider_PropertyChanged;
            _pageSize = pageSize;
        }

        /// <summary>
        /// Uses a page size of 100 and a timeout of 10000 ms, and follows only Count changes from
        /// the provider.
        /// </summary>
        public VirtualizingCollection(IItemsProvider<T> itemsProvider)
        {
            _pageSize = 100;
            _pageTimeout = 10000;
            _count = -1;
            _pageTable = new Dictionary<int, DataPage<T>>();
            _itemsProvider = itemsProvider;
            _itemsProvider.PropertyChanged += _itemsProvider_PropertyChanged;
        }

        public IItemsProvider<T> ItemsProvider => _itemsProvider;

        /// <summary>
        /// Any change the provider reports for its Count property triggers a fresh read of the
        /// count, which raises this collection's own Count notification.
        /// </summary>
        private void _itemsProvider_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Count")
            {
                LoadCount();
            }
        }

        /// <summary>
        /// Turns a provider change into page edits and a notification about wrappers. For Add it
        /// reads the New* members of the arguments, and for every other action it reads the Old*
        /// members. One item is reported with its wrapper and index, and several items are reported
        /// as a Reset.
        /// </summary>
        private void _itemsProvider_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Events without a sender or arguments are ignored completely, and Count is not
            // refreshed for them.
            if (sender == null || e == null)
            {
                return;
            }

            // Count is refreshed before the page edits below, because the Add branch compares the
            // start index against the new Count.
            LoadCount();

            // With no subscribers the method stops here, so the cached pages are left as they were
            // before the change.
            if (_collectionChanged == null)
            {
                return;
            }

            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                _collectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                return;
            }

            DataWrapper<T> wrapper = null;
            IList<DataWrapper<T>> newData = null;
            IList newItems;
            int startIndex;

            // For Add the change point and the items come from the new side of the arguments.
            // Every other action falls back to the old side.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    startIndex = e.NewStartingIndex;
                    newItems = e.NewItems;
                    break;

                default:
                    startIndex = e.OldStartingIndex;
                    newItems = e.OldItems;
                    break;
            }

            // For a single item, Add wraps the new object at its reported index, and Remove picks
            // up the wrapper that is already cached.
            if (newItems.Count == 1)
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        wrapper = new DataWrapper<T>(e.NewStartingIndex, (T)e.NewItems[0]);
                        break;

                    case NotifyCollectionChangedAction.Remove:
                        // The removed wrapper is read here, before UpdatePagesIndexes below takes
                        // it out of its page. If the page is not in the table yet, the wrapper is
                        // built from the removed item instead.
                        if (_pageTable.ContainsKey(startIndex / PageSize))
                        {
                            wrapper = this[startIndex];
                        }
                        else
                        {
                            wrapper = new DataWrapper<T>(startIndex, (T)e.OldItems[0]);
                        }
                        break;
                }
            }
            else
            {
                // Several items produce a list of wrappers, and that list later turns the
                // notification into a Reset.
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        newData = new List<DataWrapper<T>>(newItems.Count);
                        for (int k = 0; k < newItems.Count; k++)
                        {
                            // A sender that implements IItemsProviderManyElements supplies a
                            // separate index for each item, so the items need not be contiguous.
                            // Otherwise they are assumed to start at NewStartingIndex, one after
                            // another.
                            var provider = sender as IItemsProviderManyElements;
                            var index = provider != null ? provider.Indexes[k] : e.NewStartingIndex + k;

                            wrapper = new DataWrapper<T>(index, (T)e.NewItems[k]);
                            newData.Add(wrapper);
                        }
                        break;

                    // Each removed wrapper is read through the indexer before the pages are
                    // edited. That read may fetch a page that is not yet cached.
                    case NotifyCollectionChangedAction.Remove:
                        newData = new List<DataWrapper<T>>(newItems.Count);
                        for (int i = 0; i < newItems.Count; i++)
                        {
                            var manyElements = sender as IItemsProviderManyElements;
                            var index = manyElements != null ? manyElements.Indexes[i] : startIndex + i;

                            wrapper = this[index];
                            newData.Add(wrapper);
                        }
                        break;
                }
            }

            // The page edits follow the same three shapes: one item, per-index items from an
            // IItemsProviderManyElements sender, or a contiguous block from startIndex.
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                if (newItems.Count == 1)
                {
                    UpdatePagesIndexes(startIndex, newItems.Count);
                }
                else if (sender is IItemsProviderManyElements removedElements)
                {
                    // Each index is applied as its own one-item removal, in the order the provider
                    // gives, and every call shifts the later cached items down by one.
                    for (int p = 0; p < newItems.Count; p++)
                    {
                        UpdatePagesIndexes(removedElements.Indexes[p], 1);
                    }
                }
                else
                {
                    UpdatePagesIndexes(startIndex, newItems.Count);
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Add && startIndex < Count - 1)
            {
                // This branch only runs when the insert lands before the last position of the
                // refreshed Count. For example, if Count is 10 after an add at 9, then 9 < 9 is
                // false, and an append at the end leaves the pages untouched.
                if (newItems.Count == 1)
                {
                    UpdatePagesIndexes2(startIndex, newItems, newItems.Count);
                }
                else if (sender is IItemsProviderManyElements addedElements)
                {
                    for (int p = 0; p < newItems.Count; p++)
                    {
                        UpdatePagesIndexes2(addedElements.Indexes[p], new List<object> { newItems[p] }, 1);
                    }
                }
                else
                {
                    UpdatePagesIndexes2(startIndex, newItems, newItems.Count);
                }
            }

            // A multi-item change is sent as a Reset, so a bound view re-reads the whole list. A
            // single item is sent with its wrapper and start index.
            if (newData != null)
            {
                _collectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
            else
            {
                _collectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(e.Action, wrapper, startIndex));
            }
        }

        /// <summary>
        /// Removes itemsOffset wrappers from the cached page that holds startIndex. It then tops
        /// that page up from the next cached page, drops every later page, and renumbers the
        /// wrappers from the removal point onward. With PageSize 100, removing index 150 removes
        /// offset 50 of page 1. Page 2's first wrapper (Index 200) is appended as offset 99, pages
        /// 2 and up are unloaded, and offsets 50..99 get Index 150..199.
        /// </summary>
        private void UpdatePagesIndexes(int startIndex, int itemsOffset)
        {
            int pageIndex = startIndex / PageSize;
            int pageOffset = startIndex % PageSize;

            // A change inside a page that is not cached needs no edit, because that page is
            // fetched fresh when it is next requested.
            if (!_pageTable.ContainsKey(pageIndex))
            {
                return;
            }

            for (int k = 0; k < itemsOffset; k++)
            {
                _pageTable[pageIndex].Items.RemoveAt(pageOffset);
            }

            // The borrowed wrappers are copied, not moved. The next page is discarded by
            // OutOfRangeInsert right after, so it does not matter that they stay there too.
            if (_pageTable.ContainsKey(pageIndex + 1))
            {
                for (int f = 0; f < itemsOffset; f++)
                {
                    if (_pageTable[pageIndex + 1].Items.Count > f)
                    {
                        _pageTable[pageIndex].Items.Add(_pageTable[pageIndex + 1].Items[f]);
                    }
                }
            }

            // Every page after this one now holds shifted positions, so those pages are unloaded
            // and will be fetched again on demand.
            OutOfRangeInsert(pageIndex);

            // Wrappers before the removal point keep their Index. Each wrapper from the point
            // onward, including any borrowed ones, moves down by itemsOffset.
            for (int i = pageOffset; i < _pageTable[pageIndex].Items.Count; i++)
            {
                _pageTable[pageIndex].Items[i].Index -= itemsOffset;
            }
        }

        /// <summary>
        /// Inserts count new wrappers at startIndex's offset in its cached page, trims the page
        /// back to PageSize from the end, drops all later pages, and renumbers. With PageSize 100,
        /// an insert at 130 into a full page 1 goes in at offset 30. The former last wrapper is cut
        /// off, and offsets 30..99 get Index 130..199.
        /// </summary>
        private void UpdatePagesIndexes2(int startIndex, IList items, int count)
        {
            int pageIndex = startIndex / PageSize;
            int pageOffset = startIndex % PageSize;

            if (!_pageTable.ContainsKey(pageIndex))
            {
                return;
            }

            // An item that is not a T becomes a wrapper with null data. The page-relative index
            // given here is replaced by an absolute one in the last loop.
            for (int k = 0; k < count; k++)
            {
                var wrapper = new DataWrapper<T>(pageOffset + k, items[k] as T);

                _pageTable[pageIndex].Items.Insert(pageOffset + k, wrapper);
            }

            // The wrappers pushed past PageSize belong to the next page, which OutOfRangeInsert
            // discards right after.
            while (_pageTable[pageIndex].Items.Count > PageSize)
            {
                _pageTable[pageIndex].Items.RemoveAt(_pageTable[pageIndex].Items.Count - 1);
            }

            OutOfRangeInsert(pageIndex);

            // Numbering starts at startIndex and counts up to the end of the page, which also
            // corrects the wrappers that were shifted right by the insert.
            for (int l = pageOffset, i = 0; l < _pageTable[pageIndex].Items.Count; l++, i++)
            {
                _pageTable[pageIndex].Items[l].Index = startIndex + i;
            }
        }

        public int PageSize => _pageSize;

        public long PageTimeout => _pageTimeout;

        #region IList<T>

        /// <summary>
        /// The first read sets the count to 0 before loading. A nested read of Count during
        /// LoadCount therefore sees 0 instead of starting a second load.
        /// </summary>
        public int Count
        {
            get
            {
                if (_count == -1)
                {
                    _count = 0;
                    LoadCount();
                }
                return _count;
            }
            // Every assignment raises a Count change, even when the value is the same. That
            // includes the assignment made after each page load.
            protected set
            {
                _count = value;
                FirePropertyChanged("Count");
            }
        }

        /// <summary>
        /// Returns null when the offset lies past the items the page holds. Each read may fetch
        /// pages, and each read runs CleanUpPages.
        /// </summary>
        public DataWrapper<T> this[int index]
        {
            get
            {
                // figure out which page and offset this index represents
                int pageIndex = index / PageSize;
                // With PageSize 100, index 250 maps to page 2, offset 50.
                int pageOffset = index % PageSize;
                // This call fetches the page when it is missing, or reloads it when it holds fewer
                // items than the offset needs. It also stamps the page's touch time.
                RequestPage(pageIndex, pageOffset);

                // request pages ahead and behind as needed
                if (pageOffset > (PageSize / 2) && pageIndex < (Count / PageSize))
                {
                    // Past the middle of a page, the following page is prefetched, as long as it
                    // is not beyond the page that holds Count. Before the middle, the previous
                    // page is prefetched instead. At exactly PageSize/2, neither page is fetched.
                    RequestPage(pageIndex + 1);
                }
                if (pageOffset < (PageSize / 2) && pageIndex > 0)
                {
                    RequestPage(pageIndex - 1);
                }
                // The page just read was touched a moment ago, so the cleanup that follows leaves
                // it in the table.
                CleanUpPages();
                // The page's Items may be shorter than PageSize, for example in the last page, so
                // the offset is checked before it is used.
                if (pageOffset >= _pageTable[pageIndex].Items.Count || pageOffset < 0)
                {
                    return null;
                }
                else if (_pageTable[pageIndex].Items != null && _pageTable[pageIndex].Items.Count > 0)
                {
                    return _pageTable[pageIndex].Items[pageOffset];
                }
                return null;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        object IList.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Nothing changes locally. The item shows up only once the provider raises
        /// CollectionChanged for it.
        /// </summary>
        public void Add(DataWrapper<T> item)
        {
            if (item == null || (item.Data as T) == null)
            {
                throw new ArgumentException("item");
            }

            _itemsProvider.AddElement(item.Data);
        }

        /// <summary>
        /// A value that is not a DataWrapper&lt;T&gt; is ignored, and Count - 1 is returned in both
        /// cases.
        /// </summary>
        int IList.Add(object value)
        {
            if (value is DataWrapper<T>)
            {
                Add((DataWrapper<T>)value);
            }
            return Count - 1;
        }

        bool IList.Contains(object value)
        {
            if (value is DataWrapper<T>)
            {
                return Contains((DataWrapper<T>)value);
            }
            return false;
        }

        /// <summary>
        /// Only cached pages are searched, so an item on an unloaded page reports false.
        /// </summary>
        public bool Contains(DataWrapper<T> item)
        {
            foreach (var page in _pageTable.Values)
            {
                if (page.Items.Contains(item))
                {
                    return true;
                }
            }

            return false;
        }

        public void Clear()
        {
        }

        int IList.IndexOf(object value)
        {
            if (value is DataWrapper<T>)
            {
                return IndexOf((DataWrapper<T>)value);
            }
            return -1;
        }

        /// <summary>
        /// The absolute index is the page's first index plus the position inside the page. Items on
        /// unloaded pages give -1.
        /// </summary>
        public int IndexOf(DataWrapper<T> item)
        {
            foreach (var pair in _pageTable)
            {
                int pageStartIndex = PageSize * pair.Key;
                int pageOffset = pair.Value.Items.IndexOf(item);
                if (pageOffset != -1)
                {
                    return pageStartIndex + pageOffset;
                }
            }

            return -1;
        }

        /// <summary>
        /// Index may equal Count, which allows an insert at the end. The change reaches this
        /// collection only through the provider's events.
        /// </summary>
        public void Insert(int index, DataWrapper<T> item)
        {
            if (index < 0 || index > Count)
            {
                throw new ArgumentException("index");
            }

            if (item == null || (item.Data as T) == null)
            {
                throw new ArgumentException("item");
            }

            _itemsProvider.InsertElement(index, item.Data);
        }

        void IList.Insert(int index, object value)
        {
            if (value is DataWrapper<T>)
            {
                Insert(index, (DataWrapper<T>)value);
            }
        }

        public void InsertMany(List<int> indexes, List<T> items)
        {
            if (indexes == null)
            {
                throw new ArgumentException("indexes");
            }
            if (items == null)
            {
                throw new ArgumentException("items");
            }

            _itemsProvider.InsertManyElements(indexes, items);
        }

        /// <summary>
        /// Reading the wrapper may fetch its page. The wrapper's own Index and Data are then passed
        /// to the provider.
        /// </summary>
        public void RemoveAt(int index)
        {
            if (index < 0 || index >= Count)
            {
                throw new ArgumentException("index");
            }

            DataWrapper<T> wrapper = this[index];
            if (wrapper == null)
            {
                return;
            }

            _itemsProvider.RemoveElement(wrapper.Index, wrapper.Data);
        }

        void IList.Remove(object value)
        {
            if (value is DataWrapper<T>)
            {
                Remove((DataWrapper<T>)value);
            }
        }

        /// <summary>
        /// Returns true whenever the item passes validation, whatever the provider does with it.
        /// </summary>
        public bool Remove(DataWrapper<T> item)
        {
            if (item == null || (item.Data as T) == null)
            {
                throw new ArgumentException("item");
            }

            _itemsProvider.RemoveElement(item.Index, item.Data);

            return true;
        }

        public void RemoveMany(List<int> indexes, List<T> items)
        {
            if (indexes == null)
            {
                throw new ArgumentException("indexes");
            }
            if (items == null)
            {
                throw new ArgumentException("items");
            }

            _itemsProvider.RemoveManyElements(indexes, items);
        }

        public void CopyTo(DataWrapper<T>[] array, int arrayIndex)
        {
            throw new NotSupportedException();
        }

        void ICollection.CopyTo(Array array, int index)
        {
            throw new NotSupportedException();
        }

        public object SyncRoot
        {
            get { return this; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public bool IsFixedSize
        {
            get { return false; }
        }

        #endregion IList<T>

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Handlers are combined in a compare-and-swap loop that retries until no other thread has
        /// changed the field between the read and the swap. This makes subscribing safe to do from
        /// several threads.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler original = this._propertyChanged;
                PropertyChangedEventHandler comparand;
                do
                {
                    comparand = original;
                    original = System.Threading.Interlocked.CompareExchange(ref this._propertyChanged, comparand + value, comparand);
                }
                while (original != comparand);
            }

            remove
            {
                PropertyChangedEventHandler original = this._propertyChanged;
                PropertyChangedEventHandler comparand;
                do
                {
                    comparand = original;
                    original = System.Threading.Interlocked.CompareExchange(ref this._propertyChanged, comparand - value, comparand);
                }
                while (original != comparand);
            }
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // The handler is read into a local once, so a concurrent unsubscribe cannot leave the
            // field null between the check and the call.
            PropertyChangedEventHandler handler = this._propertyChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected void FirePropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        #endregion INotifyPropertyChanged Members

        /// <summary>
        /// Removes pages that have not been 'touched' in a while
        /// </summary>
        public void CleanUpPages()
        {
            // The keys are copied first because entries are removed while the loop runs. Page 0 is
            // never timed out.
            int[] keys = _pageTable.Keys.ToArray();
            foreach (int key in keys)
            {
                if (key == 0)
                {
                    continue;
                }

                TimeSpan timeSpan = DateTime.Now - _pageTable[key].TouchTime;

                if (timeSpan.TotalMilliseconds > PageTimeout)
                {
                    bool isInUse = false;
                    if (_pageTable.TryGetValue(key, out DataPage<T> page))
                    {
                        isInUse = page.IsInUse;
                    }

                    // A page that has been idle longer than PageTimeout is still kept while it
                    // reports IsInUse.
                    if (!isInUse)
                    {
                        // Before releasing, pass the page to the provider
                        var items = page.Items.Cast<DataWrapper<T>>().Select(wrapper => wrapper.Data).ToList();
                        // The provider receives the page's first absolute index and the data of
                        // each of its wrappers before the page leaves the table.
                        ItemsProvider.UnloadPage(key * PageSize, items);

                        _pageTable.Remove(key);
                        Trace.WriteLine("Removed Page: " + key.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Unloads and removes every cached page whose number is greater than pageIndex, because
        /// their positions are no longer valid after an edit. A negative pageIndex throws.
        /// </summary>
        private void OutOfRangeInsert(int pageIndex)
        {
            if (pageIndex < 0)
            {
                throw new ArgumentException();
            }

            // The keys are copied so the dictionary can be changed inside the loop.
            int[] keys = _pageTable.Keys.ToArray();
            for (int i = 0; i < keys.Length; i++)
            {
                int key = keys[i];

                if (key == 0)
                {
                    continue;
                }

                if (key <= pageIndex)
                {
                    continue;
                }

                if (!_pageTable.TryGetValue(key, out DataPage<T> page))
                {
                    continue;
                }

                var items = page.Items.Cast<DataWrapper<T>>().Select(wrapper => wrapper.Data).ToList();
                ItemsProvider.UnloadPage(key * PageSize, items);

                _pageTable.Remove(key);
                Trace.WriteLine("Removed Page: " + key.ToString());
            }
        }

        /// <summary>
        /// Unloads every cached page and fetches it again at the same start and length. The count
        /// returned by the fetch is not used, so Count is not updated here.
        /// </summary>
        public void RefreshDataSource()
        {
            //Try to force memory optimization on providers.

            var keys = _pageTable.Keys.ToArray();
            for (int p = 0; p < keys.Length; p++)
            {
                var key = keys[p];

                if (!_pageTable.TryGetValue(key, out DataPage<T> page))
                {
                    continue;
                }

                // Each loaded page is unloaded and fetched again from the provider, and the
                // fetched items fill its wrappers.
                var items = page.Items.Cast<DataWrapper<T>>().Select(wrapper => wrapper.Data).ToList();

                //Forces Unload
                _itemsProvider.UnloadPage(key * PageSize, items);

                //Forces Load
                var fetchedItems = _itemsProvider.FetchRange(key * PageSize, items.Count, out int count);
                // The fetched data is put into the page that already sits in the table, so the
                // wrapper objects keep their identity.
                PopulatePage(key, fetchedItems);
            }
        }

        /// <summary>
        /// Updates a page checking into _pageTable if it already exists or not
        /// </summary>
        /// <param name="pageIndex">The index of the DataPage.</param>
        protected virtual void RequestPage(int pageIndex)
        {
            // Used for the neighbour prefetch: it only loads a page that is missing, and it
            // touches the page either way.
            if (!_pageTable.ContainsKey(pageIndex))
            {
                // The last page is shorter than PageSize. With Count 250 and PageSize 100, page 2
                // gets length 50.
                var pageLength = Math.Min(PageSize, Count - (pageIndex * PageSize));
                _pageTable.Add(pageIndex, new DataPage<T>(pageIndex * PageSize, pageLength));
                Trace.WriteLine("Added page: " + pageIndex.ToString());
                LoadPage(pageIndex, pageLength);
            }

            _pageTable[pageIndex].TouchTime = DateTime.Now;
        }

        /// <summary>
        /// Request a page using the page's index and offset.
        /// </summary>
        /// <param name="pageIndex">The index of the DataPage.</param>
        /// <param name="pageOffset">The offset of the requested item within the DataPage.</param>
        protected virtual void RequestPage(int pageIndex, int pageOffset)
        {
            // Creates and loads a missing page, or rebuilds and reloads a cached page whose items
            // do not reach the offset. Either way the page is touched.
            if (!_pageTable.ContainsKey(pageIndex))
            {
                var pageLength = Math.Min(PageSize, Count - (pageIndex * PageSize));

                _pageTable.Add(pageIndex, new DataPage<T>(pageIndex * PageSize, pageLength));
                Trace.WriteLine("Added page: " + pageIndex.ToString());
                LoadPage(pageIndex, pageLength);
            }
            else if (_pageTable[pageIndex].Items.Count <= pageOffset)
            {
                // The rebuilt page is given the old page's Items, so the reload below can unload
                // whatever data those items still hold.
                var pageLength = Math.Min(PageSize, Count - (pageIndex * PageSize));

                var dataPage = new DataPage<T>(pageIndex * PageSize, pageLength, _pageTable[pageIndex].Items);

                _pageTable[pageIndex] = dataPage;

                Trace.WriteLine("Updated page: " + pageIndex.ToString());

                LoadPage(pageIndex, pageLength);
            }

            _pageTable[pageIndex].TouchTime = DateTime.Now;
        }

        /// <summary>
        /// Populates and updates the DataPage using an already fetched list of items
        /// </summary>
        /// <param name="pageIndex">The index of the DataPage to be filled.</param>
        /// <param name="dataItems">The collection of items that will be used to populate the DataPage</param>
        protected virtual void PopulatePage(int pageIndex, IList<T> dataItems)
        {
            Trace.WriteLine("Page populated: " + pageIndex.ToString());
            // If the page is no longer in the table, the fetched data is dropped and only the
            // trace line is written.
            if (_pageTable.TryGetValue(pageIndex, out DataPage<T> dataPage))
                dataPage.Populate(dataItems);
        }

        /// <summary>
        /// The old table is replaced without calling UnloadPage for its pages.
        /// </summary>
        protected void EmptyCache()
        {
            _pageTable = new Dictionary<int, DataPage<T>>();
        }

        protected virtual void LoadCount()
        {
            Count = FetchCount();
        }

        /// <summary>
        /// Hands any data the page still holds back to the provider, fetches the range again, fills
        /// the page, and sets Count from the count the provider returns.
        /// </summary>
        protected virtual void LoadPage(int pageIndex, int pageLength)
        {
            // Unloading is skipped when every wrapper's data is null, for example for a page that
            // was just created.
            if (_pageTable[pageIndex].Items.Any(wrapper => wrapper.Data != null))
            {
                var items1 = _pageTable[pageIndex].Items.Cast<DataWrapper<T>>().Select(wrapper => wrapper.Data).ToList();
                ItemsProvider.UnloadPage(pageIndex * PageSize, items1);
            }

            var items = FetchPage(pageIndex, pageLength, out int count);

            PopulatePage(pageIndex, items);

            // This assignment raises the Count change on every page load.
            Count = count;
        }

        /// <summary>
        /// The range starts at the page's first absolute index, so page 3 with PageSize 100 fetches
        /// from index 300.
        /// </summary>
        protected IList<T> FetchPage(int pageIndex, int pageLength, out int count)
        {
            return ItemsProvider.FetchRange(pageIndex * PageSize, pageLength, out count);
        }

        protected int FetchCount()
        {
            return ItemsProvider.Count;
        }

        /// <summary>
        /// Uses the same lock-free compare-and-swap subscription as PropertyChanged.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add
            {
                NotifyCollectionChangedEventHandler original = this._collectionChanged;
                NotifyCollectionChangedEventHandler comparand;
                do
                {
                    comparand = original;
                    original = System.Threading.Interlocked.CompareExchange(ref this._collectionChanged, comparand + value, comparand);
                }
                while (original != comparand);
            }
            remove
            {
                NotifyCollectionChangedEventHandler original = this._collectionChanged;
                NotifyCollectionChangedEventHandler comparand;
                do
                {
                    comparand = original;
                    original = System.Threading.Interlocked.CompareExchange(ref this._collectionChanged, comparand - value, comparand);
                }
                while (original != comparand);
            }
        }

        /// <summary>
        /// Calls fApply on the data of each wrapper in cached pages that report IsInUse. The
        /// returned bool is ignored.
        /// </summary>
        public void ApplyToInUseMembers(Func<T, bool> fApply)
        {
            foreach (var page in _pageTable.Values)
            {
                if (page.IsInUse)
                {
                    foreach (var member in page.Items)
                    {
                        fApply(member.Data);
                    }
                }
            }
        }

        /// <summary>
        /// Only cached pages are visited, so items on unloaded pages are skipped.
        /// </summary>
        public void ApplyToAllMembers(Func<T, bool> fApply)
        {
            foreach (var page in _pageTable.Values)
            {
                foreach (var member in page.Items)
                {
                    fApply(member.Data);
                }
            }
        }

        #region IEnumerable<T>

        /// <summary>
        /// Count is read again on every step, so a count change during enumeration moves the end.
        /// Each element goes through the indexer, which can fetch pages and run CleanUpPages.
        /// </summary>
        public IEnumerator<DataWrapper<T>> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }

        #endregion IEnumerable<T>
    }
}
