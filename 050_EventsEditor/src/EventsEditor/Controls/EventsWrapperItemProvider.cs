/*
 * Exposes a count-based, data-virtualized item source whose real storage lives behind
 * caller-supplied delegates. Page fetches and unloads go straight to those delegates. Add, remove
 * and insert call their delegate first, then adjust the locally tracked count, then raise
 * CollectionChanged, so event listeners already see the new count. Any delegate may be null, in
 * which case that step is skipped but the count and event still change.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using WPFHelpers.DataVirtualization;

namespace EventsEditor.Controls;

public class EventsWrapperItemProvider : 
  IItemsProvider<EventsWrapper>,
  INotifyPropertyChanged,
  INotifyCollectionChanged
{
  /// <summary>
  /// Item total reported by Count and overallCount. It starts at the constructor value and is
  /// changed only by AddElement, RemoveElement and InsertElement, never by what the fetch delegate
  /// returns.
  /// </summary>
  private int CountItems;
  private FetchRangeDelegate FetchRangeHandler;
  private UnloadPageDelegate UnloadPageHandler;
  private AddChangedEventDelegate AddChangedEvent;
  private InsertChangedEventDelegate InsertChangedEvent;
  private RemoveChangedEventDelegate RemoveChangedEvent;

  public int Count => this.CountItems;
  public event PropertyChangedEventHandler PropertyChanged;

  private void OnPropertyChanged(string info)
  {
    if (this.PropertyChanged == null)
      return;
    this.PropertyChanged(this, new PropertyChangedEventArgs(info));
  }

  public event NotifyCollectionChangedEventHandler CollectionChanged;

  public EventsWrapperItemProvider(int count, FetchRangeDelegate fetchHandler, UnloadPageDelegate unloadHandler, AddChangedEventDelegate addChangedEventHandler, InsertChangedEventDelegate insertChangedEventDelegate, RemoveChangedEventDelegate removeChangedEventHandler)
  {
    this.FetchRangeHandler = fetchHandler;
    this.InsertChangedEvent = insertChangedEventDelegate;
    this.RemoveChangedEvent = removeChangedEventHandler;
    this.UnloadPageHandler = unloadHandler;
    this.CountItems = count;
    this.AddChangedEvent = addChangedEventHandler;
  }

  /// <summary>
  /// Returns null when no fetch delegate is set. overallCount is the tracked count rather than the
  /// page size, so a page shorter than pageCount does not shrink the reported total.
  /// </summary>
  public IList<EventsWrapper> FetchRange(int startIndex, int pageCount, out int overallCount)
  {
    IList<EventsWrapper> wrapperList = (IList<EventsWrapper>) null;
    if (this.FetchRangeHandler != null)
      wrapperList = this.FetchRangeHandler(startIndex, pageCount);
    overallCount = this.Count;
    return wrapperList;
  }

  public void UnloadPage(int startIndex, IList<EventsWrapper> page)
  {
    if (this.UnloadPageHandler == null)
      return;
    this.UnloadPageHandler(startIndex, page);
  }

  public void AddElement(EventsWrapper newElement)
  {
    if (newElement == null)
      throw new ArgumentException();
    if (this.AddChangedEvent != null)
      this.AddChangedEvent(newElement);
    ++this.CountItems;
    if (this.CollectionChanged != null)
      this.CollectionChanged((object) this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, (object) newElement, this.CountItems - 1));
  }

  public void RemoveElement(int index, EventsWrapper removedElement)
  {
    if (removedElement == null)
      throw new ArgumentException();
    // The index is not checked against Count, so an out-of-range index still reaches the delegate
    // and the event.
    if (index < 0)
      throw new ArgumentException();
    if (this.RemoveChangedEvent != null)
      this.RemoveChangedEvent(index, removedElement);
    --this.CountItems;
    // Clamps the total for a removal reported on an empty provider (0 becomes -1, then 0); the
    // Remove event is still raised.
    if (this.CountItems < 0)
      this.CountItems = 0;
    if (this.CollectionChanged != null)
      this.CollectionChanged((object) this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, (object) removedElement, index));
  }

  public void RemoveManyElements(List<int> indexes, List<EventsWrapper> items)
  {
  }

  public void InsertElement(int index, EventsWrapper addedElement)
  {
    if (index < 0)
      throw new ArgumentException();
    if (addedElement == null)
      throw new ArgumentException();
    if (this.InsertChangedEvent != null)
      this.InsertChangedEvent(index, addedElement);
    ++this.CountItems;
    if (this.CollectionChanged == null)
      return;
    // Unlike AddElement, this reports the caller's index, so the view inserts the element at that
    // position rather than at the end.
    this.CollectionChanged((object) this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, (object) addedElement, index));
  }

  public void InsertManyElements(List<int> indexes, List<EventsWrapper> items)
  {
  }
}
