/*
 * Builds and runs one provider-specific SQL query that splits the ts range between two dates into
 * a given number of buckets and returns the minimum and maximum of each requested column per
 * bucket. GetHistoryAggregated gets the bucket-index SQL fragment from GetBucketExpression and
 * wraps it in an inner select that a GROUP BY bucket consumes. It binds the start and end ticks
 * and the bucket count in the form each provider's placeholders need, using DbCommandAddParameter,
 * then turns each group row into two object arrays. The GetLongValue, GetIntValue and
 * GetStringValue helpers convert one reader value with invariant culture.
 */
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Reflection;
using System.Text;
using System;
using System.Collections.Generic;

namespace Kernel.DataBaseHelper
{
    public partial class DatabaseManager
    {
        #region Public Methods
        /// <summary>
        /// Returns null without running anything when GetBucketExpression has no fragment for the
        /// provider. Otherwise it adds two arrays per bucket, in bucket order: first the timestamp
        /// and the minima, then the same timestamp and the maxima. The ts column is compared
        /// against UTC tick values, so it must hold ticks.
        /// </summary>
        public List<object[]>? GetHistoryAggregated(string tableName, DateTime start, DateTime end, bool tsAsDate, List<string> columns, double bucketsNumber)
        {
            var results = new List<object[]>();

            IDbCommand? cmd = null;
            IDataReader? reader = null;

            try
            {
                cmd = this._cnn!.CreateCommand();

                // The named-parameter branch adds each of p0, p1 and p2 only once, although the
                // SQL references them several times. Oracle binds by position unless BindByName is
                // set, so it is set here through reflection.
                if (this.IsOracle)
                    cmd.GetType().InvokeMember("BindByName", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.SetProperty, null, cmd, new object[1] { true });

                string p0 = GetParamName("startDate");
                string p1 = GetParamName("endDate");
                string p2 = GetParamName("buckets");

                // --- builder for min/max columns ---
                var minMaxColsBuilder = new StringBuilder();
                foreach (var col in columns)
                {
                    string escaped = GetEscapeValue(col);
                    string minAlias = col + "_min";
                    string maxAlias = col + "_max";
                    minMaxColsBuilder.AppendLine($"MIN({escaped}) as {minAlias},");
                    minMaxColsBuilder.AppendLine($"MAX({escaped}) as {maxAlias},");
                }

                // Removes the last comma and line break so the final MAX line runs straight into
                // the FROM. The aliases use the raw column name, and the reader later looks them
                // up by that same name.
                if (minMaxColsBuilder.Length > 0)
                    minMaxColsBuilder.Length -= 1 + Environment.NewLine.Length;

                // --- compute bucket expression (inline, provider-aware) ---
                string? bucketExpr = GetBucketExpression(p0, p1, p2);
                // Nothing has been opened yet, so the finally block only disposes the command.
                if (bucketExpr == null)
                    return null;

                // --- original source columns for inner select (no grouping involved) ---
                var outerSelCols = new StringBuilder();
                foreach (var col in columns)
                {
                    outerSelCols.AppendLine($"{GetEscapeValue(col)},");
                }
                if (outerSelCols.Length > 0) outerSelCols.Length -= 1 + Environment.NewLine.Length;

                // Tags every row in the inclusive ts range with its bucket index; the outer query
                // groups on that index.
                string source =
$@"
SELECT
    ts,
    {outerSelCols},
    {bucketExpr} as bucket
FROM {tableName}
WHERE ts BETWEEN {p0} AND {p1}";

                // MIN(ts) gives each bucket the timestamp of its earliest row, and this becomes
                // slot 0 of both result arrays.
                string q = $@"
SELECT
    bucket,
    MIN(ts) as ts,
    {minMaxColsBuilder}
FROM (
    {source}
) t
GROUP BY bucket
ORDER BY bucket";

                cmd.CommandText = q;

                // Converting both ends to UTC ticks lets them compare directly with the stored
                // tick values.
                long startTicks = start.ToUniversalTime().Ticks;
                long endTicks = end.ToUniversalTime().Ticks;

                if (IsOdbcMySql() || IsOdbcDriver("maodbc"))
                {
                    // Parameters must appear in order of '?' placeholders.
                    // Bucket expression: p0, p1, p0, p2; then the WHERE range: p0, p1.
                    DbCommandAddParameter(cmd: cmd, parameterName: null, value: startTicks, dbType: DbType.Decimal);
                    DbCommandAddParameter(cmd: cmd, parameterName: null, value: endTicks, dbType: DbType.Decimal);
                    DbCommandAddParameter(cmd: cmd, parameterName: null, value: startTicks, dbType: DbType.Decimal);
                    DbCommandAddParameter(cmd: cmd, parameterName: null, value: bucketsNumber, dbType: DbType.Int32);

                    // generic WHERE range
                    DbCommandAddParameter(cmd: cmd, parameterName: null, value: startTicks, dbType: DbType.Decimal);
                    DbCommandAddParameter(cmd: cmd, parameterName: null, value: endTicks, dbType: DbType.Decimal);
                }
                else if (IsOdbcSqlLite())
                {
                    // ODBC SQLite doesn't support named parameters either; use positional markers in order.
                    DbCommandAddParameter(cmd: cmd, parameterName: null, value: startTicks, dbType: DbType.Int64);
                    // The eight values follow the order of the '?' markers. The SQLite bucket
                    // expression uses start, end, start, end, start, buckets, and the WHERE range
                    // then uses start, end.
                    DbCommandAddParameter(cmd: cmd, parameterName: null, value: endTicks, dbType: DbType.Int64);
                    DbCommandAddParameter(cmd: cmd, parameterName: null, value: startTicks, dbType: DbType.Int64);
                    DbCommandAddParameter(cmd: cmd, parameterName: null, value: endTicks, dbType: DbType.Int64);
                    DbCommandAddParameter(cmd: cmd, parameterName: null, value: startTicks, dbType: DbType.Int64);
                    DbCommandAddParameter(cmd: cmd, parameterName: null, value: bucketsNumber, dbType: DbType.Int32);
                    DbCommandAddParameter(cmd: cmd, parameterName: null, value: startTicks, dbType: DbType.Int64);
                    DbCommandAddParameter(cmd: cmd, parameterName: null, value: endTicks, dbType: DbType.Int64);
                }
                else if (IsSqlLite())
                {
                    // A named marker can appear many times in the SQL but needs only one bound
                    // parameter.
                    DbCommandAddParameter(cmd: cmd, parameterName: p0, value: startTicks, dbType: DbType.Int64);
                    DbCommandAddParameter(cmd: cmd, parameterName: p1, value: endTicks, dbType: DbType.Int64);
                    DbCommandAddParameter(cmd: cmd, parameterName: p2, value: bucketsNumber, dbType: DbType.Int32);
                }
                else
                {
                    DbCommandAddParameter(cmd: cmd, parameterName: p0, value: startTicks, dbType: DbType.Decimal);
                    DbCommandAddParameter(cmd: cmd, parameterName: p1, value: endTicks, dbType: DbType.Decimal);
                    DbCommandAddParameter(cmd: cmd, parameterName: p2, value: bucketsNumber, dbType: DbType.Int32);
                }

                reader = cmd.ExecuteReader();

                // Resolves the ordinals once, before the loop, so each row avoids a name lookup
                // per column.
                var colOrdinals = new Dictionary<string, (int minOrd, int maxOrd)>();
                foreach (var col in columns)
                {
                    colOrdinals[col] = (reader.GetOrdinal(col + "_min"), reader.GetOrdinal(col + "_max"));
                }

                int ordTs = reader.GetOrdinal("ts");
                long rowsRead = 0;

                while (reader.Read())
                {
                    // Slot 0 holds the timestamp and slots 1 to columns.Count hold values in the
                    // order of columns.
                    var minBehindObjects = new object[columns.Count + 1];
                    var maxBehindObjects = new object[columns.Count + 1];

                    // Example: with tsAsDate false, a bucket whose earliest row has ts
                    // 638000000000000000 puts that long into slot 0 of both arrays.
                    long tsTicks = System.Convert.ToInt64(reader.GetValue(ordTs));
                    if (tsAsDate)
                    {
                        // The ticks are read as UTC, then shown in local time.
                        var date = new DateTime(tsTicks, DateTimeKind.Utc).ToLocalTime();
                        minBehindObjects[0] = date;
                        maxBehindObjects[0] = date;
                    }
                    else
                    {
                        minBehindObjects[0] = tsTicks;
                        maxBehindObjects[0] = tsTicks;
                    }

                    int cIdx = 1;
                    foreach (var col in columns)
                    {
                        var ords = colOrdinals[col];
                        int minOrd = ords.minOrd;
                        int maxOrd = ords.maxOrd;

                        // A NULL min or max stays null; any other value becomes a double.
                        minBehindObjects[cIdx] = reader.IsDBNull(minOrd) ? null : System.Convert.ToDouble(reader.GetValue(minOrd));
                        maxBehindObjects[cIdx] = reader.IsDBNull(maxOrd) ? null : System.Convert.ToDouble(reader.GetValue(maxOrd));
                        cIdx++;
                    }

                    // Adding min before max puts bucket k at results[2k] and results[2k+1].
                    results.Add(minBehindObjects);
                    results.Add(maxBehindObjects);
                    rowsRead++;
                }
            }
            catch (Exception ex)
            {
                // Both error hooks run before the rethrow, and the caller then gets the original
                // exception.
                this.DataAccessOnError(ex, null);
                this.DataBaseAccessException(ex, null, null);
                throw;
            }
            finally
            {
                // Closes the reader before the command is disposed.
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                if (cmd != null)
                    cmd.Dispose();
            }

            return results;
        }

        /// <summary>
        /// Does nothing for a null command. A null name is used for positional '?' markers.
        /// </summary>
        private void DbCommandAddParameter(IDbCommand cmd, string? parameterName, object value, DbType dbType)
        {
            if (cmd == null)
                return;

            IDbDataParameter parameter = cmd.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = value;
            parameter.DbType = dbType;
            cmd.Parameters.Add(parameter);
        }

        /// <summary>
        /// Tries Convert.ToInt64 first and falls back to parsing the text with NumberStyles.Any.
        /// Example: "1,234" fails the convert but parses to 1234. A value that neither step can
        /// read gives null, not an exception.
        /// </summary>
        private static long? GetLongValue(IDataReader? r, int i)
        {
            if (r == null || r.IsDBNull(i)) return null;
            object? v = r.GetValue(i);
            if (v == null || v == DBNull.Value) return null;
            try
            {
                return System.Convert.ToInt64(v, CultureInfo.InvariantCulture);
            }
            catch
            {
                return long.TryParse(System.Convert.ToString(v, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out var x) ? x : null;
            }
        }

        /// <summary>
        /// Same steps as GetLongValue with int. Example: 3000000000 overflows the convert and fails
        /// the parse, so the result is null.
        /// </summary>
        private static int? GetIntValue(IDataReader r, int i)
        {
            if (r == null || r.IsDBNull(i)) return null;
            object? v = r.GetValue(i);
            if (v == null || v == DBNull.Value) return null;
            try
            {
                return System.Convert.ToInt32(v, CultureInfo.InvariantCulture);
            }
            catch
            {
                return int.TryParse(System.Convert.ToString(v, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out var x) ? x : null;
            }
        }

        /// <summary>
        /// Returns an empty string rather than null for a NULL or missing value.
        /// </summary>
        private static string GetStringValue(IDataReader r, int i)
        {
            if (r == null || r.IsDBNull(i)) return string.Empty;
            object? v = r.GetValue(i);
            if (v == null || v == DBNull.Value) return string.Empty;
            string? s = System.Convert.ToString(v, CultureInfo.InvariantCulture);
            return s ?? string.Empty;
        }

        /// <summary>
        /// Returns an SQL fragment mapping ts to a 0-based bucket index. Example: start 0, end 100,
        /// buckets 10 gives bucket 5 for ts 55. A row with ts equal to end gets index 10, one past
        /// the last regular bucket. When start equals end, Access and SQLite divide by 1, while SQL
        /// Server, MySQL and Oracle get NULL through NULLIF. The provider checks run in order, and
        /// the first match wins.
        /// </summary>
        private string? GetBucketExpression(string startParamName, string endParamName, string bucketsParamName)
        {
            if (IsMicrosoftAccess)
            {
                // Access has no FLOOR; emulate with INT (VBA-style truncation)
                return $@"
INT(
    ((ts - {startParamName}) / IIF(({endParamName} - {startParamName}) = 0, 1, ({endParamName} - {startParamName})))
    * {bucketsParamName}
)";
            }
            else if (IsSqlClient)
            {
                // SQL Server: buckets count scaled as DECIMAL, result truncated to BIGINT
                return
$@"
CAST(
    (
        (ts - {startParamName}) * CAST({bucketsParamName} AS DECIMAL(20,0))
    ) / NULLIF({endParamName} - {startParamName}, 0)
AS BIGINT)";
            }
            else if (IsPostgresSQL)
            {
                // PostgreSQL: width_bucket is 1-based, shift to 0-based
                return $@"
(width_bucket(
    ts,
    {startParamName},
    {endParamName},
    {bucketsParamName}
) - 1)";
            }
            else if (IsSqlLite())
            {
                // SQLite: FLOOR not available => truncation via CAST AS INTEGER
                return
$@"
CAST(
    (
        ((ts - {startParamName}) * 1.0) /
        (CASE WHEN ({endParamName} - {startParamName}) = 0 THEN 1 ELSE ({endParamName} - {startParamName}) END)
    ) * {bucketsParamName}
AS INTEGER)";
            }
            else if (IsOdbcSqlLite())
            {
                // ODBC SQLite: same expression as SQLite
                return
$@"
CAST(
    (
        ((ts - {startParamName}) * 1.0) /
        (CASE WHEN ({endParamName} - {startParamName}) = 0 THEN 1 ELSE ({endParamName} - {startParamName}) END)
    ) * {bucketsParamName}
AS INTEGER)";
            }
            else if (IsOdbcMySql() || IsOdbcDriver("maodbc"))
            {
                // MySQL/MariaDB ODBC: FLOOR available
                return
$@"
FLOOR(
    ((ts - {startParamName}) / NULLIF({endParamName} - {startParamName}, 0)) * {bucketsParamName}
)";
            }
            else if (IsOracle)
            {
                // Oracle: FLOOR available
                return
$@"
FLOOR(
    ((ts - {startParamName}) / NULLIF({endParamName} - {startParamName}, 0)) * {bucketsParamName}
)";
            }
            else
            {
                // With no fragment, GetHistoryAggregated returns null to its caller.
                return null;
            }
        }
        #endregion Public Methods
    }
}
