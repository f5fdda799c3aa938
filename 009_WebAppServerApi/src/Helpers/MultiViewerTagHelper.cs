/*
 * Builds row configurations for a multi-tag viewer from a runtime tag data source and returns them
 * in batches sized to a serialized byte budget. GenerateMTVRows derives a cache key from the data
 * source and its column paths, then, under a lock, builds a row list or reuses the cached one, and
 * copies out the slice that starts at lastIndex. To build rows, each dotted column path is
 * resolved recursively through tags, tag managers and vectors into one list of tag properties per
 * column, and rows are formed by matching indexes across those lists. The cache is a static
 * dictionary shared by every call and guarded by locking on the dictionary itself.
 */
namespace WebAppServerApi.Helpers
{
    using Kernel;
    using Kernel.Logic;
    using Kernel.Tag;
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    public class MultiTagViewerHelper
    {
        /// <summary>
        /// Entries are added or replaced, never removed, so each distinct combination of data
        /// source and column paths keeps its last built list for the life of the process.
        /// </summary>
        private static Dictionary<int, List<ServiceCommonTypes.Tags.MultiTagViewerRowConfig>> _rowsTable
            = new Dictionary<int, List<ServiceCommonTypes.Tags.MultiTagViewerRowConfig>>();

        /// <summary>
        /// Returns rows from lastIndex onward, and the result's LastIndex is the start for the next
        /// call. Returns null when no list can be produced or lastIndex is past the end of the
        /// list.
        /// </summary>
        public static ServiceCommonTypes.Tags.MultiTagViewerConfig GenerateMTVRows(string dataSource, string[] columnPaths, int lastIndex, bool configUseCount, int configStartIndex, int configCount)
        {
            // The key combines the hash codes of the data source and every path in order, so the
            // same paths in a different order map to another cache entry.
            var data_sourceHash = GetDataSourceHashCode(dataSource, columnPaths);

            List<MultiTagViewerItem> columnItems = new List<MultiTagViewerItem>();
            foreach (string path in columnPaths)
                columnItems.Add(new MultiTagViewerItem { Path = path });

            List<ServiceCommonTypes.Tags.MultiTagViewerRowConfig> newList = null;
            lock (_rowsTable)
            {
                try
                {
                    // A nonzero lastIndex means a follow-up batch, so it reads the cached list and
                    // every batch comes from the same row set. Zero starts over: the list is
                    // rebuilt, and the cache is replaced with it.
                    if (lastIndex != 0)
                    {
                        if (_rowsTable.ContainsKey(data_sourceHash))
                        {
                            newList = _rowsTable[data_sourceHash];

                        }
                        else
                        {
                            newList = MultiTagViewerHelper.generateMultiTagViewerRowConfig(dataSource, columnItems, configUseCount, configStartIndex, configCount);
                            _rowsTable.Add(data_sourceHash, newList);
                        }
                    }
                    else
                    {
                        newList = generateMultiTagViewerRowConfig(dataSource, columnItems, configUseCount, configStartIndex, configCount);
                        if (!_rowsTable.ContainsKey(data_sourceHash))
                        {
                            _rowsTable.Add(data_sourceHash, newList);
                        }
                        else
                        {
                            _rowsTable[data_sourceHash] = newList;
                        }
                    }
                }
                catch (Exception)
                {
                    // If building fails, any list cached earlier for this key is reused. With no
                    // cached list, newList stays null and the method returns null.
                    if (_rowsTable.ContainsKey(data_sourceHash))
                    {
                        newList = _rowsTable[data_sourceHash];
                    }
                }
            }

            if (newList == null)
                return null;

            int count;
            // The whole list is serialized once to measure it. Above 1,500,000 bytes, the batch
            // size is scaled in proportion, which assumes rows of similar size: 10,000 rows at
            // 3,000,000 bytes give round(10000 × 1500000 / 3000000) = 5000.
            long byteSize = GetByteSize(newList);
            if (byteSize > 1500000)
            {
                count = (int)Math.Round(newList.Count * 1500000.00 / byteSize);
            }
            else
            {
                count = newList.Count;
            }

            int rowCount;
            // Takes what remains when it fits, otherwise a full batch. For 12 rows, lastIndex 10
            // and count 5, 2 rows remain, so rowCount is 2.
            if (newList.Count - lastIndex <= count)
            {
                rowCount = newList.Count - lastIndex;

            }
            else
            {
                rowCount = count;

            }

            // A lastIndex past the end would make rowCount negative, so null is returned before
            // the result is built. A lastIndex equal to Count yields an empty batch with LastIndex
            // unchanged.
            if (newList.Count < lastIndex)
                return null;

            var result = new ServiceCommonTypes.Tags.MultiTagViewerConfig(newList.Count, rowCount);

            int index_rowLastValues = 0;
            // Copies newList[lastIndex .. lastIndex + rowCount) into RowsConfig from position 0.
            // With lastIndex 5000 and rowCount 5000, LastIndex becomes 10000.
            for (int i = lastIndex; i < rowCount + lastIndex; i++)
            {
                result.RowsConfig[index_rowLastValues] = newList[i];
                index_rowLastValues = index_rowLastValues + 1;
            }

            result.LastIndex = lastIndex + index_rowLastValues;
            return result;
        }

        /// <summary>
        /// Generates the multi tag viewer row config.
        /// </summary>
        /// <param name="columnItems">The column items.</param>
        private static List<ServiceCommonTypes.Tags.MultiTagViewerRowConfig> generateMultiTagViewerRowConfig(object dataSource, List<MultiTagViewerItem> columnItems, bool useCount, int startIndex, int count)
        {
            // The cast requires dataSource to be a string tag name, which is resolved to the
            // runtime tag where path resolution begins.
            ITypeString data = TagManager.GetRuntimeTagFromTagName((string)dataSource);
            return generateMultiTagViewerRowConfig(dataSource, columnItems, data, useCount, startIndex, count);
        }

        /// <summary>
        /// Generates the multi tag viewer row config.
        /// </summary>
        /// <param name="columnItems">The column items.</param>
        /// <param name="data">The data.</param>
        private static List<ServiceCommonTypes.Tags.MultiTagViewerRowConfig> generateMultiTagViewerRowConfig(object dataSource, List<MultiTagViewerItem> columnItems, object data, bool useCount, int startIndex, int count)
        {
            var result = new List<ServiceCommonTypes.Tags.MultiTagViewerRowConfig>();
            // Holds one property list per resolved column. columnSlots records each list's
            // original column position, so cells land in the right slot even when earlier columns
            // were skipped.
            List<List<ITagProperty>> tagPropertiesColumns = new List<List<ITagProperty>>();
            List<int> columnSlots = new List<int>();
            for (int slot = 0; slot < columnItems.Count; slot++)
            {
                List<ITagProperty> tagPropertys;
                tagPropertys = tryGetTagProperties(dataSource, columnItems[slot].Path, data);
                // Columns that resolve to no properties are not added; each resolved column keeps
                // the slot of its item.
                if (tagPropertys.Count > 0)
                {
                    tagPropertiesColumns.Add(new List<ITagProperty>(tagPropertys));
                    columnSlots.Add(slot);
                }
            }

            if (tagPropertiesColumns.Count > 0)
            {
                // The first resolved column sets the row count. With useCount the window is
                // [startIndex, min(length, startIndex + count)): 100 properties, startIndex 20 and
                // count 50 give rows 20 to 69.
                int index_start = 0;
                int index_end = tagPropertiesColumns[0].Count;
                if (useCount)
                {
                    index_start = startIndex;
                    index_end = Math.Min(index_end, index_start + count);
                }

                for (int i = index_start; i < index_end; i++)
                {
                    // Each row is labelled with its absolute index and gets a slot for every
                    // column item. Slots of unresolved columns, and of columns shorter than the
                    // first, are left unset because of the continue below.
                    result.Add(new ServiceCommonTypes.Tags.MultiTagViewerRowConfig(i, columnItems.Count));
                    for (int j = 0; j < tagPropertiesColumns.Count; j++)
                    {
                        List<ITagProperty> tagPropertys = tagPropertiesColumns[j];
                        if (i >= tagPropertys.Count)
                            continue;
                        string path = (string)((ITag)tagPropertys[i].Tag).Name.Value;
                        path = path.Replace("\\", '/'.ToString());
                        if (path.Contains('/'))
                        {
                            path = path.Split('/')[path.Split('/').Length - 1];
                        }
                        if (path.IndexOf(" ") >= 0)
                        {
                            path = path.Replace(" ", "");
                        }
                        // i - index_start turns the absolute index into a list position. A cell
                        // holds the tag's last path segment, with backslashes treated as slashes
                        // and spaces removed, then ";" and the property index. For example,
                        // "Area\Pump 1" at index 3 becomes "Pump1;3".
                        result[i - index_start].ColumnsTagPath[columnSlots[j]] = path + ";" + tagPropertys[i].Index.ToString();
                        path = null;
                    }
                }
            }
            return result;
        }

        private static List<ITagProperty> tryGetTagProperties(object dataSource, object path, object data)
        {
            List<ITagProperty> tagProperty = new List<ITagProperty>();
            // Null data or an empty path returns an empty list.
            if (data == null)
                return tagProperty;

            if (string.IsNullOrEmpty((string)path))
                return tagProperty;


            // Splits at the first dot into a head name and the rest. For a vector, the whole path
            // passes unchanged to every element, so vectors add no path segment. For anything
            // else, the head is also appended to dataSource before the rest is passed down.
            int separatorPosition = ((string)path).IndexOf('.');
            string tag_name = "";
            string next_path = "";
            if (separatorPosition < 0)
            {
                if (data is AbstractVector)
                {
                    next_path = (string)path;
                }
                else
                {
                    tag_name = (string)path;
                    next_path = string.Empty;
                }


            }
            else
            {
                tag_name = ((string)path).Substring(0, separatorPosition);
                if (data is AbstractVector)
                {
                    next_path = (string)path;
                }
                else
                {
                    next_path = ((string)path).Substring(separatorPosition + 1);
                    dataSource = string.Format("{0}.{1}", dataSource, tag_name);
                }
            }

            // A tag yields exactly one property, looked up by the head name. A manager resolves
            // the head to a child and recurses with the rest, and a child that is not an
            // ITypeString becomes null and yields nothing. A vector concatenates the results of
            // its elements in order, which is how one column gets many rows. Any other data yields
            // an empty list. For example, "Motors.Speed" on a manager finds Motors; if Motors is a
            // vector, each element resolves "Speed" to one property.
            if (data is ITag)
            {
                tagProperty.Add(((ITag)data).GetProperty(((ITag)data).GetPropertyIndex(tag_name)));
            }
            else if (data is TagManager)
            {
                TagManager owner = (TagManager)data;
                ITypeString childTag = owner.Get(tag_name) as ITypeString;
                tagProperty.AddRange(tryGetTagProperties(dataSource, next_path, childTag));
            }
            else if (data is AbstractVector)
            {
                (data as AbstractVector).Reset();
                while ((data as AbstractVector).MoveNext())
                {
                    ITypeString itemTag = (data as AbstractVector).Current as ITypeString;
                    tagProperty.AddRange(tryGetTagProperties(dataSource, next_path, itemTag));
                }
            }

            tag_name = null;
            next_path = null;
            return tagProperty;
        }

        /// <summary>
        /// Combines hashes as code × 31 + next, starting from the data source. unchecked lets
        /// overflow wrap silently instead of throwing.
        /// </summary>
        private static int GetDataSourceHashCode(object dataSource, object columnPaths)
        {
            unchecked
            {
                var itemsCode = dataSource.GetHashCode();
                var items = (string[])columnPaths;
                for (int i = 0; i < items.Length; i++)
                {
                    var item = items[i];
                    itemsCode = itemsCode * 31 + item.GetHashCode();
                }

                return itemsCode;
            }
        }

        /// <summary>
        /// Serializes with protobuf-net into memory and returns the byte length, so the argument
        /// must be a type protobuf-net can serialize.
        /// </summary>
        public static long GetByteSize(object config)
        {
            MemoryStream ms = new MemoryStream();
            ProtoBuf.Serializer.Serialize(ms, config);
            long length = ms.Length;
            ms.Close();
            ms.Dispose();
            ms = null;
            return length;

        }
    }


    /// <summary>
    /// Holds the dotted path of one viewer column, which tryGetTagProperties resolves against the
    /// runtime data.
    /// </summary>
    public class MultiTagViewerItem
    {
        private string path;
        public string Path { get => path; set => path = value; }

        private EnumLogicalExprItemReferenceType referenceType;
        private EnumLogicalExprItemReferenceType ReferenceType { get => referenceType; set => referenceType = value; }

    }
}
