/*
 * Reads alarm history rows from a database table and returns them as 14-element object arrays or
 * as AlarmEngItem objects. GetAlarmEngItem and GetFirstAlarmDate open the shared _cnn with
 * CreateConnection, wait one second once if it is not connected, and then call ReadAlarm or
 * ReadFirstAlarmDate. Each reader locks on _cnn.ConnectionString, builds SQL in the dialect of the
 * current provider with GetParam-named parameters, and reads columns by position. Range bounds are
 * sent as UTC ticks, and ReadAlarm converts stored ticks to local-time ticks. Exceptions are
 * logged through LogException, and the caller gets whatever was gathered before the failure.
 */
using Kernel.Alarm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Kernel.DataBaseHelper
{
    public partial class DatabaseManager
    {
        #region Methods


        /// <summary>
        /// Builds AlarmEngItem objects for rows whose ts falls in [start, end], both bounds
        /// inclusive. It reads them through the four-argument ReadAlarm and relies on that method's
        /// positional array layout: 1 is the tag name, 2 and 3 are the states, 8 to 10 are
        /// local-time tick values, and 11 to 13 are strings. If the connection never comes up, the
        /// list is empty and the connection is left as it is.
        /// </summary>
        public List<AlarmEngItem> GetAlarmEngItem(string tableName, DateTime start, DateTime end, bool closeConnection)
        {
            var dbItems = new List<AlarmEngItem>();
            // Opens or reuses the connection before IsConnected is checked. If it is not up yet,
            // the code waits one second and checks once more; there is no further retry.
            CreateConnection(this._connStrRelPathsResolved, this._dbProvider);

            if (!IsConnected()) System.Threading.Thread.Sleep(1000);


            if (IsConnected())
            {
                // Passes false for tsAsDate, so the timestamp slots come back as long tick values
                // that the lines below parse with long.Parse.
                var alarms = ReadAlarm(tableName, start, end, false);
                foreach (var alarm in alarms)
                {
                    var item = new AlarmEngItem();
                    item.TagName = alarm[1].ToString();
                    // The stored integer is converted to EnumAlarmState with Enum.ToObject. A
                    // number with no matching member still becomes an enum value and does not
                    // throw.
                    item.AlarmStateEnum = (EnumAlarmState)Enum.ToObject(typeof(EnumAlarmState), int.Parse(alarm[2].ToString()));
                    item.LastAlarmStateEnum = (EnumAlarmState)Enum.ToObject(typeof(EnumAlarmState), int.Parse(alarm[3].ToString()));
                    item.Type = alarm[4].ToString();
                    // Slot 5 is a boxed int from ReadAlarm, where a null column was replaced by 0,
                    // so this unboxing cast matches the boxed type.
                    item.PriorityInt = (int)alarm[5];
                    item.MessageString = alarm[6].ToString();
                    item.GroupString = alarm[7].ToString();

                    // ReadAlarm replaces a null start time with DateTime.MinValue before
                    // converting it to local time, so the result is never null. Only the ack and
                    // return times are reset to null below.
                    item.StartTimeDate = new DateTime(long.Parse(alarm[8].ToString()));
                    item.AckTimeDate = new DateTime(long.Parse(alarm[9].ToString()));
                    // Only a value exactly equal to DateTime.MinValue, as converted to local time by
                    // ReadAlarm, counts as never acknowledged and is stored as null.
                    if (item.AckTimeDate is not null && item.AckTimeDate == DateTime.MinValue.ToLocalTime())
                        item.AckTimeDate = null;

                    item.ReturnTimeDate = new DateTime(long.Parse(alarm[10].ToString()));
                    if (item.ReturnTimeDate is not null && item.ReturnTimeDate == DateTime.MinValue.ToLocalTime())
                        item.ReturnTimeDate = null;

                    item.TagDescription = alarm[11].ToString();
                    item.TagValue = alarm[12].ToString();
                    item.Commentary = alarm[13].ToString();

                    dbItems.Add(item);
                }

                // When closeConnection is true, the shared _cnn is closed and disposed. A later
                // read must call CreateConnection again, as this method and GetFirstAlarmDate do
                // on entry.
                if (closeConnection)
                {
                    _cnn.Close();
                    _cnn.Dispose();
                }
            }

            return dbItems;
        }

        /// <summary>
        /// Returns the smallest ts in the table as a DateTime made from the raw stored ticks,
        /// without the local-time conversion that ReadAlarm applies. An empty table, a null ts, a
        /// missing connection or an exception all leave it as default(DateTime), which is
        /// DateTime.MinValue.
        /// </summary>
        public DateTime ReadFirstAlarmDate(string tableName)
        {
            DateTime startDate = new DateTime();
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                // With no connection object, nothing is queried and the default date is returned.
                // The lock serializes this read with the other readers here, which lock the same
                // connection string object.
                if (_cnn != null)
                    lock (_cnn.ConnectionString)
                    {
                        cmd = _cnn.CreateCommand();

                        string sql;

                        // Selects the first row by ts in the dialect of the provider. PostgreSQL,
                        // ODBC, MySQL and SQLite use LIMIT 1, Oracle filters on rownum, and any
                        // other provider gets TOP 1.
                        if (_dbProvider == "PostgresSQL")
                            sql = String.Format(@"SELECT ts FROM {0} ORDER BY ts limit 1;", tableName);
                        else if (_dbProvider == "System.Data.Odbc")
                            sql = String.Format(@"SELECT ts FROM {0} ORDER BY ts limit 1;", tableName);
                        else if (_dbProvider == @"MySQL")
                            sql = String.Format(@"SELECT ts FROM {0} ORDER BY ts limit 1;", tableName);
                        else if (IsSqlLite())
                            sql = String.Format(@"SELECT ts FROM {0} ORDER BY ts limit 1;", tableName);
                        else if (_dbProvider == "Oracle.ManagedDataAccess.Client")
                            sql = String.Format("SELECT ts FROM {0} WHERE rownum = 1 ORDER BY ts", tableName);
                        else
                            sql = String.Format("SELECT TOP 1 ts FROM {0} ORDER BY ts", tableName);

                        cmd.CommandText = sql;

                        dr = cmd.ExecuteReader();

                        if (dr.Read())
                        {
                            // GetInt64 gives null for a missing value, and in that case startDate
                            // keeps its default.
                            var ticks = GetInt64(dr, 0);
                            if (ticks.HasValue)
                                startDate = new DateTime(ticks.Value);
                        }

                        dr.Close();
                        dr.Dispose();
                        cmd.Dispose();
                    }
            }
            catch (Exception ex)
            {
                LogException(ex, null, null);
            }
            finally
            {
                // The finally block closes and disposes the reader and command again even after
                // the normal path has already done so. This covers the case where an exception
                // skipped the disposal inside the try block.
                if (dr != null)
                {
                    dr.Close();
                    dr.Dispose();
                    dr = null;
                }

                if (cmd != null)
                {
                    cmd.Dispose();
                    cmd = null;
                }
            }

            return startDate;
        }

        /// <summary>
        /// Connects, waits one second once if needed, and returns ReadFirstAlarmDate. If the
        /// connection is still down, it returns DateTime.MinValue. Unlike GetAlarmEngItem, it never
        /// closes the connection.
        /// </summary>
        public DateTime GetFirstAlarmDate(string tableName)
        {
            DateTime startDate = new DateTime();


            CreateConnection(this._connStrRelPathsResolved, this._dbProvider);

            if (!IsConnected())
            {
                System.Threading.Thread.Sleep(1000);
            }

            if (IsConnected())
                return ReadFirstAlarmDate(tableName);

            return startDate;
        }
        /// <summary>
        /// Reads every column of tableName, optionally limited to an inclusive ts range. The bounds
        /// are given as local or unspecified DateTimes and compared as UTC ticks. Each row becomes
        /// a 14-element array: id, tag name, state, previous state, type, priority, message, group,
        /// three local-time tick values (start, ack, return), description, value and commentary.
        /// Strings are trimmed, and null integers become 0.
        /// </summary>
        public List<object[]> ReadAlarm(string tableName, DateTime? start, DateTime? end, bool tsAsDate)
        {
            var list = new List<object[]>();

            if (this._cnn != null)
                lock (this._cnn.ConnectionString)
                {
                    IDbCommand cmd = null;
                    IDataReader dr = null;

                    try
                    {
                        cmd = this._cnn.CreateCommand();

                        // The table name is placed directly into the SQL text; only the range
                        // bounds are bound as parameters.
                        string sql = String.Format(@"SELECT * FROM {0}", tableName);

                        // With both bounds the clause becomes, for example, "WHERE ts >= p1 and ts
                        // <= p2". With only one bound, only that comparison is added.
                        if (start is not null || end is not null)
                        {
                            sql += " WHERE ";

                            if (start is not null)
                            {
                                string startDate = GetParam(@"startDate");
                                sql += "ts >= " + startDate;

                                var param = cmd.CreateParameter();
                                // The tick value is bound as Int64 for SQLite and as Decimal for
                                // every other provider.
                                param.DbType = this.IsSqlLite() ? DbType.Int64 : DbType.Decimal;
                                param.ParameterName = startDate;
                                // The bound is converted to UTC before its ticks are taken. For
                                // example, 12:00 local in a UTC+2 zone is bound as the ticks of
                                // 10:00.
                                param.Value = start.Value.ToUniversalTime().Ticks;
                                cmd.Parameters.Add(param);
                            }


                            if (end is not null)
                            {
                                if (start is not null)
                                    sql += " and ";

                                string endDate = GetParam(@"endDate");
                                sql += "ts <= " + endDate;

                                var param = cmd.CreateParameter();
                                param.DbType = this.IsSqlLite() ? DbType.Int64 : DbType.Decimal;
                                param.ParameterName = endDate;
                                param.Value = end.Value.ToUniversalTime().Ticks;
                                cmd.Parameters.Add(param);
                            }
                          
                        }

                        cmd.CommandText = sql;

                        dr = cmd.ExecuteReader();

                        while (dr.Read())
                        {
                            // Columns are read by index, so the table must keep the column order
                            // id, tagname, state, previous state, type, priority, message, group,
                            // ts, ack time, return time, description, value, commentary. Null
                            // integers become 0.
                            var id = this.GetInt32(dr, 0) ?? 0;
                            var name = this.GetString(dr, 1);
                            var alarmState = this.GetInt32(dr, 2) ?? 0;
                            var preAlarmState = this.GetInt32(dr, 3) ?? 0;
                            var type = this.GetString(dr, 4);
                            var priority = this.GetInt32(dr, 5) ?? 0;
                            var message = this.GetString(dr, 6);
                            var group = this.GetString(dr, 7);
                            // The three tick columns may be null. Each null is replaced by
                            // DateTime.MinValue ticks before the local-time conversion.
                            var ts = this.GetInt64(dr, 8);
                            var ta = this.GetInt64(dr, 9);
                            var tr = this.GetInt64(dr, 10);
                            // These three columns are read with GetValue. A DBNull value turns
                            // into "" through its ToString, and a real null is handled by the
                            // checks in the array below.
                            var description = dr.GetValue(11);
                            var value = dr.GetValue(12);
                            var commentary = dr.GetValue(13);

                            // new DateTime(ticks) has an unspecified kind, so ToLocalTime treats
                            // it as UTC. For example, a stored 10:00 comes back as 12:00 local
                            // ticks in a UTC+2 zone.
                            object[] l = new object[]
                            {
                                id,
                                 name.Trim(),
                                alarmState,
                                preAlarmState,
                                type.Trim(),
                                priority,
                                message.Trim(),
                                group.Trim(),
                                new DateTime(ts ?? DateTime.MinValue.Ticks).ToLocalTime().Ticks,
                                new DateTime(ta ?? DateTime.MinValue.Ticks).ToLocalTime().Ticks,
                                new DateTime(tr ?? DateTime.MinValue.Ticks).ToLocalTime().Ticks,
                                description is not null ? description.ToString().Trim() : "",
                                value is not null ? value.ToString().Trim() : "",
                                commentary is not null ? commentary.ToString().Trim() : ""
                            };

                            list.Add(l);
                        }

                        // The reader and command are disposed here and again in finally. Closing
                        // and disposing them a second time does not change the result.
                        dr.Close();
                        dr.Dispose();
                        cmd.Dispose();

                    }
                    catch (Exception ex)
                    {
                        // Errors are logged and not rethrown, so a failure part way through
                        // returns the rows read before it.
                        LogException(ex, null, null);
                    }
                    finally
                    {
                        if (dr != null)
                        {
                            dr.Close();
                            dr.Dispose();
                            dr = null;
                        }

                        if (cmd != null)
                        {
                            cmd.Dispose();
                            cmd = null;
                        }
                    }
                }

            return list;
        }

        /// <summary>
        /// A filtered and paged version of ReadAlarm. It limits rows to a ts range and to (tag
        /// name, type) pairs from itemsName, and it also applies Priority and Status filters,
        /// sorting, a row limit and an offset from alarmHistFilter. It returns the same 14-element
        /// array layout as the other overload.
        /// </summary>
        public List<object[]> ReadAlarm(string tableName, List<Tuple<string, AlarmFields>> itemsName, DateTime? start, DateTime? end, bool tsAsDate, AlarmHistFilter alarmHistFilter)
        {
            var list = new List<object[]>();

            if (this._cnn != null)
                lock (this._cnn.ConnectionString)
                {
                    IDbCommand cmd = null;
                    IDataReader dr = null;

                    try
                    {
                        cmd = this._cnn.CreateCommand();


                        string top = "";
                        // TOP is used for Access whenever there is a limit, and for SQL Server
                        // only when there is no offset, because && binds tighter than ||. Oracle,
                        // and SQL Server with an offset, are paged later with OFFSET/FETCH.
                        if (alarmHistFilter != null && alarmHistFilter.Limit > 0)
                            if (IsMicrosoftAccess || IsSqlClient && alarmHistFilter.Offset <= 0)
                                top = $"TOP {alarmHistFilter.Limit}";

                        string sql = String.Format(@"SELECT {0} * FROM {1}", top, tableName);

                        // Access is detected here from dataSource, which decides whether UCase or
                        // UPPER is used and whether the tick parameters are Decimal or Int64.
                        var isMicrosoftAccess = (this.dataSource == "MicrosoftAccess");

                        var upper = (isMicrosoftAccess) ? "UCase" : "UPPER";

                        // The tag and type conditions are added only inside this block, so when
                        // neither start nor end is given, itemsName is not applied.
                        if (start is not null || end is not null)
                        {
                            sql += " WHERE ";

                            string param;
                            if (start is not null)
                            {
                                param = GetParam(@"startDate");
                                sql += "ts >= " + param;

                                var par = cmd.CreateParameter();
                                par.DbType = isMicrosoftAccess ? System.Data.DbType.Decimal : System.Data.DbType.Int64;
                                par.ParameterName = param;
                                par.Value = start.Value.ToUniversalTime().Ticks;
                                cmd.Parameters.Add(par);

                                // With only a start bound, the tag group is opened here. With an
                                // end bound, it is opened after the end comparison, so exactly one
                                // "AND (" is written.
                                if (!end.HasValue)
                                    sql += " AND (";
                            }


                            if (end is not null)
                            {
                                if (start is not null)
                                    sql += " AND ";

                                param = GetParam(@"endDate");
                                sql += "ts <= " + param;

                                var par = cmd.CreateParameter();
                                par.DbType = isMicrosoftAccess ? System.Data.DbType.Decimal : System.Data.DbType.Int64;
                                par.ParameterName = param;
                                par.Value = end.Value.ToUniversalTime().Ticks;
                                cmd.Parameters.Add(par);

                                sql += " AND (";
                            }


                            int i = 0;

                            // Each pair adds a condition of the form "(UPPER(tagname) = pN AND
                            // type = tN)". The tag name is compared without regard to case, and
                            // the type is compared exactly as the string of its enum value.
                            foreach (var item in itemsName)
                            {
                                var ItemValue = item;

                                var itemName = ItemValue.Item1;

                                // A leading '@' or '#' is removed, so "@Pump1" and "Pump1" select
                                // the same tag.
                                if (itemName.StartsWith('@'.ToString()) || itemName.StartsWith('#'.ToString()))
                                    itemName = itemName.Substring(1);

                                if (alarmHistFilter != null)
                                {
                                    if (alarmHistFilter.Filters?.Count > 0)
                                    {
                                        #region "Filter of Filters"
                                        // An item is skipped if a Tag list exists and does not
                                        // contain its name, or if a Type list exists and does not
                                        // contain its type. The group test runs only when neither
                                        // list excludes the item.
                                        if (alarmHistFilter.Filters.TryGetValue("Tag", out var lstTag) && !lstTag.Any(x => x.ToString() == itemName) || alarmHistFilter.Filters.TryGetValue("Type", out var lstType) && !lstType.Any(x => x.ToString() == ItemValue.Item2.ToString()))
                                            continue;
                                        else if (alarmHistFilter.Filters.ContainsKey("Group") && alarmHistFilter.TagsGroup != null)
                                        {
                                            // Only the presence of a Group key and TagsGroup turns
                                            // this check on. The item is kept if its name appears
                                            // in any list in TagsGroup.Values, and null lists are
                                            // ignored.
                                            bool contains = false;
                                            foreach (var list2 in alarmHistFilter.TagsGroup.Values)
                                            {
                                                if (list2 == null) continue;

                                                if (list2.Any(x => x == itemName))
                                                {
                                                    contains = true;
                                                    break;
                                                }
                                            }
                                            if (!contains)
                                                continue;
                                        }


                                        #endregion
                                    }
                                }
                                // Conditions after the first are joined with "OR", written
                                // directly between the closing and opening parentheses, as in
                                // ")OR(".
                                if (i > 0)
                                    sql += "OR";

                                // The parameter names include the counter i, which goes up only
                                // for items that were kept, so the names stay unique and have no
                                // gaps.
                                string p1 = GetParam("tagname" + i.ToString());
                                string p2 = GetParam("type" + i.ToString());
                                sql += "(" + upper + "(tagname) = " + p1 + " AND type = " + p2 + ")";

                                IDbDataParameter param1 = cmd.CreateParameter();
                                param1.DbType = DbType.String;
                                param1.ParameterName = p1;
                                param1.Value = itemName.ToUpper();
                                cmd.Parameters.Add(param1);

                                IDbDataParameter param2 = cmd.CreateParameter();
                                param2.DbType = DbType.String;
                                param2.ParameterName = p2;
                                param2.Value = ItemValue.Item2.ToString();
                                cmd.Parameters.Add(param2);

                                i++;
                            }

                            // If every item was filtered out, "1=0)" closes the group with a
                            // condition that is never true, so the query returns no rows.
                            if (i > 0)
                                sql += ")";
                            else
                                sql += "1=0)";

                        }

                        if (alarmHistFilter != null)
                        {
                            if (alarmHistFilter.Filters?.Count > 0)
                            {
                                string filter = "";

                                // Every key other than Tag, Type and Group (compared ignoring
                                // case) adds its own "AND (...)" block. The values within one key
                                // are joined with OR. The switch below compares the key with its
                                // case, so only "Priority" and "Status" produce terms.
                                foreach (var value in alarmHistFilter.Filters)
                                {
                                    if (value.Value.Count > 0 && !string.IsNullOrEmpty(value.Key) && value.Key.ToLower() != "tag" && value.Key.ToLower() != "type" && value.Key.ToLower() != "group")
                                    {
                                        string terms = "";

                                        for (int i = 0; i < value.Value.Count; i++)
                                        {
                                            if (value.Value[i] == null) continue;

                                            string term = "";

                                            switch (value.Key)
                                            {
                                                case "Priority":
                                                    // The priority is parsed and written into the SQL as
                                                    // a number, not bound as a parameter. A value that
                                                    // does not parse gives "priorityInt = NULL", which
                                                    // under standard SQL comparison matches no row.
                                                    term = " priorityInt = " + (long.TryParse(value.Value[i].ToString(), out var priorityValue) ? priorityValue.ToString() : "NULL");
                                                    break;

                                                // Status values are compared against the tick value
                                                // of DateTime.MinValue. Active means no return time
                                                // yet, acked means an ack time is set, and
                                                // normalized means a return time is set. Unknown
                                                // statuses add no term.
                                                case "Status":
                                                    switch (value.Value[i].ToString().ToLower())
                                                    {
                                                        case "active":
                                                            term = " ReturnTimeDate = " + DateTime.MinValue.ToUniversalTime().Ticks;
                                                            break;

                                                        case "acked":
                                                            term = " AckTimeDate <> " + DateTime.MinValue.ToUniversalTime().Ticks;
                                                            break;

                                                        case "normalized":
                                                            term = " ReturnTimeDate <> " + DateTime.MinValue.ToUniversalTime().Ticks;
                                                            break;

                                                    }


                                                    break;

                                                default:
                                                    continue;
                                            }

                                            if (term == "") continue;

                                            if (terms != "")
                                                terms += " OR ";

                                            terms += term;
                                        }
                                        if (terms != "")
                                            filter += " AND (" + terms + ") ";
                                    }
                                }

                                sql += filter;
                            }

                            if (alarmHistFilter.Limit > 0)
                            {
                                // A sort column is used only if it is made of word characters
                                // alone. The direction is DESC only when SortDirection equals
                                // "Descending". For example, "priorityInt" with "Descending" gives
                                // "priorityInt DESC, ", and id DESC always follows.
                                var sortEntry = (string.IsNullOrEmpty(alarmHistFilter.SortProperty) || !Regex.IsMatch(alarmHistFilter.SortProperty, @"^\w+$") ? "" : $"{alarmHistFilter.SortProperty} {(alarmHistFilter.SortDirection == ListSortDirection.Descending.ToString() ? "DESC" : "ASC")}, ");

                                // Access has no OFFSET, so paging is done by excluding ids. For
                                // example, with Limit 50 and Offset 100, the outer TOP 50 query
                                // drops the ids returned by an inner TOP 100 id query ordered by
                                // id DESC.
                                if (IsMicrosoftAccess && alarmHistFilter.Offset > 0)
                                {
                                    if (!sql.Contains("WHERE"))
                                        sql += " WHERE";

                                    // The inner query reuses the SQL built so far, including its
                                    // parameter names and its "WHERE" text, so it filters the same
                                    // rows as the outer query.
                                    var sql2 = sql.Replace($"SELECT TOP {alarmHistFilter.Limit} *", $"SELECT TOP {alarmHistFilter.Offset} id");

                                    sql += string.Format(@" and (id NOT IN (SELECT id FROM ({0} ORDER BY id DESC)))", sql2);
                                }


                                // id DESC is always the final sort key, so rows with equal sort
                                // values keep a stable order across pages.
                                sql += string.Format(" ORDER BY {0} id DESC", sortEntry);

                                if (IsSqlClient || IsOracle)
                                {
                                    // Oracle always gets OFFSET/FETCH. SQL Server gets it only
                                    // when there is an offset, since otherwise TOP was already
                                    // written. For example, Oracle with Limit 50 and no offset
                                    // gives "OFFSET 0 ROWS FETCH NEXT 50 ROWS ONLY".
                                    if (IsSqlClient != true || alarmHistFilter.Offset > 0)
                                    {
                                        var offSet = alarmHistFilter.Offset > 0 ? alarmHistFilter.Offset : 0;
                                        sql += string.Format(" OFFSET {0} ROWS FETCH NEXT {1} ROWS ONLY", offSet, alarmHistFilter.Limit);
                                    }

                                }
                                else if (!IsMicrosoftAccess)
                                {
                                    // The remaining providers use LIMIT. For example, Limit 50
                                    // with Offset 100 gives " LIMIT 50 OFFSET 100".
                                    var offset = alarmHistFilter.Offset > 0 ? $" OFFSET {alarmHistFilter.Offset}" : "";
                                    sql += string.Format(" LIMIT {0}{1}", alarmHistFilter.Limit, offset);
                                }
                            }
                        }



                        

                        cmd.CommandText = sql;

                        dr = cmd.ExecuteReader();


                        while (dr.Read())
                        {
                            var id = this.GetInt32(dr, 0) ?? 0;
                            var name = this.GetString(dr, 1);
                            var alarmState = this.GetInt32(dr, 2) ?? 0;
                            var preAlarmState = this.GetInt32(dr, 3) ?? 0;
                            var type = this.GetString(dr, 4);
                            var priority = this.GetInt32(dr, 5) ?? 0;
                            var message = this.GetString(dr, 6);
                            var group = this.GetString(dr, 7);
                            var ts = this.GetInt64(dr, 8);
                            var ta = this.GetInt64(dr, 9);
                            var tr = this.GetInt64(dr, 10);
                            // Here description, value and commentary are read with GetString.
                            // Commentary is read only when the result has more than 13 columns,
                            // and otherwise it is "".
                            var description = this.GetString(dr, 11);
                            var value = this.GetString(dr, 12);
                            var commentary = dr.FieldCount > 13 ? this.GetString(dr, 13) : "";

                            // The array follows the same layout and the same local-time tick
                            // conversion as the other ReadAlarm overload, so GetAlarmEngItem-style
                            // mapping works for both.
                            object[] l = new object[]
                            {
                                id,
                                name.Trim(),
                                alarmState,
                                preAlarmState,
                                type.Trim(),
                                priority,
                                message.Trim(),
                                group.Trim(),
                                new DateTime(ts ?? DateTime.MinValue.Ticks).ToLocalTime().Ticks,
                                new DateTime(ta ?? DateTime.MinValue.Ticks).ToLocalTime().Ticks,
                                new DateTime(tr ?? DateTime.MinValue.Ticks).ToLocalTime().Ticks,
                                description.Trim(),
                                value.Trim(),
                                commentary.Trim()
                            };

                            list.Add(l);

                        }

                        dr.Close();
                        dr.Dispose();
                        cmd.Dispose();

                    }
                    catch (Exception ex)
                    {
                        // Errors are logged and not rethrown, so the caller gets the rows read so
                        // far, which may be an empty list.
                        LogException(ex, null, null);
                    }
                    finally
                    {
                        if (dr != null)
                        {
                            dr.Close();
                            dr.Dispose();
                            dr = null;
                        }

                        if (cmd != null)
                        {
                            cmd.Dispose();
                            cmd = null;
                        }
                    }
                }

            return list;
        }
        #endregion
    }
}
