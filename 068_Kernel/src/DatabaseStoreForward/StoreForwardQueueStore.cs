/*
 * Keeps pending database writes as one JSON file per entry in a folder, so they can be replayed
 * later in the order they were queued. Enqueue turns DataBaseItems rows into columns whose values
 * are kept as text and saves them. GetEntries reads the valid files back oldest first, and
 * ReadDataRows rebuilds DataBaseItems by parsing each value by its DbType. MarkError and
 * MarkSecondaryMirrored rewrite an entry's file after an attempt, and Delete removes it. File
 * access goes through one lock object and a helper that retries and logs.
 */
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
using Kernel.Helpers;
using Kernel.Messages;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Kernel.DataBaseHelper
{
    /// <summary>
    /// The local store-and-forward queue of DatabaseStoreForwardCoordinator: one JSON file per
    /// entry in the given folder, replayed in the order the entries were queued.
    /// </summary>
    internal sealed class StoreForwardQueueStore
    {
        private readonly string directory;
        /// <summary>
        /// Files are written on a single line; the same options are used when reading them back.
        /// </summary>
        private readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions { WriteIndented = false };
        /// <summary>
        /// Guards the folder and file operations of this instance; Save takes it again inside
        /// MarkError, MarkSecondaryMirrored and Enqueue, which is allowed because a Monitor lock is
        /// reentrant.
        /// </summary>
        private readonly object syncRoot = new object();

        public StoreForwardQueueStore(string directoryPath)
        {
            directory = directoryPath;
        }

        /// <summary>
        /// The Id is a GUID in 32 hex digits without hyphens and also names the file. A null
        /// secondary table or display name falls back to the primary table name. Match columns lose
        /// blanks, are trimmed and deduplicated without regard to case, keeping the first: [" Id",
        /// "id", ""] gives ["Id"].
        /// </summary>
        public StoreForwardQueueEntry Enqueue(string primaryConnection, string secondaryConnection, string primaryTableName, string secondaryTableName, string displayName, List<List<DataBaseItems>> rows, IEnumerable<string> matchColumns)
        {
            StoreForwardQueueEntry entry = new StoreForwardQueueEntry
            {
                Id = Guid.NewGuid().ToString("N"),
                PrimaryConnection = primaryConnection ?? string.Empty,
                SecondaryConnection = secondaryConnection ?? string.Empty,
                PrimaryTableName = primaryTableName ?? string.Empty,
                SecondaryTableName = secondaryTableName ?? primaryTableName ?? string.Empty,
                DisplayName = displayName ?? primaryTableName ?? string.Empty,
                CreatedUtcTicks = DateTime.UtcNow.Ticks,
                MatchColumns = matchColumns?.Where(column => !string.IsNullOrWhiteSpace(column)).Select(column => column.Trim())
                    .Distinct(StringComparer.InvariantCultureIgnoreCase).ToList() ?? new List<string>(),
                Rows = rows?.Select(ToColumns).ToList() ?? new List<List<StoreForwardQueueColumn>>()
            };
            // If the write still fails after its retries, the error is only logged and the entry
            // is returned anyway, with no file behind it.
            Save(entry);
            return entry;
        }

        /// <summary>
        /// The valid entries, oldest first. Unreadable files are skipped and left in the folder.
        /// </summary>
        public IEnumerable<StoreForwardQueueEntry> GetEntries()
        {
            lock (syncRoot)
            {
                if (!Directory.Exists(directory))
                    return Enumerable.Empty<StoreForwardQueueEntry>();

                // Ties in creation ticks are broken by Id in ordinal order, so the order is
                // stable. ToList runs the reads while the lock is still held.
                return Directory.GetFiles(directory, "*.json")
                    .Select(Read)
                    .Where(entry => entry != null)
                    .OrderBy(entry => entry.CreatedUtcTicks)
                    .ThenBy(entry => entry.Id, StringComparer.Ordinal)
                    .ToList();
            }
        }

        public bool HasPendingEntries(string primaryConnection)
        {
            // Reads and parses every queue file on each call; the connection strings are compared
            // without regard to case.
            return GetEntries().Any(entry => string.Equals(entry.PrimaryConnection, primaryConnection, StringComparison.InvariantCultureIgnoreCase));
        }

        public List<List<DataBaseItems>> ReadDataRows(StoreForwardQueueEntry entry)
        {
            List<List<DataBaseItems>> rows = new List<List<DataBaseItems>>();
            // A null entry or null Rows gives an empty list, and a null row gives an empty row
            // instead of an exception.
            foreach (List<StoreForwardQueueColumn> row in entry?.Rows ?? new List<List<StoreForwardQueueColumn>>())
            {
                rows.Add((row ?? new List<StoreForwardQueueColumn>())
                    .Select(column => new DataBaseItems(column.ColumnName, ParseValue(column), column.ColumnType, column.DbType, column.IsNotNull, column.IsIdentity))
                    .ToList());
            }

            return rows;
        }

        public void MarkError(StoreForwardQueueEntry entry, string error)
        {
            if (entry == null)
                return;

            lock (syncRoot)
            {
                // The passed object itself is changed and then persisted, so the caller's copy and
                // the file stay the same.
                entry.Attempts++;
                entry.LastAttemptUtcTicks = DateTime.UtcNow.Ticks;
                entry.LastError = error ?? string.Empty;
                Save(entry);
            }
        }

        public void MarkSecondaryMirrored(StoreForwardQueueEntry entry, string error)
        {
            if (entry == null)
                return;

            lock (syncRoot)
            {
                // The flag and the error text are saved together; a null error is stored as an
                // empty string.
                entry.IsSecondaryMirrored = true;
                entry.LastError = error ?? string.Empty;
                Save(entry);
            }
        }

        public void Delete(StoreForwardQueueEntry entry)
        {
            if (entry == null)
                return;

            lock (syncRoot)
            {
                // A missing file is not an error. If deletion fails, the failure is only logged
                // and the file stays, so GetEntries will return the entry again.
                string filePath = GetFilePath(entry.Id);
                if (File.Exists(filePath))
                    TryFileOperation(() => File.Delete(filePath), StringTable.DatabaseStoreForward_QueueFileOperationDelete, filePath);
            }
        }

        private static List<StoreForwardQueueColumn> ToColumns(List<DataBaseItems> items)
        {
            // HasValue is false for both null and DBNull, and Value is then empty. IFormattable
            // values such as numbers are written with the invariant culture, so 1.5 becomes "1.5"
            // whatever the current culture is.
            return (items ?? new List<DataBaseItems>()).Select(item => new StoreForwardQueueColumn
            {
                ColumnName = item.ColumnName,
                ColumnType = item.ColumnType,
                DbType = item.DbType,
                IsNotNull = item.IsNotNull,
                IsIdentity = item.IsIdentity,
                HasValue = item.ColumnValue != null && item.ColumnValue != DBNull.Value,
                Value = item.ColumnValue is IFormattable formattable ? formattable.ToString(null, CultureInfo.InvariantCulture) : item.ColumnValue?.ToString() ?? string.Empty
            }).ToList();
        }

        private static object ParseValue(StoreForwardQueueColumn column)
        {
            // Null and DBNull both come back as null, never as DBNull.
            if (column == null || !column.HasValue)
                return null;

            string text = column.Value ?? string.Empty;
            switch (column.DbType)
            {
                case DbType.Boolean:
                    // Text that does not parse gives false.
                    return bool.TryParse(text, out bool boolValue) && boolValue;
                case DbType.Byte:
                    // Numeric text that does not parse gives zero of the column's type rather than
                    // an error, e.g. "abc" in an Int32 column gives 0.
                    return byte.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out byte byteValue) ? byteValue : (byte)0;
                case DbType.Int16:
                    return short.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out short shortValue) ? shortValue : (short)0;
                case DbType.Int32:
                    return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int intValue) ? intValue : 0;
                case DbType.Int64:
                    return long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long longValue) ? longValue : 0L;
                case DbType.Single:
                    // NumberStyles.Any accepts signs, thousands separators, exponents and currency
                    // symbols in the invariant format.
                    return float.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out float floatValue) ? floatValue : 0F;
                case DbType.Double:
                    return double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out double doubleValue) ? doubleValue : 0D;
                case DbType.Decimal:
                    return decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal decimalValue) ? decimalValue : decimal.Zero;
                case DbType.DateTime:
                case DbType.DateTime2:
                    // RoundtripKind keeps a "Z" or offset in the text as the DateTime's kind; text
                    // that does not parse is returned unchanged as a string.
                    return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime dateValue) ? dateValue : (object)text;
                default:
                    // Every other DbType, such as String or Guid, is handed back as the stored
                    // text.
                    return text;
            }
        }

        private void Save(StoreForwardQueueEntry entry)
        {
            lock (syncRoot)
            {
                // Creates the folder on the first save and does nothing when it already exists.
                Directory.CreateDirectory(directory);
                string filePath = GetFilePath(entry.Id);
                string json = JsonSerializer.Serialize(entry, jsonOptions);
                // WriteAllText replaces the whole file, so each save rewrites the complete entry.
                TryFileOperation(() => File.WriteAllText(filePath, json), StringTable.DatabaseStoreForward_QueueFileOperationSave, filePath);
            }
        }

        private StoreForwardQueueEntry Read(string filePath)
        {
            try
            {
                StoreForwardQueueEntry entry = JsonSerializer.Deserialize<StoreForwardQueueEntry>(File.ReadAllText(filePath), jsonOptions);
                // An entry without an Id, without a PrimaryConnection or without rows counts as
                // unreadable, just like a file that cannot be read or parsed.
                return entry != null && !string.IsNullOrWhiteSpace(entry.Id) && !string.IsNullOrWhiteSpace(entry.PrimaryConnection) && entry.Rows != null && entry.Rows.Count > 0 ? entry : null;
            }
            catch
            {
                return null;
            }
        }

        private string GetFilePath(string id)
        {
            // Enqueue, Save and Delete all use this path, so an entry is found again only through
            // its Id.
            return Path.Combine(directory, id + ".json");
        }

        /// <summary>
        /// IO and access errors are retried up to 3 times, 100 ms apart, then logged.
        /// </summary>
        private static bool TryFileOperation(Action operation, string operationName, string filePath)
        {
            // The loop has no exit condition and ends only through one of its returns.
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    operation();
                    return true;
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    // Only IO and access errors are retried; any other exception propagates on its
                    // first occurrence.
                    if (attempt == 3)
                    {
                        string message = string.Format(StringTable.DatabaseStoreForward_QueueFileOperationFailed, operationName, filePath, ex.Message);
                        // The message goes to the runtime log when the process is the runtime, and
                        // to the general log otherwise.
                        if (Program.IsRuntime)
                            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Database, message);
                        else
                            Logger.Log(MessageSeverity.Error, message);
                        return false;
                    }

                    // With two waits of 100 ms, the helper gives up after about 200 ms of sleeping
                    // plus the time of the three attempts.
                    Thread.Sleep(100);
                }
            }
        }
    }
}
