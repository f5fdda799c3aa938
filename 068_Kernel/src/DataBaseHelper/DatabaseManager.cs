/*
 * Part of the database manager: the constructor finds the named connection in the project
 * settings, normalizes it, and stores its connection string with relative paths resolved, plus its
 * data source and provider. The static helpers turn a database exception into one localized log
 * line: they redact credentials, pick the first usable exception message, list up to three ODBC
 * error records, and send the result to the runtime logger or the design-time logger depending on
 * `Program.IsRuntime`. Every text that reaches a log passes through `RedactSensitiveText`, so the
 * shared `SensitiveCredentialRegex` controls what gets masked.
 */
using System.Collections.Concurrent;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;
using Kernel.Helpers;
using Kernel.Messages;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Threading;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.DataBaseHelper
{

    public partial class DatabaseManager
    {
        /// <summary>
        /// Returns the connection id passed to the constructor, not a connection string.
        /// </summary>
        public string DatabaseConnection => _connection;

        /// <summary>
        /// ADO.NET connection string 
        /// </summary>
        public string ConnectionString => _connStrRelPathsResolved;


        private IDbConnection? _cnn;

        private TimeoutCounter? _timeoutCounter;

        public bool _isUndoRedo = false;

        private bool _tryConnect;

        private int _commandTimeout = 60000;

        private string _connStrRelPathsResolved;

        /// <summary>
        /// source of the database
        /// </summary>
        public string dataSource;

        private string _dbProvider;

        private string _relativePathOfSQLiteDB;

        /// <summary>
        /// The constructor empties this set each time it runs with a non-empty id.
        /// </summary>
        private HashSet<string> _reportedMissingDbConnections = new();

        private readonly object _databaseLock = new();
        private readonly string _connection;

        /// <summary>
        /// Each match is masked by `RedactSensitiveText`, which keeps the match text through its
        /// last '=' and replaces the rest.
        /// </summary>
        private static readonly Regex SensitiveCredentialRegex;

        private Thread? _connectionThread;

        private DatabaseConnectionFailureKind _lastFailureKind;

        /// <summary>
        /// An empty or null id returns at once, so `_connection`, `ConnectionString`, `dataSource`
        /// and the provider all stay unset.
        /// </summary>
        public DatabaseManager(string conn)
        {
            if (string.IsNullOrEmpty(conn))
            {
                return;
            }
            else if (_reportedMissingDbConnections == null)
            {
                _reportedMissingDbConnections = [];
            }
            else
            {
                _reportedMissingDbConnections.Clear();
            }

            // A linear scan compares each configured key with `conn` using `string.Equals`, so the
            // match is exact and case-sensitive. If no key matches, no path fields are set, but
            // `_connection` is still assigned below.
            foreach (var id in ProjectSettingsHandler.DataBaseConnections.Keys)
            {
                if (!conn.Equals(id))
                {
                    continue;
                }

                // If the entry vanished between enumeration and lookup, the loop stops without
                // setting any connection data.
                if (!ProjectSettingsHandler.DataBaseConnections.TryGetValue(id, out var setting))
                {
                    break;
                }

                setting = DbConnectionSettingsHelper.Normalize(setting);
                var relPath = DbConnectionSettingsHelper.IsRelativePath(setting);
                var pRelPath = DbConnectionSettingsHelper.GetRelativePath(setting);
                // This raw string is replaced a few lines below by the version with relative paths
                // resolved; only the later value is kept.
                _connStrRelPathsResolved = DbConnectionSettingsHelper.GetConnectionString(setting);
                this.dataSource = DbConnectionSettingsHelper.GetDataSource(setting);
                _relativePathOfSQLiteDB = pRelPath;
                _dbProvider = DbConnectionSettingsHelper.GetDataProvider(setting);
                _connStrRelPathsResolved = DbConnectionPathHelper.ResolveRelativeConnectionString(
                    _connStrRelPathsResolved, relPath, pRelPath, "");
                // The resolved string is logged with credentials masked, at the `Log` default
                // severity of Error.
                Log(RedactSensitiveText(_connStrRelPathsResolved));
                break;
            }
            // This runs whether or not a settings entry matched, so `DatabaseConnection` always
            // echoes the requested id.
            _connection = conn;
        }

        /// <summary>
        /// Interrupted worker threads are not logged. Any `ThreadInterruptedException` in the
        /// inner-exception chain suppresses the message.
        /// </summary>
        private static void LogException(Exception ex, string? providerName = null, string? connectionString = null)
        {
            if (IsThreadInterrupted(ex))
            {
                return;
            }

            string msg = FormatLogMessage(ex, providerName, connectionString);

            if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
            {
                if (ex != null)
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, new MessageData(msg, "", ex,
                        new RuntimeReference { Source = RuntimeSource.Database }));
                }
                else
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Database, msg);
                }
                return;
            }

            if (ex != null)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, new MessageData(msg, "", ex));
            }
            else
            {
                Logger.Log(LogLevel.MessageSeverity.Error, msg);
            }
        }

        /// <summary>
        /// Builds sentences joined by ". " with a closing period. For example, an `OdbcException`
        /// with no provider and no connection string gives: failed-operation text, then "Exception:
        /// OdbcException", then "Provider: 'System.Data.Odbc'", then the message and the ODBC
        /// errors. Blank parts are left out.
        /// </summary>
        private static string FormatLogMessage(Exception ex, string? providerName, string? connectionString)
        {
            try
            {
                string exType = ex?.GetType().Name ?? "UnknownException";
                // An explicit provider name is redacted and used. Otherwise only an
                // `OdbcException` gets a default provider name.
                string? provider = string.IsNullOrWhiteSpace(providerName)
                    ? (ex is OdbcException ? "System.Data.Odbc" : "")
                    : RedactSensitiveText(providerName);
                string? connection = RedactSensitiveText(connectionString);
                string? message = GetInnermostExceptionMessage(ex);
                string? odbcErrors = ex is OdbcException odbcEx ? GetOdbcErrorsString(odbcEx) : null;

                List<string> sb = [$"{Res("DatabaseManager_LogOperationFailed")}"];

                sb.Add($"{Res("DatabaseManager_LogExceptionLabel")}: {exType}");

                if (!string.IsNullOrWhiteSpace(provider))
                {
                    sb.Add($"{Res("DatabaseManager_LogProviderLabel")}: '{provider}'");
                }

                if (!string.IsNullOrWhiteSpace(connection))
                {
                    sb.Add($"{Res("DatabaseManager_LogConnectionLabel")}: '{connection}'");
                }

                if (!string.IsNullOrWhiteSpace(message))
                {
                    sb.Add($"{Res("DatabaseManager_LogMessageLabel")}: {message}");
                }

                if (!string.IsNullOrWhiteSpace(odbcErrors))
                {
                    sb.Add($"{Res("DatabaseManager_LogOdbcErrorsLabel")}: {odbcErrors}");
                }

                return string.Join(". ", sb) + ".";
            }
            catch
            {
                // Any failure while building the message still produces a fixed, localized
                // fallback line, so logging itself never throws from here.
                return Res("DatabaseManager_LogFormattingFailed");
            }
        }

        /// <summary>
        /// Walks from the outer exception inward and returns the first message that is non-blank
        /// after redaction. This is the outermost usable message, not necessarily the deepest one.
        /// It returns an empty string for null or an all-blank chain.
        /// </summary>
        private static string GetInnermostExceptionMessage(Exception? ex)
        {
            Exception? current = ex;

            while (current != null)
            {
                string? result = RedactSensitiveText(current.Message);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    return result;
                }

                current = current.InnerException;
            }

            return string.Empty;
        }

        private static bool IsThreadInterrupted(Exception? ex)
        {
            Exception? current = ex;

            while (current != null)
            {
                if (current is ThreadInterruptedException)
                {
                    return true;
                }

                current = current.InnerException;
            }

            return false;
        }

        private static string GetOdbcErrorsString(OdbcException odbcEx)
        {
            try
            {
                if (odbcEx == null)
                    return string.Empty;
                if (odbcEx.Errors == null)
                    return string.Empty;
                if (odbcEx.Errors.Count == 0)
                    return string.Empty;

                var list = new List<string>();

                // At most three error records are detailed. For example, with 5 errors, three
                // bracketed entries are followed by the "more errors" text formatted with 2.
                int maxCnt = Math.Min(odbcEx.Errors.Count, 3);
                for (int i = 0; i < maxCnt; i++)
                {
                    var err = odbcEx.Errors[i];
                    if (err == null)
                        continue;

                    var details = new List<string>();
                    if (!string.IsNullOrWhiteSpace(err.SQLState))
                    {
                        details.Add(Res("DatabaseManager_LogSqlStateLabel") + "=" + RedactSensitiveText(err.SQLState));
                    }

                    // The native error code is always added, even when SQLState and the message
                    // are blank.
                    details.Add($"{Res("DatabaseManager_LogNativeErrorLabel")}={err.NativeError}");

                    if (!string.IsNullOrWhiteSpace(err.Message))
                    {
                        details.Add(Res("DatabaseManager_LogMessageLabel") + "=" + RedactSensitiveText(err.Message));
                    }

                    if (details.Count > 0)
                    {
                        list.Add("[" + string.Join(", ", details) + "]");
                    }
                }

                if (odbcEx.Errors.Count > maxCnt)
                {
                    list.Add(string.Format(Res("DatabaseManager_LogMoreErrorsFormat"), odbcEx.Errors.Count - maxCnt));
                }

                return string.Join(" ", list);
            }
            catch
            {
                // Formatting problems drop only the ODBC detail, not the whole log line.
                return string.Empty;
            }
        }

        private static string Res(string resourceKey)
        {
            try
            {
                string? resValue = ConfigSuite.Internationalization.StringTable.ResourceManager.GetString(resourceKey);

                // ResourceManager returns null/empty if key missing; fall back to the key name
                // so log messages always appear rather than silently being empty.
                return string.IsNullOrEmpty(resValue) ? resourceKey : resValue;
            }
            catch
            {
                // A failing resource lookup also falls back to the key, so callers always get a
                // non-null string.
                return resourceKey;
            }
        }

        /// <summary>
        /// Null or empty input is returned unchanged. If the regex throws, the original text is
        /// returned unmasked.
        /// </summary>
        [return: NotNullIfNotNull(nameof(value))]
        private static string? RedactSensitiveText(string? value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            try
            {
                // For a match such as "Pwd=secret", the text up to and including the last '=' is
                // kept, giving "Pwd=***". A match with no '=' has `LastIndexOf` return -1, so the
                // slice is empty and the whole match becomes "***".
                return SensitiveCredentialRegex.Replace(value, m => m.Value[..(m.Value.LastIndexOf('=') + 1)] + "***");
            }
            catch
            {
                return value;
            }
        }


        /// <summary>
        /// Uses the same routing as `LogException`, with the runtime logger tagged with `source`.
        /// Severity defaults to Error.
        /// </summary>
        private static void Log(string message, LogLevel.MessageSeverity severity = LogLevel.MessageSeverity.Error, RuntimeSource source = RuntimeSource.Database)
        {
            if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
            {
                RuntimeLogger.Log(severity, source, message);

                return;
            }

            Logger.Log(severity, message);
        }
    }
}
