namespace Kernel.DataBaseHelper {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Odbc;
    using System.Text.RegularExpressions;
    using System.Threading;
    using ConfigSuite.Internationalization;
    using ConfigSuite.ProjectSettings;
    using Kernel.Helpers;
    using Kernel.History;
    using Kernel.Messages;

    /// <summary>Represents a DatabaseManager object</summary>
    public partial class DatabaseManager {
        /// <summary>
        /// Accepted form of a table name: plain or quoted identifiers separated by dots.
        /// </summary>
        private static readonly Regex SafeTableNamePattern = new Regex("^(?:[\\w$#@]+|\\[[^\\]]+\\]|\"[^\"]+\"|`[^`]+`)(?:\\.(?:[\\w$#@]+|\\[[^\\]]+\\]|\"[^\"]+\"|`[^`]+`))*$");

        /// <summary>
        /// Checks that a table name can be placed in a query without altering it.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>True when the name is empty or a valid identifier.</returns>
        private static bool IsSafeTableName(string tableName) {
            // Null or empty counts as accepted; only non-empty names go through the pattern. Each
            // dot-separated part is either word characters with $, # or @, or text in [], "" or ``
            // without its own closing mark. So "dbo.[Hist Table]" passes and "t;x" does not.
            return string.IsNullOrEmpty(tableName) || SafeTableNamePattern.IsMatch(tableName);
        }

        /// <summary>
        /// Gets the maximum id of the given table. Return -1 if no connection or connection error.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>A long which contain the maximum ID</returns>
        public long GetMaxId(string tableName) {
            // -1 is also returned when uElSOl65OZ or LffS7Kjein is empty or the table name is
            // rejected.
            long ret = -1;
            if (string.IsNullOrEmpty(uElSOl65OZ) || string.IsNullOrEmpty(LffS7Kjein)) {
                return ret;
            }
            if (!IsSafeTableName(tableName)) {
                return ret;
            }
            string connectionString = uElSOl65OZ;
            lock (connectionString) {
                while (true) {
                    // Retries once per second for as long as no connection can be made. The method
                    // returns only after a connection is made or an early check fails.
                    this.CreateConnection(uElSOl65OZ, LffS7Kjein);
                    if (!this.IsConnected())
                        Thread.Sleep(1000);
                    if (this.IsConnected()) {
                        IDbCommand dbCmd = null;
                        IDataReader dataReader = null;
                        try {
                            dbCmd = jYqSqtw2XU.CreateCommand();
                            dbCmd.CommandText = string.Format("SELECT max(id) FROM {0}", tableName);
                            dataReader = dbCmd.ExecuteReader();
                            if (dataReader.Read()) {
                                object obj = dataReader.GetValue(0);
                                if (!(obj is DBNull)) {
                                    // Only a non-null maximum replaces the -1, so an empty table,
                                    // whose max(id) is DBNull, also returns -1.
                                    long.TryParse(obj.ToString(), out ret);
                                }
                            }
                            dataReader.Close();
                            dataReader.Dispose();
                            dataReader = null;
                            dbCmd.Dispose();
                            dbCmd = null;
                        } catch (Exception ex) {
                            this.LogException(ex, null, null);
                        } finally {
                            if (dataReader != null) {
                                dataReader.Close();
                                dataReader.Dispose();
                                dataReader = null;
                            }
                            if (dbCmd != null) {
                                dbCmd.Dispose();
                                dbCmd = null;
                            }
                        }
                        // One query attempt per call: a failed query is only logged, and the loop
                        // still ends.
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Gets a History table and returns it as a list.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="tagName">Name of the tag.</param>
        /// <param name="start">Range start.</param>
        /// <param name="end">Range end.</param>
        /// <param name="columns">Columns to be read.</param>
        /// <param name="bucketsNumber">Represents the downsampling factor.</param>
        /// <returns>Get direct access to the historic table and return its value as a list of <type></type>HistoryItem</returns>
        public List<HistoryItem> GetHistItems(string tableName, string tagName, DateTime start, DateTime end, List<string> columns, double bucketsNumber) {
            var ret = new List<HistoryItem>();
            lock (T44SXOD7N6) {
                this.CreateConnection(uElSOl65OZ, LffS7Kjein);
                // The one-second wait happens only when ConnectionError is empty. With an error
                // recorded the method skips it and returns an empty list at once.
                if (!this.IsConnected() && String.IsNullOrEmpty(ConnectionError))
                    Thread.Sleep(1000);
                if (this.IsConnected()) {
                    try {
                        foreach (var item in this.ReadHistory(tableName, start, end, true, false, columns, bucketsNumber)) {
                            var quality = 192;
                            int.TryParse(item[2].ToString(), out quality);
                            // Rows from the downsampling path carry their timestamp at index 0.
                            // Raw rows hold it at index 3, already a local DateTime because
                            // tsAsDate is true.
                            var historyItem = bucketsNumber <= 0 ?
                                 new HistoryItem {
                                     TagName = tagName,
                                     Value = item[1].ToString(),
                                     Quality = quality,
                                     Timestamp = (DateTime)item[3]
                                 } : new HistoryItem {
                                     TagName = tagName,
                                     Value = item[1].ToString(),
                                     Quality = quality,
                                     Timestamp = (DateTime)item[0]
                                 };
                            ret.Add(historyItem);
                        }
                    } finally {
                        this.ReleaseConnection();
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Gets a range of values without any processing and simply return the readed value. Used with solo tables.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="start">Range start.</param>
        /// <param name="end">Range end.</param>
        /// <param name="columns">Columns to be read.</param>
        /// <param name="bucketsNumber">Represents the downsampling factor.</param>
        /// <returns>Returns a list of object[] readed from the db.</returns>
        public List<object[]> GetHistSingleTableItems(string tableName, DateTime start, DateTime end, List<string> columns, double bucketsNumber) {
            lock (T44SXOD7N6) {
                this.CreateConnection(uElSOl65OZ, LffS7Kjein);
                if (!this.IsConnected() && String.IsNullOrEmpty(ConnectionError))
                    Thread.Sleep(1000);
                if (this.IsConnected()) {
                    try {
                        // The list is fully read before finally releases the connection, so the
                        // rows outlive the release.
                        return this.ReadHistory(tableName, start, end, true, true, columns, bucketsNumber);
                    } finally {
                        this.ReleaseConnection();
                    }
                }
            }
            // Null, not an empty list, when no connection could be made. An empty list means the
            // query ran and either found nothing or failed.
            return null;
        }

        /// <summary>
        /// Get direct access to the historic table and return its values as a list
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="start">Range start.</param>
        /// <param name="end">Range end.</param>
        /// <param name="closeConnection">Indicates wether to clos the connection after the reading of the historical data. It should be false when you want to continue to use the connection. It's true by default.</param>
        /// <param name="setToLocalTime">Indicates wether to set to local the timing when income as UTC</param>
        /// <returns>A list of HistoryEngItem readed from the history table.</returns>
        public List<HistoryEngItem> GetHistoryEngItem(string tableName, DateTime start, DateTime end, bool closeConnection, bool setToLocalTime) {
            var ret = new List<HistoryEngItem>();
            lock (T44SXOD7N6) {
                this.CreateConnection(uElSOl65OZ, LffS7Kjein);
                // Unlike GetHistItems, this waits a second after any failed connect before
                // checking again.
                if (!this.IsConnected())
                    Thread.Sleep(1000);
                if (this.IsConnected()) {
                    try {
                        // tsAsDate is false, so item[3] is boxed long ticks and item[2] a boxed
                        // int, and the casts below depend on that. The multi-table branch of
                        // ReadHistory never adds a row without a timestamp, so item[3] is not
                        // null.
                        foreach (var item in this.ReadHistory(tableName, start, end, false, false)) {
                            var historyItem = new HistoryEngItem {
                                Value = item[1].ToString(),
                                Quality = (int)item[2],
                            };
                            DateTime dttemp = new DateTime((long)item[3]);
                            if (setToLocalTime) {
                                dttemp = dttemp.ToLocalTime();
                            }
                            historyItem.Timestamp = dttemp.Ticks;
                            ret.Add(historyItem);
                        }
                    } finally {
                        // With closeConnection false the connection stays open for the caller to
                        // reuse, and releasing it becomes the caller's job.
                        if (closeConnection) {
                            this.ReleaseConnection();
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the first timestamp available in the given table.
        /// </summary>
        /// <param name="tableName">Name of the table to be readed.</param>
        /// <returns>The requested timestamp in DateTime format.</returns>
        public DateTime ReadFirstHistoricDate(string tableName) {
            DateTime ret;
            IDbCommand dbCmd = null;
            IDataReader dataReader = null;
            string query;
            long? firstHistoricDatelong = null;
            DateTime firstHistoricDate;
            // An unsafe name, a null jYqSqtw2XU, an empty table and a query error all give
            // default(DateTime), so the caller cannot tell them apart.
            if (!IsSafeTableName(tableName)) {
                return default(DateTime);
            }
            try {
                if (jYqSqtw2XU != null) {
                    string connectionString = jYqSqtw2XU.ConnectionString;
                    lock (connectionString) {
                        dbCmd = jYqSqtw2XU.CreateCommand();
                        // The row-limit syntax differs between databases. The query form is picked
                        // from IsSqlLite and from exact comparisons of LffS7Kjein, and any other
                        // value gets the TOP 1 form.
                        if (this.IsSqlLite()) query = string.Format("SELECT ts FROM {0} ORDER BY ts limit 1;", tableName);
                        else if (this.LffS7Kjein == "Oracle.ManagedDataAccess.Client") query = string.Format("SELECT ts FROM {0} WHERE rownum = 1 ORDER BY ts", tableName);
                        else if (this.LffS7Kjein == "MySQL") query = string.Format("SELECT ts FROM {0} ORDER BY ts limit 1;", tableName);
                        else if (this.LffS7Kjein == "PostgresSQL") query = string.Format("SELECT ts FROM {0} ORDER BY ts limit 1;", tableName);
                        else if (this.LffS7Kjein == "System.Data.Odbc") query = string.Format("SELECT ts FROM {0} ORDER BY ts limit 1;", tableName);
                        else query = string.Format("SELECT TOP 1 ts FROM {0} ORDER BY ts", tableName);
                        dbCmd.CommandText = query;
                        dataReader = dbCmd.ExecuteReader();
                        if (dataReader.Read()) {
                            firstHistoricDatelong = this.ReadNullableLong(dataReader, 0);
                        }
                        dataReader.Close();
                        dataReader.Dispose();
                        dataReader = null;
                        dbCmd.Dispose();
                        dbCmd = null;
                    }
                }
                if (firstHistoricDatelong.HasValue) {
                    // The ts column holds UTC ticks, since ReadHistory filters it with
                    // ToUniversalTime ticks. A DateTime built from ticks has Kind Unspecified,
                    // which ToLocalTime treats as UTC, so a stored 10:00 reads back as 12:00 in a
                    // UTC+2 zone.
                    firstHistoricDate = new DateTime(firstHistoricDatelong.Value);
                    ret = firstHistoricDate.ToLocalTime();
                } else ret = default(DateTime);
            } catch (Exception ex) {
                this.TraceException(ex, null);
                this.LogException(ex, null, null);
                ret = default(DateTime);
            } finally {
                if (dataReader != null) {
                    dataReader.Close();
                    dataReader.Dispose();
                    dataReader = null;
                }
                if (dbCmd != null) {
                    dbCmd.Dispose();
                    dbCmd = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Gets the first historic date available. If connection is lost, try to restore it first.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>Returns the first available timestamp in the given table</returns>
        public DateTime GetFirstHistoricDate(string tableName) {
            DateTime ret;
            // Every pass breaks, so this is a single attempt with at most one one-second wait. On
            // failure it returns default(DateTime).
            while (true) {
                this.CreateConnection(uElSOl65OZ, LffS7Kjein);
                if (!this.IsConnected())
                    Thread.Sleep(1000);
                if (this.IsConnected()) {
                    ret = this.ReadFirstHistoricDate(tableName);
                    break;
                } else {
                    ret = default(DateTime);
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads the records of a history table.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="start">Range start.</param>
        /// <param name="end">Range end.</param>
        /// <param name="tsAsDate">Indicates if the api should return the timestamp as a .Net DateTime or as a long (ticks).</param>
        /// <param name="isSingleTable">Indicates if the api is connectd to one single table.</param>
        /// <param name="columns">Collection of the column names to be returned or NULL to return all the available values</param>
        /// <param name="bucketsNumber">Always needed when using downsampling algorithm. Represents the actual number of data to be keeped.</param>
        /// <returns>The filtered List of object[] records from the given history table.</returns>
        public List<object[]> ReadHistory(string tableName, DateTime? start, DateTime? end, bool tsAsDate, bool isSingleTable, List<string> columns = null, double bucketsNumber = 0) {
            List<object[]> ret = new List<object[]>();
            if (bucketsNumber > 0) {
                // The downsampling path returns before the table-name check and the lock below.
                // start and end must both have values here, or .Value throws
                // InvalidOperationException.
                ret = this.GetHistoryAggregated(tableName, start.Value, end.Value, tsAsDate, columns, bucketsNumber);
                // Null means GetHistoryAggregated has no downsampling for this source. The failure
                // is logged with the source name, and the caller gets an empty list rather than
                // null.
                if (ret == null) {
                    string sourceName = this.dataSource;
                    // For ODBC the driver name is appended so the log shows which driver the
                    // source uses.
                    if (this.jYqSqtw2XU is OdbcConnection odbcConn) {
                        sourceName += " (" + odbcConn.Driver + ")";
                    }
                    string msg = string.Format(StringTable.Downsampling_NotSupported_DataSource, sourceName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Database, msg);
                    return new List<object[]>();
                }
                return ret;
            }
            if (!IsSafeTableName(tableName)) {
                return ret;
            }
            if (this.jYqSqtw2XU != null) {
                string connectionString = this.jYqSqtw2XU.ConnectionString;
                lock (connectionString) {
                    IDbCommand dbCmd = null;
                    IDataReader dataReader = null;
                    try {
                        dbCmd = this.jYqSqtw2XU.CreateCommand();
                        string query = string.Format("SELECT * FROM {0}", tableName);
                        string queryLog = query;
                        var isAccess = dataSource == "MicrosoftAccess";
                        if (start.HasValue || end.HasValue) {
                            query += " WHERE ";
                            queryLog += " WHERE ";
                            if (start.HasValue) {
                                var paramName = this.CreateParameterName("startDate");
                                // Bounds become UTC ticks to match the column. An Unspecified or
                                // Local value is taken as local time, so 12:00 local in UTC+2 is
                                // compared as the ticks of 10:00 UTC.
                                start = start.Value.ToUniversalTime();
                                query += "ts >= " + paramName;
                                // queryLog inlines the tick values only for the debug trace; the
                                // executed query keeps them in parameters.
                                queryLog += "ts >= " + start.Value.Ticks.ToString();
                                var param = dbCmd.CreateParameter();
                                // Access and MySql in ODBC context
                                param.DbType = isAccess || this.IsOdbcMySql() ? DbType.Decimal : DbType.Int64;
                                param.ParameterName = paramName;
                                param.Value = start.Value.Ticks;
                                dbCmd.Parameters.Add(param);
                            }
                            if (end.HasValue) {
                                end = end.Value.ToUniversalTime();
                                // Both bounds are inclusive, and "and" is added only when both are
                                // present.
                                if (start.HasValue) {
                                    query += " and ";
                                    queryLog += " and ";
                                }
                                var paramName = this.CreateParameterName("endDate");
                                query += "ts <= " + paramName;
                                queryLog += "ts <= " + end.Value.Ticks.ToString();
                                var param = dbCmd.CreateParameter();
                                // Access and MySql in ODBC context
                                param.DbType = isAccess || this.IsOdbcMySql() ? DbType.Decimal : DbType.Int64;
                                param.ParameterName = paramName;
                                param.Value = end.Value.Ticks;
                                dbCmd.Parameters.Add(param);
                            }
                        }
                        dbCmd.CommandText = query;
                        dataReader = dbCmd.ExecuteReader();
                        while (dataReader.Read()) {
                            if (isSingleTable) {
                                // Single-table rows keep every column: column 0 as an int with
                                // null read as 0, column 1 as local time, and the rest as read. A
                                // null ts leaves item[1] null, but the row is still added.
                                object[] item = new object[dataReader.FieldCount];
                                for (int ix = 0; ix < item.Length; ix++) {
                                    switch (ix) {
                                        case 0:
                                            item[0] = this.ReadNullableInt(dataReader, 0).GetValueOrDefault();
                                            break;
                                        case 1:
                                            var ts = this.ReadNullableLong(dataReader, 1);
                                            if (ts != null) {
                                                if (tsAsDate) {
                                                    item[1] = new DateTime(ts.Value).ToLocalTime();
                                                } else {
                                                    // These are the ticks of the local time, not the
                                                    // stored UTC ticks.
                                                    item[1] = new DateTime(ts.Value).ToLocalTime().Ticks;
                                                }
                                            }
                                            break;
                                        default:
                                            item[ix] = dataReader.GetValue(ix);
                                            break;
                                    }
                                }
                                ret.Add(item);
                            } else {
                                // Multi-table rows have the fixed layout tag, value, quality, ts.
                                // A null value becomes an empty string and other values are
                                // trimmed. Rows with a null ts are dropped.
                                var tag = this.ReadNullableInt(dataReader, 0).GetValueOrDefault();
                                var value = this.ReadNullableString(dataReader, 1);
                                var quality = this.ReadNullableInt(dataReader, 2).GetValueOrDefault();
                                var ts = this.ReadNullableLong(dataReader, 3);
                                object[] item = new object[] {
                                tag,
                                value != null ? value.Trim() : string.Empty,
                                quality,
                                null};
                                if (ts != null) {
                                    if (tsAsDate) {
                                        item[3] = new DateTime(ts.Value).ToLocalTime();
                                    } else {
                                        item[3] = new DateTime(ts.Value).ToLocalTime().Ticks;
                                    }
                                    ret.Add(item);
                                }
                            }
                        }
                        this.LogTrace(string.Format(StringTable.History_Debug_Query, queryLog, ret.Count), LogLevel.MessageSeverity.Debug, RuntimeSource.History);
                        dataReader.Close();
                        dataReader.Dispose();
                        dataReader = null;
                        dbCmd.Dispose();
                        dbCmd = null;
                    } catch (Exception ex) {
                        // Errors are logged, not rethrown, and rows read before the failure are
                        // still returned.
                        this.LogException(ex, null, null);
                    } finally {
                        if (dataReader != null) {
                            dataReader.Close();
                            dataReader.Dispose();
                            dataReader = null;
                        }
                        if (dbCmd != null) {
                            dbCmd.Dispose();
                            dbCmd = null;
                        }
                    }
                }
            }
            return ret;
        }
    }
}
