/*
 * Builds WPF text columns from the grid configuration and reads the rows to show in them, taking
 * data from one of four sources chosen by the numeric type: the audit log, a database table or
 * free query, history values, or CSV. CreateColumns binds each column to a position in a row, and
 * GetTable returns rows as lists of values in that same order, so the two must agree on column
 * order. For database reads, ReadDatabaseTable resolves a DatabaseManager through the caller's
 * usedDBs dictionary and caches it in the dbManager field. Free queries are cleaned by
 * RemoveSqlComments, and the filter and sort order are spliced into them.
 */
namespace Editors.PropertyObjects
{
    using ConfigSuite.ProjectSettings;
    using Kernel;
    using Kernel.AppClient;
    using Kernel.DataBaseHelper;
    using Kernel.Helpers;
    using Kernel.Tag;
    using WPFHelpers.Collections;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows.Controls;

    /// <summary>
    /// Class PropDataGridConfig.
    /// Implements the <see cref="Editors.PropertyObjects.AbstractPropertyContainer" />
    /// Implements the <see cref="System.ICloneable" />
    /// Implements the <see cref="System.IDisposable" />
    /// Implements the <see cref="System.IComparable" />
    /// </summary>
    /// <seealso cref="Editors.PropertyObjects.AbstractPropertyContainer" />
    /// <seealso cref="System.ICloneable" />
    /// <seealso cref="System.IDisposable" />
    /// <seealso cref="System.IComparable" />
    public partial class PropDataGridConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable, Kernel.Helpers.IScreenTagProperty
    {
        /// <summary>
        /// Creates the columns.
        /// </summary>
        /// <returns>List&lt;DataGridTextColumn&gt;.</returns>
        public List<DataGridTextColumn> CreateColumns()
        {
            // Reads this.columns.Count with no null check, so the column collection must already
            // exist, for example after UpdateColumns.
            var colmns = new List<DataGridTextColumn>();

            for (var index = 0; index < this.columns.Count; index++)
            {
                var col = this.columns[index];
                var colmn = new DataGridTextColumn();
                // With translation enabled, the header comes from a lookup on OriginalHeader;
                // otherwise the configured Header text is shown as is.
                if (LanguageHelper.IsLanguageEnabled)
                {
                    colmn.Header = LanguageHelper.GetLanguageValue(col.OriginalHeader);
                }
                else
                {
                    colmn.Header = col.Header;
                }

                // A path of the form "[i]" indexes each row item by position, so grid column 2
                // shows row[2] of every row list returned by GetTable.
                colmn.Binding = new System.Windows.Data.Binding($"[{index.ToString()}]");
                colmn.Width = col.Width;
                // A hidden column is collapsed, not removed, so the positions of later columns
                // stay aligned with the row values.
                if (col.HideColumn)
                {
                    colmn.Visibility = System.Windows.Visibility.Collapsed;
                }

                colmns.Add(colmn);
            }

            return colmns;
        }

        /// <summary>
        /// Gets the table.
        /// </summary>
        /// <param name="columns">The columns.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="usedDBs">The used d bs.</param>
        /// <param name="orderBy">Order by.</param>
        /// <returns>List&lt;List&lt;System.Object&gt;&gt;.</returns>
        public List<List<object>> GetTable(string columns, string filter, ref Dictionary<string, DatabaseManager> usedDBs, string orderBy = "")
        {
            var result = new List<List<object>>();

            // Tag references in the filter and in the sort text are replaced first, each with its
            // own flag pair, so every data source gets text that has already been substituted.
            filter = TagManager.UpdateTagsFromDataGridFilter(filter, false, true);
            orderBy = TagManager.UpdateTagsFromDataGridFilter(orderBy, true, false);
            switch (this.type)
            {
                // Type 0 and any unknown type read the audit table. Only this path uses the
                // columns string parameter, which hides the columns field; the other cases use
                // this.columns.
                case 0:
                default:
                    result = this.ReadAuditTable(columns, filter);
                    break;
                case 1:
                    result = this.ReadDatabaseTable(filter, ref usedDBs, orderBy);
                    break;
                case 2:
                    // The history range is resolved against this object before the values for the
                    // configured columns are read.
                    var fromDate = FilterDates.GetRealStartDate(this);
                    var toDate = FilterDates.GetRealEndDate(this);
                    result = GetHistoryValuesScreenTag(fromDate, toDate, 0, this.columns.ToList());
                    break;
                case 3:
                    // Passes false where CreateCsvColumns passes true, and hands over the
                    // substituted filter.
                    result = ReplaceCsvValue(false, filter);
                    break;
            }

            // Positions of the columns flagged as date-time; later, cells at these positions are
            // converted even if they hold numbers or strings.
            var dateTimes = new List<int>();
            if (this.columns != null)
            {
                foreach (var columnConfigSetting in this.columns)
                {
                    if (columnConfigSetting.IsDateTime)
                    {
                        dateTimes.Add(this.columns.IndexOf(columnConfigSetting));
                    }
                }
            }

            var cul = Thread.CurrentThread.CurrentCulture;
            // If the combined date-time setting contains "tt", the AM/PM designator, en-US is used
            // so the designator is written in English. The actual output pattern, however, is
            // DateFormat plus a space plus TimeFormat.
            if (ProjectSettingsHandler.DateTimeFormatWithSeparator.IndexOf("tt",0, ProjectSettingsHandler.DateTimeFormatWithSeparator.Length) != -1)
            {
                cul = CultureInfo.CreateSpecificCulture("en-US");
            }

            // Convert Dates Values to Local time
            foreach (var row in result)
            {
                // A cell is converted if its column is flagged as date-time or if the cell holds a
                // DateTime, whatever its column.
                for (int i = 0; i < row.Count; i++)
                {
                    if (dateTimes.Contains(i) || row[i] is DateTime)
                    {
                        DateTime? dateTime = null;

                        // A DateTime is used as is. Any other value is converted only if its text
                        // parses as a long, which is taken as a tick count; all other text is left
                        // unchanged.
                        if (row[i] is DateTime dTime)
                        {
                            dateTime = dTime;
                        }
                        else if (long.TryParse(row[i].ToString(), out long sTime))
                        {
                            dateTime = new DateTime(sTime);
                        }

                        // ToLocalTime treats a DateTime of Unspecified kind as UTC. A value equal
                        // to DateTime.MinValue after conversion becomes an empty string rather
                        // than a formatted date.
                        if (dateTime is DateTime b && dateTime.HasValue)
                            if (b.ToLocalTime() == default)
                                row[i] = "";
                            else
                                row[i] = dateTime.Value.ToLocalTime().ToString(ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormat, cul);
                    }
                }
            }

            return result;
        }

        private List<List<object>> ReadAuditTable(string columns, string filter)
        {
            // While the viewer is running the read goes through AuditClient; otherwise AuditHelper
            // reads it.
            if (ViewerTagManager.IsRunning)
            {
                return AuditClient.Read(columns, filter);
            }
            return AuditHelper.Read(columns, filter);
        }

        private string RemoveSqlComments(string sql)
        {
            if (string.IsNullOrWhiteSpace(sql))
                return sql;

            // Single-line text with no comment markers is returned untouched, including any
            // leading or trailing whitespace.
            if (!sql.Contains("--") && !sql.Contains('\n') && !sql.Contains("/*"))
                return sql;

            var cleanSql = new StringBuilder();
            char lastChar = '\0';
            int lastState = 0;
            int start = 0;
            int length = sql.Length;

            // These trims cannot run off the string, because text that is all whitespace already
            // returned above.
            while (char.IsWhiteSpace(sql[start]))
                start++;

            while (char.IsWhiteSpace(sql[length - 1]))
                length--;

            for (int pos = start; pos < length; pos++)
            {
                char current = sql[pos];
                switch (lastState)
                {
                    case 0:
                        // Only CR, LF and space are folded into a single space; other control
                        // characters such as tab are copied through unchanged.
                        if (current <= ' ')
                        {
                            if (current == '\n' || current == '\r' || current == ' ')
                            {
                                if (lastChar != ' ')
                                {
                                    cleanSql.Append(' ');
                                    lastChar = ' ';
                                }
                            }
                            else
                            {
                                cleanSql.Append(current);
                                lastChar = current;
                            }
                        }
                        else if (current == '"')
                        {
                            lastState = 2;
                            cleanSql.Append(current);
                            lastChar = current;
                        }
                        else if (current == '\'')
                        {
                            lastState = 1;
                            cleanSql.Append(current);
                            lastChar = current;
                        }
                        else if (current == '*' && lastChar == '/')
                        {
                            cleanSql.Length--;
                            lastState = 5;
                        }
                        else if (current == '-')
                        {
                            lastState = 3;
                        }
                        else
                        {
                            cleanSql.Append(current);
                            lastChar = current;
                        }
                        break;
                    case 1:
                        // A quote closes the literal unless it follows a backslash. A doubled
                        // quote such as 'it''s' closes and then at once reopens it, so its content
                        // is kept.
                        if (current == '\'' && lastChar != '\\')
                        {
                            lastState = 0;
                        }

                        cleanSql.Append(current);
                        lastChar = current;
                        break;
                    case 2:
                        if (current == '"' && lastChar != '\\')
                        {
                            lastState = 0;
                        }

                        cleanSql.Append(current);
                        lastChar = current;
                        break;
                    case 3:
                        if (current == '-')
                        {
                            lastState = 4;
                        }
                        else
                        {
                            cleanSql.Append('-');
                            cleanSql.Append(current);
                            lastChar = current;
                            lastState = 0;
                        }
                        break;
                    case 4:
                        // A line comment ends at LF and is replaced by a single space unless one
                        // was already written.
                        if (current == '\n')
                        {
                            if (lastChar != ' ')
                            {
                                cleanSql.Append(' ');
                                lastChar = current;
                            }

                            lastState = 0;
                        }
                        break;
                    case 5:
                        if (lastChar == '*' && current == '/')
                        {
                            lastChar = cleanSql.Length != 0 ? cleanSql[cleanSql.Length - 1] : '\0';
                            lastState = 0;
                        }
                        else if (current == '\n')
                        {
                            if (lastChar != ' ')
                            {
                                cleanSql.Append(' ');
                                lastChar = ' ';
                            }
                        }
                        else
                        {
                            lastChar = current;
                        }
                        break;
                }
            }

            // Removes the trailing space that a final comment or newline could leave.
            if (lastChar == ' ' && cleanSql.Length != 0)
            {
                cleanSql.Length--;
            }

            return cleanSql.ToString();
        }

        private string GetFreeQuery()
        {
            var query = this.RemoveSqlComments(this.query);
            query = UpdateScreenTagFreeQuery(query);
            query = TagManager.UpdateTagsFromDataGridFilter(query, false, true);
            // Comments are stripped again after tag substitution, so text brought in by the
            // substitutions is also folded into one line.
            return this.RemoveSqlComments(query);
        }

        private List<List<object>> ReadDatabaseTable(string filter, ref Dictionary<string, DatabaseManager> usedDBs, string orderBy)
        {
            var result = new List<List<object>>();
            DatabaseManager dbManager = null;
            // A manager already cached for this connection is adopted into the field only if the
            // field is empty; the field is used from then on.
            if (!string.IsNullOrEmpty(ConnectionItem) && usedDBs.ContainsKey(ConnectionItem))
            {
                if (this.dbManager == null)
                    this.dbManager = usedDBs[ConnectionItem];
                dbManager = this.dbManager;
            }
            else
            {
                dbManager = GetDbManager();
                // What is stored in usedDBs is the dbManager field, not the local variable, so
                // later grids with the same ConnectionItem take it from the dictionary.
                if (dbManager != null && !string.IsNullOrEmpty(ConnectionItem))
                    usedDBs.Add(ConnectionItem, this.dbManager);
            }

            if (dbManager == null)
                return result;

            if (isFreeQuery) //if it is a free query
            {
                if (string.IsNullOrEmpty(this.query))
                    return result;

                var query = this.GetFreeQuery();
                if (string.IsNullOrWhiteSpace(query))
                    return result;
                // The trailing ';' is removed so that clauses can be appended after it.
                if (query.EndsWith(";"))
                {
                    query = query.Remove(query.Length - 1);
                }
                // Sort keys go right after the last " ORDER BY ", ahead of the query's own keys.
                // For example, "SELECT * FROM t ORDER BY a" with "b DESC" becomes "… ORDER BY b
                // DESC, a".
                if (!string.IsNullOrWhiteSpace(orderBy))
                {
                    orderBy = orderBy.Trim();
                    if (orderBy.EndsWith(";"))
                        orderBy = orderBy.Substring(0, orderBy.LastIndexOf(";"));
                    orderBy = Regex.Replace(orderBy, "ORDER BY ", "", RegexOptions.IgnoreCase).Trim();
                    if (query.Contains(" ORDER BY ", StringComparison.InvariantCultureIgnoreCase))
                    {
                        var index = query.LastIndexOf(" ORDER BY ", StringComparison.InvariantCultureIgnoreCase) + " ORDER BY ".Length;
                        query = query.Insert(index, orderBy.Replace("ORDER BY ", "").Trim() + ", ");
                    }
                    else
                    {
                        query = query + " ORDER BY " + orderBy.Trim();
                    }
                }
                // This runs after the ORDER BY handling, so a supplied sort order is already in
                // the query and the filter goes in before it.
                if (!string.IsNullOrWhiteSpace(filter))
                {
                    filter = filter.Trim();
                    if (filter.EndsWith(";"))
                        filter = filter.Substring(0, filter.LastIndexOf(";"));
                    filter = Regex.Replace(filter, "^WHERE ", "", RegexOptions.IgnoreCase).Trim();
                    if (query.Contains(" WHERE ", StringComparison.InvariantCultureIgnoreCase))
                    {
                        var index = query.LastIndexOf(" WHERE ", StringComparison.InvariantCultureIgnoreCase) + " WHERE ".Length;
                        var end = query.Length;
                        // The existing WHERE condition ends at the first of these keywords after
                        // it, or at the end of the query.
                        foreach (var keyword in new[] { " GROUP BY ", " HAVING ", " ORDER BY ", " LIMIT " })
                        {
                            var keywordIndex = query.IndexOf(keyword, index, StringComparison.InvariantCultureIgnoreCase);
                            if (keywordIndex >= 0 && keywordIndex < end)
                                end = keywordIndex;
                        }
                        // ")" is inserted first so that index stays valid. For "… WHERE x=1 ORDER
                        // BY a" with filter "y=2" the result is "… WHERE (y=2) AND (x=1) ORDER BY
                        // a".
                        query = query.Insert(end, ")").Insert(index, "(" + filter + ") AND (");
                    }
                    else if (query.ToUpper().Contains(" ORDER BY "))
                    {
                        query = query.Insert(query.ToUpper().LastIndexOf(" ORDER BY "), " WHERE " + filter.Trim());
                    }
                    else
                    {
                        query = query + " WHERE " + filter.Trim();
                    }
                }
                // A query wrapped in single quotes is unwrapped to the text between the first
                // quote and the last.
                if (query.StartsWith("'") && query.EndsWith("'"))
                {
                    query = query.Substring(1, query.LastIndexOf("'") - 1);
                }
                query = this.UpdateScreenTagFreeQuery(query);
                // The column count goes with each read. The viewer reads through
                // DbConnectionClientHelper by connection name, and the editor reads through the
                // local manager.
                if (ViewerTagManager.IsRunning)
                {
                    result = DbConnectionClientHelper.ReadTable(ConnectionItem, query, this.columns.Count);
                }
                else
                {
                    result = dbManager.ReadTable(query, this.columns.Count);
                }

            }
            else if (!string.IsNullOrEmpty(this.tableName) && this.columns.Count > 0)
            {
                // Reached only with a table name and at least one column. Column names are
                // double-quoted and comma-joined, for example "user", "action"; for ODBC MySQL an
                // empty string is passed instead.
                var cols = !dbManager.IsOdbcMySql() ? "\"" + string.Join("\", \"", columns.Select(x => x.OriginalHeader)) + "\"" : string.Empty;
                filter = (filter ?? "").Replace("\r\n", " ").Replace("\n", " ");
                // Unlike the free-query path, which strips only a leading "WHERE ", this removes
                // every "WHERE " in the filter, in any letter case.
                filter = Regex.Replace(filter, "WHERE ", "", RegexOptions.IgnoreCase).Trim();
                if (filter.TrimEnd().EndsWith(";"))
                    filter = filter.Substring(0, filter.LastIndexOf(";"));

                if (!string.IsNullOrEmpty(orderBy) && orderBy.TrimEnd().EndsWith(";"))
                    orderBy = orderBy.Substring(0, orderBy.LastIndexOf(";")).Trim(); //remove the ";"

                // Date Time filter FIX
                foreach (var columnConfig in this.columns)
                {
                    // Each date-time column whose Header is exactly "timestamp" or "ts" applies
                    // the rewrite once, so two such columns rewrite the filter twice.
                    if (columnConfig.IsDateTime)
                    {
                        if (columnConfig.Header.Equals("timestamp") || columnConfig.Header.Equals("ts"))
                        {
                            filter = FixDateTimeFilter(filter);
                        }
                    }
                }

                if (ViewerTagManager.IsRunning)
                    result = DbConnectionClientHelper.ReadTable(ConnectionItem, this.tableName, cols, filter, this.columns.Count, orderBy);
                else
                    result = dbManager.ReadTable(this.tableName, cols, filter, this.columns.Count, orderBy);
            }

            return result;
        }

        private string FixDateTimeFilter(string filter)
        {
            // With no date matches the filter is returned unchanged. Otherwise "timestamp" is
            // chosen if it appears anywhere in the lower-cased filter, and "ts" in every other
            // case.
            var matches = DateMatcher(filter);
            if (matches.Count <= 0)
            {
                return filter;
            }

            if (filter.ToLower().Contains("timestamp"))
            {
                return ApplyDateFilter(filter, matches, "timestamp");
            }

            return ApplyDateFilter(filter, matches, "ts");
        }

    }
}
