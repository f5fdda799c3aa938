/*
 * Reads table metadata and rows through an ADO.NET connection, choosing the SQL text by backend:
 * Access, Oracle, ODBC, SQLite, or INFORMATION_SCHEMA for the rest. Each reader follows the same
 * sequence. It prepares the connection and waits one second if it is not open, then checks again.
 * It then locks on the connection string, creates a command, reads, and disposes the reader and
 * command in finally. GetColumnsName uses a different set of fields and a different open check
 * from the other readers. The ReadTable overload that takes a table name builds a SELECT and hands
 * it to the query overload, which converts date and tick values to text. UpdateTableNameFreeQuery
 * quotes the word after FROM, and GetDefaultDataBaseItems builds the standard tag column
 * definitions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Threading;
using ConfigSuite.ProjectSettings;
namespace Kernel.DataBaseHelper
{
    public partial class DatabaseManager
    {
        /// <summary>
        /// Maps each column name to its data type name. On Access and non-SQL-Server ODBC the type
        /// is the .NET type name from the schema table; elsewhere it is the database's DATA_TYPE
        /// text.
        /// </summary>
        public Dictionary<string, string> GetColumnsName(string tableName)
        {
            // The dictionary comes back empty if the connection stays closed, if the table name
            // fails validation, or if an exception occurs before the first Add.
            Dictionary<string, string> columns = new Dictionary<string, string>();
            OpenIfIsPosibleYCreateCommand(AnnJOU2DI1, dhwJXrf4VZ);
            //Create command and execute
            if (!IsOpenConnection())
            {
                // A single one-second wait gives a connection that is still opening a second
                // chance. If it is still closed, no query runs and the empty dictionary is
                // returned.
                Thread.Sleep(1000);
            }
            if (IsOpenConnection())
            {
                IDbCommand myCommand = null;
                IDataReader reader = null;
                try
                {
                    if (JL7J4KF9cK != null)
                    {
                        // Commands on this connection are serialized by locking on its
                        // ConnectionString instance, so callers that lock on the same string
                        // instance wait here.
                        lock (JL7J4KF9cK.ConnectionString)
                        {
                            myCommand = JL7J4KF9cK.CreateCommand();
                            // These are exact, case-sensitive comparisons against dataSource, so a
                            // differently cased value falls through to the INFORMATION_SCHEMA
                            // query.
                            bool MicrosoftAccess = dataSource == "MicrosoftAccess";
                            bool Oracle = dataSource == "Oracle";
                            bool isOdbc = myCommand is System.Data.Odbc.OdbcCommand;
                            // ODBC pointed at SQL Server can use INFORMATION_SCHEMA. Other ODBC
                            // drivers are read through an empty result and its schema table.
                            if (isOdbc && !IsOdbcSqlServer())
                            {
                                // Only the branches that splice the name directly into the SQL
                                // text call ValidateTableName. The Oracle and default branches
                                // instead format the return value of AddTableNameParameter into
                                // the query.
                                if (!ValidateTableName(tableName)) return columns;
                                //ODBC copy local doens't work if not return 0 rows.
                                myCommand.CommandText = string.Format("SELECT * FROM {0} LIMIT 0", tableName);
                            }
                            else if (MicrosoftAccess)
                            {
                                if (!ValidateTableName(tableName)) return columns;
                                // TOP 1 is used here because Access does not support LIMIT.
                                myCommand.CommandText = string.Format("SELECT TOP 1 * FROM {0}", tableName);
                            }
                            else if (Oracle)
                            {
                                // USER_TAB_COLUMNS lists only the current user's tables. LOWER is
                                // applied on both sides, so the match ignores case.
                                myCommand.CommandText = string.Format("SELECT COLUMN_NAME, DATA_TYPE FROM USER_TAB_COLUMNS WHERE LOWER(TABLE_NAME) = LOWER({0})", AddTableNameParameter(myCommand, tableName));
                            }
                            else myCommand.CommandText = string.Format("SELECT COLUMN_NAME, DATA_TYPE FROM INFORMATION_SCHEMA.COLUMNS WHERE LOWER(TABLE_NAME) = LOWER({0})", AddTableNameParameter(myCommand, tableName));
                            // A single ExecuteReader serves every branch. The test below repeats
                            // the branch condition to decide whether the rows or the schema table
                            // are read.
                            reader = myCommand.ExecuteReader();
                            //[f89002] 26/06/2018 ODBC copy local doesn't work with sql querys, only get blank table, convert to SchemaTable function
                            if (MicrosoftAccess || (isOdbc && !IsOdbcSqlServer()))
                            {
                                // No rows are read on this path. The schema table has one row per
                                // result column, and its DataType holds a System.Type, so ToString
                                // gives names such as "System.Int32".
                                DataTable schemaTable = reader.GetSchemaTable();
                                if (schemaTable != null)
                                {
                                    var len = schemaTable.Rows.Count;
                                    for (int i = 0; i < len; i++)
                                    {
                                        // Dictionary.Add throws on a duplicate name, for example
                                        // the same table in two schemas. That lands in the catch
                                        // and returns a partial result.
                                        columns.Add(schemaTable.Rows[i]["ColumnName"].ToString(), schemaTable.Rows[i]["DataType"].ToString());
                                    }
                                }
                            }
                            else
                            {
                                // Each row carries the column name and the backend's DATA_TYPE
                                // text, for example "varchar". A repeated column name throws from
                                // Add here too.
                                while (reader.Read())
                                {
                                    columns.Add(reader.GetString(0), reader.GetString(1));
                                }
                            }
                            // The reader and command are disposed here and again in finally.
                            // Disposing twice is harmless for these types.
                            reader.Dispose();
                            myCommand.Dispose();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // After the exception is shown, execution continues to the return, so any
                    // entries added before the failure are still returned.
                    ShowException(ex);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                        reader.Dispose();
                    }
                    if (myCommand != null)
                    {
                        myCommand.Dispose();
                    }
                }
            }
            return columns;
        }
        /// <summary>
        /// Gets list of column named order by their position in table
        /// </summary>
        /// <param name="tableName">Table name</param>
        /// <returns>Dictionary of column names and their positions</returns>
        public Dictionary<string, int> GetColumnsNameOrderByPostion(string tableName)
        {
            // Each value is the dictionary's Count at the moment of its Add, so positions are
            // zero-based: the first column gets 0 and the second gets 1.
            Dictionary<string, int> columnsName = new Dictionary<string, int>();
            // Uses the same one-second wait and recheck as GetColumnsName, but through
            // CheckConnectionString and IsOpen.
            CheckConnectionString(uElSOl65OZ, LffS7Kjein);
            if (!IsOpen())
            {
                Thread.Sleep(1000);
            }

            if (IsOpen())
            {
                IDbCommand command = null;
                IDataReader reader = null;
                try
                {
                    if (jYqSqtw2XU != null)
                    {
                        lock (jYqSqtw2XU.ConnectionString)
                        {
                            command = jYqSqtw2XU.CreateCommand();
                            bool msAccess = (dataSource == "MicrosoftAccess");
                            bool oracle = (dataSource == "Oracle");
                            bool odbc = (command is OdbcCommand);

                            string selectString;
                            // Access is tested before ODBC, and every OdbcCommand takes the LIMIT
                            // 0 path, including ODBC to SQL Server, unlike GetColumnsName. The
                            // Oracle and INFORMATION_SCHEMA branches embed the name as a quoted
                            // literal with single quotes doubled, so O'Brien becomes 'O''Brien'. A
                            // null name formats as an empty literal. Their ORDER BY clauses return
                            // columns in table order, and the Count-based positions depend on that
                            // order.
                            if (msAccess)
                            {
                                // MS ACCESS SELECT
                                selectString = string.Format("SELECT TOP 1 * FROM {0}", tableName);
                            }
                            else if (odbc)
                            {
                                // ODBC SELECT (works for all ODBC databases including MySQL)
                                selectString = string.Format("SELECT * FROM {0} LIMIT 0", tableName);
                            }
                            else if (oracle)
                            {
                                // ORACLE SELECT - Get column names from system table ordered by position
                                selectString = string.Format("SELECT COLUMN_NAME FROM USER_TAB_COLUMNS WHERE LOWER(TABLE_NAME) = LOWER('{0}') ORDER BY COLUMN_ID", tableName?.Replace("'", "''"));
                            }
                            else if (IsSqlLite())
                            {
                                // SQLITE SELECT - Use PRAGMA table_info
                                selectString = string.Format("PRAGMA table_info({0})", tableName);
                            }
                            else
                            {
                                // MYSQL AND SQL SERVER SELECT
                                selectString = string.Format("SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE LOWER(TABLE_NAME) = LOWER('{0}') ORDER BY ORDINAL_POSITION", tableName?.Replace("'", "''"));
                            }

                            // No name validation happens in this method, so the SQLite, ODBC and
                            // Access texts take tableName exactly as passed.
                            command.CommandText = selectString;
                            reader = command.ExecuteReader();

                            // Schema table rows follow the order of the result columns, so for
                            // SELECT * the positions match the table's column order.
                            if (msAccess || odbc)
                            {
                                DataTable schema = reader.GetSchemaTable();

                                if (schema != null)
                                {
                                    int rowsCount = schema.Rows.Count;

                                    for (int i = 0; i < rowsCount; i++)
                                    {
                                        columnsName.Add(schema.Rows[i]["ColumnName"].ToString(), columnsName.Count);
                                    }
                                }
                            }
                            else
                            {
                                if (IsSqlLite())
                                {
                                    // SQLITE - PRAGMA table_info returns: cid, name, type, notnull, dflt_value, pk
                                    while (reader.Read())
                                    {
                                        columnsName.Add(((IDataRecord)reader)["name"].ToString(), columnsName.Count);
                                    }

                                    reader.Dispose();
                                    command.Dispose();
                                }
                                else
                                {
                                    while (reader.Read())
                                    {
                                        columnsName.Add(reader.GetString(0), columnsName.Count);
                                    }

                                    reader.Dispose();
                                    command.Dispose();
                                }
                            }

                            // This is reached only when the read completed without an exception
                            // inside the lock.
                            ResetDatabaseDownState();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // When HandleDatabaseDownException returns true, the state is reset and
                    // whatever was collected is returned without logging or display. Otherwise the
                    // exception is logged and shown, and the partial dictionary is returned at the
                    // end.
                    if (HandleDatabaseDownException(ex, tableName))
                    {
                        ResetDatabaseDownState();
                        return columnsName;
                    }

                    LogException(ex);
                    MessageDisplayer(ex);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                        reader.Dispose();
                        reader = null;
                    }

                    if (command != null)
                    {
                        command.Dispose();
                        command = null;
                    }
                }
            }

            return columnsName;
        }
        /// <summary>
        /// Sanitizes an identifier by converting leading and trailing double quotes to square brackets.
        /// </summary>
        /// <param name="c">The identifier to be sanitized.</param>
        /// <returns>The sanitized identifier.</returns>
        private static string SanitizeIdentifier(string c)
        {
            // Null, empty and one-character inputs come back unchanged. Any other input returns a
            // new string, even when it contains no quotes.
            if (string.IsNullOrEmpty(c) || c.Length == 1)
                return c;

            // Used on whole Access queries, because Access delimits identifiers with square
            // brackets rather than double quotes.
            char[] array = c.ToCharArray();
            char p = array[0];
            // The flag records whether the next unescaped double quote closes a bracket. A leading
            // quote opens one immediately.
            bool flag = p == '"';
            if (c.Contains('"'))
            {
                if (flag)
                    array[0] = '[';

                for (int i = 1; i < array.Length; i++)
                {
                    char c2 = array[i];
                    // A quote that follows a backslash is left alone and does not toggle the flag.
                    // The check uses p, the original previous character, not the rewritten one.
                    // For example, SELECT "a b" FROM "t" becomes SELECT [a b] FROM [t].
                    if (c2 == '"' && p != '\\')
                    {
                        array[i] = (flag ? ']' : '[');
                        flag = !flag;
                    }

                    p = c2;
                }
            }

            return new string(array);
        }
        /// <summary>
        /// Returns one list per row holding at most maxColumns + 1 values. Date values, and tick
        /// values in selected columns, are replaced by formatted strings.
        /// </summary>
        public List<List<object>> ReadTable(string queryString, int maxColumns, bool formatDateTime = false, string dateTimeFields = "")
        {
            if (dataSource == "MicrosoftAccess")
                queryString = SanitizeIdentifier(queryString);


            List<List<object>> tableData = new List<List<object>>();
            CheckConnectionString(uElSOl65OZ, LffS7Kjein);
            if (!IsOpen())
            {
                Thread.Sleep(1000);
            }

            if (IsOpen())
            {
                IDbCommand command = null;
                IDataReader reader = null;

                if (jYqSqtw2XU != null)
                {
                    lock (jYqSqtw2XU.ConnectionString)
                    {
                        try
                        {
                            // Formatting uses the current thread culture unless formatDateTime is
                            // set and the configured format contains "tt". In that case en-US
                            // supplies the AM/PM designator. Tick columns selected only through
                            // dateTimeFields therefore use the thread culture.
                            var dt = System.Threading.Thread.CurrentThread.CurrentCulture;

                            if (formatDateTime && ProjectSettingsHandler.DateTimeFormatWithSeparator.IndexOf("tt", 0, ProjectSettingsHandler.DateTimeFormatWithSeparator.Length) != -1)
                                dt = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");

                            command = jYqSqtw2XU.CreateCommand();
                            command.CommandText = queryString;
                            reader = command.ExecuteReader();

                            while (reader.Read())
                            {
                                List<object> rowData = new List<object>();
                                // The bound is inclusive, so maxColumns 3 against a ten-column
                                // result reads columns 0 through 3, four values. A negative
                                // maxColumns yields empty rows.
                                for (int i = 0; i < reader.FieldCount && i <= maxColumns; i++)
                                {
                                    object colValue = reader.GetValue(i);

                                    // dateTimeFields is a comma-separated list of zero-based
                                    // column indexes such as "2,4". Entries are compared as exact
                                    // strings, so an entry with a space does not match.
                                    if (formatDateTime || dateTimeFields.Split(',', StringSplitOptions.RemoveEmptyEntries).Contains(i.ToString()))
                                    {
                                        // ToLocalTime treats a DateTime whose Kind is Unspecified
                                        // as UTC before converting it.
                                        if (colValue is DateTime dateTimeValue)
                                        {
                                            dateTimeValue = dateTimeValue.ToLocalTime();
                                            colValue = dateTimeValue.ToString(ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormat, dt);
                                        }
                                    }

                                    // This second step sees the value left by the first. A
                                    // DateTime already turned into text, or a DBNull, whose
                                    // ToString is empty, fails TryParse and is kept as is. The
                                    // audit_ test needs the unquoted text " FROM audit_" to appear
                                    // in the query, and uses column index 4.
                                    if ((queryString.Contains(" FROM audit_") && i == 4)
                                        || dateTimeFields.Split(',', StringSplitOptions.RemoveEmptyEntries).Contains(i.ToString()))
                                    {

                                        if (Int64.TryParse(colValue.ToString(), out Int64 ticks))
                                        {
                                            // The parsed number is taken as DateTime ticks with
                                            // Kind Unspecified, so ToLocalTime converts it as UTC.
                                            // A value outside the DateTime range throws, and the
                                            // exception lands in the catch.
                                            DateTime dateTimeValue = new DateTime(ticks);
                                            dateTimeValue = dateTimeValue.ToLocalTime();
                                            colValue = dateTimeValue.ToString(ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormat, dt);
                                        }
                                    }

                                    rowData.Add(colValue);
                                }

                                tableData.Add(rowData);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Rows added before the exception stay in tableData and are returned.
                            MessageDisplayer(ex);
                        }
                        finally
                        {
                            if (reader != null)
                            {
                                reader.Close();
                                reader.Dispose();
                                reader = null;
                            }

                            if (command != null)
                            {
                                command.Dispose();
                                command = null;
                            }
                        }

                    }
                }
            }

            return tableData;
        }

        public List<List<object>> ReadTable(string tableName, string columns, string filter, int maxColumns, string orderBy = "")
        {
            // A null name returns an empty list without touching the connection.
            if (tableName == null)
                return new List<List<object>>();

            // filter and orderBy are raw SQL fragments that only get a keyword prefix.
            // ReadTable("t", "a,b", "x>1", 5, "a") produces SELECT a,b FROM "t"  WHERE x>1 ORDER
            // BY a.
            if (!string.IsNullOrEmpty(filter))
                filter = " WHERE " + filter;

            if (!string.IsNullOrEmpty(orderBy))
                orderBy = "ORDER BY " + orderBy;

            if (string.IsNullOrEmpty(columns))
                columns = "*";

            // Except on Access, ODBC MySQL and Oracle, the name is wrapped in double quotes, and
            // only a missing side is added: "t becomes "t".
            if ((dataSource != "MicrosoftAccess") && (!IsOdbcMySql()) && (!IsOracle))
            {
                if (!tableName.StartsWith("\""))
                    tableName = "\"" + tableName;
                if (!tableName.EndsWith("\""))
                    tableName = tableName + "\"";
            }
            var queryString = string.Format("SELECT {0} FROM {1} {2} {3}", columns, tableName, filter, orderBy);
            // Delegates with formatDateTime off and no dateTimeFields, so only the audit_ rule can
            // convert values. Where the name was quoted above, the text reads FROM "audit_… and
            // that test does not match.
            return ReadTable(queryString, maxColumns);
        }

        public string UpdateTableNameFreeQuery(string query)
        {
            // Null and empty queries both return an empty string.
            if (!string.IsNullOrEmpty(query))
            {
                if (dataSource != "MicrosoftAccess")
                {
                    // ODBC MySQL queries, like Access ones, are returned unchanged.
                    if (IsOdbcMySql())
                    {
                        return query;
                    }

                    // Splitting on single spaces leaves empty entries for repeated spaces. These
                    // are skipped and rejoined, so the original spacing survives.
                    var collection = query.Split(' ');
                    var tableNameFollows = false;
                    for (var index = 0; index < collection.Length; index++)
                    {
                        var word = collection[index];
                        if (string.IsNullOrEmpty(word))
                            continue;

                        // Only the first word after the first FROM is rewritten, and then the loop
                        // stops. A single quote at either end becomes a double quote, and a
                        // missing quote is added. So from 'tbl' and from tbl both become from
                        // "tbl", and schema.tbl becomes "schema.tbl".
                        if (tableNameFollows)
                        {
                            // Table name: enclose it in double quotes
                            var t = word.ToCharArray();
                            var addLeadingQuote = false;
                            var addTrailingQuote = false;

                            if (t[0] != '"')
                            {
                                if (t[0] == '\'')
                                    t[0] = '"';
                                else
                                    addLeadingQuote = true;
                            }

                            if (t[t.Length - 1] != '"')
                            {
                                if (t[t.Length - 1] == '\'')
                                    t[t.Length - 1] = '"';
                                else
                                    addTrailingQuote = true;
                            }

                            word = new string(t);
                            if (addLeadingQuote)
                                word = "\"" + word;
                            if (addTrailingQuote)
                                word = word + "\"";

                            collection[index] = word;
                            break;
                        }

                        // Update table name
                        var keyword = word.ToUpper();
                        // ToUpper makes the keyword match case-insensitive, and Trim lets a FROM
                        // carrying tabs or line breaks from the split still match.
                        if (keyword.Trim() == "FROM")
                        {
                            // Take next word in the loop
                            tableNameFollows = true;
                        }
                    }

                    return string.Join(' ', collection);
                }
                else
                {
                    return query;
                }
            }

            return "";
        }

        /// <summary>
        /// Gets a list of default data base items for the current database type
        /// </summary>
        /// <param name="saveTsFormatted">If true, adds tsFormatted column</param>
        /// <returns>List of DataBaseItems with appropriate types for the connected database</returns>
        public List<DataBaseItems> GetDefaultDataBaseItems(bool saveTsFormatted)
        {
            // Columns are added in a fixed order: tagValue, quality, ts, then tsFormatted when
            // requested. The third and fourth constructor arguments pair a SQL type name with a
            // DbType.
            var list = new List<DataBaseItems>();
            var item1 = new DataBaseItems("tagValue", null, "VARCHAR", DbType.String);
            var item2 = new DataBaseItems("quality", null, "INTEGER", DbType.Int32);
            DataBaseItems item3;

            // Use appropriate TS type based on database
            if (IsSqlLite())
            {
                // On SQLite, ts is stored as INTEGER with DbType.Int64. Every other backend gets
                // DECIMAL with DbType.Decimal.
                item3 = new DataBaseItems("ts", null, "INTEGER", DbType.Int64);
            }
            else
            {
                item3 = new DataBaseItems("ts", null, "DECIMAL", DbType.Decimal);
            }

            list.Add(item1);
            list.Add(item2);
            list.Add(item3);

            if (saveTsFormatted)
            {
                var item4 = new DataBaseItems("tsFormatted", null, "VARCHAR", DbType.String);
                list.Add(item4);
            }

            return list;
        }
    }
}
