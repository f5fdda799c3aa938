/*
 * Reads event and alarm history from database tables through the shared connection `_cnn`, writing
 * SQL in the style of the active provider (SQL Server, PostgreSQL, Access, MySQL, Oracle, SQLite).
 * The public entry points call Connect, wait once if the link is not up yet, then hand off to
 * ReadEvent, ReadFirstEventDate or ReadAlarm. Those readers lock on the connection string, run a
 * data reader and turn stored tick counts into local DateTime values. ReadEvent and ReadAlarm
 * return untyped rows, and callers map each row into EventItem or AlarmHistItem by position.
 * Several entry points close and dispose `_cnn` afterwards, so each call opens a fresh connection.
 */
using Kernel.Alarm;
using Kernel.DataBaseHelper;
using Microsoft.CSharp;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;


namespace Kernel.DataBaseHelper
{
    public partial class DatabaseManager
    {
        /// <summary>
        /// Wraps a name in the active provider's identifier style. SQL Server and Access use
        /// brackets, PostgreSQL uses double quotes around the lowercased name, MySQL and maodbc
        /// drivers use backticks, Oracle uses the bare uppercased name and SQLite uses double
        /// quotes. An unrecognised provider gets the name unchanged. The first matching branch
        /// wins. For example, "Group" becomes "group" in double quotes on PostgreSQL and GROUP on
        /// Oracle.
        /// </summary>
        private string EscapeSQLConditionite(string name)
        {
            string s = dataSource.ToLower();
            if (IsSqlClient)
                return "[" + name + "]";
            else if (IsOdbcSqlServer())
                return "[" + name + "]";
            else if (IsPostgresSQL)
                return "\"" + name.ToLower() + "\"";
            else if (IsMicrosoftAccess)
                return "[" + name + "]";
            else if (IsOdbcMySql())
                return "`" + name + "`";
            else if (IsOdbcDriver("maodbc"))
                return "`" + name + "`";
            else if (IsOracle)
                return name.ToUpper();
            else if (IsSqlLite())
                return "\"" + name + "\"";
            else if (IsOdbcSqlLite())
                return "\"" + name + "\"";
            else
                return name;
        }

        /// <summary>
        /// Follows the same dialect table as EscapeSQLConditionite, with two differences.
        /// PostgreSQL keeps the column's original case inside the quotes, and a null, empty or
        /// whitespace column is returned as is rather than wrapped. For example, "ts" becomes [ts]
        /// on SQL Server and `ts` on MySQL.
        /// </summary>
        private string EscapeSQLColumn(string column)
        {

            if (string.IsNullOrWhiteSpace(column))
                return column;
            else if (IsSqlClient)
                return "[" + column + "]";
            else if (IsOdbcSqlServer())
                return "[" + column + "]";
            else if (IsPostgresSQL)
                return "\"" + column + "\"";
            else if (IsMicrosoftAccess)
                return "[" + column + "]";
            else if (IsOdbcMySql())
                return "`" + column + "`";
            else if (IsOdbcDriver("maodbc"))
                return "`" + column + "`";
            else if (IsOracle)
                return column.ToUpper();
            else if (IsSqlLite())
                return "\"" + column + "\"";
            else if (IsOdbcSqlLite())
                return "\"" + column + "\"";
            else
                return column;
        }

        /// <summary>
        /// Returns the events between start and end, filtered, sorted and paged by eventHistFilter,
        /// with EventTime in local time as ReadEvent produces it. If the connection is still down
        /// after one retry wait, the list comes back empty.
        /// </summary>
        public List<EventItem> GetEventItems(string tableName, DateTime start, DateTime end, AlarmHistFilter eventHistFilter)
        {
            var ret = new List<EventItem>();

            
            Connect(_connStrRelPathsResolved, _dbProvider);
            // A single one-second pause gives a slow open one more chance before the method gives
            // up.
            if (!IsConnected())
                System.Threading.Thread.Sleep(1000);
            if (IsConnected())
            {
                var res = ReadEvent(tableName, start, end, true, eventHistFilter);
                foreach (var drow in res)
                {
                    EventItem item = new EventItem();
                    // The indexes follow ReadEvent's row layout: 0 id, 1 message, 2 priority, 3
                    // group, 4 local time. The id is not copied. The casts hold because ReadEvent
                    // stores an int at index 2 and a DateTime at index 4.
                    item.MessageString = drow[1].ToString();
                    item.PriorityInt = (int)drow[2];
                    item.GroupString = drow[3].ToString();
                    item.EventTime = (DateTime)drow[4];
                    ret.Add(item);
                }
                // The close happens under a lock on the connection string, the same kind of lock
                // the readers take around their queries.
                lock (_cnn.ConnectionString)
                {
                    _cnn.Close();
                    _cnn.Dispose();
                }
            }
            return ret;
        }


        /// <summary>
        /// Reads every event in the range with no filter, limit or ordering.
        /// </summary>
        public List<EventItem> GetEventEngItem(string tableName, DateTime start, DateTime end)
        {
            var ret = new List<EventItem>();

            Connect(_connStrRelPathsResolved, _dbProvider);
            if (!IsConnected())
                System.Threading.Thread.Sleep(1000);
            if (IsConnected())
            {
                var res = ReadEvent(tableName, start, end, false, null);
                foreach (var drow in res)
                {
                    EventItem item = new EventItem();
                    item.MessageString = drow[1].ToString();
                    item.PriorityInt = (int)drow[2];
                    item.GroupString = drow[3].ToString();
                    // ReadEvent already shifted the time to local, so ToUniversalTime brings it
                    // back to UTC. For example, 12:00 local at UTC+2 becomes 10:00 UTC.
                    item.EventTime = ((DateTime)drow[4]).ToUniversalTime();
                    ret.Add(item);
                }
            }
            return ret;
        }
       

        /// <summary>
        /// Read the first date <code>SELECT ts FROM tableName ORDER BY ts </code>
        /// We suppose the connection is opened, otherwise return no results.
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public DateTime ReadFirstEventDate(string tableName)
        {
            // Callers get default(DateTime) (tick 0) when there is no connection, no row, a null
            // ts or an error.
            DateTime res = default(DateTime);
            IDbCommand dbcmd = null;
            IDataReader reader = null;
            try
            {
                if (_cnn != null)
                {
                    var syncRoot = _cnn.ConnectionString;
                    lock (syncRoot)
                    {
                            dbcmd = _cnn.CreateCommand();
                            // The default query uses TOP. The branches below replace it with
                            // rownum for Oracle and with LIMIT 1 for PostgreSQL and SQLite.
                            var sqlQuery = string.Format("SELECT TOP 1 ts FROM {0} ORDER BY ts", tableName);
                            if (IsOracle)
                            {
                                sqlQuery = string.Format("SELECT ts FROM {0} WHERE rownum = 1 ORDER BY ts", tableName);
                            }
                            else if (dataSource == "PostgresSQL" || IsOdbcPostgreSQL())
                            {
                                sqlQuery = string.Format("SELECT ts FROM {0} ORDER BY ts limit 1;", tableName);
                            }
                            else if (IsSqlLite() || IsOdbcSqlLite())
                            {
                                sqlQuery = string.Format("SELECT ts FROM {0} ORDER BY ts limit 1;", tableName);
                            }
                            dbcmd.CommandText = sqlQuery;
                            reader = dbcmd.ExecuteReader();
                            while (reader.Read())
                            {
                                // ts holds a tick count. new DateTime(ticks) has Kind Unspecified,
                                // which ToLocalTime treats as UTC, so the value is shifted to
                                // local time. For example, ticks for 10:00 UTC read as 12:00 at
                                // UTC+2.
                                var longDate = GetNullableLong(reader, 0);
                                if (longDate.HasValue) // is not null
                                {
                                    var date = new DateTime(longDate.Value);
                                    res = date.ToLocalTime();
                                }
                            }
                            reader.Close();
                            reader.Dispose();
                            dbcmd.Dispose();
                    }
                }
                return res;
            }
            catch (Exception ex)
            {
                // Errors are traced and logged instead of thrown, so callers only see the default
                // date.
                TraceError(ex, null);
                LogException(ex, null, null);
                return res; //return an invalid datetime object
            }
            finally
            {
                // This cleanup releases the reader and command even when ExecuteReader or Read
                // throws partway through.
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
        }

        /// <summary>
        /// Opens the connection before reading, because ReadFirstEventDate does not connect on its
        /// own. If the connection is still down after a one-second wait, the method returns
        /// default(DateTime).
        /// </summary>
        public DateTime GetFirstEventDate(string tableName)
        {
            Connect(_connStrRelPathsResolved, _dbProvider);
            if (!IsConnected())
               System.Threading.Thread.Sleep(1000);
            if (IsConnected())
            {
                return ReadFirstEventDate(tableName);
            }
            return default(DateTime);
        }

          //Read Event in selected History, with start and end
        public List<object[]> ReadEvent(string tableName, DateTime? start, DateTime? end, bool tsAsDate, AlarmHistFilter eventHistFilter)
        {

            // Each returned row is an object[5]: int id (0 when null), trimmed message, int
            // priority (0 when null), trimmed group and local DateTime. Rows whose ts is null are
            // left out. On an exception the error is logged and the rows read so far are returned.
            List<object[]> retList = new List<object[]>();
            IDbCommand dbcmd = null;
            IDataReader reader = null;
            try
            {
                if (_cnn != null)
                {
                    lock (_cnn.ConnectionString)
                    {
                        dbcmd = _cnn.CreateCommand();
                        string topString = "";
                        if (eventHistFilter != null)
                        {
                            // TOP is used to limit rows only on Access, and on SQL Server when
                            // there is no offset. SQL Server with an offset gets OFFSET/FETCH
                            // further down instead. For example, Limit 50 with Offset 0 on SQL
                            // Server gives "SELECT TOP 50 * FROM t".
                            if (eventHistFilter.Limit > 0)
                            {
                                if (IsMicrosoftAccess || (IsSqlClient && eventHistFilter.Offset <= 0))
                                {
                                    topString = string.Format("TOP {0}", eventHistFilter.Limit);
                                }
                            }
                          
                        }

                        // The Access paging branch below searches this exact "SELECT TOP n *"
                        // text, so its format and spacing must stay in step with that Replace
                        // call.
                        string sqlQuery = string.Format("SELECT {0} * FROM {1}", topString, tableName);

                        // Access tick parameters are typed Decimal and all other providers use
                        // Int64. Both carry the same tick count.
                        bool isJetOleDb = dataSource == "MicrosoftAccess";

                        if (start != null || end != null)
                        {
                            sqlQuery += " WHERE ";
                            if (start != null)
                            {
                                // The bound is converted to UTC before its ticks are taken,
                                // matching the stored ts values that the reader later treats as
                                // UTC. Both bounds are inclusive.
                                start = start.Value.ToUniversalTime();
                                // EscapeAndParseParam produces the provider's placeholder, and the
                                // same string serves as both the SQL text and the ParameterName.
                                string p = EscapeAndParseParam("startDate");
                                sqlQuery += "ts >= " + p;
                                IDbDataParameter paramObj = dbcmd.CreateParameter();
                                paramObj.DbType = isJetOleDb ? DbType.Decimal : DbType.Int64;
                                paramObj.ParameterName = p;
                                paramObj.Value = start.Value.Ticks;
                                dbcmd.Parameters.Add(paramObj);
                            }
                            if (end != null)
                            {
                                end = end.Value.ToUniversalTime();
                                if (start != null)
                                    sqlQuery += " and ";
                                string p = EscapeAndParseParam("endDate");
                                sqlQuery += "ts <= " + p;
                                IDbDataParameter paramObj = dbcmd.CreateParameter();
                                paramObj.DbType = isJetOleDb ? DbType.Decimal : DbType.Int64;
                                paramObj.ParameterName = p;
                                paramObj.Value = end.Value.Ticks;
                                dbcmd.Parameters.Add(paramObj);
                            }
                        }
                       

                        if (eventHistFilter != null)
                        {
                            // Only the keys "priority" and "group" are used, matched
                            // case-insensitively. Other keys and empty value lists are skipped.
                            // Values under one key are joined with OR, and each key adds its own
                            // AND group.
                            if (eventHistFilter.Filters?.Count > 0) 
                            {                                
                                string c = "";
                                int filterParamIndex = 0;
                                foreach (var item in eventHistFilter.Filters)
                                {                                    
                                    if (item.Value.Count > 0 && !string.IsNullOrWhiteSpace(item.Key))
                                    {
                                        var fi = item.Key.ToLower();
                                        if (fi == "priority" || fi == "group")
                                        {
                                            var filterItems = item.Value.Where(x => x != null).Select(x => x.ToString());
                                            if (fi == "priority")
                                                filterItems = filterItems.Where(x => int.TryParse(x, out _));
                                            if (filterItems.Any())
                                            {
                                                c += " AND (";
                                                if (fi == "group")
                                                {
                                                    fi = "gp";
                                                    // Group values go against the gp column and are
                                                    // bound as string parameters filter0, filter1 and so
                                                    // on. ToList runs the Select once. Without it, First
                                                    // and Skip would each enumerate it again, adding
                                                    // duplicate parameters and advancing the counter.
                                                    filterItems = filterItems.Select(x => AddStringParameter(dbcmd, "filter" + filterParamIndex++, x)).ToList();
                                                }
                                                c += fi + " = " + filterItems.First();
                                                foreach (var group in filterItems.Skip(1))
                                                {
                                                    c += " OR " + fi + " = " + group;
                                                }
                                                c += ") ";
                                            }
                                        }

                                    }
                                }
                                
                                sqlQuery += c;
                            }

                            if (eventHistFilter.Limit > 0)
                            {
                                // The sort property goes straight into the SQL text, so it is used
                                // only when it is a plain identifier; otherwise the order is id
                                // DESC alone. For example, SortProperty "priority" with
                                // SortDirection "Descending" gives "ORDER BY priority DESC,  id
                                // DESC".
                                var sortc = IsPlainIdentifier(eventHistFilter.SortProperty) ? eventHistFilter.SortProperty + " " + (eventHistFilter.SortDirection == ListSortDirection.Descending.ToString() ? "DESC" : "ASC") + ", " : "";
                               
                                // Access has no OFFSET, so the current query, which already has
                                // TOP Limit, is rewritten into a subquery that picks the ids of
                                // the first Offset rows. Those ids are then excluded. For example,
                                // Limit 20 with Offset 40 adds "id NOT IN (SELECT id FROM (SELECT
                                // TOP 40 id FROM t ... ORDER BY id DESC))".
                                if (IsMicrosoftAccess && eventHistFilter.Offset > 0)
                                {
                                    if (!sqlQuery.Contains("WHERE"))
                                        sqlQuery += " WHERE";
                                    string nNQ = sqlQuery.Replace("SELECT TOP " + eventHistFilter.Limit.ToString() + " *", "SELECT TOP " + eventHistFilter.Offset.ToString() + " id");
                                    sqlQuery += string.Format(" and (id NOT IN (SELECT id FROM ({0} ORDER BY id DESC)))", nNQ);
                                }


                                sqlQuery += string.Format(" ORDER BY {0} id DESC", sortc);
                                // SQL Server without an offset is already limited by TOP. Oracle
                                // always gets OFFSET/FETCH, using 0 when there is no offset. For
                                // example, Oracle with Limit 10 gives "OFFSET 0 ROWS FETCH NEXT 10
                                // ROWS ONLY".
                                if (IsSqlClient || IsOracle)
                                {
                                    if (!IsSqlClient || eventHistFilter.Offset > 0)
                                    {
                                        int offsetRows = eventHistFilter.Offset > 0 ? eventHistFilter.Offset : 0;
                                        sqlQuery += string.Format(" OFFSET {0} ROWS FETCH NEXT {1} ROWS ONLY", offsetRows, eventHistFilter.Limit);
                                    }
                                }
                                else if(!IsMicrosoftAccess)
                                {
                                    // All remaining providers except Access use LIMIT with an
                                    // optional OFFSET. For example, Limit 10 with Offset 30 gives
                                    // " LIMIT 10 OFFSET 30".
                                    var offset = eventHistFilter.Offset > 0 ? string.Format(" OFFSET {0}", eventHistFilter.Offset) : "";
                                    sqlQuery += string.Format(" LIMIT {0}{1}", eventHistFilter.Limit, offset);
                                }
                                
                            }
                        }
                       
                        dbcmd.CommandText = sqlQuery;
                        reader = dbcmd.ExecuteReader();


                        while (reader.Read())
                        {
                            // Because the query is SELECT *, columns are read by position: 0 id, 1
                            // message, 2 priority, 3 group, 4 ts ticks. The table's column order
                            // therefore decides the meaning of each value.
                            int idRead = GetNullableInteger(reader, 0) ?? default(int);
                            string messageRead = GetStringData(reader, 1);
                            int priorityRead = GetNullableInteger(reader, 2) ?? default(int);
                            string groupRead = GetStringData(reader, 3);
                            var longDate = GetNullableLong(reader, 4);
                            object[] retRow = new object[5];
                            retRow[0] = idRead;
                            retRow[1] = messageRead.Trim();
                            retRow[2] = priorityRead;
                            retRow[3] = groupRead.Trim();
                            if (longDate.HasValue) // is not null
                            {
                                // The ticks are treated as UTC and shifted to local time. A row is
                                // added only when ts is present.
                                retRow[4] = new DateTime(longDate.Value).ToLocalTime();
                                retList.Add(retRow);
                            }
                            
                        }
                        reader.Close();
                        reader.Dispose();
                        dbcmd.Dispose();
                    }
                }
                return retList;
            }
            catch (Exception ex)
            {
                LogException(ex, null, null);
                return retList; //when an error has occurred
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
        }

        /// <summary>
        /// Returns true only for non-empty strings of letters, digits or underscores.
        /// char.IsLetterOrDigit also accepts non-Latin letters. For example, "ts_1" passes and "ts
        /// DESC" fails.
        /// </summary>
        private static bool IsPlainIdentifier(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;
            return name.All(ch => char.IsLetterOrDigit(ch) || ch == '_');
        }

        /// <summary>
        /// Adds a String-typed parameter to the command and returns its placeholder for the SQL
        /// text. Names must differ within one command, which ReadEvent ensures with its running
        /// index.
        /// </summary>
        private string AddStringParameter(IDbCommand command, string name, string value)
        {
            string p = EscapeAndParseParam(name);
            IDbDataParameter paramObj = command.CreateParameter();
            paramObj.DbType = DbType.String;
            paramObj.ParameterName = p;
            paramObj.Value = value;
            command.Parameters.Add(paramObj);
            return p;
        }

        /// <summary>
        /// Maps ReadAlarm rows by position into AlarmHistItem. Index 12 is not copied in this
        /// overload. Enum.ToObject accepts any int, even one with no named member. Enum.Parse
        /// matches the type text case-insensitively and throws when nothing matches, and such
        /// exceptions are not caught here.
        /// </summary>
        public List<AlarmHistItem> GetAlarmItems(string tableName, DateTime? start, DateTime? end)
        {
            var res = new List<AlarmHistItem>();

            Connect(_connStrRelPathsResolved, _dbProvider);
            if (!IsConnected())
                System.Threading.Thread.Sleep(500);
            if (IsConnected())
            {
                var drowList = ReadAlarm(tableName, start, end, true);
                foreach (var drow in drowList)
                {
                    AlarmHistItem item = new AlarmHistItem();
                    item.TagName = drow[1].ToString();
                    item.AlarmStateEnum = (EnumAlarmState)Enum.ToObject(typeof(EnumAlarmState), int.Parse(drow[2].ToString()));
                    item.LastAlarmStateEnum = (EnumAlarmState)Enum.ToObject(typeof(EnumAlarmState), int.Parse(drow[3].ToString()));
                    item.Type = drow[4].ToString();
                    item.AlarmType = (AlarmFields)Enum.Parse(typeof(AlarmFields), item.Type, true);
                    item.PriorityInt = (int)drow[5];
                    item.MessageString = drow[6].ToString();
                    item.GroupString = drow[7].ToString();
                    // Tick values come from ReadAlarm already converted to local time.
                    item.StartTimeDate = new DateTime(long.Parse(drow[8].ToString()));
                    item.AckTimeDate = new DateTime(long.Parse(drow[9].ToString()));
                    // A stored tick count of 0 gives DateTime.MinValue in local time, which is
                    // turned into null.
                    if (item.AckTimeDate != null)
                        if (item.AckTimeDate.Value == DateTime.MinValue.ToLocalTime())
                            item.AckTimeDate = null;

                    // As with the ack time, tick 0 shifted to local means no return time, so it
                    // becomes null.
                    item.ReturnTimeDate = new DateTime(long.Parse(drow[10].ToString()));
                    if (item.ReturnTimeDate != null)
                        if (item.ReturnTimeDate.Value == DateTime.MinValue.ToLocalTime())
                            item.ReturnTimeDate = null;
                    item.TagDescription = drow[11].ToString();
                    item.Commentary = drow[13].ToString();

                    res.Add(item);
                }
                // The connection is disposed after mapping, so the next call reconnects through
                // Connect.
                _cnn.Close();
                _cnn.Dispose();
            }
            return res;
        }

        /// <summary>
        /// Returns an empty list when no connection string is set. Callers sharing that string
        /// object are serialised by the lock. itemsName is split with a chunk size of 80 for Access
        /// and 149 otherwise, and ReadAlarm runs once per chunk. The results are appended in chunk
        /// order.
        /// </summary>
        public List<AlarmHistItem> GetAlarmItems(string tableName, List<Tuple<string, AlarmFields>> itemsName, DateTime start, DateTime end, AlarmHistFilter alarmHistFilter)
        {
            var res = new List<AlarmHistItem>();
            if (_connStrRelPathsResolved == null) return res;
            lock (_connStrRelPathsResolved)
            {
                OpenWait(5000);
                if (IsConnected())
                {

                    int maxItemByQuery = dataSource == "MicrosoftAccess" ? 80 : 149;

                    foreach (var itemsChunk in SplitList(itemsName, maxItemByQuery))
                    {
                        var drowList = ReadAlarm(tableName, itemsChunk, start, end, true, alarmHistFilter);
                        foreach (var drow in drowList)
                        {
                            AlarmHistItem item = new AlarmHistItem();
                            item.TagName = drow[1].ToString();
                            item.AlarmStateEnum = (EnumAlarmState)Enum.ToObject(typeof(EnumAlarmState), int.Parse(drow[2].ToString()));
                            item.LastAlarmStateEnum = (EnumAlarmState)Enum.ToObject(typeof(EnumAlarmState), int.Parse(drow[3].ToString()));
                            item.Type = drow[4].ToString();
                            item.AlarmType = (AlarmFields)Enum.Parse(typeof(AlarmFields), item.Type, true);
                            item.PriorityInt = (int)drow[5];
                            item.MessageString = drow[6].ToString();
                            item.GroupString = drow[7].ToString();
                            item.StartTimeDate = new DateTime(long.Parse(drow[8].ToString()));
                            item.AckTimeDate = new DateTime(long.Parse(drow[9].ToString()));
                            if (item.AckTimeDate != null)
                                if (item.AckTimeDate.Value == DateTime.MinValue.ToLocalTime())
                                    item.AckTimeDate = null;

                            item.ReturnTimeDate = new DateTime(long.Parse(drow[10].ToString()));
                            if (item.ReturnTimeDate != null)
                                if (item.ReturnTimeDate.Value == DateTime.MinValue.ToLocalTime())
                                    item.ReturnTimeDate = null;
                            item.TagDescription = drow[11].ToString();
                            // Unlike the time-range overload, this one also copies the tag value
                            // at index 12.
                            item.TagValue = drow[12].ToString();
                            item.Commentary = drow[13].ToString();

                            res.Add(item);
                        }
                    }
                    _cnn.Close();
                    _cnn.Dispose();
                }
            }
            return res;
        }
    }
}
