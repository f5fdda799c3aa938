/*
 * Builds paged rows for a multi-column tag viewer. GenerateMTVRows resolves the data source tag,
 * and GenerateRows and BuildRows walk each column path through GetTagProperties, which descends
 * recursively through tag managers, vectors and tags to collect properties. The row list is stored
 * in a static dictionary under the key from GetCacheKey, shared by all callers under one lock. A
 * call with lastIndex 0 builds and caches the list, and later calls page through the cached copy,
 * each page sized so its protobuf serialization stays near 1,500,000 bytes.
 */
using ProtoBuf;
using ServiceCommonTypes.Tags;
using SVFunctionLibrary.Reports.ReportProperties;
using Kernel.Logic;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace WebAppServerApi.Helpers
{
    public class MultiTagViewerHelper
    {
        /// <summary>
        /// Row lists keyed by data source plus column paths; entries are added or replaced but
        /// never removed in this class.
        /// </summary>
        static Dictionary<int, List<MultiTagViewerRowConfig>> cachedRows = new Dictionary<int, List<MultiTagViewerRowConfig>>();

        /// <summary>
        /// Segons el dataSource i les rutes de columnes, genera i retorna una configuració completa per als rows (amb el seu 
        /// valor i propietats) per cadascuna de les columnes. Els rows apareixeran ordenats                                                        
        /// </summary>
        public static MultiTagViewerConfig GenerateMTVRows(string dataSource, string[] columnPaths, int lastIndex, bool configUseCount, int configStartIndex, int configCount)
        {
            // Returns a page of rows starting at lastIndex, plus the index to pass for the next
            // page; returns null when no rows could be obtained or lastIndex is past the end.
            List<MultiTagViewerItem> itemsList = new List<MultiTagViewerItem>();

            for (int i = 0; i < columnPaths.Length; i++)
            {
                string columnPath = columnPaths[i];
                itemsList.Add(new MultiTagViewerItem() { Path = columnPath });
            }

            List<MultiTagViewerRowConfig> rows = null;
            // Hash codes are combined in order, so the same paths in another order give another key.
            int progIndex = GetCacheKey(dataSource, columnPaths);

            long byteSize = 0;
            object locker = cachedRows;
            bool lockTaken = false;

            try
            {
                // The lockTaken form lets finally release the monitor only if it was acquired; the
                // cache dictionary itself is the lock for every caller.
                Monitor.Enter(locker, ref lockTaken);
                // lastIndex 0 starts a new listing, so rows are always rebuilt; any other value
                // continues paging over the cached list, building it only when none exists for
                // this key.
                if (lastIndex == 0)
                {
                    rows = GenerateRows(dataSource, itemsList, configUseCount, configStartIndex, configCount);

                    if (cachedRows.ContainsKey(progIndex))
                    {
                        // The cached list is always replaced with the freshly built rows.
                        cachedRows[progIndex] = rows;
                    }
                    else
                    {
                        cachedRows.Add(progIndex, rows);
                    }
                }
                else if (cachedRows.ContainsKey(progIndex))
                {
                    rows = cachedRows[progIndex];
                }
                else
                {
                    rows = GenerateRows(dataSource, itemsList, configUseCount, configStartIndex, configCount);
                    cachedRows.Add(progIndex, rows);
                }
            }

            catch (Exception)
            {
                // If building throws, an earlier cached list for the key is used if one exists;
                // otherwise rows stays null and the method returns null.
                if (cachedRows.ContainsKey(progIndex))
                    rows = cachedRows[progIndex];
            }

            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(locker);
                }
            }

            if (rows == null)
                return null;

            byteSize = GetByteSize(rows);

            int limit = 0;

            // Scales the row count by the share of the byte budget: 1000 rows serializing to
            // 3,000,000 bytes give limit round(1000 * 1500000 / 3000000) = 500.
            if (byteSize > 1500000)
            {
                limit = (int)Math.Round(rows.Count * 1500000.0 / byteSize);
            }
            else
            {
                limit = rows.Count;
            }

            // Clamps to the rows left: with 1000 rows, lastIndex 800 and limit 500, limit becomes
            // 200 and LastIndex becomes 1000.
            limit = Math.Min(limit, rows.Count - lastIndex);

            // A lastIndex beyond the row count makes limit negative above, so null is returned
            // here before any copy.
            if (rows.Count < lastIndex)
                return null;

            MultiTagViewerConfig config = new MultiTagViewerConfig(rows.Count, limit);
            config.LastIndex = lastIndex + limit;

            for (int j = 0; j < limit; j++)
            {
                config.RowsConfig[j] = rows[lastIndex + j];
            }

            return config;
        }

        /// <summary>
        /// Segons el dataSource (objecte de ruta base o ruta base del dataSource) i les propietats pasades, genera i retorna matriu de rows segons
        /// el dataSource generat, amb valor de la propietat i index corresponents i ordenats de per tagIndex
        /// </summary>
        private static List<MultiTagViewerRowConfig> GenerateRows (object dataSource, List<MultiTagViewerItem> columnPath, bool useCount, int startIndex, int count)
        {
            // Resolves the data source name to its runtime tag; the name itself is passed on as
            // the starting identifier for the column path walk.
            ITypeString datasource = (ITypeString)TagManager.GetRuntimeTagFromTagName(((string)dataSource));
            return BuildRows(dataSource, columnPath, datasource, useCount, startIndex, count);
        }

        /// <summary>
        /// Collects the properties of each column path, then emits one row per property index from
        /// startIndex up to the first column's count, or startIndex + count when useCount is set.
        /// Rows are stored from zero, so property i lands in rows[i - startProp].
        /// </summary>
        private static List<MultiTagViewerRowConfig> BuildRows(object tagColumnPath, List<MultiTagViewerItem> columnsPath, object value, bool useCount, int startIndex, int count)
        {
            List<MultiTagViewerRowConfig> rows = new List<MultiTagViewerRowConfig>();
            List<List<ITagProperty>> properties = new List<List<ITagProperty>>();
            List<int> slots = new List<int>();

            for (int slot = 0; slot < columnsPath.Count; slot++)
            {
                List<ITagProperty> iTagPropertyList = GetTagProperties(tagColumnPath, columnsPath[slot].Path, value);

                // Columns without properties are dropped; each kept column keeps the slot of its
                // place in columnPaths.
                if (iTagPropertyList.Count > 0)
                {
                    properties.Add(new List<ITagProperty>(iTagPropertyList));
                    slots.Add(slot);
                }
            }

            if (properties.Count > 0)
            {
                int startProp = startIndex;
                // The row range comes from the first column's property count. A shorter column
                // leaves its cells empty for the remaining rows.
                int endProp = properties[0].Count;
                if (useCount)
                    endProp = Math.Min(endProp, startProp + count);

                for (int i = startProp; i < endProp; i++)
                {
                    //  Instanciació del row
                    rows.Add(new MultiTagViewerRowConfig(i, columnsPath.Count));

                    //  Iteracions per a omplir el row amb les cel·les (ColumnTagPath)
                    for (int j = 0; j < properties.Count; j++)
                    {
                        List<ITagProperty> prop = properties[j];
                        if (i >= prop.Count)
                            continue;

                        string tagPath = prop[i].Tag.Name.Value;
                        tagPath = tagPath.Replace("\\", '/'.ToString());

                        if (tagPath.Contains('/'))
                        {
                            tagPath = tagPath.Split('/')[tagPath.Split('/').Length - 1];
                        }

                        if (tagPath.IndexOf(" ") >= 0)
                        {
                            tagPath = tagPath.Replace(" ", "");
                        }

                        // slots[j] maps the kept column back to its position in columnPaths, so
                        // dropped columns leave their cell unset.
                        rows[i - startProp].ColumnsTagPath[slots[j]] = tagPath + ";" + prop[i].Index;
                        tagPath = null;
                    }
                }
            }

            return rows;
        }

        /// <summary>
        /// Resolves a property path against value recursively; a null value or empty path yields an
        /// empty list. objId is only extended and passed along, never used for lookup.
        /// </summary>
        private static List<ITagProperty> GetTagProperties(object objId, object propertyName, object value)
        {
            List<ITagProperty> tagProperties = new List<ITagProperty>();

            if (value == null)
                return tagProperties;

            if (string.IsNullOrEmpty((string)propertyName))
                return tagProperties;

            // Splits at the first dot. For a non-vector value the head names the child tag or
            // property and the tail continues the walk; a vector passes the whole path to each
            // element. Example: "Pump.Speed" on a TagManager looks up "Pump" and recurses with
            // "Speed", where an ITag returns its "Speed" property.
            int num = ((string)propertyName).IndexOf('.');
            string s = "";
            string propertyName1 = "";

            if (num < 0)
            {
                if (value is AbstractVector)
                    propertyName1 = (string)propertyName;
                else
                {
                    s = (string)propertyName;
                    propertyName1 = string.Empty;
                }
            }
            else
            {
                s = ((string)propertyName).Substring(0, num);
                if (value is AbstractVector)
                    propertyName1 = (string)propertyName;
                else
                {
                    propertyName1 = ((string)propertyName).Substring(num + 1);
                    objId = string.Format("{0}.{1}", objId, s);
                }
            }

            if (value is ITag)
            {
                tagProperties.Add(((ITag)value).GetProperty(((ITag)value).GetPropertyIndex(s)));
            }
            else if (value is TagManager)
            {
                TagManager tagManager = (TagManager)value;
                ITypeString tagFromTagName = tagManager.Get(s) as ITypeString;
                tagProperties.AddRange(GetTagProperties(objId, propertyName1, tagFromTagName));
            }
            else if (value is AbstractVector)
            {
                AbstractVector abstractVector = (AbstractVector)value;
                // Reset moves the vector back to its start so every element is visited.
                abstractVector.Reset();
                while (abstractVector.MoveNext())
                {
                    object tagFromTagName = abstractVector.Current;
                    tagProperties.AddRange(GetTagProperties(objId, propertyName1, tagFromTagName));
                }
            }

            s = null;
            propertyName1 = null;

            return tagProperties;
        }

        /// <summary>
        /// Starts from the data source hash and folds in each column path hash with multiplier 31.
        /// </summary>
        private static int GetCacheKey(object objId, object propertyName)
        {
            int hash = 0;
            hash = objId.GetHashCode();

            string[] value = (string[])propertyName;
            for (int i = 0; i < value.Length; i++)
            {
                var prop = value[i];
                hash = hash * 31 + prop.GetHashCode();
            }

            return hash;
        }

        /// <summary>
        /// Measures the object by serializing it with protobuf-net into memory and returning the
        /// stream length; GenerateMTVRows uses it as the payload size for paging.
        /// </summary>
        public static long GetByteSize(object config)
        {
            MemoryStream ms = new MemoryStream();
            Serializer.Serialize(ms, config);

            long lenght = ms.Length;
            ms.Close();
            ms.Dispose();
            ms = null;

            return lenght;
        }
    }
}
