/*
 * Defines plain holders that describe a watched tag by name, row type, type text and index, plus a
 * subclass adding four tag-property slots that callers fill in after construction.
 */
using Kernel.Tag;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;

namespace Kernel.Helpers
{
    public class DataWatcherItem
    {
        public string TagName { get; set; }
        public RowStructType RowType { get; set; }
        public string Type { get; set; }
        public string Index { get; set; }

        /// <summary>
        /// Chains to the four-argument constructor, so Index becomes an empty string rather than
        /// null.
        /// </summary>
        public DataWatcherItem(String tagName, RowStructType rowType, String type) : this(tagName, rowType, type, "")
        {
        }

        public DataWatcherItem(String tagName, RowStructType rowType, String type, String index)
        {
            TagName = tagName;
            RowType = rowType;
            Type = type;
            Index = index;
        }
    }

    public class DataWatcherItemRT : DataWatcherItem
    {
        public ITagProperty TagValue { get; set; }
        public ITagProperty TagQuality { get; set; }
        public ITagProperty TagTimestamp { get; set; }
        public ITagProperty TagSize1 { get; set; }

        /// <summary>
        /// Sets only the inherited fields, so all four ITagProperty properties start null.
        /// </summary>
        public DataWatcherItemRT(String tagName, RowStructType rowType, String type, String index) : base(tagName, rowType, type, index)
        {
        }
    }
}
