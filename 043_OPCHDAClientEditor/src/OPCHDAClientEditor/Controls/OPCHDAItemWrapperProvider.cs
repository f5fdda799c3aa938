/*
 * Supplies a data-virtualizing list with pages of OPCHDAItemWrapper items by forwarding fetch and
 * unload requests to caller-supplied delegates, while tracking its own item count. Edits go
 * through AddElement, InsertElement and RemoveElement. Each passes the item to its matching
 * delegate, then adjusts the count, then raises CollectionChanged with the item and its position.
 * The count is set in the constructor and changed only by these edit methods, so FetchRange
 * reports whatever they have left it at. Any delegate may be null, and the step that would call it
 * is then skipped.
 */
namespace OPCHDAClientEditor.Controls;
using WPFHelpers.DataVirtualization;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.Specialized;


public class OPCHDAItemWrapperProvider : IItemsProvider<OPCHDAItemWrapper>, INotifyPropertyChanged, INotifyCollectionChanged
{
   /// <summary>
   /// Item count reported to the virtualizing list; it starts at the constructor value and moves by
   /// one on each add, insert or remove.
   /// </summary>
   private int count;
   private FetchRangeDelegate FetchHandler;

   private UnloadPageDelegate UnloadHandler;

   private AddChangedHDAItemDelegate AddChangedHDAItemHandler;
   private InsertChangedHDAItemDelegate InsertChangedHDAItemDelegate;

   private RemoveChangedHDAItemDelegate RemoveChangedHDAItemHandler;

   /// <summary>
   /// Stores the initial count and the five delegates without checking them for null; each later
   /// use checks its own delegate instead.
   /// </summary>
   public OPCHDAItemWrapperProvider(int count, FetchRangeDelegate fetchHandler, UnloadPageDelegate unloadHandler, AddChangedHDAItemDelegate addChangedHDAItemHandler, InsertChangedHDAItemDelegate insertChangedHDAItemDelegate, RemoveChangedHDAItemDelegate removeChangedHDAItemHandler)
   {
      this.count = count;
      this.FetchHandler = fetchHandler;
      this.UnloadHandler = unloadHandler;
      this.AddChangedHDAItemHandler = addChangedHDAItemHandler;
      this.InsertChangedHDAItemDelegate = insertChangedHDAItemDelegate;
      this.RemoveChangedHDAItemHandler = removeChangedHDAItemHandler;

   }

   #region IItemsProvider<T> Members
   /// <summary>
   /// Gets the number of items.
   /// </summary>
   public int Count
   {
      get { return this.count; }
   }

   /// <summary>
   /// Fetches the range of items.
   /// </summary>
   /// <param name="startIndex">The start index.</param>
   /// <param name="pageCount">The number of items to fetch.</param>
   /// <param name="overallCount">The overall count that is currently in sync with the items source.</param>
   public IList<OPCHDAItemWrapper> FetchRange(int startIndex, int pageCount, out int overallCount)
   {
      // Stays null when no fetch delegate was supplied, so callers must handle a null page.
      IList<OPCHDAItemWrapper> result = null;
      if (this.FetchHandler != null)
         result = this.FetchHandler(startIndex, pageCount);

      // overallCount is the provider's own count, not the size of the fetched page; for example, a
      // page of 10 items out of 250 reports 250.
      overallCount = this.Count;
      return result;
   }

   /// <summary>
   /// Releases the page, that contains the items with the specified start index.
   /// </summary>
   /// <param name="startIndex">The start index.</param>
   /// <param name="page">The page.</param>
   public void UnloadPage(int startIndex, IList<OPCHDAItemWrapper> page)
   {
      // Without an unload delegate, releasing a page does nothing here.
      if (this.UnloadHandler != null)
         UnloadHandler(startIndex, page);
   }
   #endregion

   public void AddElement(OPCHDAItemWrapper newElement)
   {
      if (newElement == null)
         throw new ArgumentException();

      if (AddChangedHDAItemHandler != null)
      {
         AddChangedHDAItemHandler(newElement);
      }
      // The count rises after the delegate call, so the Add event reports the new last position:
      // with 5 items, the added item is reported at index 5.
      this.count++;
      if (this.CollectionChanged != null)
         this.CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, newElement, this.count - 1));
   }

   public void RemoveElement(int index, OPCHDAItemWrapper removedElement)
   {
      if (removedElement == null)
         throw new ArgumentException();
      // Only a negative index is rejected; the index is not checked against the current count.
      if (index < 0)
         throw new ArgumentException();

      if (RemoveChangedHDAItemHandler != null)
      {
         RemoveChangedHDAItemHandler(index, removedElement);
      }

      count--;

      // The clamp keeps Count non-negative when removals outnumber the known items; removing from
      // a count of 0 leaves 0.
      if (count < 0)
         count = 0;

      // The event uses the caller-supplied index, so that index must match where the item actually
      // was.
      if (CollectionChanged != null)
         CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, removedElement, index));
   }

   public void RemoveManyElements(List<int> indexes, List<OPCHDAItemWrapper> items)
   {
   }

   public void InsertElement(int index, OPCHDAItemWrapper addedElement)
   {
      // A negative index or a null item falls through to the ArgumentException at the end.
      if (index >= 0)
      {
         if (addedElement != null)
         {
            if (InsertChangedHDAItemDelegate != null)
            {
               InsertChangedHDAItemDelegate(index, addedElement);
            }

            this.count++;
            // The Add event carries the requested index, whereas AddElement always reports the end
            // of the list.
            if (this.CollectionChanged != null)
               this.CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, addedElement, index));
            return;
         }
      }
      throw new ArgumentException();
   }

   public void InsertManyElements(List<int> indexes, List<OPCHDAItemWrapper> items)
   {
   }

   #region INotifyPropertyChanged Members
   public event PropertyChangedEventHandler PropertyChanged;
   private void OnPropertyChanged(string propertyName)
   {
      if (this.PropertyChanged != null)
         this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
   }
   #endregion

   #region INotifyCollectionChanged Members
   /// <summary>
   /// Raised by the three single-item edit methods after count has already changed.
   /// </summary>
   public event NotifyCollectionChangedEventHandler CollectionChanged;
   #endregion

}
