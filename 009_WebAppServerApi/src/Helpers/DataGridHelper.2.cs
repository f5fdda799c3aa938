/*
 * Builds the rows for a data grid from one of three sources picked by the grid type: a CSV file, a
 * time range of history values, or a database query. CSV reads pass their error text to
 * UpdateTagError, which writes it into a tag. History reads turn the connection item into column
 * descriptors through GetTableHeaders. Query reads get an optional WHERE and ORDER BY clause
 * appended, then have tag references substituted before the query runs. The history and query
 * paths return an empty list when the connection item or the query is empty.
 */
using Editors.PropertyObjects;
using ServiceCommonTypes.Tags;

using Kernel.DataBaseHelper;
using Kernel.ErrorHandling;
using Kernel.Helpers;
using Kernel.Tag;
using Kernel.Translator;

using DatabaseType = Kernel.DataBaseHelper.DatabaseType;

namespace WebAppServerApi.Helpers
{
    public class DataGridHelper
    {
        #region GetValues

        public static List<List<object>> GetValues(string connectionItem, string query, string filter, int maxColumns, int dgType, int offset, 
            string startDate, string endDate, string dateTimeFields, string csvPath, string csvSeparator,
            string tagError, string orderBy, string columnsInfo, string headers, string isRelativePath)
        {
            // The CSV case is tested before the connection check, so CSV grids need no connection
            // item.
            if (dgType == (int)DataGridType.Csv)
            {
                string error = "";

                var dataGridColumns = new List<string[]>();
                // Quotes are stripped and empty pieces are dropped, so a trailing "|" adds no
                // header.
                var listOfHeaders = headers.Replace("\"", "").Split("|", StringSplitOptions.RemoveEmptyEntries);
                var listOfColumns = columnsInfo.Split("|", StringSplitOptions.RemoveEmptyEntries);

                if (filter != null)
                {
                    filter = TagManager.UpdateTagsFromDataGridFilter(filter);
                }

                foreach (var column in listOfColumns)
                {
                    // Each column entry needs at least two non-empty comma parts, or s[1] throws
                    // IndexOutOfRangeException; extra parts are ignored, e.g. "A,B,C" gives
                    // {"A","B"}.
                    string[] s = column.Split(",", StringSplitOptions.RemoveEmptyEntries);
                    dataGridColumns.Add(new string[] { s[0], s[1] });
                }
                
                // bool.Parse accepts only "true" or "false" in any case and throws on other text.
                if (bool.Parse(isRelativePath))  
                {
                    // This is plain string concatenation, so csvPath must bring its own leading
                    // separator.
                    csvPath = Paths.ProjectPath + csvPath;
                }

                var result = Kernel.Helpers.FileHelper.GetCsvValues(csvPath, csvSeparator, false, ref error, filter, dataGridColumns, listOfHeaders);
                // The error is written even when it is empty, which clears any earlier message in
                // the tag.
                UpdateTagError(tagError, error);

                return result;
            }

            if (string.IsNullOrEmpty(connectionItem))
            {
                return new List<List<object>>();
            }

            if (dgType == (int)DataGridType.History)
            {
                DateTime startDateTime = DateTime.Now;
                DateTime endDateTime = DateTime.Now;

                // With a "@" prefix the date is read from a tag; if the tag is missing or not a
                // TagDateTime, the start stays at the current time.
                if (startDate.StartsWith('@'))
                {
                    TagDateTime t = TagManager.GetITag(startDate) as TagDateTime;
                    if (t != null)
                    {
                        startDateTime = t.Value.ValueDateTime;
                    }

                }
                else
                {
                    // All-digit text is read as DateTime ticks; any other text goes through
                    // DateTime.Parse, which throws on unparseable input.
                    startDateTime = (long.TryParse(startDate, out long l)) ? new DateTime(l) : DateTime.Parse(startDate);
                }

                if (endDate.StartsWith('@'))
                {
                    TagDateTime t = TagManager.GetITag(endDate) as TagDateTime;
                    if (t != null)
                    {
                        endDateTime = t.Value.ValueDateTime;
                    }
                }
                else
                {
                    endDateTime = (long.TryParse(endDate, out long l)) ? new DateTime(l) : DateTime.Parse(endDate);
                }

                return PropDataGridConfig.GetHistoryValues(startDateTime, endDateTime, offset, GetTableHeaders(connectionItem));
            }

            if (!string.IsNullOrEmpty(query))
            {
                #region If filter exists

                // The filter is skipped when the upper-cased query already contains " WHERE " with
                // spaces around it. For example, "SELECT * FROM T;" with filter "A=1" becomes
                // "SELECT * FROM T WHERE A=1".
                if (!string.IsNullOrEmpty(filter) && !query.ToUpper().Contains(" WHERE "))
                {
                    filter = TagManager.UpdateTagsFromDataGridFilter(filter);
                    if (query.TrimEnd().EndsWith(";")) // remove latest ";" to add with filter condition
                    {
                        query = query.Substring(0, query.LastIndexOf(";"));
                    }
                    query = query + " WHERE " + filter;
                }
                
                #endregion

                #region If OrderBy exists, add it

                if (!string.IsNullOrEmpty(orderBy))
                {
                    // A value containing "@" or "#" is taken as a tag name and replaced by the
                    // tag's string value; the cast throws if that value is not a TagProperty.
                    if (orderBy.Contains("@") || orderBy.Contains("#"))
                    {
                        orderBy = ((TagProperty)TagManager.GetRuntimeTagFromTagName(orderBy).Value).ValueString;
                    }

                    if (!string.IsNullOrEmpty(orderBy))
                    {
                        // Any "ORDER BY" text already in the value is removed case-insensitively,
                        // so "order by Name DESC" is appended once as " ORDER BY Name DESC".
                        query = query + " ORDER BY " + System.Text.RegularExpressions.Regex.Replace(orderBy, "ORDER BY", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                    }
                }
                
                #endregion

                if (!string.IsNullOrEmpty(query))
                {
                    // Substitution runs over the whole assembled query without adding quotes,
                    // unlike the filter call above, which uses the default quoting.
                    query = TagManager.UpdateTagsFromDataGridFilter(query, putQuotes: false);
                }

                DatabaseManager manager = new DatabaseManager(connectionItem);
                if (manager != null)
                {
                    return manager.ReadTable(query, maxColumns, true, dateTimeFields);
                }
            }

            return new List<List<object>>();
        }
        #endregion

        #region GetTableHeaders

        /// <summary>
        /// Method that returns a gridColumnsArray to put in the datagrid
        /// </summary>
        private static List<DataGridColumn> GetTableHeaders(object d)
        {
            List<DataGridColumn> l = new List<DataGridColumn>();

            // Entries are split on ";" and have the form "name|flag", e.g. "Id|false;Name|true".
            // An entry without "|" throws on pairValue[1], and a flag that does not parse leaves
            // the column not editable.
            var array = ((string)d).Split(';');

            foreach (var value in array)
            {
                var pairValue = value.Split("|");
                string name = pairValue[0];
                string editable = pairValue[1];
                bool isEditable;
                bool.TryParse(editable, out isEditable);

                DataGridColumn c = new DataGridColumn("", "", name, 0, isEditable, false, 0, "", 1, 0);
                l.Add(c);
            }

            return l;
        } 

        #endregion

        public static void UpdateTagError(string tagError, string error)
        {
            if (!string.IsNullOrEmpty(tagError))
            {
                // A leading "@" is removed so the bare tag name is looked up. Tags that cannot be
                // found are skipped without an error.
                var s = tagError.StartsWith('@') ? tagError.Substring(1) : tagError;

                if (ViewerTagManager.IsRunning)
                {
                    TagKey t = new TagKey(s, 0);
                    ITagProperty p = ViewerTagManager.GetTagProperty(t, true);
                    if (p != null)
                    {
                        p.Value = error;
                    }
                }
                else
                {
                    var tag = TagManager.GetRuntimeTagFromTagName(s) as ITag;

                    if (tag != null)
                    {
                        tag.Value.Value = error;
                    }
                }
            }
        }
    } 
}
