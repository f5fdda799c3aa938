/*
 * Builds paged row data for a multi-tag viewer from a runtime tag tree. GenerateMTVRows resolves
 * each column path against the data source through the recursive walk in
 * GetFieldsFromDataSourceRecursively. It turns the matched tag properties into rows of
 * "name;index" cells. It caches the row list per data source and column list in a shared static
 * dictionary, under a lock. A call with lastIndex 0 rebuilds the entry, and later calls pass the
 * returned LastIndex to read the next slice from the cached list, each slice scaled so its
 * serialized size stays near 1.5 MB.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ProtoBuf;
using ServiceCommonTypes.Tags;
using SVFunctionLibrary;

namespace GrpcService.HelpersGrpc
{
    public class MultiTagViewerHelper
    {
        //This dictionary caches the rows of each data source for the requests that continue from a lastIndex
        private static Dictionary<int, List<MultiTagViewerRowConfig>> rowsDictionary = new Dictionary<int, List<MultiTagViewerRowConfig>>();

        /// <summary>
        /// Populate the rows config with its content
        /// </summary>
        /// <param name="dataSource">Raw scada path for the mtv</param>
        /// <param name="columnPaths">Paths for the mtv columns</param>
        /// <param name="lastIndex">The last row to be returned</param>
        /// <returns></returns>
        public static MultiTagViewerConfig GenerateMTVRows(string dataSource, string[] columnPaths, int lastIndex)
        {
            // Stays null when neither a rebuild nor the cache yields a list, and the method then
            // returns null.
            List<MultiTagViewerRowConfig> rowsConfig = null;
            // The key combines the string hash codes in order, so different column orders use
            // separate cache entries.
            int ds_hash_code = GenerateMultiTagViewerDataSourceHashCode(dataSource, columnPaths);

            // Wraps each requested path so the row builder gets one item per column in request
            // order; duplicate paths are kept as separate columns.
            List<MultiTagViewerItem> items = new List<MultiTagViewerItem>();
            foreach (string item in columnPaths)
            {
                items.Add(new MultiTagViewerItem { Path = item });  
            }

            // The lock serializes all reads and writes of the shared static cache, and the rebuild
            // also runs under it, so concurrent requests wait for one another.
            lock (rowsDictionary)
            {
                try
                {
                    // A request from index 0 always rebuilds the rows and replaces the cached list.
                    if (lastIndex == 0)
                    {
                        rowsConfig = GenerateMTVRowsConfigByColumnsPaths(dataSource, items);

                        if (!rowsDictionary.ContainsKey(ds_hash_code))
                            rowsDictionary.Add(ds_hash_code, rowsConfig);
                        else
                            rowsDictionary[ds_hash_code] = rowsConfig;
                    }
                    else if (rowsDictionary.ContainsKey(ds_hash_code))
                        rowsConfig = rowsDictionary[ds_hash_code];

                    else
                    {
                        // A continuation request with no cached entry builds the list and caches
                        // it, so the requested slice is taken from a fresh list.
                        rowsConfig = GenerateMTVRowsConfigByColumnsPaths(dataSource, items);
                        rowsDictionary.Add(ds_hash_code, rowsConfig);
                    }
                }
                catch(Exception)
                {
                    // If building throws, an earlier cached list for the same key is served
                    // instead; with no entry, rowsConfig stays null and the caller gets null.
                    if (rowsDictionary.ContainsKey(ds_hash_code))
                        rowsConfig = rowsDictionary[ds_hash_code];
                }
            }

            if (rowsConfig == null)
                return null;

            // Limit the returned rows so the serialized payload stays below about 1.5 MB
            long byteSize = GetByteSize(rowsConfig);
            // Example: 1000 rows that serialize to 3,000,000 bytes give maxRows = round(1000 *
            // 1500000 / 3000000) = 500; at or under the limit every row fits.
            int maxRows = rowsConfig.Count;
            if (byteSize > 1500000)
                maxRows = (int)Math.Round(rowsConfig.Count * 1500000.0 / byteSize);
            // Takes the smaller of maxRows and the rows left after lastIndex; with 1200 rows,
            // maxRows 500 and lastIndex 1000, it returns 200.
            int rowsCountToReturn = rowsConfig.Count - lastIndex > maxRows ? maxRows : rowsConfig.Count - lastIndex;

            // A lastIndex beyond the row count yields null, while a lastIndex equal to the count
            // yields an empty page.
            if (rowsConfig.Count < lastIndex)
                return null;

            // Built with the total row count and the page size; RowsConfig is then filled from
            // slot 0.
            MultiTagViewerConfig config = new MultiTagViewerConfig(rowsConfig.Count, rowsCountToReturn);

            int j = 0;
            for (int index = lastIndex; index < lastIndex + rowsCountToReturn; index++)
            {
                config.RowsConfig[j] = rowsConfig[index];
                j++;
            }

            // The client passes this back as lastIndex for the next page; it equals the row count
            // once the last page is sent.
            config.LastIndex = lastIndex + j;
            
            return config;
        }

        /// <summary>
        /// Keeps, in order, the column names whose full path dataSource.column resolves to a
        /// runtime tag; the entries are the bare column names, not the joined paths.
        /// </summary>
        public static List<string> GetMTVColumnsFields(string dataSource, string[] columnsPaths)
        {
            List<string> allPathCompleteForClient = new List<string>();

            foreach (var column in columnsPaths)
            {
                var finalPath = dataSource + "." + column;
                var tag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(finalPath);

                if (tag != null) 
                    allPathCompleteForClient.Add(column);
            }

            return allPathCompleteForClient;
        }

        //Return HashCode based on string values induced in an array
        private static int GenerateMultiTagViewerDataSourceHashCode(object dataSource, object columnsPaths)
        {
            int hash_code;
            string[] paths = (string[])columnsPaths;

            // Seeds with the data source hash and folds in each path as hash*31 + pathHash,
            // wrapping on overflow because of unchecked; a null path throws.
            hash_code = dataSource.GetHashCode();

            foreach (string p in paths)
                hash_code = unchecked(hash_code * 31 + p.GetHashCode());

            return hash_code;
        }

        //Return the size of an object representation as a byte array
        public static long GetByteSize(object config)
        {
            // Serializes the whole object with protobuf-net into memory only to measure its
            // length, so the cost grows with the row count.
            MemoryStream memoryStreamConfig = new MemoryStream();
            Serializer.Serialize(memoryStreamConfig, config);
            long configBytesLength = memoryStreamConfig.Length;
            memoryStreamConfig.Close();
            memoryStreamConfig.Dispose();

            return configBytesLength;
        }

        static List<MultiTagViewerRowConfig> GenerateMTVRowsConfigByColumnsPaths(object dataSource, List<MultiTagViewerItem> columnsPaths)
        {
            List<MultiTagViewerRowConfig> rowsConfigResult = new List<MultiTagViewerRowConfig>();
            // The data source name is resolved to its runtime tag, which becomes the root of the
            // walk; if the lookup gives null, every column resolves to nothing and the row list is
            // empty.
            Kernel.Tag.ITypeString tag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName((string)dataSource);

            return GenerateMTVRowsConfigByColumnsPathsRecursively(dataSource, columnsPaths, tag);
        }

        static List<MultiTagViewerRowConfig> GenerateMTVRowsConfigByColumnsPathsRecursively(object dataSource, List<MultiTagViewerItem> columnsPaths, object dataSourceObj)
        {
            List<MultiTagViewerRowConfig> rowsConfigResult = new List<MultiTagViewerRowConfig>();

            List<List<Kernel.Tag.ITagProperty>> listAllTagProperties = new List<List<Kernel.Tag.ITagProperty>>();
            List<int> columnSlots = new List<int>();
            int columnSlot = 0;

            foreach (MultiTagViewerItem columnsPath in columnsPaths)
            {
                List<Kernel.Tag.ITagProperty> tagProperties = GetFieldsFromDataSourceRecursively(dataSource, columnsPath.Path, dataSourceObj);

                // Columns that resolve to no properties are skipped, and each kept column keeps
                // the slot of its requested path in ColumnsTagPath.
                if (tagProperties.Count > 0)
                {
                    listAllTagProperties.Add(new List<Kernel.Tag.ITagProperty>(tagProperties));
                    columnSlots.Add(columnSlot);
                }
                columnSlot++;
            }

            if (listAllTagProperties.Count > 0)
            {
                // The row count comes from the first kept column, so every other kept column needs
                // at least as many properties; otherwise the indexer below throws and
                // GenerateMTVRows falls back to its cache.
                int maxSystemItems = listAllTagProperties[0].Count;
                for (int itemsCount = 0; itemsCount < maxSystemItems; itemsCount++)
                {
                    // Every row gets a slot for each requested column, so the slots of skipped
                    // columns are not written.
                    rowsConfigResult.Add(new MultiTagViewerRowConfig(itemsCount, columnsPaths.Count));
                    for (int i = 0; i < listAllTagProperties.Count; i++)
                    {
                        List<Kernel.Tag.ITagProperty> tagProperties = listAllTagProperties[i];
                        string path = (string)((Kernel.Tag.ITag)tagProperties[itemsCount].Tag).Name.Value;
                        // Example: a tag named Area\Pump1 becomes Area/Pump1, then Pump1, and with
                        // property index 3 the cell is Pump1;3.
                        path = path.Replace("\\", '/'.ToString());
                        if (path.Contains('/'))
                            path = path.Split('/')[path.Split('/').Length - 1];

                        rowsConfigResult[itemsCount].ColumnsTagPath[columnSlots[i]] = path + ";" + tagProperties[itemsCount].Index.ToString();
                    }
                }
            }

            return rowsConfigResult;
        }

        static List<Kernel.Tag.ITagProperty> GetFieldsFromDataSourceRecursively(object pathParent, object currentSubPath, object dataSource)
        {
            List<Kernel.Tag.ITagProperty> tagProperties = new List<Kernel.Tag.ITagProperty>();

            if (dataSource == null)
                return tagProperties;

            if (string.IsNullOrEmpty((string)currentSubPath))
                return tagProperties;

            // Only the first dot splits the path: for A.B.C the head is A and the rest, B.C, is
            // resolved one level down.
            int indexOfPoint = ((string)currentSubPath).IndexOf('.');

            //if there isnt a point in the current sub path, so it is the property of the tag, otherwise it is the tag
            string tagPropertyChildName = "";
            string _subPath = "";            
            if (indexOfPoint  < 0)
            {
                // A vector consumes no path segment: its elements are walked with the same sub
                // path, so the head is resolved on each element.
                if (dataSource is Kernel.Tag.AbstractVector)
                {
                    _subPath = (string)currentSubPath;
                }
                else
                {
                    tagPropertyChildName = (string)currentSubPath;
                    _subPath = string.Empty;
                }
            }
            else
            {
                tagPropertyChildName = ((string)currentSubPath).Substring(0, indexOfPoint);
                if (dataSource is Kernel.Tag.AbstractVector)
                {
                    _subPath = (string)currentSubPath;
                }
                else
                {
                    _subPath = ((string)currentSubPath).Substring(indexOfPoint + 1);
                    pathParent = string.Format("{0}.{1}", pathParent, tagPropertyChildName);
                }
            }

            // The walk stops at a tag. Only the head name is looked up as a property, and any
            // remaining sub path is not used.
            if (dataSource is Kernel.Tag.ITag) //Stop case : tag passed
            {
                Kernel.Tag.ITag tag = (Kernel.Tag.ITag)dataSource;
                tagProperties.Add(tag.GetProperty(tag.GetPropertyIndex(tagPropertyChildName)));
            }
            else if (dataSource is Kernel.Tag.TagManager) //Case root config : SystemItems is a TagManager
            {
                Kernel.Tag.TagManager tag = (Kernel.Tag.TagManager)dataSource;
                // The child is looked up by the head name and the rest of the path is resolved
                // below it; a child that is not an ITypeString becomes null and contributes
                // nothing.
                Kernel.Tag.ITypeString child = tag.Get(tagPropertyChildName) as Kernel.Tag.ITypeString;
                tagProperties.AddRange(GetFieldsFromDataSourceRecursively(pathParent, _subPath, child));
            }
            else if (dataSource is Kernel.Tag.AbstractVector)
            {
                Kernel.Tag.AbstractVector vector = (Kernel.Tag.AbstractVector)dataSource;
                // Reset comes before MoveNext so enumeration starts at the first element; each
                // element adds its matches in vector order, which sets the row order.
                vector.Reset();
                while (vector.MoveNext()) //Generic foreach to vector types
                {
                    Kernel.Tag.ITypeString child = vector.Current;
                    tagProperties.AddRange(GetFieldsFromDataSourceRecursively(pathParent, _subPath, child));
                }
            }

            // Data sources of any other type add nothing, so an empty list means the path matched
            // no property.
            return tagProperties;
        }
    }
}
