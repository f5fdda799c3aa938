using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace WPFHelpers.DataVirtualization
{
    /// <summary>
    /// The source a VirtualizingCollection reads its pages from and hands its edits to. It reports a changed Count
    /// through PropertyChanged and added or removed items through CollectionChanged.
    /// </summary>
    public interface IItemsProvider<T> : INotifyPropertyChanged, INotifyCollectionChanged
    {
        int Count { get; }

        /// <summary>Reads count items from startIndex; overallCount is the source's current total.</summary>
        IList<T> FetchRange(int startIndex, int count, out int overallCount);

        /// <summary>Takes back the items of a page the collection drops from its cache.</summary>
        void UnloadPage(int startIndex, IList<T> page);

        void AddElement(T newElement);
        void InsertElement(int index, T addedElement);
        void InsertManyElements(List<int> indexes, List<T> items);
        void RemoveElement(int index, T removedElement);
        void RemoveManyElements(List<int> indexes, List<T> items);
    }
}
