/*
 * Reads alarm history rows from a named table and deletes old rows, building SQL text for the
 * provider in use with named parameters. Both ReadAlarm overloads lock the connection's
 * ConnectionString object, create a command from JL7J4KF9cK, add WHERE terms for optional start
 * and end times held as UTC ticks, run a reader and map each row to a 14-element object array with
 * its times turned into local ticks. The second overload also narrows rows by tag and type pairs
 * and by an AlarmHistFilter, and it pages results with TOP, OFFSET/FETCH or LIMIT depending on the
 * provider. Exceptions go to KiwrPfCBlM and the method returns whatever it has collected.
 * checkTypeValue turns filter strings into typed parameter values.
 */
using ConfigSuite.StringEncryptionDecryptionHelper;
using Kernel.Alarm;
using Kernel.DataBaseHelper.Tables;
using Kernel.Files;
using Kernel.Messages;
using Microsoft.Win32;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace Kernel.DataBaseHelper
{
    public partial class DatabaseManager
    {
        /// <summary>
        /// Returns the rows of tableName, either all of them or only those whose ts lies between
        /// start and end inclusive. Either bound may be null. Each row becomes an object array in
        /// column order, with its strings trimmed and its times given as local ticks.
        /// </summary>
        public List<object[]> ReadAlarm(string tableName, DateTime? start, DateTime? end, bool tsAsDate)
        {
            // This list is returned on every path. A null connection gives an empty list, and a
            // failure in the middle of a read gives the rows read before it.
            List<object[]> tableRows = new List<object[]>();

            // With no connection object the method returns an empty list and logs nothing.
            if (JL7J4KF9cK != null)
            {
                // Locking the ConnectionString object makes this method wait for every other
                // caller that locks the same object, so only one command runs on the shared
                // connection at a time.
                lock (JL7J4KF9cK.ConnectionString)
                {
                    IDbCommand command = null;
                    IDataReader res = null;

                    try
                    {
                        command = JL7J4KF9cK.CreateCommand();

                        // The table name is written into the text because an identifier can't be a
                        // parameter. Only the time bounds are passed as parameters.
                        string q_command = string.Format("SELECT * FROM {0}", tableName);

                        if (start != null || end != null)
                            q_command += " WHERE ";

                        if (start != null)
                        {
                            // The string fgXrS6I71i returns is used both in the query text and as
                            // ParameterName, so the placeholder and the parameter always carry the
                            // same name.
                            string startDatePar = fgXrS6I71i("startDate");
                            q_command += "ts >= " + startDatePar;

                            IDbDataParameter sp = command.CreateParameter();
                            sp.DbType = DbType.Decimal;
                            sp.ParameterName = startDatePar;
                            // ts holds UTC ticks, so start is converted first. A local 10:00 in a
                            // UTC+2 zone is compared as the ticks of 08:00 UTC.
                            sp.Value = start.Value.ToUniversalTime().Ticks;

                            command.Parameters.Add(sp);
                        }

                        if (end != null)
                        {
                            // The joining " and " is written only when both bounds exist, giving
                            // "ts >= p and ts <= q".
                            if (start != null)
                                q_command += " and ";

                            string endDatePar = fgXrS6I71i("endDate");
                            q_command += "ts <= " + endDatePar;

                            IDbDataParameter ep = command.CreateParameter();
                            ep.DbType = DbType.Decimal;
                            ep.ParameterName = endDatePar;
                            ep.Value = end.Value.ToUniversalTime().Ticks;

                            command.Parameters.Add(ep);
                        }

                        command.CommandText = q_command;

                        res = command.ExecuteReader();

                        // Columns are read by position 0 to 13, so the table must keep this column
                        // order. GetString on a database null in columns 1 to 7 throws, which ends
                        // the read through the catch.
                        while (res.Read())
                        {
                            int id = res.GetInt32(0);
                            string tagName = res.GetString(1);
                            int timeQuality = res.GetInt32(2);
                            int type = res.GetInt32(3);
                            string eventText = res.GetString(4);
                            int priority = res.GetInt32(5);
                            string valueString = res.GetString(6);
                            string alarmCustomizationString = res.GetString(7);
                            decimal ts = res.GetDecimal(8);
                            decimal ackrts = res.GetDecimal(9);
                            decimal rtnrts = res.GetDecimal(10);
                            // Columns 11 to 13 are read with GetValue. A database null comes back
                            // as DBNull.Value, whose ToString is empty, so nulls end up as empty
                            // strings here.
                            object ackUser = res.GetValue(11);
                            object ackComment = res.GetValue(12);
                            object value = res.GetValue(13);

                            // new DateTime(long) has Unspecified kind, and ToLocalTime treats that
                            // kind as UTC. Stored ticks of 08:00 UTC therefore come back as the
                            // ticks of 10:00 in a UTC+2 zone.
                            tableRows.Add(new object[]
                            {
                                id,
                                tagName.Trim(),
                                timeQuality,
                                type,
                                eventText.Trim(),
                                priority,
                                valueString.Trim(),
                                alarmCustomizationString.Trim(),
                                new DateTime((long)ts).ToLocalTime().Ticks,
                                new DateTime((long)ackrts).ToLocalTime().Ticks,
                                new DateTime((long)rtnrts).ToLocalTime().Ticks,
                                ackUser !=null ? ackUser.ToString().Trim():"", 
                                ackComment !=null ? ackComment.ToString().Trim():"", 
                                value !=null ? value.ToString().Trim():"" 
                            });
                        }

                        res.Close();
                        res.Dispose();

                        command.Dispose();
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and not rethrown, so a caller can't tell a
                        // failed read from an empty table.
                        KiwrPfCBlM(ex);
                    }
                    finally
                    {
                        // The finally block runs after success and after a logged failure, so the
                        // reader and the command are released on both paths.
                        if (res != null)
                        {
                            res.Close();
                            res.Dispose();
                            res = null;
                        }

                        if (command != null)
                        {
                            command.Dispose();
                            command = null;
                        }
                    }
                }

            }

            return tableRows;
        }
       
        /// <summary>
        /// Like the first overload, but itemsName pairs each tag with an AlarmFields type. These
        /// pairs only narrow the query when start or end is set, because their terms are written
        /// inside the WHERE block that exists only then. alarmHistFilter may be null, which skips
        /// the filtering, sorting and paging.
        /// </summary>
        public List<object[]> ReadAlarm(string tableName, List<Tuple<string,AlarmFields>> itemsName ,DateTime? start, DateTime? end, bool tsAsDate, AlarmHistFilter alarmHistFilter)
        {
            List<object[]> tableRows = new List<object[]>();

            if (JL7J4KF9cK != null)
            {
                lock (JL7J4KF9cK.ConnectionString)
                {
                    IDbCommand command = null;
                    IDataReader res = null;

                    try
                    {
                        command = JL7J4KF9cK.CreateCommand();

                        string extQuery = "";

                        // TOP is used only for Access and only with a positive Limit. Other
                        // providers page at the end of the query, and for them extQuery stays
                        // empty.
                        if (alarmHistFilter != null && alarmHistFilter.Limit > 0 && IsMicrosoftAccess)
                        {
                            extQuery = string.Format("TOP {0}", alarmHistFilter.Limit);
                        }

                        string q_command = string.Format("SELECT {0} * FROM {1}",extQuery, tableName);

                        bool isAcce = dataSource == Enum.GetName(typeof(DataProviderTypes), DataProviderTypes.MicrosoftAccess);
                        // Access folds case with UCase and the other providers with UPPER. This is
                        // applied to tagname in each tag term.
                        string upper = isAcce ? "UCase" : "UPPER";

                        if (start != null || end != null) {
                            q_command += " WHERE ";

                            if (start != null)
                            {
                                string startDatePar = fgXrS6I71i("startDate");
                                q_command += "ts >= " + startDatePar;

                                IDbDataParameter sp = command.CreateParameter();
                                // Access gets a Decimal parameter and the other providers an
                                // Int64. Both carry the same UTC ticks.
                                sp.DbType = isAcce ? DbType.Decimal : DbType.Int64;
                                sp.ParameterName = startDatePar;
                                sp.Value = start.Value.ToUniversalTime().Ticks;

                                command.Parameters.Add(sp);

                                // With only start, " and (" opens the group of tag terms. With
                                // end, the " AND (" after the end bound opens it. Two items with
                                // both bounds give "ts >= p AND ts <= q AND ((UPPER(tagname) = t0
                                // AND type = y0)OR(UPPER(tagname) = t1 AND type = y1))".
                                if (end == null ) {
                                    q_command +=" and (";
                                }
                            }

                            if (end != null)
                            {
                                if (start != null)
                                {
                                    q_command += " AND ";
                                }

                                string endDatePar = fgXrS6I71i("endDate");
                                q_command += "ts <= " + endDatePar;

                                IDbDataParameter ep = command.CreateParameter();
                                ep.DbType = isAcce ? DbType.Decimal : DbType.Int64;
                                ep.ParameterName = endDatePar;

                                ep.Value = end.Value.ToUniversalTime().Ticks;

                                command.Parameters.Add(ep);
                                q_command += " AND (";
                            }

                            // i counts the tags actually written, not the items seen. This numbers
                            // the parameters tagname0, tagname1 and so on without gaps and decides
                            // when "OR" is needed.
                            int i = 0;

                            foreach (var item in itemsName)
                            {
                                string itemName = item.Item1;

                                // One leading '@' or '#' is dropped, so "@Pump1" and "Pump1" query
                                // the same tag.
                                if (itemName.StartsWith('@'.ToString()) || itemName.StartsWith('#'.ToString()))
                                {
                                    itemName = itemName.Substring(1);
                                }

                                if (alarmHistFilter !=null)
                                {
                                    // Per-item filtering runs only when Filters has entries. An
                                    // item is skipped when it fails any of the Tag, Type or Group
                                    // checks whose keys are present.
                                    if (alarmHistFilter.Filters?.Count> 0) {
                                        bool filtered = false;

                                        // Tag check: an item is kept if its name contains any
                                        // filter value, ignoring case and surrounding spaces. The
                                        // filter "pump" keeps "Pump_01" and drops "Valve_02".
                                        if (alarmHistFilter.Filters.TryGetValue("Tag", out var tagFilters) &&
                                            !tagFilters.Any(x => itemName.ToLower().Contains(x.ToString().Trim().ToLower()))) {
                                            filtered = true;
                                        }

                                        // Type check: the same substring test, run against the
                                        // AlarmFields member name of Item2.
                                        var typeStr = Enum.GetName(typeof(AlarmFields), item.Item2);
                                        if (alarmHistFilter.Filters.TryGetValue("Type",out var typeFiters) && 
                                            !typeFiters.Any(x=>typeStr.ToString().ToLower().Contains(x.ToString().Trim().ToLower()))) {
                                            filtered = true;
                                        }

                                        // The values stored under "Group" are not read. The item
                                        // is kept only if its name equals, ignoring case, a name
                                        // in some non-null group of TagsGroup. When TagsGroup is
                                        // null, this check is skipped.
                                        if (alarmHistFilter.Filters.ContainsKey("Group") && alarmHistFilter.TagsGroup!=null)
                                        {
                                            bool assign = false;

                                            foreach (var alarmGroup in alarmHistFilter.TagsGroup.Values)
                                            {
                                                if (alarmGroup != null && alarmGroup.Any(x => x.Equals(itemName, StringComparison.OrdinalIgnoreCase)))
                                                {
                                                    assign = true;
                                                    break;
                                                }
                                            }

                                            if (!assign)
                                            {
                                                filtered = true;
                                            }
                                        }
                                        if (filtered) {
                                            continue;
                                        }                                  
                                    }
                                }


                                if (i > 0){
                                    q_command += "OR";
                                }

                                // Each kept pair gets its own numbered parameters, so several tags
                                // can share one command.
                                string itemNamePar = fgXrS6I71i("tagname" + i.ToString());
                                string itemTypePar = fgXrS6I71i("type" + i.ToString());
                                q_command +="("+ upper + $"(tagname) = " + itemNamePar + " AND type = " + itemTypePar +")";

                                IDbDataParameter np = command.CreateParameter();
                                np.DbType = DbType.String;
                                np.ParameterName = itemNamePar;
                                // The name is upper-cased here while the column is folded with
                                // UPPER or UCase, so the match is exact but ignores case.
                                np.Value = itemName.ToUpper();

                                command.Parameters.Add(np);

                                IDbDataParameter tp = command.CreateParameter();
                                tp.DbType = DbType.String;
                                tp.ParameterName = itemTypePar;

                                // The type is sent as the name of the AlarmFields member, as a
                                // string.
                                tp.Value = item.Item2.ToString();

                                command.Parameters.Add(tp);

                                i++;
                            }

                            // The parenthesis is closed only when some tag was added. If every
                            // item was filtered out, the text ends with an open " AND (" and the
                            // query fails; the catch then logs the error and returns an empty list.
                            if (i > 0) {
                                q_command += ")";
                            }
                        }

                        // Custom filters and paging are applied even when no date bound is given.
                        if (alarmHistFilter != null) {
                            if (alarmHistFilter.Filters?.Count>0)
                            {
                                var customQuery = "";

                                foreach (var kv in alarmHistFilter.Filters)
                                {
                                    // Empty lists and empty keys are skipped. Tag, Type and Group
                                    // keys, in any casing, are skipped too, because they were
                                    // applied per item above.
                                    if (kv.Value.Count ==0 || 
                                        string.IsNullOrEmpty(kv.Key) || 
                                        kv.Key.ToLower() == "tag" || kv.Key.ToLower() =="type" || kv.Key.ToLower() =="group") {
                                        continue;
                                    }

                                    // Custom filters start with " AND", so they need a WHERE; without
                                    // start or end, a neutral one is added before them.
                                    customQuery +=" AND (";

                                    for (int filterIndex = 0; filterIndex < kv.Value.Count; filterIndex++)
                                    {
                                        if (kv.Value[filterIndex] != null)
                                        {
                                            // A null value skips its term; " OR " is put only after
                                            // a term already written.
                                            if (!customQuery.EndsWith("("))
                                            {
                                                customQuery += " OR ";
                                            }

                                            // Only the exact-case keys "Priority" and "Status"
                                            // write terms.
                                            switch (kv.Key)
                                            {
                                                case "Priority":
                                                    // Priority parameters are numbered by their index in
                                                    // the list, for example priority0 and priority1.
                                                    string priorityPar = fgXrS6I71i("priority" + filterIndex.ToString());
                                                    customQuery += " priorityInt = " + priorityPar;

                                                    IDbDataParameter pp = command.CreateParameter();
                                                    pp.DbType = DbType.Int32;
                                                    pp.ParameterName = priorityPar;
                                                    // checkTypeValue turns "3" into the int 3. A value
                                                    // that doesn't parse stays a string and is given to
                                                    // the Int32 parameter as it is.
                                                    pp.Value = checkTypeValue(DbType.Int32, kv.Value[filterIndex].ToString());

                                                    command.Parameters.Add(pp);

                                                    break;
                                                case "Status":
                                                    // Status words are matched ignoring case. "active"
                                                    // keeps rows whose ReturnTimeDate equals the ticks
                                                    // of DateTime.MinValue in UTC. "acked" keeps rows
                                                    // whose AckTimeDate differs from that number, and
                                                    // "normalized" keeps rows whose ReturnTimeDate
                                                    // differs from it. The number is written into the
                                                    // text, not passed as a parameter.
                                                    switch (kv.Value[filterIndex].ToString().ToLower())
                                                    {
                                                        case "active":
                                                            customQuery += " ReturnTimeDate = " + DateTime.MinValue.ToUniversalTime().Ticks.ToString();
                                                            break;
                                                        case "acked":
                                                            customQuery += " AckTimeDate <> " + DateTime.MinValue.ToUniversalTime().Ticks.ToString();
                                                            break;
                                                        case "normalized":
                                                            customQuery += " ReturnTimeDate <> " + DateTime.MinValue.ToUniversalTime().Ticks.ToString();

                                                            break;
                                                    }

                                                    break;
                                            }
                                        }
                                    }

                                    customQuery += ") ";
                                }

                                if (customQuery.Length > 0 && start == null && end == null)
                                {
                                    q_command += " WHERE 1=1";
                                }

                                q_command += customQuery;
                            }

                            // Sorting and paging are applied only with a positive Limit. Otherwise
                            // rows come back in whatever order the database returns them.
                            if (alarmHistFilter.Limit > 0 )
                            {
                                // SortProperty is used only if it is a plain identifier, because
                                // it goes into the text unparameterized. SortProperty "priority"
                                // with SortDirection "Descending" gives " ORDER BY priority DESC,
                                // id DESC". Any other direction gives ASC, and id DESC always
                                // comes last as the tiebreak.
                                var extSortQuery = string.IsNullOrEmpty(alarmHistFilter.SortProperty) || !Regex.IsMatch(alarmHistFilter.SortProperty, @"^[A-Za-z_][A-Za-z0-9_]*$") ? "" : alarmHistFilter.SortProperty + " "+(alarmHistFilter.SortDirection == Enum.GetName(typeof(ListSortDirection), ListSortDirection.Descending) ? "DESC" : "ASC") +", ";
                             

                                // Access has no OFFSET, so rows are skipped by id. With Limit 50
                                // and Offset 100, joinQuery rewrites "SELECT TOP 50 *" into
                                // "SELECT TOP 100 id". The outer query then drops those 100 ids,
                                // and its TOP 50 takes the next rows.
                                if (IsMicrosoftAccess && alarmHistFilter.Offset>0)
                                {
                                    if (!q_command.Contains("WHERE"))
                                    {
                                        q_command += " WHERE";
                                    }

                                    // The Replace matches because this text was built above with
                                    // the same "SELECT TOP {Limit} *" prefix for Access.
                                    var joinQuery = q_command.Replace("SELECT TOP "+ alarmHistFilter.Limit+" *", "SELECT TOP "+ alarmHistFilter.Offset+" id");

                                    q_command += string.Format(" and (id NOT IN (SELECT id FROM ({0} ORDER BY id DESC)))", joinQuery);
                                }

                                q_command += string.Format(" ORDER BY {0} id DESC", extSortQuery);

                                // SQL Server and Oracle page with OFFSET/FETCH, which needs the
                                // ORDER BY written just before it. An Offset of 0 still writes
                                // "OFFSET 0 ROWS".
                                if (IsSqlClient || IsOracle)
                                {
                                    q_command += string.Format(" OFFSET {0} ROWS FETCH NEXT {1} ROWS ONLY", alarmHistFilter.Offset, alarmHistFilter.Limit);
                                }
                                else if(!IsMicrosoftAccess)
                                {
                                    // Other non-Access providers get, for example, " LIMIT 50
                                    // OFFSET 100". The OFFSET part is left out when Offset is 0.
                                    string offClause = (alarmHistFilter.Offset > 0) ? string.Format(" OFFSET {0}", alarmHistFilter.Offset) : "";

                                    q_command += string.Format(" LIMIT {0}{1}", alarmHistFilter.Limit, offClause);
                                }
                            }
                        }

                        command.CommandText = q_command;

                        res = command.ExecuteReader();

                        while (res.Read())
                        {
                            int id = res.GetInt32(0);
                            string tagName = res.GetString(1);
                            int timeQuality = res.GetInt32(2);
                            int type = res.GetInt32(3);
                            string eventText = res.GetString(4);
                            int priority = res.GetInt32(5);
                            string valueString = res.GetString(6);
                            string alarmCustomizationString = res.GetString(7);
                            decimal ts = res.GetDecimal(8);
                            decimal ackrts = res.GetDecimal(9);
                            decimal rtnrts = res.GetDecimal(10);
                            // Unlike the first overload, nulls in columns 11 and 12 are checked
                            // with IsDBNull before GetString is called.
                            string ackUser = res.IsDBNull(11)?"": res.GetString(11);
                            string ackComment = res.IsDBNull(12)?"": res.GetString(12);
                            // Column 13 is read only when the result has more than 13 columns, so
                            // a table without it yields an empty value.
                            string value = res.FieldCount > 13? (res.IsDBNull(13) ? "" : res.GetString(13)) : "";

                            tableRows.Add(new object[]
                            {
                                id,
                                tagName.Trim(),
                                timeQuality,
                                type,
                                eventText.Trim(),
                                priority,
                                valueString.Trim(),
                                alarmCustomizationString.Trim(),
                                new DateTime((long)ts).ToLocalTime().Ticks,
                                new DateTime((long)ackrts).ToLocalTime().Ticks,
                                new DateTime((long)rtnrts).ToLocalTime().Ticks,
                                ackUser.Trim(),
                                ackComment.Trim(),
                                value.Trim()
                            });
                        }

                        res.Close();
                        res.Dispose();

                        command.Dispose();
                    }

                    catch (Exception ex)
                    {
                        KiwrPfCBlM(ex);
                    }
                    finally
                    {
                        if (res != null)
                        {
                            res.Close();
                            res.Dispose();
                            res = null;
                        }

                        if (command != null)
                        {
                            command.Dispose();
                            command = null;
                        }
                    }
                }

            }

            return tableRows;
        }

        /// <summary>
        /// Deletes rows whose ts is strictly below timestamp, optionally only for one tag. Returns
        /// the count from ExecuteNonQuery. It returns -1 when the connection check fails twice or
        /// when an exception is logged.
        /// </summary>
        public int RemoveItemByTimestamp(string tableName, long timestamp, string tag=null)
        {
            int rowCount = -1;

            try
            {
                // The lock comes before any null check, so a null JL7J4KF9cK throws here. The
                // catch logs the exception and the method returns -1.
                lock (JL7J4KF9cK.ConnectionString)
                {
                    // If twuJu4sDfC returns false, bOprylEGUl is called once with AnnJOU2DI1 and
                    // dhwJXrf4VZ and the check is repeated. A second false returns -1 without
                    // running the delete.
                    if (!twuJu4sDfC())
                    {
                        bOprylEGUl(AnnJOU2DI1, dhwJXrf4VZ);

                        if (!twuJu4sDfC())
                            return rowCount;
                    }

                    using (IDbCommand command = JL7J4KF9cK.CreateCommand())
                    {
                        if (string.IsNullOrEmpty(tag))
                            command.CommandText = $"DELETE FROM {tableName} WHERE ts < {timestamp}";
                        else
                        {
                            string tagPar = fgXrS6I71i("tagname");
                            // The tag is compared exactly as given, without the case folding the
                            // reader uses.
                            command.CommandText = $"DELETE FROM {tableName} WHERE ts < {timestamp} AND tagname = {tagPar}";

                            IDbDataParameter tp = command.CreateParameter();
                            tp.DbType = DbType.String;
                            tp.ParameterName = tagPar;
                            tp.Value = tag;

                            command.Parameters.Add(tp);
                        }
                        rowCount = command.ExecuteNonQuery();
                        command.Dispose();
                    }
                }
             
            }
            catch (Exception ex)
            {
                KiwrPfCBlM(ex);
            }

            return rowCount;
        }

        /// <summary>
        /// Parses a string into the CLR type that matches type. Non-string input, a failed parse or
        /// a type without a case returns value unchanged. For Int32, "42" becomes 42 and "4x" stays
        /// "4x". The TryParse overloads used here follow the current culture, which matters for
        /// Double and Decimal separators.
        /// </summary>
        private object checkTypeValue(DbType type,object value) {
            switch (type)
            {
                case DbType.Byte:
                    {
                        string convValue = value as string;

                        if (byte.TryParse(convValue, out byte result))
                        {
                            return result;
                        }

                        return value;
                    }
                case DbType.SByte:
                    break;
                case DbType.Binary:
                    break;
                case DbType.Boolean:
                    {
                        string convValue = value as string;

                        if (bool.TryParse(convValue, out bool result))
                        {
                            return result;
                        }

                        return value;
                    }
                case DbType.UInt64:
                    {
                        string convValue = value as string;

                        if (ulong.TryParse(convValue, out ulong result))
                        {
                            return result;
                        }

                        return value;
                    }
                case DbType.UInt32:
                    {
                        string convValue = value as string;

                        if (uint.TryParse(convValue, out uint result))
                        {
                            return result;
                        }
                        return value;
                    }
                case DbType.UInt16:
                    {
                        string convValue = value as string;

                        if (ushort.TryParse(convValue, out ushort result))
                        {
                            return result;
                        }
                        return value;
                    }
                case DbType.String:
                    break;
                case DbType.Single:
                    break;
                case DbType.Object:
                    break;
                case DbType.Int64:
                    {
                        string convValue = value as string;

                        if (long.TryParse(convValue, out long result))
                        {
                            return result;
                        }

                        return value;
                    }
                case DbType.Int32:
                    {
                        string convValue = value as string;

                        if (int.TryParse(convValue, out int result))
                        {
                            return result;
                        }

                        return value;
                    }
                case DbType.Int16:
                    {
                        string convValue = value as string;

                        if (short.TryParse(convValue, out short result))
                        {
                            return result;
                        }
                        return value;
                    }
                case DbType.Guid:
                    break;
                case DbType.Double:
                    {
                        string convValue = value as string;

                        if (double.TryParse(convValue, out double result))
                        {
                            return result;
                        }

                        return value;
                    }
                case DbType.Decimal:
                    {
                        // When dhwJXrf4VZ is "System.Data.Odbc" or "MySQL", Decimal values pass
                        // through unparsed, so the string reaches the parameter as it is.
                        if (dhwJXrf4VZ == "System.Data.Odbc" || dhwJXrf4VZ == "MySQL")
                        {
                            return value;
                        }

                        string convValue = value as string;

                        if (decimal.TryParse(convValue, out decimal result))
                        {
                            return result;
                        }

                        return value;
                    }

             
                // These types, and any type not listed, fall through to the final return of the
                // unchanged value.
                case DbType.Currency:
                case DbType.Date:
                case DbType.DateTime:
                case DbType.AnsiString:
                case DbType.Xml:
                case DbType.VarNumeric:
                case DbType.Time:
                default:
                    break;

            }

            return value;
        }

        #region Private method
        #endregion
    }
}
