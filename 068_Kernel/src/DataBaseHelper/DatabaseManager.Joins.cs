using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Messages;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.DataBaseHelper
{
    /// <summary>
    /// The pieces of DatabaseManager were written against several names for the same state and the
    /// same helpers. Each name used by a piece is joined here to the member of this class that does
    /// the job, so every piece works on one connection, one connection string and one provider.
    /// </summary>
    public partial class DatabaseManager
    {
        #region State (names used by the pieces for the fields of DatabaseManager.cs)

        private IDbConnection dbConnection { get => _cnn; set => _cnn = value; }
        private IDbConnection mDbConnection { get => _cnn; set => _cnn = value; }
        private IDbConnection connection { get => _cnn; set => _cnn = value; }

        /// <summary>Backing field of ConnectionError.</summary>
        private string _connectionError;

        /// <summary>Tables known to exist, filled by CheckTableExists; cleared on a connection failure.</summary>
        private readonly HashSet<string> _existingTables = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Task started after a connection completed; cleared when it ends.</summary>
        private Task _connectionCompletedTask;

        private static DatabaseManager _instance;

        /// <summary>Set while the database is known to be down, so the failure is logged once.</summary>
        private bool connectionLost;

        private Exception lastConnectionException;

        #endregion

        #region Connection

        private bool Connect() => OpenDatabase(_connStrRelPathsResolved, _dbProvider);
        private bool Connect(string connectionString, string provider) => OpenDatabase(connectionString, provider);
        private bool CreateConnection(string connectionString, string provider) => OpenDatabase(connectionString, provider);
        private bool CheckConnectionString(string connectionString, string provider) => OpenDatabase(connectionString, provider);
        private bool setInfo(string connectionString, string provider) => OpenDatabase(connectionString, provider);
        private bool ConnectToDataBase(string connectionString, string provider) => OpenDatabase(connectionString, provider);
        private bool GetConnectionAndOpen(string connectionString, string provider) => OpenDatabase(connectionString, provider);
        private bool OpenIfIsPosibleYCreateCommand(string connectionString, string provider) => OpenDatabase(connectionString, provider);
        private bool InicializePublicDatabaseHandler(string connectionString, string provider) => OpenDatabase(connectionString, provider);
        private bool RestoreConnection(string connectionString, string provider) => OpenDatabase(connectionString, provider);

        /// <summary>Runs on the connection thread started by OpenDatabase.</summary>
        private bool ConnectInBackground(string connectionString, string provider) => TryOpenConnection(provider, connectionString);

        private bool IsItConnected() => IsConnected();
        private bool IsOpenConnection() => IsConnected();
        private bool IsOpen() => IsConnected();
        private bool DBIsOpen() => IsConnected();
        private bool IsConnectionReady() => IsConnected();
        private bool IsDatabaseReady() => IsConnected();

        private void DiscardConnection() => DbCloseConnection();
        private void CloseDatabase() => DbCloseConnection();
        private void ReleaseConnection() => DbCloseConnection();

        private bool HandleConnectionException(Exception ex, string connectionError) => HandleCommunicationException(ex, connectionError);
        private bool HandleConnectionFailure(Exception ex, string connectionError, DatabaseConnectionFailureKind failureKind) => HandleCommunicationException(ex, connectionError, failureKind);
        private bool HandleConnectionInterrupted() => TimeoutElapsed();
        private bool TryReconnection(Exception ex) => HandleCommunicationException(ex, ex?.Message);
        private static DatabaseConnectionFailureKind ClassifyConnectionFailure(Exception ex) => ClassifyCommunicationFailure(ex);
        private static DatabaseConnectionFailureKind ClassifyCommunicationFailureByIdentity(Exception ex) => ClassifyFailureKind(ex);
        private static DatabaseConnectionFailureKind ClassifyCommunicationFailureByDescription(string description) => ClassifyFailureKindFromMessage(description);
        private static string DescribeFailure(Exception ex) => CollectExceptionMessages(ex);

        private void OnConnectionValidated() => ClearConnectionFailure();

        /// <summary>True when the exception means the database cannot be reached (timeout or connection unavailable).</summary>
        private bool IsDatabaseDownException(Exception ex) => IsCommunicationFailureCached(ClassifyCommunicationFailure(ex));

        /// <summary>
        /// A failure that means the database is down is logged once and reported as handled; any
        /// other failure is left to the caller.
        /// </summary>
        private bool HandleDatabaseDownException(Exception ex, string tableName)
        {
            if (!IsDatabaseDownException(ex))
                return false;

            if (!connectionLost)
            {
                connectionLost = true;
                LogException(ex, _dbProvider, _connStrRelPathsResolved);
            }

            HandleCommunicationException(ex, ex.Message);
            return true;
        }

        private void ResetDatabaseDownState() => connectionLost = false;

        /// <summary>
        /// A SQLite file reported as damaged is logged with the connection it belongs to; other
        /// providers and errors are handled by the caller.
        /// </summary>
        private void HandleSuppressedSqliteCorruption(Exception ex, string provider, string connectionName)
        {
            if (ex == null || !IsSqlLite())
                return;

            string text = CollectExceptionMessages(ex);
            if (text.IndexOf("malformed", StringComparison.OrdinalIgnoreCase) >= 0 ||
                text.IndexOf("not a database", StringComparison.OrdinalIgnoreCase) >= 0)
                LogException(ex, provider, connectionName);
        }

        /// <summary>The object names a metadata detail text refers to: the whole name and each dotted part, unquoted.</summary>
        private static IEnumerable<string> GetMetadataObjectNames(string detail)
        {
            string trimmed = (detail ?? string.Empty).Trim().Trim('[', ']', '"', '`');
            if (trimmed.Length == 0)
                yield break;

            yield return trimmed;
            if (trimmed.Contains('.'))
                foreach (string part in trimmed.Split('.'))
                    yield return part.Trim().Trim('[', ']', '"', '`');
        }

        private bool IsOdbcPostgreSQL() => !IsPostgresSQL && IsOdbcDriver("psqlodbc");

        #endregion

        #region SQL text

        /// <summary>Parameter marker of a named value in SQL text (":name", "@name", "[name]" or "?").</summary>
        private string GetParam(string name) => CheckColumnName(name);
        private string ParameterStr(string name) => CheckColumnName(name);
        private string GetParamName(string name) => CheckColumnName(name);
        private string EscapeAndParseParam(string name) => CheckColumnName(name);
        private string GetGrammarParameter(string name) => CheckColumnName(name);
        private string CreateParameterName(string name) => CheckColumnName(name);

        /// <summary>Prefix of a parameter name (":", "?" or "@").</summary>
        private string DataParameterWord() => GetValueSimbol();

        private string ApplyCorrectDataBaseFormat(string columnName) => EncodeColumnName(columnName);
        private string ApplyColumnNameFormat(string columnName) => EncodeColumnName(columnName);
        private string EnsureColumnQuoted(string columnName) => EncodeColumnName(columnName);
        private string GetProviderSpecificColumn(string columnName) => EncodeColumnName(columnName);
        private string GetProviderSpecificColumnExact(string columnName) => EncodeColumnName(columnName);
        private string ApplyCorrectDataBaseColumnType(string columnType) => MapColumnType(columnType);
        private string GetEscapeValue(string column) => EscapeSQLColumn(column);
        private string BuildBooleanCast(string column, string alias) => BuildBooleanColumnExpression(column, alias);
        private object ConvertValueForDatabase(DbType dbType, object value) => ConvertParameterValue(dbType, value);
        public List<string> GetColumnsList(string tableName) => GetDataTableColumns(tableName);

        /// <summary>
        /// Table name in brackets, as the Microsoft Access / ODBC statements write it. Null or
        /// empty input is returned as is.
        /// </summary>
        private static string EncodeTableName(string tableName)
        {
            if (string.IsNullOrEmpty(tableName))
                return tableName;
            return "[" + tableName + "]";
        }

        #endregion

        #region Reading values

        private long? ReadNullableLong(IDataReader reader, int index) => GetLongValue(reader, index);
        private long? GetNullableLong(IDataReader reader, int index) => GetLongValue(reader, index);
        private long? GetInt64(IDataReader reader, int index) => GetLongValue(reader, index);
        private int? GetInt32(IDataReader reader, int index) => GetIntValue(reader, index);
        private string GetString(IDataReader reader, int index) => GetStringValue(reader, index);
        private int? ReadNullableInt(IDataReader reader, int index) => GetIntValue(reader, index);
        private int? GetNullableInteger(IDataReader reader, int index) => GetIntValue(reader, index);
        private string ReadNullableString(IDataReader reader, int index) => GetStringValue(reader, index);
        private string GetStringData(IDataReader reader, int index) => GetStringValue(reader, index);

        #endregion

        #region Logging

        private void WriteLog(Exception ex, string provider = null, string connectionString = null) => LogException(ex, provider, connectionString);
        private void WriteExceptionToFile(Exception ex, string provider = null, string connectionString = null) => LogException(ex, provider, connectionString);
        private void DataBaseAccessException(Exception ex, string provider = null, string connectionString = null) => LogException(ex, provider, connectionString);
        private void WriteException(Exception ex, string provider = null) => LogException(ex, provider);
        private void TraceException(Exception ex, string provider = null) => LogException(ex, provider);
        private void TraceError(Exception ex, string provider = null) => LogException(ex, provider);
        private void DataAccessOnError(Exception ex, string provider = null) => LogException(ex, provider);
        private void LogSourceException(Exception ex) => LogException(ex);
        private void LogError(Exception ex) => LogException(ex);

        private void LogTrace(string message, LogLevel.MessageSeverity severity, RuntimeSource source) => Log(message, severity, source);

        #endregion
    }
}
