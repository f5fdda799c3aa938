/*
 * Builds the row layout for a multi-tag viewer and hands it out in size-limited pages. The public
 * GenerateMTVRows resolves the data-source tag and walks each column path through the tag tree
 * with GetTagPropertiesFromPath to gather properties per column. It then transposes those
 * properties into rows whose cells hold "name;index" strings. The built row list is cached under a
 * hash of the data source and column paths. A lastIndex of 0 rebuilds it, and later calls page
 * through the cached list. Page size is capped from the protobuf-serialized size of the whole
 * list.
 */
using GrpcService;
using Kernel.DataBaseHelper;
using Kernel.Logic;
using Kernel.Tag;
using ProtoBuf;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.IO;

namespace GrpcService.HelpersGrpc
{
    /// <summary>
    /// Wraps one requested column path for row generation.
    /// </summary>
    public class MultiTagViewerItem
    {
        private string m_path;

        public string Path
        {
            get { return m_path; }
            set { m_path = value; }
        }

        private EnumLogicalExprItemReferenceType m_Type;

        private EnumLogicalExprItemReferenceType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }
    }

    public class MultiTagViewerHelper
    {
        /// <summary>
        /// Built row lists keyed by GetHashKey, shared across callers and guarded by locking this
        /// dictionary itself.
        /// </summary>
        private static Dictionary<int, List<MultiTagViewerRowConfig>> m_viewerConfigHashMap = new Dictionary<int, List<MultiTagViewerRowConfig>>();

        /// <summary>
        /// lastIndex is the row where this page starts, and 0 starts a new pass. The returned
        /// LastIndex is the value to pass on the next call.
        /// </summary>
        public static MultiTagViewerConfig GenerateMTVRows(string dataSource, string[] columnPaths, int lastIndex)
        {
            int hashKey = GetHashKey(dataSource, columnPaths);

            List<MultiTagViewerItem> items = new List<MultiTagViewerItem>();

            foreach (string columnPath in columnPaths)
            {
                items.Add(new MultiTagViewerItem() { Path = columnPath });
            }

            List<MultiTagViewerRowConfig> rowsConfig = null;

            lock (m_viewerConfigHashMap)
            {
                try
                {
                    if (lastIndex == 0)
                    {
                        // The rebuild runs inside the lock, so concurrent callers wait for the
                        // whole tag walk.
                        rowsConfig = GenerateMTVRows(dataSource, items);

                        if (m_viewerConfigHashMap.ContainsKey(hashKey))
                        {
                            // A new pass always replaces the cached list with the freshly built
                            // one that this call pages over.
                            m_viewerConfigHashMap[hashKey] = rowsConfig;
                        }
                        else
                        {
                            m_viewerConfigHashMap.Add(hashKey, rowsConfig);
                        }
                    }
                    else
                    {
                        // On a later page the cached list is reused. If no entry exists for the
                        // key, the rows are built and cached as on a first call.
                        if (m_viewerConfigHashMap.ContainsKey(hashKey))
                        {
                            rowsConfig = m_viewerConfigHashMap[hashKey];
                        }
                        else
                        {
                            rowsConfig = GenerateMTVRows(dataSource, items);
                            m_viewerConfigHashMap.Add(hashKey, rowsConfig);
                        }
                    }
                }
                catch (Exception)
                {
                    // On any exception the previously cached list for this key is served. If
                    // nothing is cached, rowsConfig stays null and the method returns null.
                    if (m_viewerConfigHashMap.ContainsKey(hashKey))
                    {
                        rowsConfig = m_viewerConfigHashMap[hashKey];
                    }
                }
            }

            if (rowsConfig == null)
            {
                return null;
            }

            // The whole cached list is serialized here, not just the requested page.
            long byteSize = GetByteSize(rowsConfig);
            int maxRows = rowsConfig.Count;

            // For example, 1000 rows taking 3,000,000 bytes give maxRows = round(1000 * 1.5e6 /
            // 3e6) = 500. That keeps a page near 1.5 MB when rows are of similar size.
            if (byteSize > 1500000L)
            {
                maxRows = (int)Math.Round(rowsConfig.Count * 1.5e+06 / byteSize);
            }

            // For example, with Count 1200, lastIndex 1000 and maxRows 500, differenceSinceLast is
            // 200 and rowCount is 200.
            int differenceSinceLast = rowsConfig.Count - lastIndex;
            int rowCount = differenceSinceLast > maxRows ? maxRows : differenceSinceLast;

            // A negative difference is rejected here before it is used. A lastIndex equal to Count
            // passes and yields a config with zero rows.
            if (rowsConfig.Count < lastIndex)
            {
                return null;
            }

            // The config carries the total row count and this page's size. RowsConfig is filled
            // from slot 0.
            MultiTagViewerConfig config = new MultiTagViewerConfig(rowsConfig.Count, rowCount);

            int returnIndex = 0;

            for (int rowIndex = lastIndex; rowIndex < rowCount + lastIndex; rowIndex++)
            {
                config.RowsConfig[returnIndex] = rowsConfig[rowIndex];
                returnIndex++;
            }

            // Continuing the example, 1000 + 200 = 1200, which equals Count.
            config.LastIndex = lastIndex + returnIndex;

            return config;
        }

        /// <summary>
        /// Keeps, in their original order, only the column paths for which "dataSource.column"
        /// resolves to a runtime tag.
        /// </summary>
        public static List<string> GetMTVColumnsFields(string dataSource, string[] columnsPaths)
        {
            List<string> fields = new List<string>();

            for (int i = 0; i < columnsPaths.Length; i++)
            {
                string strColumn = dataSource + "." + columnsPaths[i];

                Kernel.Tag.ITypeString columnTag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(strColumn);

                if (columnTag != null)
                {
                    fields.Add(columnsPaths[i]);
                }
            }

            return fields;
        }

        /// <summary>
        /// This combines the string hashes in order, so column order changes the key. Overflow wraps
        /// in the default unchecked context. String hashes are randomized per process in .NET, so
        /// keys are only meaningful inside this process.
        /// </summary>
        private static int GetHashKey(string dataSource, string[] columnsPaths)
        {                      
            int hashKey = dataSource.GetHashCode();

            foreach (string element in columnsPaths)
            {
                hashKey = hashKey * 31 + element.GetHashCode();
            }

            return hashKey;
        }

        /// <summary>
        /// Returns the protobuf-net serialized length of config in bytes by serializing it fully
        /// into a memory stream.
        /// </summary>
        public static long GetByteSize(object config)
        {
            long length = 0;

            using (MemoryStream stream = new MemoryStream())
            {
                Serializer.Serialize(stream, config);
                length = stream.Length;
                stream.Close();
                stream.Dispose();
            }

            return length;
        }

        /// <summary>
        /// Resolves the data-source tag by name once and reuses it for every column.
        /// </summary>
        private static List<MultiTagViewerRowConfig> GenerateMTVRows(string path, List<MultiTagViewerItem> items)
        {
            Kernel.Tag.ITypeString tag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(path);
            return GenerateMTVRows(path, items, tag);
        }

        /// <summary>
        /// Collects one property list per column, in item order, then builds one row per property
        /// index across those lists.
        /// </summary>
        private static List<MultiTagViewerRowConfig> GenerateMTVRows(string path, List<MultiTagViewerItem> items, Kernel.Tag.ITypeString tag)
        {
            List<MultiTagViewerRowConfig> retVal = new List<MultiTagViewerRowConfig>();
            List<List<ITagProperty>> columnTagProperties = new List<List<ITagProperty>>();

            foreach (MultiTagViewerItem i in items)
            {
                List<ITagProperty> propertiesList = GetTagPropertiesFromPath(path, i.Path, tag);

                // Both branches add exactly one list for each item.
                if (propertiesList.Count > 0)
                {
                    columnTagProperties.Add(new List<ITagProperty>(propertiesList));
                }
                else
                {
                    columnTagProperties.Add(new List<ITagProperty>());
                }
            }

            if (columnTagProperties.Count > 0)
            {
                // The row count comes from the first column that produced properties. A shorter
                // column leaves its cells empty for the remaining rows.
                int rowCount = 0;

                foreach (List<ITagProperty> columnProperties in columnTagProperties)
                {
                    if (columnProperties.Count > 0)
                    {
                        rowCount = columnProperties.Count;
                        break;
                    }
                }

                for (int rowIndex = 0; rowIndex < rowCount; ++rowIndex)
                {
                    // Slots are sized by items.Count, and colIndex matches the item index, since
                    // a column with no properties keeps an empty list.
                    retVal.Add(new MultiTagViewerRowConfig(rowIndex, items.Count));

                    for (int colIndex = 0; colIndex < columnTagProperties.Count; ++colIndex)
                    {

                        List<ITagProperty> pList = columnTagProperties[colIndex];

                        // Because rowCount comes from the first non-empty column, any properties a
                        // later column has beyond that count are never placed in a row.
                        if (rowIndex >= pList.Count)
                        {
                            continue;
                        }

                        // The cell holds the last path segment of the tag's name, with backslashes
                        // normalized to slashes, followed by ";" and the property index. For
                        // example, "Area\Pump1" at index 3 becomes "Pump1;3".
                        string tagRuntimePath = (string)((Kernel.Tag.ITag)pList[rowIndex].Tag).Name.Value;

                        tagRuntimePath = tagRuntimePath.Replace("\\", '/'.ToString());

                        if (tagRuntimePath.Contains('/'))
                        {
                            tagRuntimePath = tagRuntimePath.Split('/')[tagRuntimePath.Split('/').Length - 1];
                        }

                        retVal[rowIndex].ColumnsTagPath[colIndex] = tagRuntimePath + ";" + pList[rowIndex].Index;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Walks columnPath down from tag recursively and returns the properties found, in order.
        /// It returns null when tag is null or columnPath is empty.
        /// </summary>
        private static List<ITagProperty> GetTagPropertiesFromPath(string path, string columnPath, ITypeString tag)
        {
            List<ITagProperty> columnPropertyIndices = new List<ITagProperty>();

            if (tag == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(columnPath))
            {
                return null;
            }

            // For a non-vector tag, the text before the first dot names the child and the rest is
            // passed down. For example, "Motor.Speed" gives functionName "Motor" and
            // subsequentPath "Speed". A vector keeps the whole column path, so each element
            // resolves it again.
            int indexOfDot = columnPath.IndexOf('.');

            string functionName = "";

            string subsequentPath = "";

            if (indexOfDot < 0)
            {
                if (tag is Kernel.Tag.AbstractVector)
                {
                    subsequentPath = columnPath;
                }
                else
                {
                    functionName = columnPath;
                    subsequentPath = string.Empty;
                }
            }
            else
            {
                functionName = columnPath.Substring(0, indexOfDot);

                if (tag is Kernel.Tag.AbstractVector)
                {
                    subsequentPath = columnPath;
                }
                else
                {
                    subsequentPath = columnPath.Substring(indexOfDot + 1);

                    // path grows by one segment per descent, for example "Plant" becomes
                    // "Plant.Motor".
                    path = string.Format("{0}.{1}", path, functionName);
                }
            }

            // ITag is checked first, so it acts as the leaf of the walk. An ITag contributes
            // exactly one property, the one named by functionName.
            if (tag is Kernel.Tag.ITag)
            {
                columnPropertyIndices.Add(((Kernel.Tag.ITag)tag).GetProperty(((Kernel.Tag.ITag)tag).GetPropertyIndex(functionName)));
            }
            else if (tag is TagManager)
            {
                TagManager tagManager = (TagManager)tag;

                // The lookup finds the child named by functionName, and the walk continues with
                // the rest of the path. A null result from the recursion adds nothing.
                ITypeString nextTag = tagManager.Get(functionName) as ITypeString;

                List<ITagProperty> nextProperties = GetTagPropertiesFromPath(path, subsequentPath, nextTag);

                if (nextProperties != null)
                {
                    columnPropertyIndices.AddRange(nextProperties);
                }
            }
            else if (tag is Kernel.Tag.AbstractVector)
            {
                Kernel.Tag.AbstractVector abstractVector = (Kernel.Tag.AbstractVector)tag;

                // Reset makes the enumeration start at the first element. Each element's
                // properties are appended in order, so a vector column yields one row per matching
                // element.
                abstractVector.Reset();

                while (abstractVector.MoveNext())
                {
                    Kernel.Tag.ITypeString nextTag = abstractVector.Current as Kernel.Tag.ITypeString;

                    columnPropertyIndices.AddRange(GetTagPropertiesFromPath(path, subsequentPath, nextTag));
                }
            }

            return columnPropertyIndices;
        }
    }
}
