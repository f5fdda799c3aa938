using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Collections.Specialized;
using Kernel.Helpers;

namespace WPFHelpers.DataVirtualization
{
  /// <summary>
  /// <para>
  /// Represents a virtual collection of objects
  /// that supports several collection interfaces.
  /// Only displayed pages are loaded in memory.
  /// </para>
  /// <para>
  /// Before starting, a service is notified with
  /// a call to FetchCount to get the total number
  /// of records. Then, when the collection is accessed,
  /// the needed pages are loaded with a call to
  /// FetchRange.
  /// Pages are removed (protected) after a certain amount of time.
  /// </para>
  /// </summary>
  public class VirtualizingCollection<T> : INotifyPropertyChanged, IList<DataWrapper<T>>, IList, INotifyCollectionChanged where T : class
  {
    #region Privates

    private readonly IItemsProvider<T> _itemsProvider; // Represents the attached service that will provide the needed data
    private readonly int _pageSize; // Number of items per page
    private readonly long _pageTimeout; // Number of milliseconds before a page is removed
    private int _count = -1; // Total items count
    private PropertyChangedEventHandler _propertyChanged; // The event handler (OnPropertyChanged)
    private Dictionary<int, DataPage<T>> _pages = new Dictionary<int, DataPage<T>>(); // List of loaded pages and their data

    #endregion Privates

    #region Publics

    /// <summary>
    /// Initializes a new instance of the VirtualCollection class.
    /// </summary>
    /// <param name="itemsProvider">The service that will provide the needed data</param>
    /// <param name="pageSize">Number of items per page</param>
    /// <param name="pageTimeout">Number of milliseconds before a page is removed</param>
    public VirtualizingCollection(IItemsProvider<T> itemsProvider, int pageSize, int pageTimeout)
    {
      // These defaults are overwritten by the parameters further down.
      _pageSize = 100; // hard coded for now
      _pageTimeout = 10 * 1000;
      _count = -1;
      _pages = new Dictionary<int, DataPage<T>>();

      _itemsProvider = itemsProvider;
      _itemsProvider.PropertyChanged += OnCollectionChanged;
      _itemsProvider.CollectionChanged += OnSubCollectionChanged_Handler;
      _pageSize = pageSize;
      _pageTimeout = pageTimeout;
    }

    /// <summary>
    /// Initializes a new instance of the VirtualCollection class.
    /// </summary>
    /// <param name="itemsProvider">The service that will provide the needed data</param>
    /// <param name="pageSize">Number of items per page</param>
    public VirtualizingCollection(IItemsProvider<T> itemsProvider, int pageSize)
    {
      _pageSize = 100; // hard coded for now
      _pageTimeout = 10 * 1000;
      _count = -1;
      _pages = new Dictionary<int, DataPage<T>>();

      _itemsProvider = itemsProvider;
      // This overload does not subscribe to the source's CollectionChanged, so additions and
      // removals reported by the source are not applied to loaded pages.
      _itemsProvider.PropertyChanged += OnCollectionChanged;
      _pageSize = pageSize;
    }

    /// <summary>
    /// Initializes a new instance of the VirtualCollection class.
    /// </summary>
    /// <param name="itemsProvider">The service that will provide the needed data</param>
    public VirtualizingCollection(IItemsProvider<T> itemsProvider)
    {
      _pageSize = 100; // hard coded for now
      _pageTimeout = 10 * 1000;
      _count = -1;
      _pages = new Dictionary<int, DataPage<T>>();

      _itemsProvider = itemsProvider;
      // This overload does not subscribe to the source's CollectionChanged either, and it keeps
      // the default page size and timeout.
      _itemsProvider.PropertyChanged += OnCollectionChanged;
    }

    /// <summary>
    /// Gets the IItemsProvider that provides the actual member list to this virtual collection
    /// </summary>
    public IItemsProvider<T> ItemsProvider
    {
      get { return _itemsProvider; }
    }

    /// <summary>
    /// Gets the number of items per page.
    /// </summary>
    public int PageSize
    {
      get { return _pageSize; }
    }

    /// <summary>
    /// Gets the number of milliseconds before a page is removed.
    /// </summary>
    public long PageTimeout
    {
      get { return _pageTimeout; }
    }

    /// <summary>
    /// Called when [collection changed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
    void OnCollectionChanged(object sender, PropertyChangedEventArgs e)
    {
      // Only a change of "Count" on the provider reloads the count, and other property names are
      // ignored.
      if (e.PropertyName == "Count")
        LoadCount();
    }

    /// <summary>
    /// Called when [sub collection changed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
    void OnSubCollectionChanged_Handler(object sender, NotifyCollectionChangedEventArgs e)
    {
      if (sender == null)
        return;

      if (e == null)
        return;

      // Count is reloaded first, so the later checks against Count and every listener already see
      // the size after the change. Reloading Count also raises PropertyChanged for "Count".
      LoadCount();

      // With no CollectionChanged listener, the loaded pages are not patched either, and they keep
      // their pre-change contents until they are fetched again.
      if (_collectionChanged == null)
        return;

      if (e.Action == NotifyCollectionChangedAction.Reset)
      {
        _collectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        return;
      }

      DataWrapper<T> newData = null;
      List<DataWrapper<T>> wrappedData = null;

      // Every action other than Add reads the old items and old starting index, so Remove and
      // anything else are treated alike from here on.
      IList newItems = e.Action == NotifyCollectionChangedAction.Add ? e.NewItems : e.OldItems;
      int newStartingIndex = e.Action == NotifyCollectionChangedAction.Add ? e.NewStartingIndex : e.OldStartingIndex;

      if (newItems.Count == 1)
      {
        if (e.Action == NotifyCollectionChangedAction.Remove)
        {
          // The wrapper is read before RemoveMoveChangeCollection shifts the page below, so the
          // event carries the item that was removed. If the page is not loaded, the wrapper is
          // built from the removed item instead.
          if (_pages.ContainsKey(newStartingIndex / PageSize))
          {
            newData = this[newStartingIndex];
          }
          else
          {
            newData = new DataWrapper<T>(newStartingIndex, (T)e.OldItems[0]);
          }
        }
        else if (e.Action == NotifyCollectionChangedAction.Add)
        {
          newData = new DataWrapper<T>(e.NewStartingIndex, (T)e.NewItems[0]);
        }
      }
      else if (e.Action == NotifyCollectionChangedAction.Remove)
      {
        wrappedData = new List<DataWrapper<T>>(newItems.Count);

        for (int i = 0; i < newItems.Count; i++)
        {
          var idProvider = sender as IItemsProviderManyElements;
          int itemIndex = idProvider != null ? idProvider.Indexes[i] : newStartingIndex + i;

          // Each wrapper is read before any page is changed, for the same reason as the
          // single-item case.
          newData = this[itemIndex];
          wrappedData.Add(newData);
        }
      }
      else if (e.Action == NotifyCollectionChangedAction.Add)
      {
        wrappedData = new List<DataWrapper<T>>(newItems.Count);

        for (int i = 0; i < newItems.Count; i++)
        {
          var idProvider = sender as IItemsProviderManyElements;
          int itemIndex = idProvider != null ? idProvider.Indexes[i] : e.NewStartingIndex + i;

          newData = new DataWrapper<T>(itemIndex, (T)e.NewItems[i]);
          wrappedData.Add(newData);
        }
      }

      if (e.Action == NotifyCollectionChangedAction.Remove)
      {
        if (newItems.Count == 1)
        {
          RemoveMoveChangeCollection(newStartingIndex, newItems.Count);
        }
        else
        {
          var idProvider = sender as IItemsProviderManyElements;

          if (idProvider == null)
          {
            RemoveMoveChangeCollection(newStartingIndex, newItems.Count);
          }
          else
          {
            for (int i = 0; i < newItems.Count; i++)
            {
              // Indexes are applied one at a time in list order, and each removal has already
              // shifted the page for the ones after it.
              RemoveMoveChangeCollection(idProvider.Indexes[i], 1);
            }
          }
        }
      }
      else if (e.Action == NotifyCollectionChangedAction.Add && newStartingIndex < Count - 1)
      {
        // This branch is reached only when the insert position is below Count - 1, with Count
        // already including the new items. An append at the end skips page patching. The next read
        // at that position then finds the page too short and reloads it through
        // RequestPage(pageIndex, pageOffset).
        if (newItems.Count == 1)
        {
          BatchInsertMoveChangeCollection(newStartingIndex, newItems, newItems.Count);
        }
        else
        {
          var idProvider = sender as IItemsProviderManyElements;

          if (idProvider == null)
          {
            BatchInsertMoveChangeCollection(newStartingIndex, newItems, newItems.Count);
          }
          else
          {
            for (int i = 0; i < newItems.Count; i++)
            {
              // Each index gets its own one-item insert. Earlier inserts shift the page before the
              // later ones are applied.
              BatchInsertMoveChangeCollection(idProvider.Indexes[i], new List<object> { newItems[i] }, 1);
            }
          }
        }
      }

      // Any change with several items ends in a single Reset instead of one event per item. A
      // single-item change raises Add or Remove with its wrapper and position.
      if (wrappedData != null)
      {
        _collectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
      }
      else
      {
        _collectionChanged(this, new NotifyCollectionChangedEventArgs(e.Action, (object)newData, newStartingIndex));
      }
    }

    /// <summary>
    /// Removes <paramref name="count"/> items at the given position from the loaded page,
    /// fills the page up from the next page and drops all later pages.
    /// </summary>
    private void RemoveMoveChangeCollection(int index, int count)
    {
      // Example with PageSize 100: index 250 gives page 2 and offset 50.
      int page_start_index = index / PageSize;
      int page_item_index_start = index % PageSize;

      // If the page is not loaded there is nothing to patch, because it will be fetched with
      // current data when it is next read.
      if (!_pages.ContainsKey(page_start_index))
      {
        return;
      }

      for (int i = 0; i < count; i++)
      {
        _pages[page_start_index].Items.RemoveAt(page_item_index_start);
      }

      // move the first elements of the next page to the end of this page
      if (_pages.ContainsKey(page_start_index + 1))
      {
        // Only the first count items of the next page are appended, or fewer if that page is
        // shorter. This has to run before RemovePagesAfter, which drops that page.
        for (int i = 0; i < count; i++)
        {
          if (_pages[page_start_index + 1].Items.Count > i)
          {
            _pages[page_start_index].Items.Add(_pages[page_start_index + 1].Items[i]);
          }
        }
      }

      // All later pages are unloaded because their contents are now shifted. They are fetched
      // again on their next access.
      RemovePagesAfter(page_start_index);

      // update index of all moved items
      for (int j = page_item_index_start; j < _pages[page_start_index].Items.Count; j++)
      {
        // Every item from the removal offset to the end of the page moves down by count, including
        // the ones taken from the next page. Example: removing index 250 turns the appended item
        // with Index 300 into 299.
        _pages[page_start_index].Items[j].Index -= count;
      }
    }

    /// <summary>
    /// Inserts the added items at the given position into the loaded page,
    /// cuts the page back to its size and drops all later pages.
    /// </summary>
    private void BatchInsertMoveChangeCollection(int index, IList addedItems, int count)
    {
      int page_start_index = index / PageSize;
      int page_item_index_start = index % PageSize;

      if (!_pages.ContainsKey(page_start_index))
      {
        return;
      }

      for (int i = 0; i < count; i++)
      {
        // The Index given here is relative to the page. The loop at the end replaces it with the
        // absolute position.
        DataWrapper<T> newData = new DataWrapper<T>(page_item_index_start + i, addedItems[i] as T);
        _pages[page_start_index].Items.Insert(page_item_index_start + i, newData);
      }

      // remove the elements that no longer fit into the page
      while (_pages[page_start_index].Items.Count > PageSize)
      {
        // Items pushed past PageSize are dropped, not carried into the next page, because that
        // page is unloaded just below.
        _pages[page_start_index].Items.RemoveAt(_pages[page_start_index].Items.Count - 1);
      }

      RemovePagesAfter(page_start_index);

      // update index of all moved items
      for (int j = page_item_index_start, itemIndexBase = 0; j < _pages[page_start_index].Items.Count; j++, itemIndexBase++)
      {
        // Positions are renumbered from the insert index. Example: inserting at 250 numbers
        // offsets 50, 51 and 52 as 250, 251 and 252.
        _pages[page_start_index].Items[j].Index = index + itemIndexBase;
      }
    }

    /// <summary>
    /// Gets the <see cref="DataWrapper&lt;T&gt;"/> at the specified index.
    /// If the element is not within the currently loaded set,
    /// the page the element is in is retrieved from the data provider and inserted.
    /// </summary>
    public DataWrapper<T> this[int index]
    {
      get
      {
        int pageIndex = index / PageSize;
        int pageOffset = index % PageSize;

        // request primary page
        RequestPage(pageIndex, pageOffset);
        
        // The neighbour page is prefetched on the side the offset leans towards. With PageSize
        // 100, offset 60 loads the next page, offset 40 loads the previous one, and offset 50
        // loads neither. With Count 250 the next page is requested only from pages 0 and 1.
        if(pageOffset > PageSize / 2 && pageIndex < Count / PageSize)
        {
          // Request next page
          RequestPage(pageIndex + 1);
        }
        if(pageOffset < PageSize / 2 && pageIndex > 0)
        {
          // Request previous page
          RequestPage(pageIndex - 1);
        }

        // Cleanup runs after the requests above, so the pages just touched have fresh TouchTime
        // values and are kept.
        CleanUpPages();

        // An offset past the items the page holds yields null rather than an exception.
        if (pageOffset >= _pages[pageIndex].Items.Count || pageOffset < 0)
                    return null;

        if (_pages[pageIndex].Items != null && _pages[pageIndex].Items.Count > 0)
            return _pages[pageIndex].Items[pageOffset];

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

    #endregion Publics

    #region PageManagement

    /// <summary>
    /// Cleans up any stale pages that have not been
    /// accessed in the period dictated by _pageTimeout.
    /// </summary>
    public void CleanUpPages()
    {
      // Keys are copied first because removing from a Dictionary while enumerating it invalidates
      // the enumerator.
      var keys = _pages.Keys.ToArray();
      foreach (int key in keys)
      {
        // Page 0 is a special case, since WPF ItemsControl access the first item frequently!
        if (key != 0 && (DateTime.Now - _pages[key].TouchTime).TotalMilliseconds > _pageTimeout)
        {
          DataPage<T> page;
          _pages.TryGetValue(key, out page);
          // A stale page is still kept while IsInUse is true. Its data goes back to the provider
          // before the page is dropped, keyed by its absolute start, key * PageSize.
          if (page != null && !page.IsInUse)
          {
                        IList<T> itemsToRelease = page.Items.Cast<DataWrapper<T>>().Select(wrapper => wrapper.Data).ToList();
                        _itemsProvider.UnloadPage(key * PageSize, itemsToRelease);
            _pages.Remove(key);

            Trace.WriteLine("Removed Page: " + key.ToString());
                    }
        }
      }
    }

    /// <summary>
    /// Unloads and removes all pages after the given page
    /// </summary>
    private void RemovePagesAfter(int index)
    {
      if (index < 0)
      {
          throw new ArgumentException();
      }

      // Keys are copied first because pages are removed inside the loop.
      var keys = _pages.Keys.ToArray();
      foreach (int key in keys)
      {
            if (key > index)
            {
                if (_pages.TryGetValue(key, out DataPage<T> page))
                {
                    IList<T> itemsToRelease = page.Items.Cast<DataWrapper<T>>().Select(wrapper => wrapper.Data).ToList();
                    _itemsProvider.UnloadPage(key * PageSize, itemsToRelease);
                    _pages.Remove(key);

                    Trace.WriteLine("Removed Page: " + key.ToString());
                }
            }
        }
    }

    /// <summary>
    /// Unloads the loaded pages and fetches their ranges again
    /// </summary>
    public void RefreshDataSource()
    {
      var keys = _pages.Keys.ToArray();
      foreach (int key in keys)
      {
        if(_pages.TryGetValue(key, out DataPage<T> page))
                {
                    IList<T> pageItems = page.Items.Cast<DataWrapper<T>>().Select(wrapper => wrapper.Data).ToList();
                    this._itemsProvider.UnloadPage(key * this.PageSize, pageItems);

                    int fetchedCount;
                    IList<T> fetchedItems = this._itemsProvider.FetchRange(key * this.PageSize, pageItems.Count, out fetchedCount);
                    PopulatePage(key, fetchedItems);
                }
      }
    }

    /// <summary>
    /// Override this in subclass!! Requests a page from the data provider
    /// </summary>
    /// <param name="pageIndex">Index of the page.</param>
    protected virtual void RequestPage(int pageIndex)
    {
      int pageLength = 0;

      if (!_pages.ContainsKey(pageIndex))
      {
        // Create the page container, we will fetch the actual rows later
        pageLength = Math.Min(this.PageSize, this.Count - pageIndex * this.PageSize);

        DataPage<T> page = new DataPage<T>(pageIndex * this.PageSize, pageLength);
        // The page is registered before LoadPage because PopulatePage looks it up by key and does
        // nothing for a missing page.
        _pages.Add(pageIndex, page);
        Trace.WriteLine("Added page: " + pageIndex.ToString());

        LoadPage(pageIndex, pageLength);
      }

      _pages[pageIndex].TouchTime = DateTime.Now;
        }
    /// <summary>
    /// Override this in subclass!! Requests a page from the data provider
    /// </summary>
    /// <param name="pageIndex">Index of the page.</param>
    protected virtual void RequestPage(int pageIndex, int pageOffset)
    {
            int pageLength = 0;

            if (!this._pages.ContainsKey(pageIndex))
            {
                // Create the page container, we will fetch the actual rows later
                pageLength = Math.Min(this._pageSize, this.Count - pageIndex * this._pageSize);

                DataPage<T> page = new DataPage<T>(pageIndex * this.PageSize, pageLength);
                this._pages.Add(pageIndex, page);
                Trace.WriteLine("Added page: " + pageIndex.ToString());

                LoadPage(pageIndex, pageLength);
            }
            else if (_pages[pageIndex].Items.Count <= pageOffset)
            {
                // reload the page, the new data was added without the collection being reloaded
                int newPageLength = Math.Min(this._pageSize, this.Count - pageIndex * this._pageSize);

                DataPage<T> page = new DataPage<T>(pageIndex * this.PageSize, newPageLength, this._pages[pageIndex].Items);

                this._pages[pageIndex] = page;
                Trace.WriteLine("Updated page: " + pageIndex.ToString());

                LoadPage(pageIndex, newPageLength);
            }

            this._pages[pageIndex].TouchTime = DateTime.Now;
    }

        /// <summary>
        /// Populates the page with the given index with the given data
        /// </summary>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="dataItems">The data items.</param>
        protected virtual void PopulatePage(int pageIndex, IList<T> dataItems)
    {
      Trace.WriteLine(String.Concat("Page populated: ", pageIndex.ToString()));

      DataPage<T> page;
      if (_pages.TryGetValue(pageIndex, out page))
        page.Populate(dataItems);
    }

        #endregion PageManagement

    #region Non-implemented methods

        /// <summary>
        /// erases the whole cache: use it with caution!
        /// </summary>
        protected void EmptyCache()
        {
            // Pages are dropped without UnloadPage, so the provider is not told their items were
            // released.
            this._pages = new Dictionary<int, DataPage<T>>();
        }


        #endregion Non-implemented methods

        #region IItemsProvider wrapper methods
        /// <summary>
        /// Loads the count of the list.
        /// </summary>
        protected virtual void LoadCount()
    {
      Count = FetchCount();
    }
    /// <summary>
    /// Loads the given page.
    /// </summary>
    /// <param name="pageIndex">Index of the page.</param>
    protected virtual void LoadPage(int pageIndex, int pageLength)
    {
      int fetchedCount = 0;

      // Old data is released to the provider only when the page holds at least one non-null item.
      if (_pages[pageIndex].Items.Any(dataWrapper => dataWrapper.Data != null))
      {
        IList<T> itemsToRelease = _pages[pageIndex].Items.Cast<DataWrapper<T>>().Select(wrapper => wrapper.Data).ToList();
        _itemsProvider.UnloadPage(pageIndex * PageSize, itemsToRelease);
      }

      PopulatePage(pageIndex, FetchPage(pageIndex, pageLength, out fetchedCount));
      // The total from the range fetch replaces Count, so each page load also raises
      // PropertyChanged for "Count".
      Count = fetchedCount;
    }

    /// <summary>
    /// Fetches the required portion of the item.
    /// </summary>
    /// <param name="pageIndex">Index of the page.</param>
    /// <param name="pageLength">Length of the page.</param>
    /// <returns>Total number of items</returns>
    protected IList<T> FetchPage(int pageIndex, int pageLength, out int count)
    {
      return ItemsProvider.FetchRange(pageIndex * PageSize, pageLength, out count);
    }

    /// <summary>
    /// Fetches the count from the IItemsProvider.
    /// </summary>
    /// <returns>Total number of items</returns>
    protected int FetchCount()
    {
      return ItemsProvider.Count;
    }

    #endregion IItemsProvider wrapper methods

    #region IList<DataWrapper<T>> Members

    public IEnumerator<DataWrapper<T>> GetEnumerator()
    {
      // Count is read again on every step, and each this[i] may fetch pages and drop stale ones
      // while the enumeration runs.
      for (int i = 0; i < this.Count; i++)
      {
        yield return this[i];
      }
    }

    #endregion

    #region IEnumerable Members

    IEnumerator IEnumerable.GetEnumerator()
    {
      return this.GetEnumerator();
    }

    #endregion

    #region ICollection<DataWrapper<T>> Members

    #region Add

    /// <summary>
    /// Adds at the end new
    /// </summary>
    public void Add(DataWrapper<T> item)
    {
      if (item == null || item.Data == null)
      {
        throw new ArgumentException("item");
      }

      ItemsProvider.AddElement(item.Data);
    }

    int System.Collections.IList.Add(object value)
    {
      if (value is DataWrapper<T>)
      {
        Add((DataWrapper<T>)value);
      }

      // The last position is reported. Values that are not a DataWrapper are not added but still
      // yield this value.
      return this.Count - 1;
    }

    #endregion Add

    #region Contains

    bool System.Collections.IList.Contains(object value)
    {
      if (value is DataWrapper<T>)
      {
        return this.Contains((DataWrapper<T>)value);
      }

      return false;
    }

    public bool Contains(DataWrapper<T> item)
    {
      // Only loaded pages are searched, so an item on an unloaded page is reported as absent.
      foreach (DataPage<T> page in this._pages.Values)
      {
        if (page.Items.Contains(item))
        {
          return true;
        }
      }

      return false;
    }

    #endregion Contains

    #region Clear

    public void Clear()
    {
    }

    #endregion Clear

    #region IndexOf

    int System.Collections.IList.IndexOf(object value)
    {
      if (value is DataWrapper<T>)
      {
        return this.IndexOf((DataWrapper<T>)value);
      }

      return -1;
    }

    public int IndexOf(DataWrapper<T> item)
    {
      foreach (KeyValuePair<int, DataPage<T>> pair in this._pages)
      {
        int itemIndex = pair.Value.Items.IndexOf(item);

        if (itemIndex != -1)
        {
          // The absolute position is the page start plus the offset within the page. Example: page
          // 3, offset 5 gives 305. Only loaded pages are searched.
          return this.PageSize * pair.Key + itemIndex;
        }
      }

      return -1;
    }

    #endregion IndexOf

    #region Insert

    /// <summary>
    /// Insert a new element at the given position. Elements to the right are moved to the right.
    /// </summary>
    /// <param name="index">position to insert the element</param>
    /// <param name="item">element to insert</param>
    public void Insert(int index, DataWrapper<T> item)
    {
      if (index < 0 || index > Count)
      {
        throw new ArgumentException("index");
      }

      if (item == null || item.Data == null)
      {
        throw new ArgumentException("item");
      }

      ItemsProvider.InsertElement(index, item.Data);
     }

    void IList.Insert(int index, object value)
    {
            if (value is DataWrapper<T>)
      {
        this.Insert(index, (DataWrapper<T>)value);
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

      ItemsProvider.InsertManyElements(indexes, items);
    }
    #endregion Insert

    #region RemoveAt

    /// <summary>
    /// Delete element at a specific position
    /// </summary>
    /// <param name="index">Indicates the element's position.</param>
    public void RemoveAt(int index)
    {
      if (index < 0)
      {
        throw new ArgumentException("index");
      }

      // Indexes at or past Count are ignored without an error.
      if (index >= Count)
      {
        return;
      }

      DataWrapper<T> item = this[index];

      if (item != null)
      {
        // The removal goes through the provider. Loaded pages change only when the provider
        // reports it back through CollectionChanged.
        ItemsProvider.RemoveElement(item.Index, item.Data);
      }
    }

    void System.Collections.IList.Remove(object value)
    {
      if (value is DataWrapper<T>)
      {
        this.Remove((DataWrapper<T>)value);
      }
    }

    /// <summary>
    /// Removes the element at the specified position
    /// </summary>
    public bool Remove(DataWrapper<T> item)
    {
            if (item == null || item.Data == null)
            {
                throw new ArgumentException("item");
            }

            // The provider is given the wrapper's stored Index, not a searched position, so that
            // Index must be current.
            ItemsProvider.RemoveElement(item.Index, item.Data);
            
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

      ItemsProvider.RemoveManyElements(indexes, items);
    }

    #endregion RemoveAt

    public void CopyTo(DataWrapper<T>[] array, int arrayIndex)
    {
      throw new NotSupportedException();
    }

    void System.Collections.ICollection.CopyTo(Array array, int index)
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

    #endregion

    #region Count

    public int Count
    {
      get
      {
        // _count is set to 0 before loading, so a read of Count made while the count is loading
        // returns 0 and does not start another load.
        if (_count == -1)
        {
          _count = 0;
          LoadCount();
        }
        return _count;
      }
      protected set
      {
        _count = value;
        FirePropertyChanged("Count");
      }
    }

    #region INotifyPropertyChanged
    // From http://msdn.microsoft.com/de-de/library/ms743695(v=vs.100).aspx
    // You are about to use standard .NET event models or bind to ObservableCollection<T> which have
    // standard .NET event handlers. As always, if a property value changes on a PropertyChanged notification,
    // the binding engine retrieves the new value and will be updated once on the UI thread.
    // Note that the ListBox control does not use collection change notifications such as provided by ObservableCollection<T>
    // to update its contents. The ListBox uses data virtualization. Your design should avoid raising collection change notifications in phases;
    // it should instead produce one notification after all changes have been made. Presenting large amounts of data to the user in this manner is inherently inefficient;
    // if you require this behavior, consider using the DataGrid control instead of ListBox.
    // A slight delay might occur before changes appear in the ListBox.
    // An InvalidOperationException is generated if you make any changes to the collection from a thread other than the UI thread.
    // You can access the underlying collection on the UI thread to enable cross-thread access to this collection by using the BindingOperations.EnableCollectionSynchronization method.

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged
    {
      add
      {
        PropertyChangedEventHandler handler;
        PropertyChangedEventHandler comparand;

        // The swap retries until no other thread has replaced the delegate between the read and
        // the CompareExchange. This lets handlers be added and removed without a lock.
        do
        {
          handler = _propertyChanged;
          comparand = (PropertyChangedEventHandler)Delegate.Combine(handler, value);
        }
        while (Interlocked.CompareExchange(ref _propertyChanged, comparand, handler) != handler);
      }
      remove
      {
        PropertyChangedEventHandler handler;
        PropertyChangedEventHandler comparand;

        do
        {
          handler = _propertyChanged;
          comparand = (PropertyChangedEventHandler)Delegate.Remove(handler, value);
        }
        while (Interlocked.CompareExchange(ref _propertyChanged, comparand, handler) != handler);
      }
    }

    /// <summary>
    /// Raises the <see cref="E:PropertyChanged"/> event.
    /// </summary>
    /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
    protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
    {
      // Make a temporary copy of the event to avoid possibility of
      // a race condition if the last subscriber unsubscribes
      // immediately after the null check and before the event is raised.
      PropertyChangedEventHandler handler = _propertyChanged;

      if (handler != null)
      {
        // Invoke the event handler
        handler(this, e);
      }

      return;
    }

    /// <summary>
    /// Fires the PropertyChagned event.
    /// </summary>
    /// <param name="propertyName">Name of the property.</param>
    protected void FirePropertyChanged(string propertyName)
    {
      OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
    }
    #endregion
    #endregion

    #region Public Event Handler
    private NotifyCollectionChangedEventHandler _collectionChanged;

    public event NotifyCollectionChangedEventHandler CollectionChanged
    {
        add
        {
            NotifyCollectionChangedEventHandler handler;
            NotifyCollectionChangedEventHandler comparand;

            do
            {
                handler = _collectionChanged;
                comparand = (NotifyCollectionChangedEventHandler)Delegate.Combine(handler, value);
            }
            while (Interlocked.CompareExchange(ref _collectionChanged, comparand, handler) != handler);
        }
        remove
        {
            NotifyCollectionChangedEventHandler handler;
            NotifyCollectionChangedEventHandler comparand;

            do
            {
                handler = _collectionChanged;
                comparand = (NotifyCollectionChangedEventHandler)Delegate.Remove(handler, value);
            }
            while (Interlocked.CompareExchange(ref _collectionChanged, comparand, handler) != handler);
        }
    }
    #endregion Public Event Handler

    /// <summary>
    /// Executes the given function on all inuse members
    /// </summary>
    /// <param name="fApply"></param>
    public void ApplyToInUseMembers(Func<T, bool> fApply)
    {
      foreach (var page in _pages.Values)
      {
        // Only loaded pages marked IsInUse are visited, and the return value of fApply is not
        // used.
        if (page.IsInUse)
        {
          // execute on this page item
          foreach (var member in page.Items)
          {
            fApply(member.Data);
          }
        }
      }
    }

    /// <summary>
    /// Executes the given function on all items
    /// </summary>
    /// <param name="fApply"></param>
    public void ApplyToAllMembers(Func<T, bool> fApply)
    {
      // Only items on loaded pages are visited.
      foreach (var page in _pages.Values)
      {
          // execute on this page item
          foreach (var member in page.Items)
          {
            fApply(member.Data);
          }
      }
    }
  }
}
