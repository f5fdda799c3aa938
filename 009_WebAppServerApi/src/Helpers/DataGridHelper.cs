/*
 * Builds the rows of a data grid from one of three sources chosen by dgType: a CSV file, a history
 * read over a date range, or an SQL query on a database connection. The CSV branch parses
 * pipe-separated headers and column pairs, resolves tags in the filter, reads the file and then
 * writes any read error into an error tag through UpdateTagError. The history branch resolves
 * start and end from a tag, a tick count or date text, and turns connectionItem into column
 * settings. The query branch appends WHERE and ORDER BY clauses, resolves tags in the whole query
 * and reads the table.
 */
using Editors;
using Editors.PropertyObjects;
using Kernel;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Kernel.Tag;
using WebAppServerApi.ProjectObjects;
using ServiceCommonTypes.Tags;
using System.Text.RegularExpressions;

namespace WebAppServerApi.Helpers
{
    public class DataGridHelper
    {
        /// <summary>
        /// These dgType values select the history and CSV branches; any other value goes to the
        /// database query branch.
        /// </summary>
        const int DataGridType_History = 2;
        const int DataGridType_Csv = 3;


        /// <summary>
        /// Takes all data grid values
        /// </summary>
        /// <param name="connectionItem">Old connectionItem</param>
        /// <param name="query">Database query</param>
        /// <param name="filter">SELECT * FROM Table WHERE filter</param>
        /// <param name="maxColumns">Max Columns To Receive</param>
        /// <param name="dgType">DataGrid Type</param>
        /// <param name="offset">Historical - offset</param>
        /// <param name="startDate">Historical - Start Date Time</param>
        /// <param name="endDate">Historical - End Date Time</param>
        /// <param name="dateTimeFields">string array representing data time fields</param>
        public static List<List<object>> GetValues(string connectionItem, string query, string filter, int maxColumns, int dgType, int offset, string startDate, string endDate, string dateTimeFields, string csvPath, string csvSeparator, string tagError, string orderBy, string columnsInfo, string headers, string isRelativePath)
        {
            // The CSV branch runs before the connectionItem check, so a CSV grid needs no
            // connection item.
            if (dgType == DataGridType_Csv)
            {
                string error = "";
                List<string[]> columnsWanted = new List<string[]>();

                // Quotes are stripped and empty entries dropped, so "\"A\"|\"B\"|" gives the
                // headers A and B.
                string[] csvHeaders = headers.Replace("\"","").Split("|",StringSplitOptions.RemoveEmptyEntries);
                string[] columns = columnsInfo.Split("|", StringSplitOptions.RemoveEmptyEntries);

                if (filter != null)
                {
                    filter = TagManager.UpdateTagsFromDataGridFilter(filter, false, true);
                }

                // Each column entry needs at least two comma-separated parts, or fcol[1] throws
                // IndexOutOfRangeException; any parts after the second are ignored.
                foreach(var col in columns)
                {
                    string[] fcol = col.Split(",", StringSplitOptions.RemoveEmptyEntries);
                    columnsWanted.Add(new string[] { fcol[0], fcol[1] });
                }

                // bool.Parse throws on text other than true or false; a relative path is joined
                // straight onto ProjectPath with no separator added.
                if (bool.Parse(isRelativePath))
                {
                    csvPath = Paths.ProjectPath + csvPath;
                }

                List<List<object>> dataGridValues = FileHelper.GetCsvValues(csvPath, csvSeparator, false, ref error, filter, columnsWanted, csvHeaders, false);
                // GetCsvValues fills error through ref, and an empty error is still written, which
                // replaces any earlier error text in the tag.
                UpdateTagError(tagError,error);
                return dataGridValues;
            }

            // Both the history and query branches need connectionItem, so a missing one gives an
            // empty grid.
            if (string.IsNullOrEmpty(connectionItem))
            {
                return new List<List<object>>();
            }

            //if historical
            if (dgType == DataGridType_History) 
            {
                // Both bounds default to now, and keep that value when a '@' reference does not
                // resolve to a TagDateTime.
                DateTime start = DateTime.Now, end = DateTime.Now;
                if (startDate.StartsWith('@'))
                {
                    TagDateTime tracevalue = TagManager.GetITag(startDate) as TagDateTime;
                    if (tracevalue != null)
                    {
                        start = tracevalue.Value.ValueDateTime;

                    }
                }
                else if (long.TryParse(startDate, out long value))
                {
                    // A plain integer is read as DateTime ticks, so "864000000000" is one day
                    // after DateTime.MinValue.
                    start = new DateTime(value);
                }
                else
                {
                    // Any other text goes to DateTime.Parse with the current culture and throws
                    // FormatException if it cannot be parsed.
                    start = DateTime.Parse(startDate);
                }

                if (endDate.StartsWith('@'))
                {

                    TagDateTime tracevalue = TagManager.GetITag(endDate) as TagDateTime;
                    if (tracevalue != null)
                    {
                        end = tracevalue.Value.ValueDateTime;
                    }
                }
                else if (long.TryParse(endDate, out long value))
                {
                    end = new DateTime(value);
                }
                else
                {
                    end = DateTime.Parse(endDate);
                }

                // In history mode connectionItem carries the column list, not a connection string.
                return PropDataGridConfig.GetHistoryValues(start, end, offset, DeserializeColumns(connectionItem));
            }
            else
            {
                if (!string.IsNullOrEmpty(query))
                {
                    if (!string.IsNullOrEmpty(filter))
                    {
                        filter = TagManager.UpdateTagsFromDataGridFilter(filter, false, true);
                    }

                    // The filter is added only when the query has no " WHERE " in any letter case;
                    // otherwise the filter is ignored. For example, "SELECT * FROM T;" with filter
                    // "a=1" becomes "SELECT * FROM T WHERE a=1".
                    if (!query.ToUpper().Contains(" WHERE ") && !string.IsNullOrEmpty(filter))
                    {
                        if (query.TrimEnd().EndsWith(';'))
                        {
                            query = query.Substring(0, query.LastIndexOf(';'));
                        }

                        query += " WHERE " + filter;
                    }

                    if (!string.IsNullOrEmpty(orderBy))
                    {
                        // An orderBy that contains @ or # is treated as a tag name and replaced by
                        // that tag's string value, which is cast to TagProperty.
                        if (orderBy.Contains("@") || orderBy.Contains("#"))
                        {
                            orderBy = ((TagProperty)TagManager.GetRuntimeTagFromTagName(orderBy).Value).ValueString;
                        }

                        // The tag can resolve to an empty string, and then no ORDER BY is added.
                        if (!string.IsNullOrEmpty(orderBy))
                        {
                            query = query.TrimEnd();
                            if (query.EndsWith(';'))
                            {
                                query = query.Substring(0, query.Length - 1);
                            }
                            // Any "ORDER BY" in the value is removed in any letter case, so "order
                            // by Name DESC" yields " ORDER BY Name DESC" and the keyword is not
                            // doubled.
                            query += " ORDER BY " + Regex.Replace(orderBy, "ORDER BY", "", RegexOptions.IgnoreCase).Trim();
                        }
                    }

                    if (!string.IsNullOrEmpty(query))
                    {
                        // Tag substitution runs after both clauses are appended, so it covers tags
                        // in the base query and in the ORDER BY text.
                        query = TagManager.UpdateTagsFromDataGridFilter(query, false, true);

                    }

                    DatabaseManager data = new Kernel.DataBaseHelper.DatabaseManager(connectionItem);

                    if (data != null)
                    {
                        return data.ReadTable(query, maxColumns, true, dateTimeFields);
                    }
                }
            }
            return new List<List<object>>();
        }



        /// <summary>
        /// Entries are separated by ';' and each is "name|visible", so "Time|true;Value|x" gives
        /// two columns with only Time visible, because text that does not parse leaves visible
        /// false. An entry without '|' throws on cInfo[1].
        /// </summary>
        private static List<DataGridColumn> DeserializeColumns(object d)
        {
            List<DataGridColumn> columnList = new List<DataGridColumn>();
            string[] columns = ((string)d).Split(';');
            foreach (var c in columns)
            {
                var cInfo = c.Split("|");
                string colName = cInfo[0];
                string visible = cInfo[1];
                bool auxV;
                bool.TryParse(visible, out auxV);
                DataGridColumn column = new DataGridColumn("", "", colName, 0, auxV, false, 0, "", 1, 0);

                columnList.Add(column);
            }

            return columnList;
        }


        /// <summary>
        /// Updates Tag with errors text
        /// </summary>
        public static void UpdateTagError(string tagError, string error)
        {
            if (string.IsNullOrEmpty(tagError))
            {
                return;
            }

            // A leading '@' is dropped, so "@Err" and "Err" name the same tag.
            string tagName = tagError.StartsWith('@') ? tagError.Substring(1) : tagError;

            // While the viewer tag manager is running, the error goes only through it and the
            // runtime tag manager is not touched.
            if (ViewerTagManager.IsRunning)
            {
                TagKey tagkey = new TagKey(tagName, 0);

                ITagProperty tagProp = ViewerTagManager.GetTagProperty(tagkey, true);
                if (tagProp != null)
                {
                    tagProp.Value = error;
                }
                return;
            }

            // A tag that is not found is skipped without an error.
            ITag tag = TagManager.GetRuntimeTagFromTagName(tagName) as ITag;
            if (tag != null)
            {
                tag.Value.Value = error;
            }
        }
    }
}
