/*
 * Writes rows into database tables and adds columns to them. InsertItem sends one parameterized
 * INSERT for a single row, while InsertItems packs many rows into one multi-row VALUES statement,
 * hands a one-row list to InsertItem and recurses over chunks when the list is larger than
 * splitAmount. Both insert paths number new rows from GetMaxId while holding a lock on
 * JL7J4KF9cK.ConnectionString, run the command through ExecuteWithRetry and return -1 when it did
 * not run. CreateColumn checks the table and column first and then issues ALTER TABLE with its own
 * three-attempt retry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using ConfigSuite;
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;
using System.Data.Common;
using Kernel.Messages;

namespace Kernel.DataBaseHelper
{
    public partial class DatabaseManager
    {
        /// <summary>
        /// Inserts one row whose id is the table's current maximum id plus one; the caller supplies
        /// every other column as a DataBaseItems entry with name, DbType and value.
        /// </summary>
        public int InsertItem(string tableName, List<DataBaseItems> item)
        {
            int rowsAffected = -1; // Initialize to -1 to indicate failure

            // Without a usable connection nothing is built, and the caller gets -1.
            if (!EnsureConnection())
            {
                return rowsAffected;
            }

            try
            {
                // The max-id lookup and the insert happen under the same lock, so other code
                // locking this object cannot read the same maximum and reuse the id in between.
                lock (JL7J4KF9cK.ConnectionString)
                {
                    // Extract column names and their values for the item
                    string columnNames =
                        string.Join(", ",
                        dataSource == "MicrosoftAccess" ? item.Select(i => i.ColumnName) :
                        IsOracle ? item.Select(i => i.ColumnName) : item.Select(i => i.ColumnName)
                        );

                    // Create parameter placeholders for each column

                    var paramPlaceholders = 
                        IsOracle ? item.Select(i => FormatParameterName(i.ColumnName.ToUpper() == "COMMENT" ? "commentary" : i.ColumnName)) : item.Select(i => FormatParameterName(i.ColumnName));

                    // The id placeholder is formatted the same way as the column placeholders, so
                    // it matches the parameter named on the line that sets
                    // newIdParam.ParameterName.
                    string id = FormatParameterName("id");

                    // Combine parameter placeholders into a string
                    string valuesParams = string.Join(", ", paramPlaceholders);

                    // Construct the INSERT statement without CommandType.StoredProcedure
                    string query = $"INSERT INTO {tableName} (id, {columnNames})" +
                        $" VALUES ({id}, {valuesParams})";

                    // Create a command object
                    using (var cmd = JL7J4KF9cK.CreateCommand())
                    {
                        cmd.CommandText = query;

                        // Add parameters with appropriate data types based on the item's DbType
                        var t = GetMaxId(tableName);
                        var newIdParam = cmd.CreateParameter();
                        newIdParam.ParameterName = id;
                        newIdParam.DbType = DbType.Int64;
                        newIdParam.Value = t + 1;
                        cmd.Parameters.Add(newIdParam);

                        foreach (var i in item)
                        {
                            var parameter = cmd.CreateParameter();

                            // The DbType is copied unless dhwJXrf4VZ equals "System.Data.Odbc" and
                            // the item is Decimal; in that case the parameter keeps its default
                            // type and only the value is set.
                            if (dhwJXrf4VZ != "System.Data.Odbc" || ((dhwJXrf4VZ == "System.Data.Odbc" || dhwJXrf4VZ == "MySQL") && i.DbType != DbType.Decimal)) {
                                parameter.DbType = i.DbType;
                            
                            }
                            var name = i.ColumnName;
                            // On Oracle a column named COMMENT in any casing gets the parameter
                            // name "commentary", matching the placeholder built above; the column
                            // name in the statement stays unchanged.
                            if (IsOracle && name.ToUpper() == "COMMENT")
                            {
                                name = "commentary";
                            }

                            parameter.ParameterName = FormatParameterName(name);
                            
                            // ConvertValue turns the stored value into the form written for the
                            // item's DbType.
                            parameter.Value = ConvertValue(i.DbType, i.ColumnValue);

                            cmd.Parameters.Add(parameter);
                        }

                        // Execute the command to insert the item
                        rowsAffected = ExecuteWithRetry(cmd, "Couldn't write on " + tableName + " Attempt: {0}");

                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged as warnings; if execution itself threw, rowsAffected is
                // still -1.
                LogMessage("Error on InsertItem: " + ex.Message, ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.Database);
            }

            return rowsAffected;
        }


        /// <summary>
        /// Inserts many rows in one statement, numbering ids consecutively from the current
        /// maximum; every row must list the same columns in the same order as the first row,
        /// because the column list is taken from items[0] only.
        /// </summary>
        public int InsertItems(string tableName, List<List<DataBaseItems>> items, int splitAmount = 149)
        {
            int rowsAffected = -1; // Initialize to -1 to indicate failure

            // An empty list counts as failure and returns -1 without touching the database.
            if (!EnsureConnection() || items.Count == 0)
            {
                return rowsAffected;
            }

            if (items.Count == 1)
            {
                // A single row goes through InsertItem, whose parameters carry no row-index
                // suffix.
                return InsertItem(tableName, items[0]);
            }

            // Large lists are cut into chunks. Example with 300 rows and splitAmount 149: chunks
            // start at 0, 149 and 298 with sizes 149, 149 and 2, and each recursive call stays at
            // or under the limit so it reaches the batch path.
            if (items.Count > splitAmount)
            {
                int itemsLeftToWrite = items.Count;

                while (itemsLeftToWrite > 0)
                {
                    int itemsToWrite = Math.Min(splitAmount, itemsLeftToWrite);
                    int startIndex = items.Count - itemsLeftToWrite;
                    rowsAffected = InsertItems(tableName, items.GetRange(startIndex, itemsToWrite), 149);

                    // The loop stops at the first failed chunk; chunks written before it stay in
                    // the table.
                    if(rowsAffected == -1)
                    {
                        return rowsAffected;
                    }
                    itemsLeftToWrite -= itemsToWrite;

                }
                // The result is the count from the last chunk only, not the sum over all chunks.
                return rowsAffected;
            }

            try
            {
                lock (JL7J4KF9cK.ConnectionString)
                {
                    // The line is creating an IDbCommand object using the CreateCommand() method of a IDbConnection object.

                    using (var cmd = JL7J4KF9cK.CreateCommand())
                    {


                        // Building the insert statement once, outside the loop
                        var firstItem = items[0];
                        string columnNames =
                        string.Join(",", dataSource == "MicrosoftAccess" ? firstItem.Select(i => i.ColumnName) :
                        firstItem.Select(i => i.ColumnName)
                        );
                        var sbinsertStatement = new StringBuilder($"INSERT INTO {tableName} (id, {columnNames}) VALUES ");

                        // Ids run upward from here, one per row; with a maximum of 10, three rows
                        // get 11, 12 and 13.
                        long countId = GetMaxId(tableName)+1;

                        for (int rowIndex = 0; rowIndex < items.Count; rowIndex++)
                        {
                            var item = items[rowIndex];
                            // Appending the row index to each name keeps parameter names distinct
                            // across rows, so the same column in row 0 and row 1 binds to separate
                            // parameters.
                            var paramPlaceholders = item.Select(i => FormatParameterName(i.ColumnName + rowIndex.ToString()));


                            string valuesParams = string.Join(", ", paramPlaceholders);

                            string id = FormatParameterName("id" + rowIndex);
                            // Every row is followed by a comma and a newline; the trailing
                            // separator is cut off after the loop.
                            sbinsertStatement.AppendLine($"({id}, {valuesParams}), ");
                            var parameter = cmd.CreateParameter();
                            parameter.ParameterName =id;
                            parameter.DbType = DbType.Int64;
                            parameter.Value = countId++;
                            cmd.Parameters.Add(parameter);

                            foreach (var i in item)
                            {
                                var parameter2 = cmd.CreateParameter();
                                if(dhwJXrf4VZ != "System.Data.Odbc" || ((dhwJXrf4VZ == "System.Data.Odbc" || dhwJXrf4VZ == "MySQL") && i.DbType != DbType.Decimal))
                                {
                                    parameter2.DbType = i.DbType;

                                }
                                // The parameter name gets the same row-index suffix as the
                                // placeholder text built for this row.
                                parameter2.ParameterName = FormatParameterName(i.ColumnName) + rowIndex.ToString();

                                parameter2.Value = ConvertValue(i.DbType, i.ColumnValue);

                                cmd.Parameters.Add(parameter2);
                            }
                        }

                        string stringStatement = sbinsertStatement.ToString();
                        // Cutting at the last comma removes the separator after the final row,
                        // e.g. "(@id0, @a0), (@id1, @a1), " ends at "(@id1, @a1)".
                        var i2 = stringStatement.LastIndexOf(',');
                        if (i2 > 0) {
                            stringStatement = stringStatement.Substring(0, i2);
                        }
                        cmd.CommandText = stringStatement;


                        rowsAffected = ExecuteWithRetry(cmd, "Couldn't write on "+tableName+" Attempt:{0}");
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage("Error on InsertItem: " + ex.Message, ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.Database);
            }

            return rowsAffected;
        }




        /// <summary>
        /// Adds a column and returns the ExecuteNonQuery result, 0 when a column with that name
        /// already exists in any casing, or int.MinValue when the connection, the table or the
        /// command fails.
        /// </summary>
        public int CreateColumn(string tableName, string columnName, string dataType)
        {
            int rowsAffected = int.MinValue;

            try
            {
                //  creates a database connection
                CreateConnection(AnnJOU2DI1, dhwJXrf4VZ);

                // A failed connection check gets one second before the second and final check.
                if (!EnsureConnection())
                {
                    System.Threading.Thread.Sleep(1000);
                }

                if (!EnsureConnection())
                {
                    return rowsAffected;
                }

                if (CheckTableExists(tableName) == false)
                {
                    return rowsAffected;
                }

                if (GetColumnNames(tableName).Contains(columnName, StringComparer.InvariantCultureIgnoreCase))
                {
                    return 0;
                }

                if (JL7J4KF9cK == null)
                {
                    return rowsAffected;
                }

                // The lock is taken on the connection string read at this point.
                string connectionString = JL7J4KF9cK.ConnectionString;

                lock (connectionString)
                {


                    // Retry logic to avoid connection closed exception

                    using (var cmd = JL7J4KF9cK.CreateCommand())
                    {
                        {
                            // Create the ALTER TABLE command
                            cmd.CommandText = "ALTER TABLE " + tableName + " ADD " + columnName + " " + dataType + (dhwJXrf4VZ == "Oracle.ManagedDataAccess.Client" ? "" : ";");

                            // Up to three attempts, with 500 ms between them; a success exits the
                            // loop at once.
                            for (int i = 1; i <= 3; i++)
                            {
                                try
                                {
                                    rowsAffected = cmd.ExecuteNonQuery();
                                    break;
                                }
                                catch (Exception)
                                {
                                    if (i == 3)
                                    {
                                        // The third failure is rethrown to the outer catch, which
                                        // reports it through Error and returns int.MinValue, since
                                        // rowsAffected was never assigned.
                                        throw;
                                    }
                                    LogMessage($"Couldn't create column on {tableName} Attempt:{i}", ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.System);
                                    // Wait for 500 ms before retrying
                                    System.Threading.Thread.Sleep(500);
                                }
                            }
                        }

                    }
                    return rowsAffected;
                }

            }
            catch (Exception ex)
            {

                Error(ex);
            }
            return rowsAffected;
        }
    }
}
