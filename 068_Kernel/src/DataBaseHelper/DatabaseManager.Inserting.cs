/*
 * Writes and deletes rows through the shared connection _cnn. InsertItems sends a batch down one
 * of three paths, chosen by provider and batch size: a single-row insert, one insert per row
 * inside a transaction, or multi-row INSERT statements cut into chunks. Every insert gets its ids
 * by reading GetMaxId under the connection lock and counting up from it, so ids only stay unique
 * while writers hold that lock. Statements run through the retrying ExecuteNonQuery helper. Errors
 * are logged and returned as -1 rather than thrown, and a successful write calls
 * ResetDatabaseDownState.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Messages;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.DataBaseHelper
{
    public partial class DatabaseManager
    {
        /// <summary>
        /// Deletes rows whose ts is below timestamp, and only rows whose tagname equals tag when
        /// tag is given. Returns the provider's affected-row count, or -1 when no connection is
        /// available or any exception is caught and logged.
        /// </summary>
        public int RemoveItemByTimestamp(string tableName, long timestamp, string tag = null)
        {
            int num = -1;

            try
            {
                // Reconnects only once. If the connection is still down, it waits 500 ms and goes
                // on, and the check inside the lock decides whether to give up.
                if (!IsConnected())
                {
                    OpenDatabase(_connStrRelPathsResolved, _dbProvider);
                    if (!IsConnected())
                    {
                        Thread.Sleep(500);
                    }
                }

                string text = _cnn.ConnectionString;
                // Locks on the object returned by the connection's ConnectionString, the same
                // expression the insert methods lock on, so deletes and inserts on this manager
                // take turns.
                lock (text)
                {
                    // Checked again under the lock because the reconnect above may have failed or
                    // the connection may have dropped while waiting.
                    if (!IsConnected())
                    {
                        return num;
                    }

                    using IDbCommand dbCommand = _cnn.CreateCommand();
                    if (!string.IsNullOrEmpty(tag))
                    {
                        // The tag value is bound as a parameter, but tableName and timestamp are
                        // written straight into the SQL text.
                        string tagParameterName = CheckColumnName("tag");
                        dbCommand.CommandText = $"DELETE FROM {tableName} WHERE ts < {timestamp} AND tagname = {tagParameterName}";
                        IDbDataParameter tagParameter = dbCommand.CreateParameter();
                        tagParameter.ParameterName = tagParameterName;
                        tagParameter.DbType = DbType.String;
                        tagParameter.Value = tag;
                        dbCommand.Parameters.Add(tagParameter);
                    }
                    else
                    {
                        dbCommand.CommandText = $"DELETE FROM {tableName} WHERE ts < {timestamp}";
                    }
                    num = dbCommand.ExecuteNonQuery();
                }
            }
            catch (Exception value)
            {
                LogException(value, null, null);
            }

            return num;
        }

        /// <summary>
        /// Turns string values into the CLR type matching dbType so the provider receives a typed
        /// value. If parsing fails, or the type is not listed, the original object is returned. For
        /// example, "42" with Int32 becomes the int 42, while "4x2" stays a string. Parsing uses
        /// the current culture through the framework TryParse methods.
        /// </summary>
        private object ConvertParameterValue(DbType dbType, object value)
        {
            string text = value as string;
            if (text == null)
            {
                // A non-string value is passed through unchanged, except for Decimal on ODBC,
                // which is sent as its ToString text.
                if (dbType == DbType.Decimal && this._dbProvider == "System.Data.Odbc")
                    return value.ToString();
                return value;
            }

            switch (dbType)
            {
                case DbType.Boolean:
                    if (bool.TryParse(text, out bool boolResult))
                        return boolResult;
                    return value;
                case DbType.Byte:
                    if (byte.TryParse(text, out byte byteResult))
                        return byteResult;
                    return value;
                case DbType.Int16:
                    if (short.TryParse(text, out short shortResult))
                        return shortResult;
                    return value;
                case DbType.UInt16:
                    if (ushort.TryParse(text, out ushort ushortResult))
                        return ushortResult;
                    return value;
                case DbType.Int32:
                    if (int.TryParse(text, out int intResult))
                        return intResult;
                    return value;
                case DbType.UInt32:
                    if (uint.TryParse(text, out uint uintResult))
                        return uintResult;
                    return value;
                case DbType.Int64:
                    if (long.TryParse(text, out long longResult))
                        return longResult;
                    return value;
                case DbType.UInt64:
                    if (ulong.TryParse(text, out ulong ulongResult))
                        return ulongResult;
                    return value;
                case DbType.Double:
                    if (double.TryParse(text, out double doubleResult))
                        return doubleResult;
                    return value;
                case DbType.Decimal:
                    // Decimal strings are left as text for ODBC and MySQL. This matches the
                    // non-string branch, which also sends decimals to ODBC as text.
                    if (this._dbProvider == "System.Data.Odbc" || this._dbProvider == "MySQL")
                        return value;
                    if (decimal.TryParse(text, out decimal decimalResult))
                        return decimalResult;
                    return value;
                default:
                    return value;
            }
        }

        /// <summary>
        /// Oracle, Access and OleDb always get one statement per row. Any other non-ODBC provider
        /// supports multi-row VALUES lists. Through ODBC, only MySQL, SQL Server and SQLite drivers
        /// are treated as supporting them.
        /// </summary>
        private bool SupportsMultiRowInsert()
        {
            if (this.IsOracle || this.IsMicrosoftAccess || this._dbProvider == "System.Data.OleDb")
                return false;
            if (this._dbProvider != "System.Data.Odbc")
                return true;
            return this.IsOdbcMySql() || this.IsOdbcSqlServer() || this.IsOdbcSqlLite();
        }

        private string MapColumnName(string columnName)
        {
            // On Oracle, a column named COMMENT in any letter case becomes "commentary". Every
            // insert path runs names through this method, so the column lists and parameter names
            // always use the same mapped name.
            return (((this.IsOracle && columnName != null) && (columnName.ToUpper() == "COMMENT")) ? "commentary" : columnName);
        }

        private string BuildInsertCommandText(string tableName, List<DataBaseItems> row, string suffix = "")
        {
            IEnumerable<string> source = row.Select(column => this.MapColumnName(column.ColumnName));
            string columnList = string.Join(", ", source);
            IEnumerable<string> values = row.Select(column => (this.IsOracle ? ":" : "@") + this.MapColumnName(column.ColumnName) + suffix);
            string idParameter = this.CheckColumnName("id" + suffix);
            string valueList = string.Join(", ", values);
            return $"INSERT INTO {tableName} (id, {columnList}) VALUES ({idParameter}, {valueList})";
        }

        /// <summary>
        /// Binds the id and one parameter per column. Each parameter name comes from
        /// CheckColumnName on the same base string used in BuildInsertCommandText, so the two
        /// methods must be given the same row and suffix.
        /// </summary>
        private void AddInsertParameters(IDbCommand command, List<DataBaseItems> row, long id, string suffix = "")
        {
            bool isAccess = this.dataSource == "MicrosoftAccess";
            IDbDataParameter idParameter = command.CreateParameter();
            idParameter.ParameterName = this.CheckColumnName("id" + suffix);
            // The id is bound as Decimal for Access and ODBC MySQL, and as Int64 for everything
            // else.
            idParameter.DbType = isAccess || this.IsOdbcMySql() ? DbType.Decimal : DbType.Int64;
            idParameter.Value = id;
            command.Parameters.Add(idParameter);

            foreach (DataBaseItems column in row)
            {
                string columnName = this.MapColumnName(column.ColumnName);
                IDbDataParameter parameter = command.CreateParameter();
                // SQLite gets Decimal bound as Double and Boolean bound as Int32. Other types are
                // kept as they are.
                if (this.IsSqlLite())
                {
                    if (column.DbType == DbType.Decimal)
                    {
                        parameter.DbType = DbType.Double;
                    }
                    else if (column.DbType == DbType.Boolean)
                    {
                        parameter.DbType = DbType.Int32;
                    }
                    else
                    {
                        parameter.DbType = column.DbType;
                    }
                }
                else if (this._dbProvider != "System.Data.Odbc" || (this._dbProvider == "System.Data.Odbc" || this._dbProvider == "MySQL") && column.DbType != DbType.Decimal)
                {
                    parameter.DbType = column.DbType;
                }

                parameter.ParameterName = this.CheckColumnName(columnName + suffix);
                parameter.Value = this.ConvertParameterValue(column.DbType, column.ColumnValue);
                command.Parameters.Add(parameter);
            }
        }

        /// <summary>
        /// Inserts rows one statement at a time inside a single transaction, for providers without
        /// multi-row INSERT. Either all rows commit or the transaction is rolled back. Returns the
        /// last row's result, or -1 on any failure.
        /// </summary>
        private int InsertItemsInTransaction(string tableName, List<List<DataBaseItems>> items)
        {
            int result = -1;
            try
            {
                lock (this._cnn.ConnectionString)
                {
                    // The starting id is read once under the lock, and each row then takes the
                    // next number. Three rows after a maximum id of 10 get ids 11, 12 and 13.
                    long nextId = this.GetMaxId(tableName) + 1L;
                    IDbTransaction transaction;
                    try
                    {
                        transaction = this._cnn.BeginTransaction();
                    }
                    catch (Exception ex)
                    {
                        LogException(ex, null);
                        Log(string.Format(StringTable.DatabaseStoreForward_TransactionalFallbackNotSupported, (object)this._dbProvider, (object)tableName, (object)ex.Message), LogLevel.MessageSeverity.Warning, RuntimeSource.Database);
                        // If the provider cannot start a transaction, nothing is written and -1 is
                        // returned, with the failure logged as a warning.
                        return result;
                    }
                    using (transaction)
                    {
                        try
                        {
                            foreach (List<DataBaseItems> row in items)
                            {
                                using (IDbCommand dbCommand = this._cnn.CreateCommand())
                                {
                                    dbCommand.Transaction = transaction;
                                    dbCommand.CommandText = this.BuildInsertCommandText(tableName, row);
                                    this.AddInsertParameters(dbCommand, row, nextId++);
                                    result = ExecuteNonQuery(dbCommand, "Couldn't write on " + tableName + " Attempt: {0}");
                                    // A -1 from the helper is turned into an exception so the
                                    // catch below rolls back the rows already inserted in this
                                    // transaction.
                                    if (result == -1)
                                        throw new InvalidOperationException(StringTable.Database_Connection_Error);
                                }
                            }

                            transaction.Commit();
                            // result holds what the last row's insert returned.
                            if (result != -1)
                                this.ResetDatabaseDownState();
                        }
                        catch
                        {
                            // The result is reset before rethrowing. The outer handlers then log
                            // the error and return -1, not the last row's count.
                            result = -1;
                            try
                            {
                                transaction.Rollback();
                            }
                            catch (Exception ex)
                            {
                                LogException(ex, null, null);
                            }

                            // Rethrown so the outer handlers can log it and tell a database-down
                            // condition apart from other errors.
                            throw;
                        }
                    }
                }
            }
            catch (ThreadInterruptedException ex)
            {
                // A thread interrupted while waiting in a retry sleep is logged, and the method
                // returns -1.
                LogException(ex, null);
            }
            catch (Exception ex)
            {
                if (this.IsDatabaseDownException(ex))
                {
                    LogException(ex, null);
                    return result;
                }

                LogException(ex, null);
                Log("Error on InsertItems: " + ex.Message, LogLevel.MessageSeverity.Warning, RuntimeSource.Database);
            }

            return result;
        }

        /// <summary>
        /// Inserts one row with id set to the table's current maximum id plus one. Returns the
        /// helper's affected-row count, or -1 when not connected or on a caught exception.
        /// </summary>
        public int InsertItem(string tableName, List<DataBaseItems> item)
        {
            int result = -1;
            if (!this.IsConnected())
                return result;
            try
            {
                lock (this._cnn.ConnectionString)
                {
                    using (IDbCommand command = this._cnn.CreateCommand())
                    {
                        // GetMaxId is read inside the lock, so two callers sharing this lock
                        // cannot pick the same id.
                        long maxId = this.GetMaxId(tableName);
                        command.CommandText = this.BuildInsertCommandText(tableName, item);
                        this.AddInsertParameters(command, item, maxId + 1L);
                        result = ExecuteNonQuery(command, "Couldn't write on " + tableName + " Attempt: {0}");
                    }

                    // ResetDatabaseDownState runs only after a write that did not return -1.
                    if (result != -1)
                        this.ResetDatabaseDownState();
                }
            }
            catch (ThreadInterruptedException ex)
            {
                LogException(ex, null);
            }
            catch (Exception ex)
            {
                // When IsDatabaseDownException accepts the exception, -1 is returned without logging a warning.
                if (this.IsDatabaseDownException(ex))
                {
                    LogException(ex, null);
                    return result;
                }

                LogException(ex, null);
                Log("Error on InsertItem: " + ex.Message, LogLevel.MessageSeverity.Warning, RuntimeSource.Database);
            }

            return result;
        }

        /// <summary>
        /// Routes a batch by size and provider: empty batches return -1, single rows go to
        /// InsertItem, providers without multi-row support use the transaction path, and everything
        /// else is written as multi-row INSERT statements of at most splitAmount rows each.
        /// </summary>
        public int InsertItems(string tableName, List<List<DataBaseItems>> items, int splitAmount = 149)
        {
            int result = -1;
            if (!this.IsConnected() || items.Count == 0)
                return result;
            if (items.Count == 1)
                return this.InsertItem(tableName, items[0]);
            if (!this.SupportsMultiRowInsert())
                return this.InsertItemsInTransaction(tableName, items);
            if (items.Count > splitAmount)
            {
                int chunkSize;
                // Writes the batch in chunks through recursive calls. With 400 rows and
                // splitAmount 149, the chunks start at 0, 149 and 298 and hold 149, 149 and 102
                // rows. A chunk of one row goes to InsertItem.
                for (int count = items.Count; count > 0; count -= chunkSize)
                {
                    chunkSize = Math.Min(splitAmount, count);
                    int index = items.Count - count;
                    result = this.InsertItems(tableName, items.GetRange(index, chunkSize));
                    // Stops at the first failed chunk. Earlier chunks stay written because they
                    // ran as separate statements, and the result returned is the last chunk's.
                    if (result == -1)
                        return result;
                }

                return result;
            }

            try
            {
                lock (this._cnn.ConnectionString)
                {
                    using (IDbCommand dbCommand = this._cnn.CreateCommand())
                    {
                        bool isAccess = this.dataSource == "MicrosoftAccess";
                        // The column list is taken from the first row only, so every row must have
                        // the same columns in the same order for its values to line up.
                        IEnumerable<string> columnNames = items[0].Select(column => this.MapColumnName(column.ColumnName));
                        string columnList = string.Join(",", columnNames);
                        StringBuilder stringBuilder = new StringBuilder($"INSERT INTO {tableName} (id, {columnList}) VALUES ");
                        long nextId = this.GetMaxId(tableName) + 1L;
                        for (int index = 0; index < items.Count; ++index)
                        {
                            List<DataBaseItems> row = items[index];
                            // The row index is added as a suffix, so row 0 binds @a0 and row 1
                            // binds @a1. The "@" prefix is fixed, since Oracle never reaches this
                            // path.
                            IEnumerable<string> valueNames = row.Select(column => "@" + this.MapColumnName(column.ColumnName) + index.ToString());
                            string valueList = string.Join(", ", valueNames);
                            string idParameter = this.CheckColumnName("id" + index.ToString());
                            // Each tuple is followed by ", " and a line break. For two rows this
                            // builds "VALUES (id0, @a0), \n(id1, @a1), \n" before trimming.
                            stringBuilder.AppendLine($"({idParameter}, {valueList}), ");
                            IDbDataParameter idParam = dbCommand.CreateParameter();
                            idParam.ParameterName = idParameter;
                            idParam.DbType = isAccess || this.IsOdbcMySql() ? DbType.Decimal : DbType.Int64;
                            idParam.Value = nextId++;
                            dbCommand.Parameters.Add(idParam);

                            foreach (DataBaseItems column in row)
                            {
                                string columnName = this.MapColumnName(column.ColumnName);
                                IDbDataParameter paramObj = dbCommand.CreateParameter();
                                if (this.IsSqlLite())
                                {
                                    if (column.DbType == DbType.Decimal)
                                        paramObj.DbType = DbType.Double;
                                    else if (column.DbType == DbType.Boolean)
                                        paramObj.DbType = DbType.Int32;
                                    else
                                        paramObj.DbType = column.DbType;
                                }
                                else if (this._dbProvider != "System.Data.Odbc" || (this._dbProvider == "System.Data.Odbc" || this._dbProvider == "MySQL") && column.DbType != DbType.Decimal)
                                    paramObj.DbType = column.DbType;

                                paramObj.ParameterName = this.CheckColumnName(columnName + index.ToString());
                                paramObj.Value = this.ConvertParameterValue(column.DbType, column.ColumnValue);
                                dbCommand.Parameters.Add(paramObj);
                            }
                        }

                        string commandText = stringBuilder.ToString();
                        // Cutting at the last comma removes only the separator after the final
                        // tuple. It cannot cut inside a tuple, because every tuple is followed by
                        // that separator.
                        int lastComma = commandText.LastIndexOf(',');
                        if (lastComma > 0)
                            commandText = commandText.Substring(0, lastComma);
                        dbCommand.CommandText = commandText;
                        result = ExecuteNonQuery(dbCommand, "Couldn't write on " + tableName + " Attempt:{0}");
                    }

                    // The statement runs only once all rows are bound, so the whole chunk is
                    // written or rejected as one command.
                    if (result != -1)
                        this.ResetDatabaseDownState();
                }
            }
            catch (ThreadInterruptedException ex)
            {
                LogException(ex, null);
            }
            catch (Exception ex)
            {
                if (this.IsDatabaseDownException(ex))
                {
                    LogException(ex, null);
                    return result;
                }

                LogException(ex, null);
                Log("Error on InsertItem: " + ex.Message, LogLevel.MessageSeverity.Warning, RuntimeSource.Database);
            }

            return result;
        }

        /// <summary>
        /// Tries the command up to three times, 500 ms apart, and logs a warning for each failed
        /// attempt, using msg with the attempt number filled into {0}. The exception from the third
        /// failure is rethrown. Otherwise the method returns the provider's ExecuteNonQuery result
        /// from the first attempt that succeeds.
        /// </summary>
        private static int ExecuteNonQuery(IDbCommand cmd, string msg)
        {
            int ret = -1;

            for (int round = 1; round <= 3; round++)
            {
                try
                {
                    ret = cmd.ExecuteNonQuery();
                    break;
                }
                catch
                {
                    string text = string.Format(msg, round);
                    Log(text, ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.System);

                    if (round == 3)
                    {
                        // The original exception is rethrown with its stack trace, so callers can
                        // pass it to IsDatabaseDownException.
                        throw;
                    }

                    Thread.Sleep(500);
                }
            }

            return ret;
        }
    }
}
