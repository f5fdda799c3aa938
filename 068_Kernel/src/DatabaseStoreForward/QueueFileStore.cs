/*
 * Persists queued database writes as one JSON file per entry in a single directory, so they can be
 * read back and replayed later. Enqueue turns rows of DataBaseHelper.DataBaseItems into a
 * YpLaFES34FvZwgR0W77 whose column values are stored as invariant-culture text, then writes it
 * through Save. GetEntries loads every readable, valid file, and GetRows rebuilds typed
 * DataBaseItems from an entry using ParseValue. MarkFailed, RecordAttempt and Delete update or
 * remove one entry's file after a replay attempt. Reads, writes and deletes of entry files run
 * under the shared syncRoot lock, and writes and deletes retry through TryFileOperation.
 */
using DataBaseHelper = Kernel.DataBaseHelper;
using Kernel.Helpers;
using Kernel.Messages;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using ConfigSuite.Internationalization;
using ConfigSuite.RuntimeConfiguration;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace DatabaseStoreForward
{
    /// <summary>
    /// Each queued entry lives in its own file named from its Id, so one entry can be updated or
    /// deleted without rewriting the others.
    /// </summary>
    internal sealed class QueueFileStore
    {
        /// <summary>
        /// Root folder for the entry files. It is fixed at construction and used by GetFilePath for
        /// every entry.
        /// </summary>
        private readonly string directory;
        private readonly JsonSerializerOptions jsonOptions;
        /// <summary>
        /// Serializes file access across threads. Save and Delete take it themselves, and
        /// MarkFailed and RecordAttempt call Save while already holding it, which is allowed
        /// because C# locks are re-entrant.
        /// </summary>
        private readonly object syncRoot;

        /// <summary>
        /// Creates the directory up front so the first Save or GetEntries finds it. Save creates it
        /// again in case it has been removed since.
        /// </summary>
        public QueueFileStore(string directoryPath)
        {
            jsonOptions = new JsonSerializerOptions { WriteIndented = false };
            syncRoot = new object();

            directory = directoryPath;
            Directory.CreateDirectory(directory);
        }

        /// <summary>
        /// The Id is a GUID in "N" format, 32 hex digits with no dashes, so it doubles as a file
        /// name that cannot collide. Each null string argument is stored as an empty string, and
        /// the entry is written to disk before it is returned.
        /// </summary>
        public YpLaFES34FvZwgR0W77 Enqueue(string connectionName, string providerName, string tableName, string operation, string displayName, List<List<DataBaseHelper.DataBaseItems>> rows, IEnumerable<string> keyColumns)
        {
            YpLaFES34FvZwgR0W77 entry = new YpLaFES34FvZwgR0W77
            {
                Id = Guid.NewGuid().ToString("N"),
            };
            entry.J11SPvS3F1(connectionName ?? string.Empty);
            entry.Rw6SQ8KCm6(providerName ?? string.Empty);
            entry.zOTSijvvcZ(tableName ?? string.Empty);
            entry.x4TSo2H4hn(operation ?? string.Empty);
            // Falls back to tableName, then to an empty string. A null displayName with table
            // "Orders" gives the display name "Orders".
            entry.DisplayName = displayName ?? tableName ?? string.Empty;
            // The creation time is stored as UTC ticks, so it does not depend on the machine's
            // time zone.
            entry.pdcBblW43x(DateTime.UtcNow.Ticks);
            entry.PmXBMZVY4b(NormalizeColumns(keyColumns));

            YpLaFES34FvZwgR0W77 result = entry;
            // A null rows list becomes an empty record list. Each inner row goes through ToRecord
            // separately.
            result.u98BmfoMiq(rows?.Select(ToRecord).ToList() ?? new List<EISJ4WBfKZxgPdixdsQ>());
            Save(result);
            return result;
        }

        /// <summary>
        /// Files are returned in name order, and names are random GUIDs, so the order does not
        /// follow enqueue order. Callers that need time order must sort on the stored ticks
        /// themselves.
        /// </summary>
        public IEnumerable<YpLaFES34FvZwgR0W77> GetEntries()
        {
            if (!Directory.Exists(directory))
            {
                return Enumerable.Empty<YpLaFES34FvZwgR0W77>();
            }

            lock (syncRoot)
            {
                List<YpLaFES34FvZwgR0W77> entries = new List<YpLaFES34FvZwgR0W77>();

                // A file that cannot be read or parsed, or that fails IsValid, comes back from
                // Read as null. It is skipped here but stays on disk.
                foreach (string filePath in Directory.GetFiles(directory, "*.json").OrderBy(path => path, StringComparer.OrdinalIgnoreCase))
                {
                    YpLaFES34FvZwgR0W77 entry = Read(filePath);
                    if (entry != null)
                    {
                        entries.Add(entry);
                    }
                }

                return entries;
            }
        }

        /// <summary>
        /// Loads and parses every entry file on each call, comparing name to YgRSu6DZji() without
        /// regard to case.
        /// </summary>
        public bool Contains(string name)
        {
            return GetEntries().Any(entry => name.Equals(entry.YgRSu6DZji(), StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Deletes the file by Id, so the entry object passed in only needs a matching Id.
        /// </summary>
        public void Delete(YpLaFES34FvZwgR0W77 entry)
        {
            if (entry == null)
            {
                return;
            }

            lock (syncRoot)
            {
                string filePath = GetFilePath(entry.Id);

                // If the file is already gone, for example deleted earlier, this returns without
                // error.
                if (!File.Exists(filePath))
                {
                    return;
                }

                TryFileOperation(() => File.Delete(filePath), StringTable.DatabaseStoreForward_QueueFileOperationDelete, filePath);
            }
        }

        /// <summary>
        /// Does the same as RecordAttempt and also calls oB4SaIphRQ(true) before the entry is
        /// saved.
        /// </summary>
        public void MarkFailed(YpLaFES34FvZwgR0W77 entry, string error = "")
        {
            if (entry == null)
            {
                return;
            }

            lock (syncRoot)
            {
                entry.oB4SaIphRQ(true);
                // Reads the current attempt count and writes it back plus one. An entry at 2
                // attempts is saved with 3.
                int attempts = entry.n3RSdlAPN2();
                entry.q5fSZD3GUG(attempts + 1);
                entry.ScSBHc0bnH(DateTime.UtcNow.Ticks);
                entry.nJwBReCfl3(error ?? string.Empty);
                Save(entry);
            }
        }

        /// <summary>
        /// Changes the entry object in place and then rewrites its whole file with the new count,
        /// UTC tick time and error text. A null error is stored as an empty string.
        /// </summary>
        public void RecordAttempt(YpLaFES34FvZwgR0W77 entry, string error)
        {
            if (entry == null)
            {
                return;
            }

            lock (syncRoot)
            {
                int attempts = entry.n3RSdlAPN2();
                entry.q5fSZD3GUG(attempts + 1);
                entry.ScSBHc0bnH(DateTime.UtcNow.Ticks);
                entry.nJwBReCfl3(error ?? string.Empty);
                Save(entry);
            }
        }

        /// <summary>
        /// Does the reverse of ToRecord: each stored record becomes one row, and each stored column
        /// becomes one DataBaseItems, its value parsed back by ParseValue.
        /// </summary>
        public List<List<DataBaseHelper.DataBaseItems>> GetRows(YpLaFES34FvZwgR0W77 entry)
        {
            List<List<DataBaseHelper.DataBaseItems>> rows = new List<List<DataBaseHelper.DataBaseItems>>();

            // A null entry, or an entry with no record list, gives an empty row list rather than
            // null.
            if (entry?.nIhBwN7EWv() == null)
            {
                return rows;
            }

            foreach (EISJ4WBfKZxgPdixdsQ record in entry.nIhBwN7EWv())
            {
                List<DataBaseHelper.DataBaseItems> items = new List<DataBaseHelper.DataBaseItems>();
                foreach (dQwWtqBgvdy2T17hOb5 column in record.UHQB9foY6x() ?? Enumerable.Empty<dQwWtqBgvdy2T17hOb5>())
                {
                    items.Add(new DataBaseHelper.DataBaseItems(column.ColumnName, ParseValue(column), column.MqiB3j3ysm(), column.mmuBKCLhKd(), column.UlqBTny4Vd(), column.h7hBk1X18H()));
                }

                rows.Add(items);
            }

            return rows;
        }

        /// <summary>
        /// Drops null and blank names, trims the rest and removes case-insensitive duplicates,
        /// keeping the first. For example, [" Id", "id", "", "Name"] becomes ["Id", "Name"].
        /// </summary>
        private static List<string> NormalizeColumns(IEnumerable<string> columns)
        {
            if (columns == null)
            {
                return new List<string>();
            }

            return columns
              .Where(column => !string.IsNullOrWhiteSpace(column))
              .Select(column => column.Trim())
              .Distinct(StringComparer.InvariantCultureIgnoreCase)
              .ToList();
        }

        /// <summary>
        /// Copies each item's name, type data and flags into a new column, and stores the value as
        /// text through FormatValue. A null items list gives a record with no columns.
        /// </summary>
        private static EISJ4WBfKZxgPdixdsQ ToRecord(List<DataBaseHelper.DataBaseItems> items)
        {
            EISJ4WBfKZxgPdixdsQ record = new EISJ4WBfKZxgPdixdsQ();
            foreach (DataBaseHelper.DataBaseItems item in items ?? Enumerable.Empty<DataBaseHelper.DataBaseItems>())
            {
                List<dQwWtqBgvdy2T17hOb5> columns = record.UHQB9foY6x();
                dQwWtqBgvdy2T17hOb5 column = new dQwWtqBgvdy2T17hOb5
                {
                    ColumnName = item.ColumnName
                };
                column.TEbB09xWls(item.ColumnType);
                column.OkKBuOaT73(item.DbType);
                column.yyJBWLkdF5(item.IsNotNull);
                column.mpaBNZQ6a2(item.IsIdentity);
                column.cKiBhg0ifu(FormatValue(item.ColumnValue));
                // Stored apart from the text, because FormatValue turns both null and an empty
                // string into "".
                column.w1DBxJ9YK7(item.ColumnValue != null);
                columns.Add(column);
            }

            return record;
        }

        /// <summary>
        /// Numbers and bools are written in the invariant culture so they match the invariant
        /// parsing in ParseValue. The double 1.5 becomes "1.5" even under a culture that uses a
        /// comma for decimals. Any other type falls back to ToString() in the current culture.
        /// </summary>
        private static string FormatValue(object value)
        {
            return value switch
            {
                null => string.Empty,
                bool boolValue => boolValue.ToString(CultureInfo.InvariantCulture),
                byte byteValue => byteValue.ToString(CultureInfo.InvariantCulture),
                short shortValue => shortValue.ToString(CultureInfo.InvariantCulture),
                ushort ushortValue => ushortValue.ToString(CultureInfo.InvariantCulture),
                int intValue => intValue.ToString(CultureInfo.InvariantCulture),
                uint uintValue => uintValue.ToString(CultureInfo.InvariantCulture),
                long longValue => longValue.ToString(CultureInfo.InvariantCulture),
                ulong ulongValue => ulongValue.ToString(CultureInfo.InvariantCulture),
                float floatValue => floatValue.ToString(CultureInfo.InvariantCulture),
                double doubleValue => doubleValue.ToString(CultureInfo.InvariantCulture),
                decimal decimalValue => decimalValue.ToString(CultureInfo.InvariantCulture),
                _ => value.ToString()
            };
        }

        /// <summary>
        /// Parses the stored text back into a CLR value based on the column's DbType. DbTypes
        /// without a case below are returned as the raw string.
        /// </summary>
        private static object ParseValue(dQwWtqBgvdy2T17hOb5 column)
        {
            // When the column is null or G47Bj2wrf4() returns false, the value is null and not a
            // default number.
            if (column == null || !column.G47Bj2wrf4())
            {
                return null;
            }

            string text = column.mWkBpJ3MBw() ?? string.Empty;
            switch (column.mmuBKCLhKd())
            {
                case DbType.Boolean:
                    bool boolValue;
                    // Text that does not parse gives false, the same result as a stored "False".
                    return bool.TryParse(text, out boolValue) && boolValue;
                case DbType.Byte:
                    byte byteValue;
                    // In this case and the numeric cases below, text that does not parse or is out
                    // of range gives zero of the matching type. For example, "300" for Byte or
                    // "abc" for Int32 both give 0.
                    return byte.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out byteValue) ? byteValue : (byte)0;
                case DbType.Decimal:
                    decimal decimalValue;
                    return decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out decimalValue) ? decimalValue : decimal.Zero;
                case DbType.Double:
                    double doubleValue;
                    return double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue) ? doubleValue : 0D;
                case DbType.Int16:
                    short shortValue;
                    return short.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out shortValue) ? shortValue : (short)0;
                case DbType.Int32:
                    int intValue;
                    return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out intValue) ? intValue : 0;
                case DbType.Int64:
                    long longValue;
                    return long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out longValue) ? longValue : 0L;
                case DbType.Single:
                    float floatValue;
                    return float.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out floatValue) ? floatValue : 0F;
                case DbType.UInt16:
                    ushort ushortValue;
                    return ushort.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out ushortValue) ? ushortValue : (ushort)0;
                case DbType.UInt32:
                    uint uintValue;
                    return uint.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out uintValue) ? uintValue : (uint)0;
                case DbType.UInt64:
                    ulong ulongValue;
                    return ulong.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out ulongValue) ? ulongValue : 0UL;
                default:
                    return text;
            }
        }

        /// <summary>
        /// Serializes the whole entry to compact JSON and overwrites its file. Enqueue, MarkFailed
        /// and RecordAttempt all persist through this method.
        /// </summary>
        private void Save(YpLaFES34FvZwgR0W77 entry)
        {
            if (entry == null)
            {
                return;
            }

            lock (syncRoot)
            {
                Directory.CreateDirectory(directory);

                string filePath = GetFilePath(entry.Id);
                string json = System.Text.Json.JsonSerializer.Serialize(entry, jsonOptions);

                TryFileOperation(() => System.IO.File.WriteAllText(filePath, json), StringTable.DatabaseStoreForward_QueueFileOperationSave, filePath);
            }
        }

        /// <summary>
        /// Any read or JSON error, as well as an entry that fails IsValid, gives null, so one
        /// damaged file cannot stop GetEntries.
        /// </summary>
        private YpLaFES34FvZwgR0W77 Read(string filePath)
        {
            try
            {
                YpLaFES34FvZwgR0W77 entry = JsonSerializer.Deserialize<YpLaFES34FvZwgR0W77>(File.ReadAllText(filePath), jsonOptions);
                return IsValid(entry) ? entry : null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// An entry counts as valid only if it has a non-blank Id, non-blank YgRSu6DZji() and
        /// JNNSNjh87S() values, and at least one item in nIhBwN7EWv().
        /// </summary>
        private static bool IsValid(YpLaFES34FvZwgR0W77 entry)
        {
            return entry != null && !string.IsNullOrWhiteSpace(entry.Id) && !string.IsNullOrWhiteSpace(entry.YgRSu6DZji()) && !string.IsNullOrWhiteSpace(entry.JNNSNjh87S()) && entry.nIhBwN7EWv() != null && entry.nIhBwN7EWv().Count > 0;
        }

        private string GetFilePath(string id)
        {
            return Path.Combine(directory, id + ".json");
        }

        /// <summary>
        /// Makes up to three attempts with a 100 ms pause between them, so there are at most about
        /// 200 ms of waiting. Only IOException and UnauthorizedAccessException are retried. Any
        /// other exception passes up to the caller.
        /// </summary>
        private static bool TryFileOperation(Action operation, string operationName, string filePath)
        {
            const int maxAttempts = 3;

            for (int attempt = 1; attempt <= maxAttempts; attempt++)
            {
                try
                {
                    operation();
                    return true;
                }
                catch (IOException ioException)
                {
                    if (attempt == maxAttempts)
                    {
                        LogFailure(operationName, filePath, ioException);
                        return false;
                    }

                    Thread.Sleep(100);
                }
                catch (UnauthorizedAccessException accessException)
                {
                    if (attempt == maxAttempts)
                    {
                        LogFailure(operationName, filePath, accessException);
                        return false;
                    }

                    Thread.Sleep(100);
                }
            }

            // Only reached if the loop finishes without returning, which the final-attempt
            // branches above do not allow.
            return false;
        }

        /// <summary>
        /// Sends the error to the runtime log when Program.IsRuntime is set, and to the general
        /// Logger otherwise.
        /// </summary>
        private static void LogFailure(string operationName, string filePath, Exception exception)
        {
            string message = string.Format(StringTable.DatabaseStoreForward_QueueFileOperationFailed, operationName, filePath, exception.Message);
            if (Program.IsRuntime)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Database, message);
            }
            else
            {
                Logger.Log(MessageSeverity.Error, message);
            }
        }
    }
}
