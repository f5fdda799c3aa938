/*
 * Builds paged row layouts for a multi-tag viewer served over gRPC, plus a small bounded queue
 * type. GenerateMTVRows hashes the data source and column paths into a cache key. Under a lock it
 * either rebuilds the row list (when lastIndex is 0) or reuses the list cached under that key.
 * Rebuilding walks the runtime tag tree through ConfigsCurse, GenerateRowsConfigs and the
 * recursive GetColumnProperties, turning each column path into tag properties and each row into
 * cell strings. The list is then measured with protobuf serialization and sliced into a page of
 * about 1.5 MB, and the returned LastIndex is what the caller passes back to get the next page.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Kernel.Tag;
using Kernel.Logic;
using ProtoBuf;
using ServiceCommonTypes.Tags;
using Grpc.Core;



namespace GrpcService.HelpersGrpc
{
    public class MultiTagViewerHelper
    {
        /// <summary>
        /// Shared by every call and also used as the lock object; this class only adds or replaces
        /// entries, so a list stays cached for the life of the process.
        /// </summary>
        private static Dictionary<int, List<MultiTagViewerRowConfig>> MultiTagViewerConfigsDict = new Dictionary<int, List<MultiTagViewerRowConfig>>();


        public static MultiTagViewerConfig GenerateMTVRows(string dataSource, string[] columnPaths, int lastIndex)
        {
            int hashCode = GetDictKey(dataSource, columnPaths);
            List<MultiTagViewerItem> columnItems = new List<MultiTagViewerItem>();
            List<MultiTagViewerRowConfig> cursedMTVRows = null;
            long oneRowSize;

            for (int i = 0; i < columnPaths.Length; i++)
            {
                string path = columnPaths[i];
                columnItems.Add(new MultiTagViewerItem() { Path = path });
            }

            lock (MultiTagViewerConfigsDict)
            {
                try
                {
                    // A lastIndex of 0 marks the first page, so the rows are rebuilt from the
                    // current tags instead of read from the cache.
                    if (lastIndex == 0)   //Generate new configs, if no session as been found
                    {
                        cursedMTVRows = ConfigsCurse(dataSource, columnItems);      //Generate the new configs 
                        if (MultiTagViewerConfigsDict.ContainsKey(hashCode))
                        {
                            // The cached list is always replaced, so later pages slice the list
                            // this page came from.
                            MultiTagViewerConfigsDict[hashCode] = cursedMTVRows;        //Placed in cache
                        }
                        else
                        {
                            //Placed in cache
                            MultiTagViewerConfigsDict.Add(hashCode, cursedMTVRows);
                        }
                    }
                    else
                    {  //Pick the rows for the multitagviewer session
                        // Later pages read the cached list so their slices line up with the
                        // earlier ones; if no list is cached under the key, one is built and
                        // stored.
                        if (MultiTagViewerConfigsDict.ContainsKey(hashCode))
                        {
                            cursedMTVRows = MultiTagViewerConfigsDict[hashCode];
                        }
                        else
                        {
                            //Placed in cache
                            cursedMTVRows = ConfigsCurse(dataSource, columnItems);      //Generate the new configs 
                            MultiTagViewerConfigsDict.Add(hashCode, cursedMTVRows);         
                        }
                    }
                }
                catch (Exception ex)
                {
                    // If building throws, the previously cached list is used when one exists;
                    // otherwise cursedMTVRows stays null and the method returns null.
                    if (MultiTagViewerConfigsDict.ContainsKey(hashCode))    //Try to get the values that exists in the cache, without update
                    {
                        cursedMTVRows = MultiTagViewerConfigsDict[hashCode];
                    }
                } 
            }

            //Calculate the byteSize of the rows resulted from the operations
            if (cursedMTVRows != null)
            {
                // This measures the serialized size of the whole list, not of a single row.
                oneRowSize = GetByteSize(cursedMTVRows);
            }
            else
            {
                return null;
            }
            
            int chunkAmount;    //Amount of values delivered for each iteration - GRPC / webserver
            if (oneRowSize > 1500000L)
            {

                // Scales the row count so that a page stays near 1.5 MB; for example 1000 rows
                // serializing to 3,000,000 bytes give Math.Round(1000 * 1.5e6 / 3e6) = 500 rows
                // per page.
                chunkAmount = (int)Math.Round(cursedMTVRows.Count * 1.5e+06 / oneRowSize);
            }
            else
            {
                chunkAmount = cursedMTVRows.Count ;
            }

            //Get the correct MTV rows configuration for the webserver
            if (cursedMTVRows.Count - lastIndex <= chunkAmount)
            {
                // Trims the last page to the rows that remain; with 1000 rows, a chunk of 500 and
                // lastIndex 800, the chunk becomes 200.
                chunkAmount = cursedMTVRows.Count - lastIndex;
            }



            MultiTagViewerConfig mtvConfig;       //Return value 
            // A lastIndex equal to Count passes this check and yields a page with zero rows whose
            // LastIndex is unchanged.
            if (cursedMTVRows.Count < lastIndex)
            {
                return null;
            }
            else
            {

                mtvConfig = new MultiTagViewerConfig(cursedMTVRows.Count, chunkAmount);

                int j = 0;
                // Copies the slice into RowsConfig starting at position 0; tracing the example
                // above, rows 800 to 999 are copied and LastIndex becomes 1000.
                for (int rowIdx = lastIndex; rowIdx < chunkAmount + lastIndex; rowIdx++)
                {
                    mtvConfig.RowsConfig[j] = cursedMTVRows[rowIdx];
                    j++;
                }

                mtvConfig.LastIndex = lastIndex + j;

                return mtvConfig;
            }
        }

        /// <summary>
        /// Keeps, in their original order, only the column paths for which "dataSource.column"
        /// resolves to a runtime tag that is an ITypeString; all other paths are dropped.
        /// </summary>
        public static List<string> GetMTVColumnsFields(string dataSource, string[] columnsPaths)
        {
            List<string> colms = new List<string>();
            for (int i = 0; i < columnsPaths.Length; i++)
            {
                string colm = columnsPaths[i];
                string tagPath = dataSource + "." + colm;

                ITypeString field = TagManager.GetRuntimeTagFromTagName(tagPath) as ITypeString;
                if (field != null)
                {
                    colms.Add(colm);
                }
            }
            return colms;
        }
        /// <summary>
        /// The key combines string hash codes in order, so the same columns in another order give
        /// another key. string.GetHashCode is randomized per process on .NET 6, so keys hold only
        /// for the life of the process.
        /// </summary>
        private static int GetDictKey(object dataSource, object columnsPaths)
        {
            // Both the data source and every column path are dereferenced, so a null in either
            // throws; for two columns the key is ((h(ds) * 31) + h(c1)) * 31 + h(c2).
            int xorResult = dataSource.GetHashCode();

            string[] tempColumnsPaths = ((string[])columnsPaths);

            for (int i = 0; i < tempColumnsPaths.Length; i++)
            {
                string strTemp = tempColumnsPaths[i];

                // This may overflow. This is unchecked int arithmetic and wraps around.
                xorResult = unchecked(xorResult * 31 + strTemp.GetHashCode());
            }

            return xorResult;

        }

        public static long GetByteSize(object config)
        {
            MemoryStream ms = new MemoryStream();
            long length;

            // The object must be a type protobuf-net can serialize; the stream length after
            // writing is the byte count that is returned.
            ProtoBuf.Serializer.Serialize(ms, config);
            length = ms.Length;
            ms.Close();
            ms.Dispose();

            return length;
        }

        private static List<MultiTagViewerRowConfig> ConfigsCurse(object dataSource, List<MultiTagViewerItem> columnItems) 
        {
            // If the data source does not resolve to an ITypeString, instance is null, every
            // column yields no properties, and an empty list is returned and cached.
            ITypeString instance = TagManager.GetRuntimeTagFromTagName((string)dataSource) as ITypeString;

            return GenerateRowsConfigs(dataSource, columnItems, instance);
        }
        private static List<MultiTagViewerRowConfig> GenerateRowsConfigs(object prefix, List<MultiTagViewerItem> columns, object instance)
        {
            List<MultiTagViewerRowConfig> MultiTagViewerConfigs = new List<MultiTagViewerRowConfig>();
            List<List<ITagProperty>> properties = new List<List<ITagProperty>>();
            List<int> slots = new List<int>();

            for (int slot = 0; slot < columns.Count; slot++)
            {
                List<ITagProperty> lst = GetColumnProperties(prefix, columns[slot].Path, instance);
                // Columns that resolve to no properties are skipped; each kept column keeps the
                // slot of its place in columnPaths.
                if (lst.Count > 0)
                {
                    properties.Add(new List<ITagProperty>(lst));
                    slots.Add(slot);
                }
            }

            if (properties.Count > 0)
            {

                // The first column with properties sets the row count. A shorter column leaves its
                // cells empty for the remaining rows.
                for (int idx = 0; idx < properties[0].Count; idx++)
                {
                    // Each row is sized for all requested columns, including the skipped ones, so
                    // slots[c] indexes ColumnsTagPath by the column's original position.
                    MultiTagViewerConfigs.Add(new MultiTagViewerRowConfig(idx, columns.Count));

                    for (int c = 0; c < properties.Count; c++)
                    {
                        List<ITagProperty> row = properties[c];
                        // Properties beyond the first column's count are never visited, so a
                        // longer column loses its extra entries.
                        if (idx >= row.Count)
                            continue;
                        string propName = (string)((ITag)row[idx].Tag).Name.Value;

                        // Backslashes are normalized to slashes and only the last segment is kept;
                        // for example "Area\Pump1" with property index 3 becomes "Pump1;3".
                        propName = propName.Replace("\\", '/'.ToString());
                        if (propName.Contains('/'))
                        {
                            propName = propName.Split('/')[propName.Split('/').Length - 1];
                        }

                        MultiTagViewerConfigs[idx].ColumnsTagPath[slots[c]] = propName + ";" + row[idx].Index.ToString();
                    }
                }
            }

            return MultiTagViewerConfigs;
        }
        private static List<ITagProperty> GetColumnProperties(object prefix, object requiredPath, object instance)
        {
            List<ITagProperty> linq = new List<ITagProperty>();

            if (instance == null)
            {
                return linq;
            }

            // An empty list is returned for an empty path or a null instance.
            if (string.IsNullOrEmpty((string)requiredPath))
            {
                return linq;
            }

            // Only the part before the first dot is consumed at this level; the rest is passed
            // down the recursion.
            var idx = ((string)requiredPath).IndexOf('.');
            string tag = "";
            string nextPath = "";

            if (idx < 0)
            {

                // A vector does not consume a path segment, so each of its elements is searched
                // with the full remaining path.
                if (instance is AbstractVector)
                {
                    nextPath = (string)requiredPath;
                }
                else
                {
                    tag = (string)requiredPath;
                    nextPath = string.Empty;
                }

            }
            else
            {
                tag = ((string)requiredPath).Substring(0, idx);
                if (instance is AbstractVector)
                {
                    nextPath = (string)requiredPath;
                }
                else
                {
                    nextPath = ((string)requiredPath).Substring(idx + 1);
                    prefix = string.Format("{0}.{1}", prefix, tag);
                }
            }

            // The type checks run in this order, so an instance that is an ITag is treated as one
            // even if it also matches a later branch; an ITag ends the recursion and any remaining
            // path is not followed.
            if (instance is ITag)
            {
                linq.Add(((ITag)instance).GetProperty(((ITag)instance).GetPropertyIndex(tag)));
            }
            else if (instance is TagManager)
            {
                TagManager userTags = (TagManager)instance;
                // Looks up the child by the head segment and continues with the rest; a child that
                // is not an ITypeString becomes null and contributes nothing.
                ITypeString clsUserTag = userTags.Get(tag) as ITypeString;
                linq.AddRange(GetColumnProperties(prefix, nextPath, clsUserTag));
            }
            else if (instance is AbstractVector)
            {
                AbstractVector tagArray = (AbstractVector)instance;
                // Reset rewinds the enumerator so that every element is visited even if the vector
                // was enumerated before; results are concatenated in element order, so for
                // "Motors.Speed" over a vector of three tags this yields three Speed properties
                // and hence three rows.
                tagArray.Reset();
                while (tagArray.MoveNext())
                {
                    ITypeString temp = tagArray.Current;
                    linq.AddRange(GetColumnProperties(prefix, nextPath, temp));
                }

            }


            // Any instance that is neither an ITag, a TagManager nor an AbstractVector yields an
            // empty list.
            return linq;
        }

    }


    /// <summary>
    /// Holds one requested column path, as GenerateMTVRows builds it from columnPaths.
    /// </summary>
    public class MultiTagViewerItem
    {
        public string Path { get; set; }
        private EnumLogicalExprItemReferenceType ReferenceType { get; set; }

    }


    /// <summary>
    /// A FIFO queue bounded to the capacity given at construction, dropping its oldest item to make
    /// room for a new one.
    /// </summary>
    public class RoundQueue<T> : Queue<T>
    {
        private int lenghtLimit;

        /// <summary>
        /// The capacity serves both as the base queue's initial capacity and as the length limit; a
        /// negative value makes the base constructor throw ArgumentOutOfRangeException.
        /// </summary>
        public RoundQueue(int capacity) : base(capacity) 
        {
            lenghtLimit = capacity;
        }

        /// <summary>
        /// Only this method enforces the limit; the inherited Enqueue is not overridden and can
        /// grow the queue past it.
        /// </summary>
        public void RoundlyEnqueue(T item)
        {
            if (Count >= lenghtLimit)
            {
                Dequeue();
            }

            Enqueue(item);
        }

    }
}
