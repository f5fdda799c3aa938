/*
 * Reads history data and schema facts through the shared connection _cnn: whether a column exists,
 * the largest id, the earliest ts, and the rows of a history table within a time range. The public
 * readers open or create the connection, pause one second once if it is not connected, and then
 * call ReadHistory. ReadHistory builds a SELECT whose ts bounds are bound as UTC tick parameters,
 * or passes the whole read to GetHistoryAggregated when bucketsNumber is above zero. Rows come
 * back as object arrays, which the callers map to HistoryItem or HistoryEngItem. Several callers
 * close and dispose _cnn afterwards. Depending on the method, callers lock on the connection
 * string, on _connStrRelPathsResolved or on _databaseLock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Threading;
using Kernel.History;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Kernel.Messages;
using ConfigSuite.ProjectSettings;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.DataBaseHelper
{
    /// <summary>
    /// Database Manager Class
    /// </summary>
    public partial class DatabaseManager
    {
        #region Public Methods
        /// <summary>
        /// Reports whether columnName exists in tableName, comparing names case-insensitively, and
        /// picks the lookup from the connection kind. OLE DB uses schema rows, ODBC reads the
        /// column layout of an empty SELECT, Oracle uses USER_TAB_COLUMNS, and any other provider
        /// uses INFORMATION_SCHEMA.COLUMNS.
        /// </summary>
        public bool CheckColumnExists(string tableName, string columnName)
        {
            bool retVal = false;
            try
            {
                // With no connection the answer is true, not false, so a missing _cnn never reads
                // as a missing column.
                if (_cnn == null)
                {
                    return true;
                }

                //create thread save environment
                lock (_cnn.ConnectionString)
                {
                    // OLE DB connections take the schema-table path and return inside this block.
                    // Every other connection type falls through to the command-based checks below.
                    OleDbConnection dbConnection1 = _cnn as OleDbConnection;
                    if (dbConnection1 != null)
                    {
                        // The restriction array is catalog, schema, table, column. Only the table
                        // slot is filled, so every column of every table named tableName comes
                        // back, whatever its schema.
                        DataTable metadata = dbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tableName, null });
                        if (metadata != null)
                        {
                            foreach (DataRow metadataRow in metadata.Rows)
                            {
                                if (metadataRow["Column_Name"] != null)
                                {
                                    // Both sides are folded with ToLower, so a stored "VALUE"
                                    // matches a requested "Value".
                                    if (metadataRow["Column_Name"].ToString().ToLower() == columnName.ToLower())
                                    {
                                        retVal = true;
                                        break;
                                    }
                                }
                            }
                        }

                        return retVal;
                    }

                    using (IDbCommand command = _cnn.CreateCommand())
                    {
                        // For ODBC, LIMIT 0 asks for no rows, but the reader still exposes the
                        // column layout through GetSchemaTable, one row per column.
                        if (command is OdbcCommand)
                        {
                            command.CommandText = string.Format("SELECT * FROM {0} LIMIT 0", tableName);
                            using var res = command.ExecuteReader();
                            var val = res.GetSchemaTable();
                            if (val != null)
                            {
                                int rowCount = val.Rows.Count;
                                for (int i = 0; i < rowCount; ++i)
                                {
                                    if (val.Rows[i]["ColumnName"].ToString().ToLower() == columnName.ToLower())
                                    {
                                        retVal = true;
                                        break;
                                    } 
                                }
                            }
                        }

                        else if (_dbProvider == "Oracle.ManagedDataAccess.Client")
                        {
                            // USER_TAB_COLUMNS lists only the connected user's own tables. Both
                            // sides are lowered in SQL, and the names are bound as colon
                            // parameters.
                            command.CommandText = "SELECT 1 FROM USER_TAB_COLUMNS WHERE LOWER(TABLE_NAME) = LOWER(:tableName) AND LOWER(COLUMN_NAME) = LOWER(:columnName)";
                            AddCommandParameter(command, "tableName", tableName);
                            AddCommandParameter(command, "columnName", columnName);
                            // ExecuteScalar gives null when no row matches, so any returned value
                            // means the column exists.
                            object result = command.ExecuteScalar();
                            retVal = result != null;
                        }

                        else
                        {
                            // Unlike the Oracle branch, which lowers the values in SQL, this
                            // branch lowers them in C# before binding; both give the same
                            // case-insensitive match.
                            command.CommandText = "SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE LOWER(TABLE_NAME) = @tableName AND LOWER(COLUMN_NAME) = @columnName";
                            AddCommandParameter(command, "@tableName", tableName.ToLower());
                            AddCommandParameter(command, "@columnName", columnName.ToLower());
                            object result = command.ExecuteScalar();
                            retVal = result != null;
                        }
                    }
                }
            }
            catch
            {
                // Any exception gives false. An example is a table that does not exist in the ODBC
                // branch, where the SELECT itself throws.
                retVal = false;
            }
            
            return retVal;
        }

        /// <summary>
        /// Returns the largest id in tableName. It returns -1 when no connection string is set,
        /// when the connection still fails after one retry, when the query throws before a value is
        /// parsed, or when the table is empty.
        /// </summary>
        public long GetMaxId(string tableName)
        {
            // Gives -1 when the resolved connection string is null, or when both it and the
            // provider are empty.
            if (_connStrRelPathsResolved == null || (string.IsNullOrEmpty(_connStrRelPathsResolved) && string.IsNullOrEmpty(_dbProvider))) return -1;
            //create thread save environment
            lock (_connStrRelPathsResolved)
            {
                IDataReader reader = null;
                IDbCommand command = null;
                // The connection is opened on every call. If it is not connected, the method
                // sleeps one second and checks once more before falling through to return -1.
                GetConnectionAndOpen(_connStrRelPathsResolved, _dbProvider);

                if (!IsConnected())
                {
                    Thread.Sleep(1000);
                }

                if (IsConnected())
                {
                    long retVal = -1;
                    try
                    {
                        command = _cnn.CreateCommand();
                        // For example, ids 3, 7 and 12 give a single row holding 12.
                        command.CommandText = string.Format("SELECT max(id) FROM {0}", tableName);

                        reader = command.ExecuteReader();
                        if (reader.Read())
                        {
                            // On an empty table, max(id) yields one row holding DBNull, which
                            // leaves retVal at -1.
                            object value = reader.GetValue(0);
                            if (value is not DBNull)
                            {
                                // Parsing the text form accepts whatever numeric type the provider
                                // returns for max, such as int, long or decimal.
                                long.TryParse(value.ToString(), out retVal);
                            }
                        }

                        // Resources are released and nulled here on success, so the finally block
                        // does not release them a second time. After an exception, the finally
                        // block releases them instead.
                        reader.Close();
                        reader.Dispose();
                        reader = null;

                        command.Dispose();
                        command = null;
                    }
                    catch (Exception ex)
                    {
                        LogError(ex);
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
                    return retVal;
                }
            }
            return -1;
        }

        /// <summary>
        /// Loads every multi-column history row between start and end and stamps each item with the
        /// given tagName. The row's own numeric tag column is not used.
        /// </summary>
        public List<HistoryItem> GetHistItems(string tableName, string tagName, DateTime start, DateTime end)
        {
            List<HistoryItem> retVal = new List<HistoryItem>();
            // Without a resolved connection string, the result is an empty list rather than null.
            if (_connStrRelPathsResolved == null) return retVal;
            //create thread save environment
            lock (_connStrRelPathsResolved)
            {
                GetConnectionAndOpen(_connStrRelPathsResolved, _dbProvider);
                // The one-second pause happens only when no ConnectionError is recorded. With an
                // error present, the method goes straight to the second connection check.
                if (!IsConnected() && string.IsNullOrEmpty(ConnectionError)) 
                {
                    Thread.Sleep(1000);
                }
                if (IsConnected())
                {
                    // tsAsDate true makes index 3 a local DateTime, so the cast below holds, and
                    // isSingleTable false gives the fixed layout tag, value, quality, ts.
                    // ReadHistory drops rows whose ts is NULL, so index 3 is never null here.
                    foreach (object[] tmpRow in this.ReadHistory(tableName, start, end, true, false))
                    {
                        HistoryItem tmpItem = new HistoryItem();
                        tmpItem.TagName = tagName;
                        // Index 1 is the trimmed value string, or empty for NULL. Index 2 is the
                        // quality int, which is 0 for NULL.
                        tmpItem.Value = tmpRow[1].ToString();
                        tmpItem.Quality = (int)tmpRow[2];
                        tmpItem.Timestamp = (DateTime)tmpRow[3];

                        retVal.Add(tmpItem);
                    }
                    // The connection is closed and disposed after each read, so a later call has
                    // to open it again through GetConnectionAndOpen.
                    this._cnn.Close();
                    this._cnn.Dispose();

                }
            }
            return retVal;
        }
        /// <summary>
        /// Returns raw single-table rows in the range, with column 1 as a local DateTime. It
        /// returns null when no connection can be made, whereas GetHistItems and GetHistoryEngItem
        /// return an empty list in that case.
        /// </summary>
        public List<object[]> GetHistSingleTableItems(string tableName, DateTime start, DateTime end)
        {
            // A connection object is created first when none exists, because the lock below reads
            // _cnn.ConnectionString and would otherwise throw on null.
            if (this._cnn == null) GetConnectionAndOpen(_connStrRelPathsResolved, _dbProvider);
            if (this._cnn != null)
            {
                //create thread save environment
                lock (this._cnn.ConnectionString)
                {
                    GetConnectionAndOpen(_connStrRelPathsResolved, _dbProvider);
                    if (!IsConnected() && string.IsNullOrEmpty(ConnectionError))
                    {
                        Thread.Sleep(1000);
                    }

                    if (IsConnected())
                    {
                        // isSingleTable true keeps every column of each row instead of the fixed
                        // four-column layout.
                        List<object[]> retVal = ReadHistory(tableName, start, end, true, true);

                        this._cnn.Close();
                        this._cnn.Dispose();
                        return retVal;
                    }
                }
            }

                return null;
        }
        /// <summary>
        /// Maps multi-column history rows to HistoryEngItem and keeps each timestamp as ticks.
        /// closeConnection lets a caller leave _cnn open for further reads, and setToLocalTime
        /// decides whether ToLocalTime is applied to the ticks.
        /// </summary>
        public List<HistoryEngItem> GetHistoryEngItem(string tableName, DateTime start, DateTime end, bool closeConnection, bool setToLocalTime)
        {
            List<HistoryEngItem> retVal = new List<HistoryEngItem>();
            if (this._cnn == null) GetConnectionAndOpen(_connStrRelPathsResolved, _dbProvider);
            if (this._cnn != null)
            {
                //create thread save environment
                lock (this._cnn.ConnectionString)
                {
                    GetConnectionAndOpen(_connStrRelPathsResolved, _dbProvider);
                    if (!IsConnected())
                    {
                        Thread.Sleep(1000);
                    }

                    if (IsConnected())
                    {
                        // tsAsDate false makes ReadHistory return index 3 as a long of local
                        // ticks, which the (long) cast below relies on.
                        foreach (object[] tmpRow in this.ReadHistory(tableName, start, end, false, false))
                        {
                            var tmpItem = new HistoryEngItem();
                            tmpItem.Value = tmpRow[1].ToString();
                            tmpItem.Quality = (int)tmpRow[2];
                            // The stored timestamp column is read as raw ticks here, unlike
                            // GetHistItems which casts it to DateTime; ReadHistory already gives
                            // local-time ticks, so they are marked Local and ToLocalTime keeps them.
                            DateTime time = new DateTime((long)tmpRow[3], DateTimeKind.Local);
                            if (setToLocalTime)
                                time = time.ToLocalTime();
                            tmpItem.Timestamp = time.Ticks;

                            retVal.Add(tmpItem);
                        }

                        if (closeConnection)
                        {
                            this._cnn.Close();
                            this._cnn.Dispose();
                        }
                    }
                }
            }

         // When no connection could be made, this is an empty list, never null.
         return retVal;

       }

        #endregion

        /// <summary>
        /// Creates the parameter through the command's own factory, so it matches the provider in
        /// use. A null value is stored as DBNull.Value, which is how ADO.NET represents a database
        /// NULL.
        /// </summary>
        private static void AddCommandParameter(IDbCommand command, string name, object value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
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
            // This overload locks on _databaseLock and pairs CreateConnection with
            // ReleaseConnection in a finally block. The connection is therefore released even when
            // reading or mapping throws.
            lock (_databaseLock) {
                this.CreateConnection(_connStrRelPathsResolved, _dbProvider);
                if (!this.IsConnected() && String.IsNullOrEmpty(ConnectionError))
                    Thread.Sleep(1000);
                if (this.IsConnected()) {
                    try {
                        // When bucketsNumber is above zero, ReadHistory hands the read to
                        // GetHistoryAggregated, whose rows carry the timestamp at index 0. That is
                        // why the timestamp index below switches from 3 to 0.
                        foreach (var item in this.ReadHistory(tableName, start, end, true, false, columns, bucketsNumber)) {
                            var quality = 192;
                            // Quality is read through ToString and int.TryParse rather than a
                            // cast, so column 2 need not be a boxed int.
                            int.TryParse(item[2].ToString(), out quality);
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
            // The list is returned from inside try, and the finally block still calls
            // ReleaseConnection before the caller receives it. Null means no connection could be
            // made.
            lock (_databaseLock) {
                this.CreateConnection(_connStrRelPathsResolved, _dbProvider);
                if (!this.IsConnected() && String.IsNullOrEmpty(ConnectionError))
                    Thread.Sleep(1000);
                if (this.IsConnected()) {
                    try {
                        return this.ReadHistory(tableName, start, end, true, true, columns, bucketsNumber);
                    } finally {
                        this.ReleaseConnection();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first timestamp available in the given table.
        /// </summary>
        /// <param name="tableName">Name of the table to be readed.</param>
        /// <returns>The requested timestamp in DateTime format.</returns>
        public DateTime ReadFirstHistoricDate(string tableName) {
            // Reads the smallest ts and turns its stored ticks into a local DateTime.
            DateTime ret;
            IDbCommand dbCmd = null;
            IDataReader dataReader = null;
            string query;
            long? firstHistoricDatelong = null;
            DateTime firstHistoricDate;
            // An unsafe name, a null _cnn, an empty table and a query error all give
            // default(DateTime), so the caller cannot tell them apart.
            if (!IsSafeTableName(tableName)) {
                return default(DateTime);
            }
            try {
                if (_cnn != null) {
                    string connectionString = _cnn.ConnectionString;
                    lock (connectionString) {
                        // The command is created under the lock, and the lock is on the string
                        // instance taken from _cnn at this moment.
                        dbCmd = _cnn.CreateCommand();
                        // The row-limit syntax differs between databases. The query form is picked
                        // from IsSqlLite and from exact comparisons of _dbProvider, and any other
                        // value gets the TOP 1 form.
                        if (this.IsSqlLite()) query = string.Format("SELECT ts FROM {0} ORDER BY ts limit 1;", tableName);
                        else if (this._dbProvider == "Oracle.ManagedDataAccess.Client") query = string.Format("SELECT ts FROM {0} WHERE rownum = 1 ORDER BY ts", tableName);
                        else if (this._dbProvider == "MySQL") query = string.Format("SELECT ts FROM {0} ORDER BY ts limit 1;", tableName);
                        else if (this._dbProvider == "PostgresSQL") query = string.Format("SELECT ts FROM {0} ORDER BY ts limit 1;", tableName);
                        else if (this._dbProvider == "System.Data.Odbc") query = string.Format("SELECT ts FROM {0} ORDER BY ts limit 1;", tableName);
                        else query = string.Format("SELECT TOP 1 ts FROM {0} ORDER BY ts", tableName);
                        dbCmd.CommandText = query;
                        // Only the first row is read. Because the query orders by ts ascending,
                        // that row holds the earliest timestamp.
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
                    // new DateTime(ticks) has Kind Unspecified, and ToLocalTime treats that as
                    // UTC. For example, ticks stored for 08:00 UTC become 10:00 on a UTC+2
                    // machine.
                    firstHistoricDate = new DateTime(firstHistoricDatelong.Value);
                    ret = firstHistoricDate.ToLocalTime();
                } else ret = default(DateTime);
            } catch (Exception ex) {
                // The exception is both traced and logged before the default date is returned.
                this.TraceException(ex, null);
                LogException(ex, null, null);
                ret = default(DateTime);
            } finally {
                // This runs only if an exception left the reader or command open, because the
                // success path already nulled them.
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
            // The loop body runs exactly once, because both branches break. The result is one
            // connect attempt plus at most one one-second pause.
            while (true) {
                this.CreateConnection(_connStrRelPathsResolved, _dbProvider);
                if (!this.IsConnected())
                    Thread.Sleep(1000);
                if (this.IsConnected()) {
                    ret = this.ReadFirstHistoricDate(tableName);
                    break;
                } else {
                    // If the connection is still down after the pause, the earliest date is
                    // reported as default(DateTime), the same value ReadFirstHistoricDate gives
                    // for an empty table.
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
            // The empty list is also what comes back for an unsafe table name or a null _cnn. If
            // the query throws partway through, the rows added before the exception stay in the
            // list.
            List<object[]> ret = new List<object[]>();
            // With bucketsNumber above zero, the whole read goes to GetHistoryAggregated. start
            // and end must then have values, because .Value throws InvalidOperationException on a
            // null.
            if (bucketsNumber > 0) {
                ret = this.GetHistoryAggregated(tableName, start.Value, end.Value, tsAsDate, columns, bucketsNumber);
                // A null result means the data source has no aggregated query. The error names the
                // data source, plus the driver for ODBC, and an empty list is returned so callers
                // still get a list.
                if (ret == null) {
                    string sourceName = this.dataSource;
                    if (this._cnn is OdbcConnection odbcConn) {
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
            if (this._cnn != null) {
                string connectionString = this._cnn.ConnectionString;
                lock (connectionString) {
                    IDbCommand dbCmd = null;
                    IDataReader dataReader = null;
                    try {
                        dbCmd = this._cnn.CreateCommand();
                        // The columns argument reaches only GetHistoryAggregated. This path always
                        // selects every column.
                        string query = string.Format("SELECT * FROM {0}", tableName);
                        // queryLog mirrors query but writes the tick values inline instead of the
                        // parameter names. It is used only in the debug trace below.
                        string queryLog = query;
                        var isAccess = dataSource == "MicrosoftAccess";
                        // Either bound may be missing. Only end gives "WHERE ts <= p", and both
                        // give "WHERE ts >= p1 and ts <= p2".
                        if (start.HasValue || end.HasValue) {
                            query += " WHERE ";
                            queryLog += " WHERE ";
                            if (start.HasValue) {
                                // The same name string appears in the SQL text and as
                                // ParameterName, which is what ties the placeholder to the value.
                                var paramName = this.CreateParameterName("startDate");
                                // Bounds become UTC before their ticks are taken, so ts is
                                // compared as UTC ticks. For example, a local 10:00 start on a
                                // UTC+2 machine is bound as the ticks of 08:00 UTC.
                                start = start.Value.ToUniversalTime();
                                query += "ts >= " + paramName;
                                queryLog += "ts >= " + start.Value.Ticks.ToString();
                                var param = dbCmd.CreateParameter();
                                // Access and MySql in ODBC context
                                param.DbType = isAccess || this.IsOdbcMySql() ? DbType.Decimal : DbType.Int64;
                                param.ParameterName = paramName;
                                param.Value = start.Value.Ticks;
                                dbCmd.Parameters.Add(param);
                            }
                            if (end.HasValue) {
                                // The end bound gets the same UTC conversion. The " and " joiner
                                // is added only when a start clause already precedes it.
                                end = end.Value.ToUniversalTime();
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
                            // Single-table rows keep every column. Column 0 is read as an int,
                            // column 1 as the converted ts, and any further columns are copied as
                            // the reader returns them.
                            if (isSingleTable) {
                                object[] item = new object[dataReader.FieldCount];
                                for (int ix = 0; ix < item.Length; ix++) {
                                    switch (ix) {
                                        case 0:
                                            // A NULL in column 0 becomes 0 through
                                            // GetValueOrDefault.
                                            item[0] = this.ReadNullableInt(dataReader, 0).GetValueOrDefault();
                                            break;
                                        case 1:
                                            var ts = this.ReadNullableLong(dataReader, 1);
                                            // In single-table rows a NULL ts leaves item[1] null,
                                            // but the row is still added. The multi-column branch
                                            // below drops such rows instead.
                                            if (ts != null) {
                                                if (tsAsDate) {
                                                    // Stored UTC ticks are shifted to local time. With
                                                    // tsAsDate false the local time's ticks are
                                                    // returned, so 08:00 UTC on a UTC+2 machine gives
                                                    // the ticks of 10:00.
                                                    item[1] = new DateTime(ts.Value).ToLocalTime();
                                                } else {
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
                                // Multi-column rows are read by position as tag, value, quality,
                                // ts, no matter how many columns the table has. NULL tag and
                                // quality become 0.
                                var tag = this.ReadNullableInt(dataReader, 0).GetValueOrDefault();
                                var value = this.ReadNullableString(dataReader, 1);
                                var quality = this.ReadNullableInt(dataReader, 2).GetValueOrDefault();
                                var ts = this.ReadNullableLong(dataReader, 3);
                                object[] item = new object[] {
                                tag,
                                value != null ? value.Trim() : string.Empty,
                                quality,
                                null};
                                // Rows with a NULL ts are left out of the result entirely, so
                                // every returned multi-column row has a timestamp at index 3.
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
                        // The debug trace records the query with its tick bounds and the number of
                        // rows kept.
                        this.LogTrace(string.Format(StringTable.History_Debug_Query, queryLog, ret.Count), LogLevel.MessageSeverity.Debug, RuntimeSource.History);
                        // The reader and command are released and nulled on success, so the
                        // finally block does not release them again.
                        dataReader.Close();
                        dataReader.Dispose();
                        dataReader = null;
                        dbCmd.Dispose();
                        dbCmd = null;
                    } catch (Exception ex) {
                        // Errors are logged but not rethrown, so the caller receives whatever rows
                        // were added before the failure.
                        LogException(ex, null, null);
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
