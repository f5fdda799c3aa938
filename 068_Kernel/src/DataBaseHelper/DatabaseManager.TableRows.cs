/*
 * Reads query results into lists of row values and builds SELECT, COUNT and DELETE statements for
 * several database back ends, adjusting identifier quoting to the configured data source. The read
 * path rewrites double quotes to brackets for Microsoft Access, while the table-name helpers add
 * double quotes for the other providers. ReadTable, RowExists and DeleteRows all share the
 * connection in _cnn. Before touching it, each one first runs ConnectToDataBase or
 * CheckConnectionString, waits one second if the connection is not up, checks again, and then
 * locks on _cnn.ConnectionString for the whole command. Failures are routed to TryReconnection,
 * HandleDatabaseDownException or LogException rather than thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ConfigSuite.ProjectSettings;

namespace Kernel.DataBaseHelper;

public partial class DatabaseManager
{
    // Replaces double-quoted identifiers with square brackets, as expected by Microsoft Access
    private static string ACTempalte(string query)
    {
        // Empty strings, one-character strings and strings with no double quote are returned
        // unchanged, so the code below always has at least two characters to work on.
        if (string.IsNullOrEmpty(query))
            return query;

        if (query.Length == 1)
            return query;

        if (!query.Contains('"'))
            return query;

        // Replacing characters in an array keeps the length unchanged. The first character is
        // handled before the loop because the escape test needs a preceding character.
        var charArray = query.ToCharArray();
        var previous = charArray[0];
        var insideBrackets = previous == '"';

        if (insideBrackets)
            charArray[0] = '[';

        for (var i = 1; i < charArray.Length; i++)
        {
            var current = charArray[i];
            // Quotes alternate between opening and closing, so SELECT "a" FROM "b" becomes SELECT
            // [a] FROM [b]. A quote preceded by a backslash is left as is and does not flip the
            // state. previous holds the source character, not its replacement.
            if (current == '"' && previous != '\\')
            {
                charArray[i] = insideBrackets ? ']' : '[';
                insideBrackets = !insideBrackets;
            }
            previous = current;
        }

        return new string(charArray);
    }

    /// <summary>
    /// maxColumns is an inclusive upper index. With maxColumns 2, columns 0, 1 and 2 are read when
    /// the reader has at least three. dateTimeFields is a comma-separated list of column indexes
    /// such as "0,3".
    /// </summary>
    public List<List<object>> ReadTable(string queryString, int maxColumns, bool formatDateTime = false, string dateTimeFields = "")
    {
        if (dataSource == "MicrosoftAccess")
        {                    
            queryString = ACTempalte(queryString);            
        }
        var countRows = new List<List<object>>();
        // Connects on every call. If still not connected after a one-second wait, the method
        // returns an empty list.
        ConnectToDataBase(_connStrRelPathsResolved, _dbProvider);

        if (!IsConnected())
            Thread.Sleep(1000);

        if (IsConnected())
        {
            IDataReader reader = null;
            IDbCommand readSQL = null;
            if (_cnn != null)
                lock (_cnn.ConnectionString) // We need this lock to ensure that no other thread is using the connection at this moment.
                {
                    try
                    {                        
                        // The "tt" AM/PM designator is tested on DateTimeFormatWithSeparator, but
                        // values below are formatted with DateFormat + " " + TimeFormat in the
                        // chosen culture.
                        var cultureInfo = Thread.CurrentThread.CurrentCulture;
                        if (formatDateTime && ProjectSettingsHandler.DateTimeFormatWithSeparator.IndexOf("tt", 0, ProjectSettingsHandler.DateTimeFormatWithSeparator.Length)!= -1)
                        {
                            cultureInfo = System.Globalization.CultureInfo.CreateSpecificCulture("en-US"); // For the tt to be accepted on the formatting, the culture needs to be en-US
                        }
                        readSQL = _cnn.CreateCommand();
                        readSQL.CommandText = queryString;
                        reader = readSQL.ExecuteReader();
                        while (reader.Read())
                        {
                            var record = new List<object>();
                            // Stops at whichever comes first: the reader's field count or
                            // maxColumns.
                            for (var i = 0; i < reader.FieldCount && i <= maxColumns; i++)
                            {
                                var value = reader.GetValue(i);
                                // Index entries are compared to i.ToString() exactly as written,
                                // without trimming. An empty dateTimeFields splits into one empty
                                // entry and matches no column.
                                if (formatDateTime || dateTimeFields.Split(',').Contains(i.ToString()))
                                {
                                    // DateTime values are shifted to local time and become
                                    // strings, so later steps see text, not a DateTime.
                                    if (value is DateTime)
                                        value = ((DateTime)value).ToLocalTime().ToString(ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormat, cultureInfo);
                                }
                                // A bit hacky: This way we format audit timestamp that is a long no a DateTime
                                if (queryString.Contains(" FROM audit_") && i == 4 || dateTimeFields.Split(',').Contains(i.ToString()))
                                {
                                    var valueDouble = new long();
                                    if (long.TryParse(value.ToString(), out valueDouble))
                                        value = new DateTime(valueDouble).ToLocalTime().ToString(ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormat, cultureInfo);
                                }                                
                                record.Add(value);
                            }
                            countRows.Add(record);
                        }
                        // Returning inside try still runs the finally block, so the reader and
                        // command are released before the list reaches the caller.
                        return countRows;
                    }
                    catch (Exception ex)
                    {
                        // After TryReconnection, execution falls through to the final return. The
                        // caller then gets the rows read before the failure, with no sign that the
                        // read was cut short.
                        TryReconnection(ex);
                    }
                    finally
                    {
                        // The reader is closed before its command is disposed.
                        if (reader != null)
                        {
                            reader.Close();
                            reader.Dispose();
                            reader = null;
                        }
                        
                        if (readSQL != null)
                        {
                            readSQL.Dispose();
                            readSQL = null;
                        }
                    }
                }
        }

        // Reached when no connection could be made, when _cnn is null, or after an exception.
        return countRows;
    }

    /// <summary>
    /// Builds the query text and passes it to the other overload with date formatting off. For
    /// example, table "tags", columns "name", filter "id &gt; 3" becomes SELECT name FROM "tags"
    /// WHERE id &gt; 3 followed by a trailing space. A null tableName returns an empty list without
    /// touching the database.
    /// </summary>
    public List<List<object>> ReadTable(string tableName, string columns, string filter, int maxColumns, string orderBy = "")
    {
        if (tableName == null)
            return new List<List<object>>();
        if (!String.IsNullOrEmpty(filter))
            filter = " WHERE " + filter;
        if (!string.IsNullOrEmpty(orderBy))
            orderBy = "ORDER BY " + orderBy;
        if (String.IsNullOrEmpty(columns))
            columns = "*";

        // Microsoft Access, ODBC MySQL and Oracle get the table name as passed. For the others, a
        // double quote is added at each end that lacks one, so "tags" is not quoted twice.
        if (dataSource != "MicrosoftAccess" && !IsOdbcMySql() && !IsOracle)
        {
            if (!tableName.StartsWith("\""))
                tableName = "\"" + tableName;
            if (!tableName.EndsWith("\""))
                tableName += "\"";
        }       

        string queryString = string.Format("SELECT {0} FROM {1} {2} {3}", columns, tableName, filter, orderBy);
        return ReadTable(queryString, maxColumns);
    }

    /// <summary>
    /// Quotes only the first non-empty token after the first FROM, matched case-insensitively. For
    /// example, SELECT * FROM tags WHERE x=1 becomes SELECT * FROM "tags" WHERE x=1. A query with
    /// no FROM comes back unchanged, and null or empty input gives "".
    /// </summary>
    public string UpdateTableNameFreeQuery(string query)
    {
        if (string.IsNullOrEmpty(query))
            return "";

        if (dataSource == "MicrosoftAccess" || IsOdbcMySql())
            return query;        

        // Splitting on single spaces leaves empty tokens where spaces repeat. Those tokens are
        // skipped below and restored by the final Join, so spacing is kept.
        var parts = query.Split(" ");
        bool fromDetected = false;

        for (var i = 0; i < parts.Length; i++)
        {
            var part = parts[i];

            if (string.IsNullOrEmpty(part))
                continue;

            if (!fromDetected)
            {
                if (part.ToUpper().Trim() == "FROM")
                    fromDetected = true;
                continue;
            }

            var charArray = part.ToCharArray();

            bool addOpeningQuote = false;
            bool addClosingQuote = false;

            // A leading or trailing single quote is turned into a double quote rather than
            // wrapped. So 'tags' becomes "tags", while tags' becomes "tags".
            if (charArray[0] != '"')
            {
                if (charArray[0] == '\'')
                    charArray[0] = '"';
                else
                    addOpeningQuote = true;
            }

            if (charArray[charArray.Length - 1] != '"')
            {
                if (charArray[charArray.Length - 1] == '\'')
                    charArray[charArray.Length - 1] = '"';
                else
                    addClosingQuote = true;
            }

            part = new string(charArray);

            if (addOpeningQuote)
                part = "\"" + part;

            if (addClosingQuote)
                part += "\"";

            parts[i] = part;
            // Stops after the first token, so joins or later table names in the query are not
            // touched.
            break;
        }

        return string.Join(" ", parts);
    }

    /// <summary>
    /// The columns are always in the order tagValue (VARCHAR), quality (INTEGER), ts (DECIMAL),
    /// with tsFormatted (VARCHAR) appended last only when saveTsFormatted is true. All are created
    /// with a null value.
    /// </summary>
    public List<DataBaseItems> GetDefaultDataBaseItems(bool saveTsFormatted)
    {
        var _dataBaseItems = new List<DataBaseItems>();
        var DataBaseItemTagValue = new DataBaseItems("tagValue", null, "VARCHAR", System.Data.DbType.String, false, false);
        var DataBaseItemTagQuality = new DataBaseItems("quality", null, "INTEGER", System.Data.DbType.Int32, false, false);
        var DataBaseItemTagTimestamp = new DataBaseItems("ts", null, "DECIMAL", System.Data.DbType.Decimal, false, false);

        _dataBaseItems.Add(DataBaseItemTagValue);
        _dataBaseItems.Add(DataBaseItemTagQuality);
        _dataBaseItems.Add(DataBaseItemTagTimestamp);

        if (saveTsFormatted)
        {
            var DataBaseItemtsFormatted = new DataBaseItems("tsFormatted", null, "VARCHAR", System.Data.DbType.String, false, false);
            _dataBaseItems.Add(DataBaseItemtsFormatted);
        }

        return _dataBaseItems;
    }        

    private void TryStuffAfterConnectionCompleted(Task task)
    {                
        _connectionCompletedTask = null;
    }

    /// <summary>
    /// Produces a column definition such as a formatted name followed by a space and the
    /// provider-specific type name.
    /// </summary>
    private string CreateColumn(DataBaseItems item)
    {
        string columnName = ApplyCorrectDataBaseFormat(item.ColumnName);
        string columnType = ApplyCorrectDataBaseColumnType(item.ColumnType);
        return columnName + " " + columnType;
    }

    private string GetColumnName(DataBaseItems column) // returns a string with the correct column name depending on whether it's a keyword for a database or not
    {                
        // The match is case-insensitive, so "Comment" is also renamed to "commentary" before
        // formatting.
        if (column.ColumnName.ToUpper() == "COMMENT")
            return ApplyColumnNameFormat("commentary");

        return ApplyColumnNameFormat(column.ColumnName);
    }

    /// <summary>
    /// Applies the same formatting as GetColumnName but never renames COMMENT.
    /// </summary>
    private string GetColumnNameWithoutFormat(DataBaseItems column)
    {
        return ApplyColumnNameFormat(column.ColumnName);
    }


        /// <summary>
        /// Check if a row exists in the specified table using the provided match columns
        /// </summary>
        /// <param name="tableName">Table name</param>
        /// <param name="matchColumns">Columns and values to match (must not be null)</param>
        /// <returns>True if at least one matching row exists, otherwise false</returns>
        public bool RowExists(string tableName, List<DataBaseItems> matchColumns)
        {
            if (matchColumns == null || matchColumns.Count == 0)
            {
                return false;
            }

            // The one-second wait happens only when the connection is closed and no
            // ConnectionError is recorded. A recorded error skips the wait. A false result
            // therefore also means the database could not be reached, not only that no row
            // matched.
            CheckConnectionString(_connStrRelPathsResolved, _dbProvider);
            if (!IsOpen() && string.IsNullOrEmpty(ConnectionError))
            {
                Thread.Sleep(1000);
            }

            if (!IsOpen())
            {
                return false;
            }

            lock (_cnn.ConnectionString)
            {
                IDbCommand command = null;
                try
                {
                    command = _cnn.CreateCommand();

                    // Build WHERE clause for each column filter
                    List<string> whereParts = new List<string>();
                    for (int i = 0; i < matchColumns.Count; i++)
                    {
                        var item = matchColumns[i];
                        // The table name is placed in the statement as given, while each column
                        // name goes through EnsureColumnQuoted.
                        string quotedColumn = EnsureColumnQuoted(item.ColumnName);

                        // NULL values cannot be parameterized with '=' in SQL; use IS NULL
                        if (item.ColumnValue == null)
                        {
                            // The loop index still advances for null values, so parameter names
                            // stay unique. With item 1 null, the names are exists0 and exists2.
                            whereParts.Add($"{quotedColumn} IS NULL");
                            continue;
                        }

                        // GetGrammarParameter turns the base name into the provider's parameter
                        // syntax, and the same name is used in the text and on the parameter.
                        var paramName = GetGrammarParameter("exists" + i);
                        whereParts.Add($"{quotedColumn} = {paramName}");

                        var param = command.CreateParameter();
                        // For SQLite, Decimal is sent as Double and Boolean as Int32. Every other
                        // type is passed through.
                        if (IsSqlLite())
                        {
                            if (item.DbType == System.Data.DbType.Decimal)
                            {
                                param.DbType = System.Data.DbType.Double;
                            }
                            else if (item.DbType == System.Data.DbType.Boolean)
                            {
                                param.DbType = System.Data.DbType.Int32;
                            }
                            else
                            {
                                param.DbType = item.DbType;
                            }
                        }
                        else
                        {
                            // Decimal as DbType has issue, especially its precision with Odbc, so we don't use it
                            if ((_dbProvider != "System.Data.Odbc") || ((_dbProvider == "System.Data.Odbc" || _dbProvider == "MySQL") && item.DbType != System.Data.DbType.Decimal))
                            {
                                param.DbType = item.DbType;
                            }
                        }
                        param.ParameterName = paramName;
                        param.Value = ConvertValueForDatabase(item.DbType, item.ColumnValue);
                        command.Parameters.Add(param);
                    }

                    // Conditions are joined with AND, so a row must match every column. Values
                    // enter only through parameters.
                    command.CommandText = $"SELECT COUNT(*) FROM {tableName} WHERE {string.Join(" AND ", whereParts)}";
                    object result = command.ExecuteScalar();

                    ResetDatabaseDownState();
                    // Convert.ToInt64 accepts the integer or decimal types that different
                    // providers return for COUNT(*). Any count above zero gives true.
                    return result != null && result != DBNull.Value && Convert.ToInt64(result) > 0;
                }
                catch (Exception ex)
                {
                    // When HandleDatabaseDownException recognizes the failure, the down state is
                    // reset and false is returned. Any other exception is logged and also gives
                    // false.
                    if (HandleDatabaseDownException(ex, tableName))
                    {
                        ResetDatabaseDownState();
                        return false;
                    }
                    LogException(ex);
                    LogException(ex);
                    return false;
                }
                finally
                {
                    if (command != null)
                    {
                        command.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Deletes one or more rows from a table using the provided list of rows.
        /// Each row contains column/value pairs; the method will build a WHERE clause using
        /// the matchColumns parameter. If no match column is found in a row, the row's own
        /// columns are used to build the WHERE clause. Empty/whitespace tableName causes a false return.
        /// </summary>
        /// <param name="tableName">Table name</param>
        /// <param name="rows">Rows to delete (each row is a list of DataBaseItems)</param>
        /// <param name="matchColumns">Optional collection of column names to use in WHERE clause</param>
        /// <returns>True if successful, otherwise false</returns>
        public bool DeleteRows(string tableName, List<List<DataBaseItems>> rows, IEnumerable<string> matchColumns)
        {
            if (rows == null || rows.Count == 0 || string.IsNullOrWhiteSpace(tableName))
            {
                return false;
            }

            CheckConnectionString(_connStrRelPathsResolved, _dbProvider);
            if (!IsOpen() && string.IsNullOrEmpty(ConnectionError))
            {
                Thread.Sleep(1000);
            }


            if (!IsOpen())
            {
                return false;
            }

            // One lock covers all rows. Each row runs its own DELETE with no surrounding
            // transaction, so rows deleted before a failure stay deleted.
            lock (_cnn.ConnectionString)
            {
                // For each row build WHERE based on matchColumns (if provided) or the row's columns
                foreach (var row in rows)
                {
                    List<DataBaseItems> whereItems = new List<DataBaseItems>();

                    if (matchColumns != null)
                    {
                        foreach (var col in matchColumns)
                        {
                            // Match columns are found by case-insensitive name. A null row yields
                            // no items.
                            var item = row?.FirstOrDefault(r => string.Equals(r.ColumnName, col, StringComparison.OrdinalIgnoreCase));
                            if (item != null)
                            {
                                // The copy keeps the row's DbType for the parameter conversion
                                // below.
                                whereItems.Add(new DataBaseItems(item.ColumnName, item.ColumnValue, item.ColumnType, item.DbType));
                            }
                        }
                    }

                    // If no matchColumns provided or none found, fall back to the row's columns
                    if (whereItems.Count == 0 && row != null)
                    {
                        // The fallback drops columns holding DBNull and forces DbType.String for
                        // the rest. Columns holding a C# null are kept and become IS NULL
                        // conditions.
                        whereItems = row.Where(r => r.ColumnValue != DBNull.Value).Select(r => new DataBaseItems(r.ColumnName, r.ColumnValue, r.ColumnType, DbType.String)).ToList();
                    }

                    // A row that yields no conditions ends the whole call with false, after
                    // earlier rows were already deleted and without resetting the down state.
                    if (whereItems.Count == 0)
                    {
                        return false;
                    }

                    IDbCommand command = null;
                    try
                    {
                        command = _cnn.CreateCommand();

                        // Build WHERE clause and parameters
                        List<string> whereParts = new List<string>();
                        for (int i = 0; i < whereItems.Count; i++)
                        {
                            var w = whereItems[i];
                            string colName = EnsureColumnQuoted(w.ColumnName);

                            // NULL values cannot be parameterized with '='; use IS NULL
                            if (w.ColumnValue == null)
                            {
                                whereParts.Add($"{colName} IS NULL");
                                continue;
                            }

                            // Parameter names restart at delete0 for each row, which is possible
                            // because each row gets a new command.
                            var paramName = GetGrammarParameter("delete" + i);
                            whereParts.Add($"{colName} = {paramName}");

                            var param = command.CreateParameter();
                            if (IsSqlLite())
                            {
                                if (w.DbType == System.Data.DbType.Decimal)
                                {
                                    param.DbType = System.Data.DbType.Double;
                                }
                                else if (w.DbType == System.Data.DbType.Boolean)
                                {
                                    param.DbType = System.Data.DbType.Int32;
                                }
                                else
                                {
                                    param.DbType = w.DbType;
                                }
                            }
                            else
                            {
                                // Decimal as DbType has issue, especially its precision with Odbc, so we don't use it
                                if ((_dbProvider != "System.Data.Odbc") || ((_dbProvider == "System.Data.Odbc" || _dbProvider == "MySQL") && w.DbType != System.Data.DbType.Decimal))
                                {
                                    param.DbType = w.DbType;
                                }
                            }
                            param.ParameterName = paramName;
                            param.Value = ConvertValueForDatabase(w.DbType, w.ColumnValue);
                            command.Parameters.Add(param);
                        }

                        // As in RowExists, tableName is inserted as given. A row matching several
                        // records deletes all of them.
                        command.CommandText = $"DELETE FROM {tableName} WHERE {string.Join(" AND ", whereParts)}";
                        command.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        // A recognized database-down failure returns true at once, and the
                        // remaining rows are not processed.
                        if (HandleDatabaseDownException(ex, tableName))
                        {
                            ResetDatabaseDownState();
                            return true;
                        }
                        LogException(ex);
                        LogException(ex);
                        return false;
                    }
                    finally
                    {
                        if (command != null)
                        {
                            command.Dispose();
                        }
                    }
                }
            }

            // Reached only when every row's DELETE ran without an exception. The down state is
            // reset once for the whole batch.
            ResetDatabaseDownState();
            return (true);
        }

}
