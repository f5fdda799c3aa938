using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Threading;
using Kernel.History;

namespace Kernel.DataBaseHelper
{
    /// <summary>
    /// Database Manager Class
    /// </summary>
    public partial class DatabaseManager
    {
        #region Public Methods
        /// <summary>
        /// Returns whether the table has the column, choosing the check by connection type: OLE DB
        /// schema, ODBC reader schema, Oracle catalog, or INFORMATION_SCHEMA otherwise.
        /// </summary>
        public bool CheckColumnExists(string tableName, string columnName)
        {
            bool retVal = false;
            try
            {
                if (JL7J4KF9cK == null)
                {
                    // With no connection object the column is reported as present, so callers will
                    // not try to add it.
                    return true;
                }

                //create thread save environment
                lock (JL7J4KF9cK.ConnectionString)
                {
                    OleDbConnection dbConnection1 = JL7J4KF9cK as OleDbConnection;
                    if (dbConnection1 != null)
                    {
                        // The restriction array is catalog, schema, table, column; only the table
                        // is restricted and the column name is compared below without regard to
                        // case.
                        DataTable metadata = dbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tableName, null });
                        if (metadata != null)
                        {
                            foreach (DataRow metadataRow in metadata.Rows)
                            {
                                if (metadataRow["Column_Name"] != null)
                                {
                                    if (metadataRow["Column_Name"].ToString().ToLower() == columnName.ToLower())
                                    {
                                        retVal = true;
                                        break;
                                    }
                                }
                            }
                        }

                        // OLE DB connections return here and never reach the command-based checks
                        // below.
                        return retVal;
                    }

                    using (IDbCommand command = JL7J4KF9cK.CreateCommand())
                    {
                        if (command is OdbcCommand)
                        {
                            // LIMIT 0 returns no rows but still yields the result schema, so
                            // column names can be read without fetching data.
                            command.CommandText = string.Format("SELECT * FROM {0} LIMIT 0", tableName);
                            var res = command.ExecuteReader();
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

                        else if (dhwJXrf4VZ == "Oracle.ManagedDataAccess.Client")
                        {
                            // USER_TAB_COLUMNS only lists tables owned by the connected user, and
                            // both sides are lowered so the match ignores case.
                            command.CommandText = "SELECT 1 FROM USER_TAB_COLUMNS WHERE LOWER(TABLE_NAME) = LOWER(:tableName) AND LOWER(COLUMN_NAME) = LOWER(:columnName)";
                            AddCommandParameter(command, "tableName", tableName);
                            AddCommandParameter(command, "columnName", columnName);
                            object result = command.ExecuteScalar();
                            retVal = result != null;
                        }

                        else
                        {
                            // Names are lowered here in C# and the column values in SQL, so the
                            // comparison ignores case on every provider.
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
                // Any failure, including a missing table, is reported as the column not existing.
                retVal = false;
            }
            
            return retVal;
        }

        /// <summary>
        /// Returns the highest id in the table, or -1 when no connection can be made, the query
        /// fails, or the table is empty.
        /// </summary>
        public long GetMaxId(string tableName)
        {
            if (string.IsNullOrEmpty(AnnJOU2DI1) && string.IsNullOrEmpty(dhwJXrf4VZ)) return -1;
            //create thread save environment
            lock (AnnJOU2DI1)
            {
                IDataReader reader = null;
                IDbCommand command = null;
                GetConnectionAndOpen(AnnJOU2DI1, dhwJXrf4VZ);

                if (!Available())
                {
                    // One retry after a one second pause gives a slow connection time to become
                    // available.
                    Thread.Sleep(1000);
                }

                if (Available())
                {
                    long retVal = -1;
                    try
                    {
                        command = JL7J4KF9cK.CreateCommand();
                        command.CommandText = string.Format("SELECT max(id) FROM {0}", tableName);

                        reader = command.ExecuteReader();
                        if (reader.Read())
                        {
                            object value = reader.GetValue(0);
                            if (value is not DBNull)
                            {
                                // Parsing via string accepts whatever numeric type the provider
                                // returns for max(id); if parsing fails, retVal becomes 0, not -1.
                                long.TryParse(value.ToString(), out retVal);
                            }
                        }

                        // Released here on success; the finally block repeats this only when an
                        // exception skipped it.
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
        /// Loads history rows for one tag and closes and disposes the connection afterwards, so the
        /// next call must open it again.
        /// </summary>
        public List<HistoryItem> GetHistItems(string tableName, string tagName, DateTime start, DateTime end)
        {
            List<HistoryItem> retVal = new List<HistoryItem>();
            GetConnectionAndOpen(AnnJOU2DI1, dhwJXrf4VZ);
            // The pause is skipped when a connection error is already known, since waiting would
            // not help.
            if (!Available() && string.IsNullOrEmpty(ConnectionError)) 
            {
                Thread.Sleep(1000);
            }
            if (Available())
            {
                foreach (object[] tmpRow in this.ReadHistory(tableName, start, end, true, false))
                {
                    HistoryItem tmpItem = new HistoryItem();
                    tmpItem.TagName = tagName;
                    tmpItem.Value = tmpRow[1].ToString();
                    // Row layout from ReadHistory is index 1 value, 2 quality, 3 timestamp; the
                    // casts throw if the provider returns another numeric type, and nothing here
                    // catches that.
                    tmpItem.Quality = (int)tmpRow[2];
                    tmpItem.Timestamp = (DateTime)tmpRow[3];

                    retVal.Add(tmpItem);
                }
                this.JL7J4KF9cK.Close();
                this.JL7J4KF9cK.Dispose();

            }
            return retVal;
        }
        /// <summary>
        /// Returns null, not an empty list, when no connection is available.
        /// </summary>
        public List<object[]> GetHistSingleTableItems(string tableName, DateTime start, DateTime end)
        {
            if (this.JL7J4KF9cK == null) GetConnectionAndOpen(AnnJOU2DI1, dhwJXrf4VZ);
            if (this.JL7J4KF9cK != null)
            {
                //create thread save environment
                lock (this.JL7J4KF9cK.ConnectionString)
                {
                    // Opened again inside the lock because a previous call may have closed and
                    // disposed the connection.
                    GetConnectionAndOpen(AnnJOU2DI1, dhwJXrf4VZ);
                    if (!Available() && string.IsNullOrEmpty(ConnectionError))
                    {
                        Thread.Sleep(1000);
                    }

                    if (Available())
                    {
                        List<object[]> retVal = ReadHistory(tableName, start, end, true, true);

                        this.JL7J4KF9cK.Close();
                        this.JL7J4KF9cK.Dispose();
                        return retVal;
                    }
                }
            }

                return null;
        }
        /// <summary>
        /// Timestamps are returned as ticks; the connection stays open unless closeConnection is
        /// set.
        /// </summary>
        public List<HistoryEngItem> GetHistoryEngItem(string tableName, DateTime start, DateTime end, bool closeConnection, bool setToLocalTime)
        {
            List<HistoryEngItem> retVal = new List<HistoryEngItem>();
            if (this.JL7J4KF9cK == null) GetConnectionAndOpen(AnnJOU2DI1, dhwJXrf4VZ);
            if (this.JL7J4KF9cK != null)
            {
                //create thread save environment
                lock (this.JL7J4KF9cK.ConnectionString)
                {
                    GetConnectionAndOpen(AnnJOU2DI1, dhwJXrf4VZ);
                    if (!Available())
                    {
                        Thread.Sleep(1000);
                    }

                    if (Available())
                    {
                        foreach (object[] tmpRow in this.ReadHistory(tableName, start, end, false, false))
                        {
                            var tmpItem = new HistoryEngItem();
                            tmpItem.Value = tmpRow[1].ToString();
                            tmpItem.Quality = (int)tmpRow[2];
                            // The stored timestamp column is read as raw ticks here, unlike
                            // GetHistItems which casts it to DateTime; a new DateTime from ticks
                            // has Kind Unspecified, so ToLocalTime treats it as UTC.
                            DateTime time = new DateTime((long)tmpRow[3]);
                            if (setToLocalTime)
                                time = time.ToLocalTime();
                            tmpItem.Timestamp = time.Ticks;

                            retVal.Add(tmpItem);
                        }

                        if (closeConnection)
                        {
                            this.JL7J4KF9cK.Close();
                            this.JL7J4KF9cK.Dispose();
                        }
                    }
                }
            }

         return retVal;

       }

        #endregion

        private static void AddCommandParameter(IDbCommand command, string name, object value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            // A null value is sent as DBNull because providers do not accept a null parameter
            // value.
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }
    }
}
