using System;
using System.Collections.Generic;
using System.Linq;
using ServiceCommonTypes.Tags;
using Kernel.Logic;
using Kernel.Tag;
using System.IO;

namespace WebAppServerApi.Helpers
{
    /// <summary>
    /// Prende in input il path del tag source, e l'array dei relativi campi delle colonne e ritorna la struttura dati (MultiTagViewerConfig)
    /// Mantiene una cache interna dei dati per accedervi in modo piu' efficiente e per effettuare paginazione.
    /// </summary>
    public class MultiTagViewerHelper
    {
        /// <summary>
        /// Cache interna dei dati richiesti che viene mantenuta fino a quando un source non viene richiesto con un valore diverso di paginazione
        /// </summary>
        private static Dictionary<int, List<MultiTagViewerRowConfig>> mtvConfigCache = new Dictionary<int, List<MultiTagViewerRowConfig>>();

        /// <summary>
        /// Istanza del componente
        /// </summary>
        private static MultiTagViewerHelper? Instance = null;

        /// <summary>
        /// Genera le MultiTagViewerRowConfig a partire dal datasource e l'array delle paths dei campi delle colonne
        /// </summary>
        /// <param name="dataSource">Path del datasource</param>
        /// <param name="columnPaths">Array delle path dei campi delle colonne</param>
        public static MultiTagViewerConfig? GenerateMTVRows(string dataSource, string[] columnPaths, int lastIndex, bool configUseCount, int configStartIndex, int configCount)
        {
            // Wraps each column path in an item so the row computation receives the same column
            // list regardless of whether the data comes from cache or a fresh read.
            List<MultiTagViewerItem> columns = new List<MultiTagViewerItem>();
            foreach(string path in columnPaths) {
                MultiTagViewerItem item = new MultiTagViewerItem();
                item.Path = path;
                columns.Add(item);
            }

            // The key combines the data source hash, each column path hash in order and the
            // requested window, so a different order or window maps to another cache entry.
            int key = HashCodeFromArgs(dataSource, columnPaths);
            unchecked { key = ((key * 31 + configStartIndex) * 31 + configCount) * 31 + (configUseCount ? 1 : 0); }
            List<MultiTagViewerRowConfig>? rowsConfig = null;
            MultiTagViewerConfig? mtvConfig = null;

            // The cache is static and shared by all requests, so every read and write of it
            // happens under this lock.
            lock (mtvConfigCache)
            { 
                try {
                    // Index zero marks a first request, which always recomputes the rows from the
                    // live tags and refreshes the cache.
                    if (lastIndex == 0) {
                        rowsConfig = ComputeRowConfig(dataSource, columns, configUseCount, configStartIndex, configCount);
                        // An existing entry is always replaced, so later pages are cut from the
                        // rows this page came from.
                        if (mtvConfigCache.ContainsKey(key) == false)
                        {
                            mtvConfigCache.Add(key, rowsConfig);
                        } 
                        else
                        {
                            mtvConfigCache[key] = rowsConfig;
                        }
                    }
                    else
                    { // caso in cui non sia la prima chiamata => lastIndex !=0
                        // Later pages reuse the cached list so every page is cut from the same
                        // snapshot; if no entry exists yet, the rows are computed once and stored.
                        if (mtvConfigCache.ContainsKey(key))
                        {
                            rowsConfig = mtvConfigCache[key];
                        }
                        else
                        {
                            rowsConfig = ComputeRowConfig(dataSource, columns, configUseCount, configStartIndex, configCount);
                            mtvConfigCache.Add(key, rowsConfig);
                        }
                    }
                } catch(Exception ex ) {
                   // se c'è una qualsiasi exception
                   // usa i dati presenti in cache
                    if(mtvConfigCache.ContainsKey(key)) {
                        // When the computation throws, any previously cached rows for this key are
                        // used instead; with no cached rows, the method returns null.
                        rowsConfig = mtvConfigCache[key];
                    }                    
                }
            }

            if(rowsConfig == null) { 
                return null;
            }

            // An index past the row count, or a negative one, gives null. An index equal to the
            // count passes this check and yields an empty page.
            if (lastIndex < 0 || rowsConfig.Count < lastIndex)
            {
                return null;
            } else {
                int pageSize = 0;
                // The whole cached list is serialized to measure it, so each page request pays for
                // one full serialization.
                long byteSize = GetByteSize(rowsConfig);
                const long _1_5_MB = 1500000; // 1.5 Megabytes

                // whole data below 1.5MB?
                if (byteSize <= _1_5_MB)
                {
                    pageSize = rowsConfig.Count;
                }
                else {
                    // calculate how many rows fit in 1.5MB
                    pageSize = (int)Math.Round((double)(rowsConfig.Count * _1_5_MB) / (double)byteSize);
                }
                // return pageSize items
                if ((rowsConfig.Count - lastIndex) <= pageSize)
                {
                    // Shrinks the last page to the rows that remain after the index.
                    pageSize = rowsConfig.Count - lastIndex;
                }
                mtvConfig = new MultiTagViewerConfig(rowsConfig.Count, pageSize);
                for (int i = 0; i < pageSize; i++)
                {
                    mtvConfig.RowsConfig[i] = rowsConfig[lastIndex + i];
                }
                // The returned index is where the next request should start. It equals the row
                // count once the final page has been sent.
                mtvConfig.LastIndex = lastIndex + pageSize;
            }
            return mtvConfig;
        }

        /// <summary>
        /// Data la path di un tag (datasource) e la path dei campi delle colonne che vogliamo popolare, ritorna la lista delle path degli elementi totali del source
        /// </summary>
        private static List<MultiTagViewerRowConfig> ComputeRowConfig(object dataSource, List<MultiTagViewerItem> columns, bool configUseCount, int configStartIndex, int configCount)
        {
            ITypeString sourceTag = TagManager.GetRuntimeTagFromTagName((string)dataSource);
            return ComputeRowConfigFromTag(dataSource, columns, sourceTag, configUseCount, configStartIndex, configCount);
        }

        /// <summary>
        /// Dato il tag del datasource e la path dei campi delle colonne, ritorna la lista delle path degli elementi del source
        /// </summary>
        private static List<MultiTagViewerRowConfig> ComputeRowConfigFromTag(object dataSource, List<MultiTagViewerItem> columns, object sourceTag, bool configUseCount, int configStartIndex, int configCount)
        {
            List<MultiTagViewerRowConfig> rowConfig = new List<MultiTagViewerRowConfig>();

            List<List<ITagProperty>> columnJoins = new List<List<ITagProperty>>();
            List<int> columnSlots = new List<int>();
            for (int slot = 0; slot < columns.Count; slot++)
            {
                List<ITagProperty> columnListTags = GetColumnTags(dataSource, columns[slot].Path, sourceTag);
                // A column with no tags is skipped; each kept column keeps the slot of its path.
                if (columnListTags.Count > 0)
                {
                    columnJoins.Add(new List<ITagProperty>(columnListTags));
                    columnSlots.Add(slot);
                }
            }

            if (columnJoins.Count > 0)
            {
                // loop over the path in the first column list
                int start = configStartIndex;
                // Row count is taken from the first column that resolved to at least one tag. A
                // shorter column leaves its cells empty for the remaining rows.
                int end = columnJoins[0].Count;
                if (configUseCount) 
                { 
                    // With count mode on, the range ends configCount rows after the start and
                    // never goes past the first column's length.
                    end = Math.Min(end, start + configCount);
                }
                for (int topIndex = start; topIndex < end; topIndex++)
                {
                    // Rows are stored from position zero, so row topIndex sits at topIndex minus
                    // configStartIndex in the list.
                    rowConfig.Add(new MultiTagViewerRowConfig(topIndex, columns.Count));
                    
                    for (int columnIndex = 0; columnIndex < columnJoins.Count; columnIndex++)
                    {
                        List<ITagProperty> columnJoin = columnJoins[columnIndex];
                        if (topIndex >= columnJoin.Count)
                            continue;
                        // Only the last segment of the tag name is kept, after backslashes are
                        // turned into slashes and spaces are removed. Example: "A\B C" becomes
                        // "BC".
                        string tgPath = (string)((ITag)columnJoin[topIndex].Tag).Name.Value;
                        tgPath = tgPath.Replace("\\", '/'.ToString());
                        if (tgPath.Contains('/')) {
                            tgPath = tgPath.Split('/')[tgPath.Split('/').Length - 1];
                        }
                        if (tgPath.IndexOf(' ') >= 0) {
                            tgPath = tgPath.Replace(" ",""); 
                        }
                        // The entry has the form "name;index". The name and the index are both
                        // read at topIndex.
                        rowConfig[topIndex - configStartIndex].ColumnsTagPath[columnSlots[columnIndex]] = tgPath + ";" + columnJoin[topIndex].Index.ToString();
                    }
                }
            }
            

            return rowConfig;
    }
    

        /// <summary>
        /// Genera ricorsivamente la colonna relativa alla path nel source, ritorna la lista delle path
        /// </summary>
        private static List<ITagProperty> GetColumnTags(object source, object path, object tag)
        {
            List<ITagProperty> resultList = new List<ITagProperty>();
            // A null tag or an empty path returns an empty list.
            if (tag == null)
                return resultList;
            if (string.IsNullOrEmpty((string)path))
                return resultList;
            int qua_ce_la_separazione = ((string)path).IndexOf('.');
            string mypath = "";
            string rest = "";
            //calcolo il path, effettuo le operazioni (non vettore)
            if (qua_ce_la_separazione < 0)
            {
                // A vector keeps the whole path, so the same path is resolved again against each
                // element of the vector.
                if (tag is AbstractVector)
                {
                    rest = (string)path;
                }
                else
                {
                    mypath = (string)path;
                    rest = string.Empty;
                }
            }
            else
            {
                mypath = ((string)path).Substring(0, qua_ce_la_separazione);
                if (tag is AbstractVector)
                {
                    rest = (string)path;
                }
                else
                {
                    rest = ((string)path).Substring(qua_ce_la_separazione + 1);
                    // For a non-vector tag, the source string is extended with the segment just
                    // consumed as the path moves down a level.
                    source = string.Format("{0}.{1}", source, mypath);
                }
            }
            //effettuo delle operazioni in base al tipo di tag
            if (tag is ITag)
            {
                // A plain tag ends the recursion here and adds one property, looked up by the
                // current segment.
                resultList.Add(((ITag)tag).GetProperty(((ITag)tag).GetPropertyIndex(mypath)));
            }
            else if (tag is TagManager newTagManager2)
            {
                var newTag = newTagManager2.Get(mypath) as ITypeString;
                resultList.AddRange(GetColumnTags(source, rest, newTag));
            }
            else if (tag is AbstractVector myRecVec)
            {
                myRecVec.Reset();
                while (myRecVec.MoveNext())
                {
                    var newTag = myRecVec.Current as ITypeString;
                    resultList.AddRange(GetColumnTags(source, rest, newTag));
                }
            }
            mypath = null;
            rest = null;

            return resultList;
        }

        /// <summary>
        /// Metodo di hascode per generare la chiave che identifica la configurazione in cache
        /// </summary>
        private static int HashCodeFromArgs(object dataSource, object columnPaths)
        {
            int hash = dataSource.GetHashCode();
            foreach(string p in (string[])columnPaths) {
                hash = unchecked(hash * 31 + p.GetHashCode());
            }
            return hash;
        }

        public static long GetByteSize(object config) {
            long size = 0;
            MemoryStream ms = new MemoryStream();
            ProtoBuf.Serializer.Serialize<Object>(ms, config);
            size = ms.Length;
            ms.Close();
            ms.Dispose();
            ms = null;
            return size;
        }
    }
}
