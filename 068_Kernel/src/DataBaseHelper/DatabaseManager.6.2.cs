/*
 * Reads event and alarm history rows from a database table and turns them into object arrays,
 * AlarmHistItem or AlarmEngItem lists, or the earliest timestamp. The public Get entry points
 * first call SetConnectionString with AnnJOU2DI1 and dhwJXrf4VZ, then check the connection,
 * waiting and rechecking before they give up. Once connected they hand off to readers that build
 * provider-specific SQL on the shared connection JL7J4KF9cK and map each row by column position.
 * Several entry points close and dispose JL7J4KF9cK after reading, so a later read must go through
 * SetConnectionString again. ReadEvent and ReadFirstAlarmDate do not set the connection
 * themselves, so they expect JL7J4KF9cK to be already set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Data;
using System.ComponentModel;
using System.Globalization;
using Kernel.Alarm;
namespace Kernel.DataBaseHelper
{
  public partial class DatabaseManager
  {
    /// <summary>
    /// Returns the earliest event timestamp from ReadFirstEventDate, or default(DateTime) when no
    /// connection can be made.
    /// </summary>
    public DateTime GetFirstEventDate(string tableName)
    {
      this.SetConnectionString(this.AnnJOU2DI1, this.dhwJXrf4VZ);
      // A failed first check gets one 1-second pause and one recheck. There are no further
      // retries.
      if (!this.CheckConnection())
        Thread.Sleep(1000);
      if (this.CheckConnection())
        return this.ReadFirstEventDate(tableName);
      // default(DateTime) is DateTime.MinValue, which callers see when the connection failed.
      return default(DateTime);
    }

    /// <summary>
    /// Returns rows as {id, trimmed name, number, trimmed description, local DateTime}. If
    /// JL7J4KF9cK is null the list is empty. On an exception, the rows read before the failure are
    /// still returned.
    /// </summary>
    public List<object[]> ReadEvent(string tableName, DateTime? start, DateTime? end, bool tsAsDate, AlarmHistFilter eventHistFilter)
    {
      List<object[]> list = new List<object[]>();
      IDbCommand dbCommand = null;
      IDataReader dataReader = null;
      try
      {
        if (this.JL7J4KF9cK != null)
        {
          // Locking on the ConnectionString instance makes callers that share that same string
          // object build and run their commands one at a time.
          lock (this.JL7J4KF9cK.ConnectionString)
          {
            dbCommand = this.JL7J4KF9cK.CreateCommand();
            string limit = string.Empty;
            // Only Access gets the row cap as TOP here. Other providers get LIMIT or FETCH
            // appended after ORDER BY further down.
            if (eventHistFilter != null && eventHistFilter.Limit > 0 && this.IsMicrosoftAccess)
              limit = string.Format("TOP {0}", (object)eventHistFilter.Limit);
            string commandText = string.Format("SELECT {0} * FROM {1}", (object)limit, (object)tableName);
            // flag picks the parameter type. Access bounds are sent as Decimal and others as
            // Int64, both holding tick counts.
            bool flag = this.dataSource == "MicrosoftAccess";
            if (start.HasValue || end.HasValue)
            {
              commandText += " WHERE ";
              if (start.HasValue)
              {
                // ts is compared against UTC ticks. Rows read back below are turned into local
                // time with ToLocalTime.
                start = new DateTime?(start.Value.ToUniversalTime());
                string parameterName = this.GetParameterName("startDate");
                commandText = commandText + "ts >= " + parameterName;
                IDbDataParameter dbDataParameter = dbCommand.CreateParameter();
                dbDataParameter.DbType = (flag ? System.Data.DbType.Decimal : System.Data.DbType.Int64);
                dbDataParameter.ParameterName = parameterName;
                dbDataParameter.Value = start.Value.Ticks;
                dbCommand.Parameters.Add(dbDataParameter);
              }
              if (end.HasValue)
              {
                end = new DateTime?(end.Value.ToUniversalTime());
                // With both bounds the clause reads "ts >= p1 and ts <= p2". With one bound only
                // that comparison follows WHERE.
                if (start.HasValue)
                  commandText += " and ";
                string parameterName2 = this.GetParameterName("endDate");
                commandText = commandText + "ts <= " + parameterName2;
                IDbDataParameter dbDataParameter2 = dbCommand.CreateParameter();
                dbDataParameter2.DbType = (flag ? System.Data.DbType.Decimal : System.Data.DbType.Int64);
                dbDataParameter2.ParameterName = parameterName2;
                dbDataParameter2.Value = end.Value.Ticks;
                dbCommand.Parameters.Add(dbDataParameter2);
              }
            }
            if (eventHistFilter != null)
            {
              // Each filter key becomes one parenthesised OR group, and the groups are ANDed
              // together and with the date range.
              if (eventHistFilter.Filters?.Count > 0)
              {
                string value = "";
                foreach (KeyValuePair<string, List<object>> current in eventHistFilter.Filters)
                {
                  if (current.Value.Count > 0 && !string.IsNullOrWhiteSpace(current.Key))
                  {
                    string text = current.Key.ToLower();
                    // Only the keys "priority" and "group", compared after ToLower, are used. Any
                    // other key is ignored.
                    if (!(text != "priority") || !(text != "group"))
                    {
                      IEnumerable<string> source = current.Value.Where(item => item != null).Select(item => item.ToString());
                      if (text == "priority")
                      {
                        // Priority values are kept only if they parse as integers and are
                        // rewritten in invariant form. For example, ["3", " 5 ", "x"] becomes
                        // ["3", "5"], and "x" is dropped.
                        source = source
                          .Select(item => long.TryParse(item.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out long number) ? number.ToString(CultureInfo.InvariantCulture) : null)
                          .Where(item => item != null);
                      }
                      // If every value was dropped, no clause is added, so the key then does not
                      // narrow the result.
                      if (source.Any<string>())
                      {
                        value += " AND (";
                        if (text == "group")
                        {
                          text = "gp";
                          // Group values go against column gp as quoted literals with embedded
                          // quotes doubled. For example, O'Neil becomes 'O''Neil'.
                          source = source.Select(item => "'" + item.Replace("'", "''") + "'");
                        }
                        // Example result: " AND (priority = 3 OR priority = 5) ".
                        value = value + text + " = " + source.First<string>();
                        foreach (string current2 in source.Skip(1))
                        {
                          value = value + " OR " + text + " = " + current2;
                        }
                        value += ") ";
                      }
                    }
                  }
                }
                // With no date range there is no WHERE yet, so the leading " AND" is cut. " AND
                // (gp = 'A') " becomes " WHERE (gp = 'A') ".
                if (!(start.HasValue || end.HasValue) && value.Length > 0)
                  value = " WHERE" + value.Substring(4);
                commandText += value;
              }
              // Sorting and paging apply only when Limit is positive. Otherwise Offset and the
              // sort fields are not used.
              if (eventHistFilter.Limit > 0)
              {
                // SortProperty is used only if IsColumnIdentifier accepts it; otherwise ordering
                // is by id alone. Any direction string other than "Descending" gives ASC.
                string sortOrder = !IsColumnIdentifier(eventHistFilter.SortProperty) ? "" : (eventHistFilter.SortProperty + " " + (eventHistFilter.SortDirection == ListSortDirection.Descending.ToString() ? "DESC" : "ASC") + ", ");
                // Access has no OFFSET, so rows are skipped by excluding the ids of the first
                // Offset rows. That subquery comes from rewriting "TOP Limit *" to "TOP Offset
                // id". With Limit 20 and Offset 40, "SELECT TOP 20 *" becomes "SELECT TOP 40 id".
                if (this.IsMicrosoftAccess && eventHistFilter.Offset > 0)
                {
                  if (!commandText.Contains("WHERE"))
                    commandText += " WHERE";
                  string offsetQuery = commandText.Replace("SELECT TOP " + eventHistFilter.Limit.ToString() + " *", "SELECT TOP " + eventHistFilter.Offset.ToString() + " id");
                  commandText += string.Format(" and (id NOT IN (SELECT id FROM ({0} ORDER BY id DESC)))", offsetQuery);
                }
                // id DESC is always the last sort key, so rows that tie on SortProperty still come
                // in a fixed order across pages.
                commandText += string.Format(" ORDER BY {0} id DESC", sortOrder);
                if (this.IsSqlClient || this.IsOracle)
                {
                  // The OFFSET/FETCH form needs the ORDER BY appended just above.
                  commandText += string.Format(" OFFSET {0} ROWS FETCH NEXT {1} ROWS ONLY", eventHistFilter.Offset, eventHistFilter.Limit);
                }
                else
                {
                  if (!this.IsMicrosoftAccess)
                  {
                    // Other providers get "LIMIT n" with " OFFSET m" only when Offset is positive.
                    // For example, Limit 20 and Offset 40 give " LIMIT 20 OFFSET 40".
                    string offsetClause = (eventHistFilter.Offset > 0) ? string.Format(" OFFSET {0}", (object)eventHistFilter.Offset) : "";
                    commandText += string.Format(" LIMIT {0}{1}", eventHistFilter.Limit, offsetClause);
                  }
                }
              }
            }
            dbCommand.CommandText = commandText;
            dataReader = dbCommand.ExecuteReader();
            while (dataReader.Read())
            {
              // Columns are read by position. The first five must be int, string, int, string and
              // decimal, or the Get calls throw into the catch below.
              int id = dataReader.GetInt32(0);
              string name = dataReader.GetString(1);
              int number = dataReader.GetInt32(2);
              string description = dataReader.GetString(3);
              decimal timestamp = dataReader.GetDecimal(4);
              long time;
              // A row is skipped when the decimal's text does not parse as a whole long.
              if (long.TryParse(timestamp.ToString(), out time))
              {
                object[] item = new object[]
                {
                  id,
                  name.Trim(),
                  number,
                  description.Trim(),
                  new DateTime(time).ToLocalTime()
                };
                list.Add(item);
              }
            }
            dataReader.Close();
            dataReader.Dispose();
            dbCommand.Dispose();
          }
        }
      }
      catch (Exception ex)
      {
        // Errors go to ProtectionHandler and are not rethrown, so callers get the partial list.
        this.ProtectionHandler(ex);
      }
      finally
      {
        // Releases the reader and command on every path, including when ExecuteReader or a column
        // read throws.
        if (dataReader != null)
        {
          dataReader.Close();
          dataReader.Dispose();
          dataReader = null;
        }
        if (dbCommand != null)
        {
          dbCommand.Dispose();
          dbCommand = null;
        }
      }
      return list;
    }

    /// <summary>
    /// Maps every ReadAlarm row in the start–end range to an AlarmHistItem and closes the
    /// connection afterwards. Parse errors in a row are not caught here.
    /// </summary>
    public List<AlarmHistItem> GetAlarmItems(string tableName, DateTime? start, DateTime? end)
    {
      List<AlarmHistItem> list = new List<AlarmHistItem>();
      this.SetConnectionString(this.AnnJOU2DI1, this.dhwJXrf4VZ);
      if (!this.CheckConnection())
        Thread.Sleep(500);
      if (this.CheckConnection())
      {
        // Row layout used: 1 tag, 2 state, 3 last state, 4 type, 5 priority, 6 message, 7 group,
        // 8–10 start/ack/return ticks, 11 description, 13 commentary.
        foreach (object[] current in this.ReadAlarm(tableName, start, end, true))
        {
          AlarmHistItem alarmHistItem = new AlarmHistItem();
          alarmHistItem.TagName = current[1].ToString();
          alarmHistItem.AlarmStateEnum = (EnumAlarmState)Enum.ToObject(typeof(EnumAlarmState), int.Parse(current[2].ToString()));
          alarmHistItem.LastAlarmStateEnum = (EnumAlarmState)Enum.ToObject(typeof(EnumAlarmState), int.Parse(current[3].ToString()));
          alarmHistItem.Type = current[4].ToString();
          // AlarmFields is parsed from the type text ignoring case. A name that is not in the enum
          // throws ArgumentException.
          alarmHistItem.AlarmType = (AlarmFields)Enum.Parse(typeof(AlarmFields), alarmHistItem.Type, true);
          // The (int) cast unboxes, so column 5 must come back as a boxed int and not as long or
          // decimal.
          alarmHistItem.PriorityInt = (int)current[5];
          alarmHistItem.MessageString = current[6].ToString();
          alarmHistItem.GroupString = current[7].ToString();
          alarmHistItem.StartTimeDate = new DateTime(long.Parse(current[8].ToString()));
          // Zero ticks give DateTime.MinValue, which is stored as null to mean not acknowledged.
          // Return time below follows the same rule.
          alarmHistItem.AckTimeDate = new DateTime?(new DateTime(long.Parse(current[9].ToString())));
          DateTime? ackTimeDate = alarmHistItem.AckTimeDate;
          if (ackTimeDate.HasValue)
          {
            ackTimeDate = alarmHistItem.AckTimeDate;
            if (ackTimeDate.Value == DateTime.MinValue)
            {
              alarmHistItem.AckTimeDate = null;
            }
          }
          alarmHistItem.ReturnTimeDate = new DateTime?(new DateTime(long.Parse(current[10].ToString())));
          ackTimeDate = alarmHistItem.ReturnTimeDate;
          if (ackTimeDate.HasValue)
          {
            ackTimeDate = alarmHistItem.ReturnTimeDate;
            if (ackTimeDate.Value == DateTime.MinValue)
            {
              alarmHistItem.ReturnTimeDate = null;
            }
          }
          alarmHistItem.TagDescription = current[11].ToString();
          // Column 12 is not read in this overload, so TagValue stays unset.
          alarmHistItem.Commentary = current[13].ToString();
          list.Add(alarmHistItem);
        }
        // The connection is disposed here, so the next read needs SetConnectionString again.
        this.JL7J4KF9cK.Close();
        this.JL7J4KF9cK.Dispose();
      }
      return list;
    }

    /// <summary>
    /// Reads alarms only for the given (name, field) pairs, in batches, passing alarmHistFilter
    /// through to ReadAlarm. The batches' rows are concatenated in batch order.
    /// </summary>
    public List<AlarmHistItem> GetAlarmItems(string tableName, List<Tuple<string, AlarmFields>> itemsName, DateTime start, DateTime end, AlarmHistFilter alarmHistFilter)
    {
      List<AlarmHistItem> list = new List<AlarmHistItem>();
      // Locking on AnnJOU2DI1 keeps callers of this overload that share that object from setting
      // and closing the connection at the same time.
      lock (this.AnnJOU2DI1)
      {
        this.SetConnectionString(this.AnnJOU2DI1, this.dhwJXrf4VZ);
        int num = 0;
        // Waits in 100 ms steps, at most 50 times, for about 5 seconds in all, and only while the
        // state is Connecting. Any other state stops the wait at once.
        while (!this.CheckConnection())
        {
          if (this.JL7J4KF9cK.State != ConnectionState.Connecting || num >= 50)
            break;
          Thread.Sleep(100);
          num++;
        }
        if (this.CheckConnection())
        {
          // SplitList gets a batch size of 80 items for MicrosoftAccess and 149 otherwise. Each
          // batch is a separate ReadAlarm query.
          int num3 = (this.dataSource == "MicrosoftAccess") ? 80 : 149;
          foreach (List<Tuple<string, AlarmFields>> current in this.SplitList<Tuple<string, AlarmFields>>(itemsName, num3))
          {
            foreach (object[] current2 in this.ReadAlarm(tableName, current, new DateTime?(start), new DateTime?(end), true, alarmHistFilter))
            {
              AlarmHistItem alarmHistItem = new AlarmHistItem();
              alarmHistItem.TagName = current2[1].ToString();
              alarmHistItem.AlarmStateEnum = (EnumAlarmState)Enum.ToObject(typeof(EnumAlarmState), int.Parse(current2[2].ToString()));
              alarmHistItem.LastAlarmStateEnum = (EnumAlarmState)Enum.ToObject(typeof(EnumAlarmState), int.Parse(current2[3].ToString()));
              alarmHistItem.Type = current2[4].ToString();
              alarmHistItem.AlarmType = (AlarmFields)Enum.Parse(typeof(AlarmFields), alarmHistItem.Type, true);
              alarmHistItem.PriorityInt = (int)current2[5];
              alarmHistItem.MessageString = current2[6].ToString();
              alarmHistItem.GroupString = current2[7].ToString();
              alarmHistItem.StartTimeDate = new DateTime(long.Parse(current2[8].ToString()));
              alarmHistItem.AckTimeDate = new DateTime?(new DateTime(long.Parse(current2[9].ToString())));
              DateTime? ackTimeDate = alarmHistItem.AckTimeDate;
              if (ackTimeDate.HasValue)
              {
                ackTimeDate = alarmHistItem.AckTimeDate;
                if (ackTimeDate.Value == DateTime.MinValue)
                {
                  alarmHistItem.AckTimeDate = null;
                }
              }
              alarmHistItem.ReturnTimeDate = new DateTime?(new DateTime(long.Parse(current2[10].ToString())));
              ackTimeDate = alarmHistItem.ReturnTimeDate;
              if (ackTimeDate.HasValue)
              {
                ackTimeDate = alarmHistItem.ReturnTimeDate;
                if (ackTimeDate.Value == DateTime.MinValue)
                {
                  alarmHistItem.ReturnTimeDate = null;
                }
              }
              alarmHistItem.TagDescription = current2[11].ToString();
              // This overload also fills TagValue from column 12.
              alarmHistItem.TagValue = current2[12].ToString();
              alarmHistItem.Commentary = current2[13].ToString();
              list.Add(alarmHistItem);
            }
          }
          this.JL7J4KF9cK.Close();
          this.JL7J4KF9cK.Dispose();
        }
      }
      return list;
    }

    /// <summary>
    /// Like GetAlarmItems, but builds AlarmEngItem, passes false to ReadAlarm, and does not set
    /// AlarmType.
    /// </summary>
    public List<AlarmEngItem> GetAlarmEngItem(string tableName, DateTime start, DateTime end, bool closeConnection)
    {
      List<AlarmEngItem> list = new List<AlarmEngItem>();
      this.SetConnectionString(this.AnnJOU2DI1, this.dhwJXrf4VZ);
      if (!this.CheckConnection())
        Thread.Sleep(1000);
      if (this.CheckConnection())
      {
        foreach (object[] current in this.ReadAlarm(tableName, new DateTime?(start), new DateTime?(end), false))
        {
          AlarmEngItem alarmEngItem = new AlarmEngItem();
          alarmEngItem.TagName = current[1].ToString();
          alarmEngItem.AlarmStateEnum = (EnumAlarmState)Enum.ToObject(typeof(EnumAlarmState), int.Parse(current[2].ToString()));
          alarmEngItem.LastAlarmStateEnum = (EnumAlarmState)Enum.ToObject(typeof(EnumAlarmState), int.Parse(current[3].ToString()));
          alarmEngItem.Type = current[4].ToString();
          alarmEngItem.PriorityInt = (int)current[5];
          alarmEngItem.MessageString = current[6].ToString();
          alarmEngItem.GroupString = current[7].ToString();
          alarmEngItem.StartTimeDate = new DateTime(long.Parse(current[8].ToString()));
          alarmEngItem.AckTimeDate = new DateTime?(new DateTime(long.Parse(current[9].ToString())));
          DateTime? ackTimeDate = alarmEngItem.AckTimeDate;
          if (ackTimeDate.HasValue)
          {
            ackTimeDate = alarmEngItem.AckTimeDate;
            if (ackTimeDate.Value == DateTime.MinValue)
            {
              alarmEngItem.AckTimeDate = null;
            }
          }
          alarmEngItem.ReturnTimeDate = new DateTime?(new DateTime(long.Parse(current[10].ToString())));
          ackTimeDate = alarmEngItem.ReturnTimeDate;
          if (ackTimeDate.HasValue)
          {
            ackTimeDate = alarmEngItem.ReturnTimeDate;
            if (ackTimeDate.Value == DateTime.MinValue)
            {
              alarmEngItem.ReturnTimeDate = null;
            }
          }
          alarmEngItem.TagDescription = current[11].ToString();
          alarmEngItem.TagValue = current[12].ToString();
          alarmEngItem.Commentary = current[13].ToString();
          list.Add(alarmEngItem);
        }
        // Passing false leaves JL7J4KF9cK open so the caller can keep reading on it.
        if (closeConnection)
        {
          this.JL7J4KF9cK.Close();
          this.JL7J4KF9cK.Dispose();
        }
      }
      return list;
    }

    /// <summary>
    /// Returns the smallest ts in the table as a DateTime built from raw ticks, with no
    /// ToLocalTime. It returns default(DateTime) if the table is empty, the value does not parse,
    /// or an error occurs.
    /// </summary>
    public DateTime ReadFirstAlarmDate(string tableName)
    {
      DateTime result = default(DateTime);
      IDbCommand dbCommand = null;
      IDataReader dataReader = null;
      try
      {
        if (this.JL7J4KF9cK != null)
        {
          lock (this.JL7J4KF9cK.ConnectionString)
          {
            dbCommand = this.JL7J4KF9cK.CreateCommand();
            string commandText;
            // The single-row query is chosen by matching dhwJXrf4VZ against provider names. LIMIT
            // is used for PostgresSQL, Odbc and MySQL, rownum for the Oracle client, and TOP 1 for
            // all others.
            if (this.dhwJXrf4VZ == "PostgresSQL" || this.dhwJXrf4VZ == "System.Data.Odbc" || this.dhwJXrf4VZ == "MySQL")
              commandText = string.Format("SELECT ts FROM {0} ORDER BY ts limit 1;", (object)tableName);
            else if (this.dhwJXrf4VZ == "Oracle.ManagedDataAccess.Client")
              commandText = string.Format("SELECT ts FROM {0} WHERE rownum = 1 ORDER BY ts", (object)tableName);
            else
              commandText = string.Format("SELECT TOP 1 ts FROM {0} ORDER BY ts", (object)tableName);
            dbCommand.CommandText = commandText;
            dataReader = dbCommand.ExecuteReader();
            // An empty table produces no row, so result stays default(DateTime).
            if (dataReader.Read())
            {
              decimal timestamp = dataReader.GetDecimal(0);
              long ticks;
              if (long.TryParse(timestamp.ToString(), out ticks))
                result = new DateTime(ticks);
            }
            dataReader.Close();
            dataReader.Dispose();
            dbCommand.Dispose();
          }
        }
      }
      catch (Exception ex)
      {
        // Errors are reported to ProtectionHandler and the default date is returned.
        this.ProtectionHandler(ex);
      }
      finally
      {
        if (dataReader != null)
        {
          dataReader.Close();
          dataReader.Dispose();
          dataReader = null;
        }
        if (dbCommand != null)
        {
          dbCommand.Dispose();
          dbCommand = null;
        }
      }
      return result;
    }

    /// <summary>
    /// Accepts only non-empty names made of letters, digits or underscores, so they can go into
    /// ORDER BY unquoted. "StartTime" passes, while "ts desc" and "a;b" fail. char.IsLetterOrDigit
    /// also accepts non-ASCII letters.
    /// </summary>
    private static bool IsColumnIdentifier(string name)
    {
      return !string.IsNullOrEmpty(name) && name.All(c => char.IsLetterOrDigit(c) || c == '_');
    }

    /// <summary>
    /// Same connect, wait once and recheck pattern as GetFirstEventDate, using ReadFirstAlarmDate.
    /// </summary>
    public DateTime GetFirstAlarmDate(string tableName)
    {
      this.SetConnectionString(this.AnnJOU2DI1, this.dhwJXrf4VZ);
      if (!this.CheckConnection())
        Thread.Sleep(1000);
      if (this.CheckConnection())
        return this.ReadFirstAlarmDate(tableName);
      return default(DateTime);
    }
  }
}
