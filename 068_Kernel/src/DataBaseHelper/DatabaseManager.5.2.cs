/*
 * Reads timestamped history rows and event rows from a shared database connection and turns the
 * stored tick counts into local DateTime values. The Read methods expect dbConnection to be open
 * already, and they lock on its connection string while a command and reader are in use. The Get
 * methods first call OpenDataBaseConnection, check once more after a one-second wait if it is not
 * yet open, and then hand off to a Read method. Timestamps are held in a ts column as tick counts
 * read back as decimals; query bounds are sent as UTC ticks, and results are converted to local
 * time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using ConfigSuite.ProjectSettings;

namespace Kernel.DataBaseHelper
{
    public partial class DatabaseManager
    {
        /// <summary>
        /// Returns the smallest ts value in the table as a local DateTime. It returns
        /// default(DateTime), year 1, when there is no connection, the table is empty, the value
        /// cannot be parsed or an exception is reported.
        /// </summary>
        public DateTime ReadFirstHistoricDate(string tableName)
        {
            DateTime firstHistDate = new DateTime();
            IDbCommand dbcmd = null;
            IDataReader reader = null;
            try
            {
                if (dbConnection != null)
                {
                    // Callers sharing this connection lock the same connection-string object, so
                    // only one command and reader use dbConnection at a time.
                    lock (dbConnection.ConnectionString)
                    {
                        dbcmd = dbConnection.CreateCommand();

                        // TOP 1 is the default dialect; providers that use LIMIT or rownum get
                        // their own statement below, chosen by the dataModule string.
                        string sql = String.Format("SELECT TOP 1 ts FROM {0} ORDER BY ts", tableName);

                        if (dataModule == "PostgresSQL" || dataModule == "System.Data.Odbc" || dataModule == "MySQL")
                            sql = String.Format("SELECT ts FROM {0} ORDER BY ts limit 1;", tableName);
                        else if (dataModule == "Oracle.ManagedDataAccess.Client")
                            sql = String.Format("SELECT ts FROM {0} WHERE rownum = 1 ORDER BY ts", tableName);

                        dbcmd.CommandText = sql;
                        reader = dbcmd.ExecuteReader();

                        if (reader.Read())
                        {
                            // The decimal is turned into a long through its text form. A value
                            // with a fractional part, or one that keeps a scale such as 5.0m
                            // printing as "5.0", or one outside the long range fails TryParse and
                            // leaves the default date.
                            decimal s = reader.GetDecimal(0);
                            long ts_long;
                            if (long.TryParse(s.ToString(), out ts_long))
                            {
                                // new DateTime(ticks) has Kind Unspecified, which ToLocalTime
                                // treats as UTC, so stored ticks are read as UTC and shifted to
                                // the machine's zone.
                                DateTime date = new DateTime(ts_long);
                                firstHistDate = date.ToLocalTime();
                            }
                        }
                        // Nulling the reader and command after disposing them stops the finally
                        // block from closing them a second time on the success path.
                        reader.Close();
                        reader.Dispose();
                        reader = null;
                        dbcmd.Dispose();
                        dbcmd = null;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorReport(ex);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                    reader = null;
                }
                if (dbcmd != null)
                {
                    dbcmd.Dispose();
                    dbcmd = null;
                }
            }
            return firstHistDate;
        }

        /// <summary>
        /// Opens the configured connection and waits one second if it is not open yet; after that
        /// it returns default(DateTime) if the connection is still not open.
        /// </summary>
        public DateTime GetFirstHistoricDate(string tableName)
        {
            OpenDataBaseConnection(connectionString, dataModule);
            if (!DatabaseIsOPen())
                System.Threading.Thread.Sleep(1000);

            if (DatabaseIsOPen())
                return ReadFirstHistoricDate(tableName);

            return new DateTime();
        }

        /// <summary>
        /// Returns every row with ts inside the optional inclusive bounds. tsAsDate chooses between
        /// a local DateTime and local-time ticks for the timestamp, and isSingleTable chooses the
        /// row shape. The result is empty when there is no connection and partial if an error
        /// occurs mid-read.
        /// </summary>
        public List<object[]> ReadHistory(string tableName, DateTime? start, DateTime? end, bool tsAsDate, bool isSingleTable)
        {
            List<object[]> hisHist = new List<object[]>();
            if (dbConnection != null)
            {
                lock (dbConnection.ConnectionString)
                {
                    System.Data.IDbCommand cmd = null;
                    IDataReader reader = null;
                    try
                    {
                        cmd = dbConnection.CreateCommand();
                        string sql = String.Format("SELECT * FROM {0}", tableName);
                        // sqlPParameters builds the same statement with the literal tick values in
                        // place of parameter names; it is used only in the debug message after the
                        // query.
                        string sqlPParameters = sql;
                        bool IsMicrosoftAccess = dataSource == "MicrosoftAccess";
                        if (start != null || end != null)
                        {
                            sql += " WHERE ";
                            sqlPParameters += " WHERE ";
                            if (start != null)
                            {
                                // The bound is converted to UTC so that it compares with the
                                // stored UTC ticks. For example, 10:00 local at UTC+2 becomes the
                                // ticks for 08:00.
                                if (start.HasValue)
                                    start = start.Value.ToUniversalTime();


                                // The same parName goes into the SQL text and into ParameterName,
                                // which keeps the placeholder and the parameter matched.
                                string parName = GetParName("startDate");
                                sql += "ts >= " + parName;
                                sqlPParameters += "ts >= " + start.Value.Ticks;
                                IDbDataParameter startParameter = cmd.CreateParameter();
                                // Microsoft Access and ODBC-over-MySQL get a Decimal parameter
                                // type and every other source gets Int64; the value is the same
                                // long tick count in both cases.
                                startParameter.DbType = IsMicrosoftAccess || IsOdbcMySql() ? DbType.Decimal : DbType.Int64;
                                startParameter.ParameterName = parName;
                                startParameter.Value = start.Value.Ticks;
                                cmd.Parameters.Add(startParameter);
                            }
                            if (end != null)
                            {
                                if (end.HasValue)
                                    end = end.Value.ToUniversalTime();

                                // " and " is added only when a start clause exists, so an end-only
                                // query reads "WHERE ts <= ...".
                                if (start != null)
                                {
                                    sql += " and ";
                                    sqlPParameters += " and ";
                                }
                                string parName = GetParName("endDate");
                                sql += "ts <= " + parName;
                                sqlPParameters += "ts <= " + end.Value.Ticks;
                                IDbDataParameter endParameter = cmd.CreateParameter();
                                endParameter.DbType = IsMicrosoftAccess || IsOdbcMySql() ? DbType.Decimal : DbType.Int64;
                                endParameter.ParameterName = parName;
                                endParameter.Value = end.Value.Ticks;
                                cmd.Parameters.Add(endParameter);
                            }
                        }
                        cmd.CommandText = sql;
                        reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            // Single-table rows keep every column: column 0 as an int, column 1 as
                            // the converted timestamp, and the rest as raw values.
                            if (isSingleTable)
                            {
                                object[] val = new object[reader.FieldCount];
                                for (int i = 0; i < val.Length; i++)
                                {
                                    if (i == 0)
                                        val[0] = reader.GetInt32(0);
                                    else if (i == 1)
                                    {
                                        decimal ts = reader.GetDecimal(1);
                                        long ts_long;
                                        // When ts does not parse, val[1] is left null but the row
                                        // is still added.
                                        if (!long.TryParse(ts.ToString(), out ts_long)) continue;
                                        if (tsAsDate)
                                            val[1] = new DateTime(ts_long).ToLocalTime();
                                        else
                                            val[1] = new DateTime(ts_long).ToLocalTime().Ticks;
                                    }
                                    else
                                        val[i] = reader.GetValue(i);
                                }
                                hisHist.Add(val);
                            }
                            else
                            {
                                // Other rows read four fixed columns: ID, NAME, BLOCK and ts. Any
                                // further columns are ignored, and a null NAME becomes an empty
                                // string.
                                int ID = reader.GetInt32(0);
                                string NAME = reader.IsDBNull(1) ? null : reader.GetString(1);
                                int BLOCK = reader.GetInt32(2);
                                decimal ts = reader.GetDecimal(3);
                                object[] val = new object[4];
                                val[0] = ID;
                                val[1] = NAME != null ? NAME.Trim() : string.Empty;
                                val[2] = BLOCK;
                                long ts_long;
                                // Unlike the single-table branch, a row whose ts cannot be parsed
                                // is dropped completely.
                                if (long.TryParse(ts.ToString(), out ts_long))
                                {
                                    if (tsAsDate)
                                        val[3] = new DateTime(ts_long).ToLocalTime();
                                    else
                                        val[3] = new DateTime(ts_long).ToLocalTime().Ticks;
                                    hisHist.Add(val);
                                }
                            }
                        }
                        // Logs the query with literal values and the number of rows returned; the
                        // result of Debug is discarded on purpose.
                        _ = Debug(string.Format(ConfigSuite.Internationalization.StringTable.History_Debug_Query, sqlPParameters, hisHist.Count), LogLevel.MessageSeverity.Information, Messages.RuntimeSource.History);
                        
                        reader.Close();
                        reader.Dispose();
                        reader = null;
                        cmd.Dispose();
                        cmd = null;
                    }
                    catch (Exception ex)
                    {
                        ErrorReport(ex);
                    }
                    finally
                    {
                        if (reader != null)
                        {
                            reader.Close();
                            reader.Dispose();
                            reader = null;
                        }
                        if (cmd != null)
                        {
                            cmd.Dispose();
                            cmd = null;
                        }
                    }
                }
            }
            return hisHist;
        }

        /// <summary>
        /// Maps each row from ReadEvent into an EventItem using positions 1 to 4; the casts throw
        /// if position 2 is not a boxed int or position 4 is not a DateTime. No exception is caught
        /// here.
        /// </summary>
        public List<Alarm.EventItem> GetEventItems(string tableName, DateTime start, DateTime end, Alarm.AlarmHistFilter eventHistFilter)
        {
            List<Alarm.EventItem> alarmEvents = new List<Alarm.EventItem>();
            OpenDataBaseConnection(connectionString, dataModule);
            if (!DatabaseIsOPen())
                System.Threading.Thread.Sleep(1000);

            if (DatabaseIsOPen())
            {
                foreach (object[] obj in ReadEvent(tableName, start, end, true, eventHistFilter))
                {
                    Alarm.EventItem alarmEvent = new Alarm.EventItem();

                    alarmEvent.MessageString = obj[1].ToString();
                    alarmEvent.PriorityInt = (int)obj[2];
                    alarmEvent.GroupString = obj[3].ToString();
                    alarmEvent.EventTime = (DateTime)obj[4];
                    alarmEvents.Add(alarmEvent);
                }
                // The shared connection is closed and disposed after the read, so any later Read
                // call needs the connection opened again first.
                lock (dbConnection.ConnectionString)
                {
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
            }
            return alarmEvents;
        }

        /// <summary>
        /// Reads events without a filter and with false as the fourth argument, then converts each
        /// event time to UTC. Unlike GetEventItems, it leaves the connection open.
        /// </summary>
        public List<Alarm.EventItem> GetEventEngItem(string tableName, DateTime start, DateTime end)
        {
            List<Alarm.EventItem> alarmEvents = new List<Alarm.EventItem>();

            OpenDataBaseConnection(connectionString, dataModule);
            if (!DatabaseIsOPen())
                System.Threading.Thread.Sleep(1000);

            if (DatabaseIsOPen())
            {
                foreach (object[] obj in ReadEvent(tableName, start, end, false, null))
                {
                    Alarm.EventItem alarmEvent = new Alarm.EventItem();

                    alarmEvent.MessageString = obj[1].ToString();
                    alarmEvent.PriorityInt = (int)obj[2];
                    alarmEvent.GroupString = obj[3].ToString();
                    // ToUniversalTime on a DateTime of Local or Unspecified kind shifts it by the
                    // machine's offset; one already marked Utc is left unchanged.
                    alarmEvent.EventTime = ((DateTime)obj[4]).ToUniversalTime();
                    alarmEvents.Add(alarmEvent);
                }
            }
            return alarmEvents;
        }

        /// <summary>
        /// Works the same way as ReadFirstHistoricDate, with a narrower choice of dialect: only
        /// Oracle and PostgresSQL replace the TOP 1 statement, so ODBC and MySQL sources run the
        /// TOP 1 form.
        /// </summary>
        public DateTime ReadFirstEventDate(string tableName)
        {
            DateTime firstHistDate = new DateTime();
            IDbCommand dbcmd = null;
            IDataReader reader = null;
            try
            {
                if (dbConnection != null)
                {
                    lock (dbConnection.ConnectionString)
                    {
                        dbcmd = dbConnection.CreateCommand();

                        string sql = String.Format("SELECT TOP 1 ts FROM {0} ORDER BY ts", tableName);

                        if (dataModule == "Oracle.ManagedDataAccess.Client")
                            sql = String.Format("SELECT ts FROM {0} WHERE rownum = 1 ORDER BY ts", tableName);
                        if (dataModule == "PostgresSQL")
                            sql = String.Format("SELECT ts FROM {0} ORDER BY ts limit 1;", tableName);

                        dbcmd.CommandText = sql;
                        reader = dbcmd.ExecuteReader();

                        if (reader.Read())
                        {
                            decimal s = reader.GetDecimal(0);
                            long ts_long;
                            if (long.TryParse(s.ToString(), out ts_long))
                            {
                                DateTime date = new DateTime(ts_long);
                                firstHistDate = date.ToLocalTime();
                            }
                        }
                        // The reader and command are not set to null here, so the finally block
                        // closes and disposes them a second time.
                        reader.Close();
                        reader.Dispose();
                        dbcmd.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is reported, and the method then returns default(DateTime) or the
                // date already read.
                ErrorReport(ex);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                    reader = null;
                }
                if (dbcmd != null)
                {
                    dbcmd.Dispose();
                    dbcmd = null;
                }
            }
            return firstHistDate;
        }
    }
}
