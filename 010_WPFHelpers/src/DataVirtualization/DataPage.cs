using System;
using System.Collections.Generic;
using System.Linq;

namespace WPFHelpers.DataVirtualization
{
    /// <summary>
    /// A page of a VirtualizingCollection: pageLength wrappers numbered from firstIndex, filled by Populate, and the
    /// time it was last asked for (pages not touched for a while are dropped unless in use).
    /// </summary>
    public class DataPage<T> where T : class
    {
        public DataPage(int firstIndex, int pageLength)
            : this(firstIndex, pageLength, new List<DataWrapper<T>>())
        {
        }

        /// <summary>A page that keeps the wrappers it already had and adds empty ones up to pageLength.</summary>
        public DataPage(int firstIndex, int pageLength, IList<DataWrapper<T>> items)
        {
            Items = new List<DataWrapper<T>>(items);
            for (int i = Items.Count; i < pageLength; i++)
                Items.Add(new DataWrapper<T>(firstIndex + i));
            TouchTime = DateTime.Now;
        }

        public IList<DataWrapper<T>> Items { get; private set; }

        public DateTime TouchTime { get; set; }

        public bool IsInUse => Items.Any(wrapper => wrapper.IsInUse);

        public void Populate(IList<T> newItems)
        {
            if (newItems == null)
                return;
            for (int i = 0; i < newItems.Count && i < Items.Count; i++)
                Items[i].Data = newItems[i];
        }
    }
}
