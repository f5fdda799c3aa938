/*
 * Builds the rows of a data grid from one of three sources chosen by dgType: a CSV file (3), a
 * history trend of tags (2), or, for any other value, a database query. GetValues dispatches. The
 * CSV branch resolves tags in the filter, reads the file and passes the read error to
 * UpdateTagError. The trend branch resolves its dates and hands them to GetEsvTrend, which merges
 * per-tag history into one row per second and fills gaps. The query branch appends WHERE and ORDER
 * BY clauses, substitutes tag references and reads through DatabaseManager.
 */
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Kernel.History;
using Kernel.Tag;
using LibUA.Core;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using WPFHelpers.Converters;
using Kernel.AppClient;
using DatabaseManager = Kernel.DataBaseHelper.DatabaseManager;

namespace WebAppServerApi.Helpers
{
    public class DataGridHelper
    {
        public static List<List<object>> GetValues(string connectionItem, string query, string filter, int maxColumns, int dgType, int offset, string startDate, string endDate, string dateTimeFields, string csvPath, string csvSeparator, string tagError, string orderBy, string columnsInfo, string headers, string isRelativePath)
        {

                // The CSV branch runs before the connectionItem check, so a CSV grid needs no
                // connection item.
                if (dgType == 3) // CSV
                {
                    string error = "";
                    List<string[]> colsInfos = new List<string[]>();
                    // Headers are pipe-separated with double quotes stripped, and empty entries
                    // are dropped.
                    string[] headerRow = headers.Replace("\"", "").Split("|", System.StringSplitOptions.RemoveEmptyEntries);
                    string[] colsInf = columnsInfo.Split("|", System.StringSplitOptions.RemoveEmptyEntries);
                    if (filter != null)
                    {
                        filter = TagManager.UpdateTagsFromDataGridFilter(filter, false, true);
                    }
                    foreach (string ci in colsInf)
                    {
                        // Each column-info entry is comma-separated and only its first two parts
                        // are kept, e.g. "Name,string" becomes {"Name","string"}. An entry with
                        // fewer than two non-empty parts throws here.
                        string[] vals = ci.Split(",", System.StringSplitOptions.RemoveEmptyEntries);
                        colsInfos.Add(new string[] { vals[0], vals[1] });
                    }
                    // bool.Parse accepts only "true" or "false" in any case and throws otherwise.
                    // The relative path is joined to the project path with nothing in between, so
                    // csvPath must carry any leading separator.
                    if (bool.Parse(isRelativePath))
                    {
                        csvPath = $"{Paths.ProjectPath}{csvPath}";
                    }
                    List<List<object>> csvValues = FileHelper.GetCsvValues(csvPath, csvSeparator, false, ref error, filter, colsInfos, headerRow, false);
                    // The error is written even when it is empty, so a successful read resets the
                    // error tag to an empty string.
                    UpdateTagError(tagError, error);
                    return csvValues;
                }

                // For the trend type, connectionItem carries the semicolon-separated tag list
                // rather than a connection.
                if (string.IsNullOrEmpty(connectionItem))
                    return new List<List<object>>();

                if (dgType == 2) // ESV
                {
                    // Both times default to now, and keep that value when an "@" reference does
                    // not resolve to a TagDateTime.
                    DateTime start = DateTime.Now;
                    DateTime end = DateTime.Now;
                    // A date string takes one of three forms: "@" plus a tag name, an integer tick
                    // count, or text for DateTime.Parse. Unparseable text throws, and nothing in
                    // this method catches it.
                    if(startDate.StartsWith('@'))
                    {
                        if(TagManager.GetITag(startDate) is TagDateTime tDT)
                        {
                            start = tDT.Value.ValueDateTime;
                        }
                    }
                    else if (long.TryParse(startDate, out long lngTicks))
                        start = new DateTime(lngTicks);
                    else
                        start = DateTime.Parse(startDate);

                    if(endDate.StartsWith('@'))
                    {
                        if(TagManager.GetITag(endDate) is TagDateTime tDT)
                        {
                            end = tDT.Value.ValueDateTime;
                        }
                    }
                    else if (long.TryParse(endDate, out long lngTicks))
                        end = new DateTime(lngTicks);
                    else
                        end = DateTime.Parse(endDate);

                    // offset is passed on as the history sampling interval.
                    return GetEsvTrend(start, end, offset, connectionItem);
                }

                if (!string.IsNullOrEmpty(query))
                {
                    // The filter is appended only when the uppercased query lacks " WHERE " with
                    // surrounding spaces. For example, "SELECT * FROM T;" with filter "A=1"
                    // becomes "SELECT * FROM T WHERE A=1".
                    if (!string.IsNullOrEmpty(filter) && !query.ToUpper().Contains(" WHERE "))
                    {
                        filter = TagManager.UpdateTagsFromDataGridFilter(filter, false, true);
                        // The cut is made at the last semicolon, so that semicolon and anything
                        // after it are removed.
                        if (query.TrimEnd().EndsWith(';'))
                            query = query.Substring(0, query.LastIndexOf(';'));
                        query = $"{query} WHERE {filter}";
                    }

                    if (!string.IsNullOrEmpty(orderBy))
                    {
                        // An orderBy containing "@" or "#" is treated as a tag name, and its
                        // TagProperty string value supplies the ordering text. The cast throws if
                        // the tag is of another kind.
                        if (orderBy.Contains("@") || orderBy.Contains("#"))
                            orderBy = ((TagProperty)((ITag)TagManager.GetRuntimeTagFromTagName(orderBy)).Value).ValueString;
                        if (!string.IsNullOrEmpty(orderBy))
                        {
                            query = query.TrimEnd();
                            if (query.EndsWith(';'))
                                query = query.Substring(0, query.Length - 1);
                            // Any "ORDER BY" text inside the value is removed case-insensitively
                            // before the clause is appended once. For example, "order by Name
                            // desc" yields " ORDER BY Name desc".
                            query = $"{query} ORDER BY {Regex.Replace(orderBy, "ORDER BY", "", RegexOptions.IgnoreCase).Trim()}";
                        }
                    }

                    if (!string.IsNullOrEmpty(query))
                    {
                        // Tag substitution runs last, over the whole query including the appended
                        // filter and ordering.
                        query = TagManager.UpdateTagsFromDataGridFilter(query, false, false);
                    }

                    DatabaseManager db = new DatabaseManager(connectionItem);
                    if (db != null)
                        return db.ReadTable(query, maxColumns, true, dateTimeFields);
                }

                // Reached when the query is empty.
                return new List<List<object>>();
        }
        /// <summary>
        /// Caches tag name to type string, shared across calls and threads through the lock below.
        /// Only non-empty types are stored, so unresolved tags are looked up again on later calls.
        /// </summary>
        static Dictionary<string, string> tagsTypes = new Dictionary<string, string>();
        private static readonly object tagsTypesLock = new object();
        /// <summary>
        /// Each ';' entry of tagList has the form "name|flag", with an optional leading "@" on the
        /// name. Output column k follows entry k, and there is one row per distinct second. Any
        /// exception yields an empty list.
        /// </summary>
        static List<List<object>> GetEsvTrend(DateTime startTime, DateTime endTime, int interval, object tagList)
        {
            try
            {
                string k_TimeFormat = ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormat;
                ExponentialToDoubleConverter converter = new ExponentialToDoubleConverter();

                string[] tagNamesFull = ((string)tagList).Split(";");
                if (tagNamesFull.Length == 0)
                    return new List<List<object>>();
                bool[] formatTimes = new bool[tagNamesFull.Length];

                DataTable dt = new DataTable();
                // The second-resolution timestamp is the primary key, which lets Rows.Find merge
                // samples from different tags into one row.
                DataColumn primaryKey = dt.Columns.Add("ts", typeof(long));
                dt.PrimaryKey = new DataColumn[] { primaryKey };

                // A reversed range is swapped rather than rejected.
                if (endTime < startTime)
                {
                    var bkp = endTime;
                    endTime = startTime;
                    startTime = bkp;
                }

                // Distinct names without "@" are collected so history is fetched for all tags in
                // one request.
                List<string> tagsNames = new List<string> { };
                foreach(string tagName in tagNamesFull)
                {
                    var tagValues = tagName.Split('|');
                    if (tagValues.Length == 0)
                        continue;
                    var t = tagValues[0];
                    if (t.StartsWith('@'))
                        t = t.Substring(1);

                    if (!string.IsNullOrEmpty(t) && !tagsNames.Contains(t))
                        tagsNames.Add(t);
                }
                var historyData = HistoryClientHelper.getTagsHistory(tagsNames, startTime, endTime, interval);

                for (int k = 0; k < tagNamesFull.Length; k++)
                {
                    string[] tagValues = tagNamesFull[k].Split('|');
                    string tagName = tagValues[0];
                    if (tagName.StartsWith('@'))
                        tagName = tagName.Substring(1);

                    bool isT;
                    // A missing or unparseable flag becomes false, which makes the column a value
                    // column; true makes it a time column.
                    bool.TryParse(tagValues.Length > 1 ? tagValues[1] : null, out isT);

                    formatTimes[k] = isT;

                    // An empty name still adds a column, so column positions keep matching entry
                    // indexes.
                    if (string.IsNullOrEmpty(tagName))
                    {
                        dt.Columns.Add(k.ToString(), typeof(string));
                        continue;
                    }

                    HistoryItem[] th = historyData.Where(h => h.TagName == tagName).ToArray();
                    if (th == null)
                    {
                        dt.Columns.Add(k.ToString(), typeof(string));
                        continue;
                    }

                    if (dt.MinimumCapacity < th.Length)
                        dt.MinimumCapacity = th.Length;

                    string tagTypeString = null;

                    lock (tagsTypesLock)
                    {
                        if (tagsTypes == null)
                            tagsTypes = new Dictionary<string, string>();

                        // Types are looked up only for value columns, so time columns leave
                        // tagTypeString null.
                        if (!isT && !tagsTypes.TryGetValue(tagName, out tagTypeString))
                        {
                            tagTypeString = TagManager.GetTagType(tagName, false);
                            if (!string.IsNullOrEmpty(tagTypeString))
                            {
                                tagsTypes[tagName] = tagTypeString;
                            }
                        }
                    }
                    var col = k.ToString();
                    Func<HistoryItem, string> cf;
                    // Time columns show the sample timestamp in the project date and time formats.
                    // Value columns of type Float are converted through
                    // ExponentialToDoubleConverter with the current culture, and other types pass
                    // through unchanged.
                    if (isT)
                        cf = historyItem => { var time = historyItem.Timestamp; return time.ToString(k_TimeFormat);};
                    else
                        cf = historyItem => tagTypeString == EnumTagType.Float.ToString()
                            ? converter.Convert(historyItem.Value, typeof(double), null, System.Threading.Thread.CurrentThread.CurrentCulture).ToString()
                            : historyItem.Value;
                    dt.Columns.Add(col, typeof(string));

                    for (int j = 0; j < th.Length; ++j)
                    {
                        var record = th[j];
                        // Ticks are truncated to whole seconds, so samples at 12:00:00.3 and
                        // 12:00:00.8 share one row. A later sample of the same tag in that second
                        // overwrites the earlier one.
                        long ts = record.Timestamp.Ticks / TimeSpan.TicksPerSecond; // Free precision
                        DataRow row = dt.Rows.Find(ts);
                        if (row == null)
                        {
                            DataRow ndt = dt.NewRow();
                            ndt["ts"] = ts;
                            ndt[col] = cf(record);
                            dt.Rows.Add(ndt);
                        }
                        else
                            row[col] = cf(record);
                    }
                }

                dt.DefaultView.Sort = "ts asc";

                List<List<object>> idt = new List<List<object>>();

                if (dt.DefaultView.Count == 0)
                    return idt;

                idt.Capacity = dt.DefaultView.Count;

                // Seeds the fill-forward row from the first sorted row, skipping the ts column.
                // Entries after the first are turned into strings, so DBNull becomes "".
                List<object> lastRow = new List<object>(ArrayHelper.SubArray(dt.DefaultView[0].Row.ItemArray, 1, tagNamesFull.Length));
                for (int i1 = 1; i1 < lastRow.Count; ++i1)
                    lastRow[i1] = lastRow[i1].ToString();

                int maxCol = tagNamesFull.Length + 1;
                // Cells that are empty are filled in one of two ways. Time columns take their own
                // row's second, formatted. Value columns take the previous output row's value. For
                // example, if A has samples at seconds 10 and 12 and B at 11, the row for 11
                // reuses A's value from 10.
                for (int i3 = 0; i3 < dt.DefaultView.Count; ++i3)
                {
                    DataRowView dtv = dt.DefaultView[i3];
                    List<object> new_dtv = new List<object>();
                    for (int i2 = 1; i2 < maxCol; ++i2)
                    {
                        string n_dtv_i2 = dtv[i2] as string;

                        if (n_dtv_i2 == null)
                        {
                            if (formatTimes[i2 - 1])
                            {
                                long lastTime = (long)dtv[0];
                                // Seconds are scaled back to ticks, so the shown time has no
                                // sub-second part.
                                n_dtv_i2 = new DateTime(lastTime * TimeSpan.TicksPerSecond).ToString(k_TimeFormat);
                            }
                            else if (lastRow[i2 - 1] is string)
                            {
                                n_dtv_i2 = (string)lastRow[i2 - 1];
                            }
                            else if (lastRow[i2 - 1] is DBNull || lastRow[i2 - 1] == null)
                            {
                                n_dtv_i2 = "";
                            }
                            else
                                n_dtv_i2 = lastRow[i2 - 1].ToString();
                        }
                        new_dtv.Add(n_dtv_i2);
                    }
                    // The finished row becomes the source for the next row's gaps, so one value
                    // carries across several empty seconds.
                    lastRow = new_dtv;
                    idt.Add(new_dtv);
                }
                return idt;
            }
            catch
            {
                // Any failure is swallowed and shown as an empty grid.
                return new List<List<object>>();
            }
        }

        /// <summary>
        /// A name without "@" is written through ViewerTagManager's property with key index 0. An
        /// "@" name is written to the runtime tag only while the viewer is running; otherwise
        /// nothing is written.
        /// </summary>
        public static void UpdateTagError(string tagError, string error)
        {
            if(!string.IsNullOrEmpty(tagError))
            {
                if(!tagError.StartsWith('@'))
                {
                    var key = new TagKey(tagError, 0);
                    ITagProperty tagP = ViewerTagManager.GetTagProperty(key);
                    if (tagP != null)
                    {
                        tagP.Value = error;
                    }
                }
                else
                {
                    if (ViewerTagManager.IsRunning)
                    {
                        string tagName = tagError.Substring(1);
                        var tag = TagManager.GetRuntimeTagFromTagName(tagName) as ITag;
                        if (tag != null)
                        {
                            tag.Value.Value = error;
                        }
                    }
                }
            }
        }
    }
}
