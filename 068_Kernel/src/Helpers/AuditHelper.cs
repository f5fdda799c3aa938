/*
 * Writes audit entries to a database table, reads them back, exports them as text, CSV, JSON or
 * XML, and signs and verifies exported files with an RSA certificate kept in the current user's
 * personal store. AuditLog either forwards the entry through the service client while the viewer
 * tag manager runs, or builds one five-column row and hands it to the store-and-forward
 * coordinator, which may save it to a primary, to a secondary or to a local queue. Reads use the
 * coordinator's effective read connection and may retry once on a secondary; GetAuditData feeds
 * Read and shapes its rows, and SaveAuditData writes the bytes and can then call Sign. One cached
 * DatabaseManager is shared by logging, reading and table-name lookup, and it is rebuilt whenever
 * a different connection name is requested. TryAddAuditDatabase starts a background schema check
 * that a concurrent key set keeps from running twice at once.
 */
using System;
using System.Buffers.Text;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Xml.Serialization;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using System.Text;
using Kernel.DataBaseHelper;
using Kernel.Messages;
using Kernel.Security;
using Kernel.Tag;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;
using RuntimeLogger = Kernel.Helpers.RuntimeLogger;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Kernel.Helpers
{
    /// <summary>
    /// Audit related functions and constants
    /// </summary>
    public class AuditHelper
    {
        /// <summary>
        /// Column names shared by the insert row, table creation and export queries;
        /// GetAuditColumns joins them in this order, and that order is the default export column
        /// order.
        /// </summary>
        public const string AuditColumnUser = "user_login";
        public const string AuditColumnAction = "action";
        public const string AuditColumnComment = "comment";
        public const string AuditColumnMessage = "message";
        public const string AuditColumnTimestamp = "timestamp";

        /// <summary>
        /// Shared across every static caller; GetDataBaseManager replaces it whenever a call asks
        /// for another connection name.
        /// </summary>
        private static DatabaseManager m_databaseManager;
        /// <summary>
        /// Used as a set: the byte value is ignored and only the key matters. Because the comparer
        /// ignores case, two keys that differ only in letter case count as the same pending check.
        /// </summary>
        private static readonly ConcurrentDictionary<string, byte> s_queuedStartupChecks = new(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Applied with Path.ChangeExtension, so an export named "audit.csv" gets "audit.sig" for
        /// the signature and "audit.pub" for the public key.
        /// </summary>
        public const string SignatureExtension = "sig";
        public const string PublicKeyExtension = "pub";

        /// <summary>
        /// Returns true when the entry was saved or queued somewhere, and false when auditing is
        /// off or any step failed.
        /// </summary>
        public static bool AuditLog(string userName, string message, string action, string comment)
        {
            // While the viewer tag manager runs, the entry goes through the service client, and
            // nothing is written from this process.
            if (Kernel.Tag.ViewerTagManager.IsRunning)
                return Kernel.AppClient.ServiceClientHelper.AuditLog(userName, message, action, comment);

            return AuditLogDirect(userName, message, action, comment);
        }

        /// <summary>
        /// Returns the audit columns corresponding to an entry in the audit database table
        /// </summary>
        /// <returns></returns>
        public static string GetAuditColumns()
        {
            // Yields "user_login,action,comment,message,timestamp", the list GetAuditData uses
            // when the caller gives no columns.
            return $"{AuditColumnUser},{AuditColumnAction},{AuditColumnComment},{AuditColumnMessage},{AuditColumnTimestamp}";
        }

        /// <summary>
        /// Returns the database manager for the given connection. Uses ProjectSettings.AuditDatabase when no connection is provided.
        /// </summary>
        /// <returns></returns>
        private static DatabaseManager GetDataBaseManager(string connection = null)
        {
            // Only null falls back to the configured audit database; an empty string is kept and
            // compared as is.
            if (connection == null)
                connection = ProjectSettingsHandler.AuditDatabase;

            // The comparison ignores case, so "Audit" and "audit" share one manager, while callers
            // that alternate between two different names rebuild it on every switch.
            if (m_databaseManager == null)
                m_databaseManager = new DatabaseManager(connection);
            else if (!string.Equals(m_databaseManager.DatabaseConnection, connection, StringComparison.InvariantCultureIgnoreCase))
                m_databaseManager = new DatabaseManager(connection);

            return m_databaseManager;
        }

        /// <summary>
        /// Insert a log into the audit table
        /// </summary>
        private static bool AuditLogDirect(string userName, string message, string action, string comment)
        {
            // Stays false unless the save succeeds; the empty catch further down turns every
            // exception into a plain false for the caller.
            bool result = false;

            DatabaseManager dataBaseManager = null;

            try
            {
                // With auditing disabled the method returns before any database work is done.
                if (!ProjectSettingsHandler.AuditEnabled)
                    return result;

                string auditConnection = ProjectSettingsHandler.AuditDatabase;
                dataBaseManager = GetDataBaseManager(auditConnection);
                // A blank secondary name means no secondary table: storeForwardAuditTable becomes
                // an empty string below.
                string secondaryConnection = DatabaseStoreForwardCoordinator.GetSecondaryConnectionName(auditConnection);

                if (dataBaseManager == null)
                    return result;

                // The table name is "audit_" plus the connection suffix, so a suffix "main" gives
                // "audit_main"; unlike GetAuditTable, this path does not lower-case the suffix.
                string auditTable = "audit_" + DatabaseManager.GetSuffixDatabaseConnection(auditConnection);
                string storeForwardAuditTable = string.IsNullOrWhiteSpace(secondaryConnection) ? string.Empty : "audit_" + DatabaseManager.GetSuffixDatabaseConnection(secondaryConnection);

                // The provider type decides how the timestamp is stored: SQLite gets an
                // INTEGER/Int64 column, every other provider gets DECIMAL.
                bool isLite = dataBaseManager.IsSqlLite();
                // A null user name falls back to the signed-in user's login, while an empty string
                // is stored unchanged.
                if (userName == null)
                    userName = SecurityHandler.CurrentUser.Login;

                // Null and empty actions both become "user message".
                if (string.IsNullOrEmpty(action))
                    action = "user message";

                // A null comment is stored as an empty string.
                if (comment == null)
                    comment = string.Empty;

                // This local time is used only for the runtime log text; the stored timestamp is
                // UTC ticks, 100-nanosecond steps counted from 0001-01-01, read separately below.
                DateTime currentTime = DateTime.Now;

                List<DataBaseItems> auditLogArguments = new List<DataBaseItems>();

                DataBaseItems llUserName = new DataBaseItems(AuditColumnUser, userName, "VARCHAR", DbType.String, false, false);
                DataBaseItems llAction = new DataBaseItems(AuditColumnAction, action, "VARCHAR", DbType.String, false, false);
                DataBaseItems llMessage = new DataBaseItems(AuditColumnMessage, message, "VARCHAR", DbType.String, false, false);
                DataBaseItems llComment = new DataBaseItems(AuditColumnComment, comment, "VARCHAR", DbType.String, false, false);

                if (isLite)
                {
                    DataBaseItems llTimestamp = new DataBaseItems(AuditColumnTimestamp, DateTime.Now.ToUniversalTime().Ticks, "INTEGER", DbType.Int64, false, false);
                    auditLogArguments.Add(llUserName);
                    auditLogArguments.Add(llAction);
                    auditLogArguments.Add(llMessage);
                    auditLogArguments.Add(llComment);
                    auditLogArguments.Add(llTimestamp);
                }
                else
                {
                    DataBaseItems llTimestamp = new DataBaseItems(AuditColumnTimestamp, DateTime.Now.ToUniversalTime().Ticks, "DECIMAL", DbType.Decimal, false, false);
                    auditLogArguments.Add(llUserName);
                    auditLogArguments.Add(llAction);
                    auditLogArguments.Add(llMessage);
                    auditLogArguments.Add(llComment);
                    auditLogArguments.Add(llTimestamp);
                }

                // One row is saved. The column array passed with it names timestamp, user, action
                // and message, and leaves comment out; the message is passed once more on its own.
                DatabaseStoreForwardResult storeForwardResult = DatabaseStoreForwardCoordinator.Save(auditConnection, auditTable, new List<List<DataBaseItems>> { auditLogArguments }, new[] { AuditColumnTimestamp, AuditColumnUser, AuditColumnAction, AuditColumnMessage }, message, true, storeForwardAuditTable);

                // Being queued locally counts as success, so true does not mean the row has
                // reached any database yet.
                result = storeForwardResult.PrimarySaved || storeForwardResult.SecondarySaved || storeForwardResult.QueuedLocally;

                if (result)
                {
                    // The log line shows local time in the project's date format, not the UTC
                    // ticks that were stored.
                    string timestamp = currentTime.ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator);
                    string messageLog = string.Format(StringTable.Audit_NewEntry, userName, message, action, timestamp);
                    RuntimeLogger.Log(LogLevel.Info, RuntimeSource.Audit, messageLog);
                }
            }
            catch { }

            return result;
        }

        /// <summary>
        /// Adds the configured audit database to the startup schema queue.
        /// </summary>
        public static void TryAddAuditDatabase()
        {
            // Every failure is swallowed by the empty catch at the end, so the method never throws
            // to its caller.
            try
            {
                if (!ProjectSettingsHandler.AuditEnabled)
                    return;

                string auditConnection = ProjectSettingsHandler.AuditDatabase;

                if (string.IsNullOrWhiteSpace(auditConnection))
                    return;

                string secondaryConnection = DatabaseStoreForwardCoordinator.GetSecondaryConnectionName(auditConnection);
                string primaryAuditTable = GetAuditTableName(auditConnection);
                // For table "audit_x", primary "A" and no secondary, the key is "audit_x|A|",
                // because a null secondary name turns into an empty string inside the
                // interpolation.
                string queueKey = $"{primaryAuditTable}|{auditConnection}|{secondaryConnection}";

                // The probe is scheduled on every call, before the duplicate check, so repeated
                // calls still probe even while a schema check is pending.
                DatabaseStoreForwardCoordinator.SchedulePrimaryProbe(auditConnection, primaryAuditTable);

                // TryAdd fails when a check with the same key is already running, and the call
                // then ends here.
                if (!s_queuedStartupChecks.TryAdd(queueKey, 0))
                    return;

                // Fire-and-forget: the call returns at once, and any outcome shows up only as
                // coordinator reports or log warnings.
                _ = Task.Run(() =>
                {
                    try
                    {
                        // The primary is checked first; the secondary is checked only if one is
                        // configured, and an exception thrown by the primary check skips it.
                        ValidateAuditDatabaseSchema(auditConnection, true);

                        if (!string.IsNullOrWhiteSpace(secondaryConnection))
                            ValidateAuditDatabaseSchema(secondaryConnection, false);
                    }
                    catch (Exception ex)
                    {
                        RuntimeLogger.Log(LogLevel.Warning, RuntimeSource.Audit, string.Format(StringTable.Database_StartupSchemaCheckFailed, "audit table", primaryAuditTable, ex.Message));
                    }
                    finally
                    {
                        // Removing the key in finally lets a later call queue a fresh check once
                        // this one has ended, whether it succeeded or failed.
                        s_queuedStartupChecks.TryRemove(queueKey, out _);
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns true only when the audit table exists after EnsureSchema. For the primary it
        /// reports success or failure to the coordinator; for a secondary it only logs a warning.
        /// </summary>
        private static bool ValidateAuditDatabaseSchema(string connection, bool isPrimary)
        {
            if (string.IsNullOrWhiteSpace(connection))
                return false;

            bool result = false;
            string atr = GetAuditTableName(connection);

            try
            {
                DatabaseManager dataBaseManager;
                bool auditTableExists = EnsureSchema(connection, atr, out dataBaseManager);

                if (isPrimary)
                {
                    // A missing primary table with no connection error text reports nothing to the
                    // coordinator.
                    if (auditTableExists)
                    {
                        DatabaseStoreForwardCoordinator.ReportConnectionSuccess(connection);
                    }
                    else if (dataBaseManager != null && !string.IsNullOrWhiteSpace(dataBaseManager.ConnectionError))
                    {
                        DatabaseStoreForwardCoordinator.ReportConnectionFailure(connection, dataBaseManager.ConnectionError, dataBaseManager.LastConnectionFailureKind);
                    }
                }
                else if (!auditTableExists)
                {
                    // The generic connection-error text is used unless the manager has its own
                    // error message.
                    string statusMessage = StringTable.Database_Connection_Error;

                    if (dataBaseManager != null && !string.IsNullOrWhiteSpace(dataBaseManager.ConnectionError))
                        statusMessage = dataBaseManager.ConnectionError;

                    RuntimeLogger.Log(LogLevel.Warning, RuntimeSource.Audit, string.Format(StringTable.Database_StartupSecondarySchemaCheckFailed, connection, "audit table", atr, statusMessage));
                }

                result = auditTableExists;
            }
            catch (Exception ex)
            {
                // Exceptions are logged with text chosen by primary or secondary role, and the
                // method returns false instead of rethrowing.
                string statusMessage;

                if (isPrimary)
                    statusMessage = string.Format(StringTable.Database_StartupSchemaCheckFailed, "audit table", atr, ex.Message);
                else
                    statusMessage = string.Format(StringTable.Database_StartupSecondarySchemaCheckFailed, connection, "audit table", atr, ex.Message);

                RuntimeLogger.Log(LogLevel.Warning, RuntimeSource.Audit, statusMessage);

                result = false;
            }

            return result;
        }

        /// <summary>
        /// Builds its own DatabaseManager rather than using GetDataBaseManager, so the shared
        /// cached manager is left untouched.
        /// </summary>
        private static bool EnsureSchema(string connection, string auditTable, out DatabaseManager dataBaseManager)
        {
            dataBaseManager = null;

            if (string.IsNullOrWhiteSpace(connection))
                return false;

            dataBaseManager = new DatabaseManager(connection);

            // On a failed connection the manager is still handed back through the out parameter,
            // so the caller can read ConnectionError and LastConnectionFailureKind.
            if (!dataBaseManager.TryConnect(1))
                return false;

            // A blank table name skips creation. The existence check runs again afterwards, so the
            // return value reflects the table's real state and not just the CreateTable call.
            if (!string.IsNullOrWhiteSpace(auditTable) && !dataBaseManager.CheckTableExists(auditTable))
            {
                dataBaseManager.CreateTable(CreateAuditTableItems(dataBaseManager), "audit", connection);
            }

            return dataBaseManager.CheckTableExists(auditTable);
        }

        /// <summary>
        /// Same five columns and types as the row in AuditLogDirect; a null manager counts as
        /// non-SQLite and gets a DECIMAL timestamp.
        /// </summary>
        private static List<DataBaseItems> CreateAuditTableItems(DatabaseManager dataBaseManager)
        {
            bool isLite = dataBaseManager != null && dataBaseManager.IsSqlLite();

            List<DataBaseItems> items = new List<DataBaseItems>
            {
                new DataBaseItems(AuditColumnUser, string.Empty, "VARCHAR", DbType.String, false, false),
                new DataBaseItems(AuditColumnAction, string.Empty, "VARCHAR", DbType.String, false, false),
                new DataBaseItems(AuditColumnMessage, string.Empty, "VARCHAR", DbType.String, false, false),
                new DataBaseItems(AuditColumnComment, string.Empty, "VARCHAR", DbType.String, false, false)
            };

            if (isLite)
            {
                items.Add(new DataBaseItems(AuditColumnTimestamp, DateTime.Now.ToUniversalTime().Ticks, "INTEGER", DbType.Int64, false, false));
            }
            else
            {
                items.Add(new DataBaseItems(AuditColumnTimestamp, DateTime.Now.ToUniversalTime().Ticks, "DECIMAL", DbType.Decimal, false, false));
            }

            return items;
        }

        private static string GetAuditTableName(string connection)
        {
            // A blank connection gives an empty table name, which EnsureSchema treats as "skip
            // creation".
            if (string.IsNullOrWhiteSpace(connection))
                return string.Empty;

            return "audit_" + DatabaseManager.GetSuffixDatabaseConnection(connection);
        }

        /// <summary>
        /// Retrieve the audit database records matching the given filter.
        /// Returns the query results in a List of List of objects.
        /// </summary>
        /// <returns></returns>
        public static List<List<object>> Read(string columns, string filter)
        {
            // Errors are logged and swallowed, so callers get an empty list instead of an
            // exception.
            return Read(columns, filter, false);
        }

        /// <summary>
        /// With throwOnError a failed read is passed on after logging, so an export does not
        /// write an empty file as if there were no records.
        /// </summary>
        private static List<List<object>> Read(string columns, string filter, bool throwOnError)
        {
            // This empty list is returned when auditing is off, when there is no manager, or when
            // an error is swallowed.
            List<List<object>> lLQueryResult = new List<List<object>>();

            try
            {
                if (!ProjectSettingsHandler.AuditEnabled)
                    return lLQueryResult;

                // The coordinator picks which connection to read from, and that may differ from
                // the configured audit database.
                string auditConnection = DatabaseStoreForwardCoordinator.GetEffectiveReadConnection(ProjectSettingsHandler.AuditDatabase);
                DatabaseManager dataBaseManager = GetDataBaseManager(auditConnection);

                if (dataBaseManager == null)
                    return lLQueryResult;

                string auditTable = GetAuditTable(auditConnection);

                // For ODBC MySQL and Oracle the quoted "timestamp" built by GetAuditData is
                // unquoted. For Oracle every "comment" substring also becomes "commentary", so
                // "user_login,comment" turns into "user_login,commentary".
                if (dataBaseManager.IsOdbcMySql() || dataBaseManager.IsOracle)
                {
                    columns = columns.Replace("\"timestamp\"", AuditColumnTimestamp);

                    if (dataBaseManager.IsOracle)
                        columns = columns.Replace(AuditColumnComment, "commentary");
                }

                lLQueryResult = dataBaseManager.ReadTable(auditTable, columns, filter, 4, "");

                // The read is reported under both the configured name and the connection actually
                // used.
                DatabaseStoreForwardCoordinator.ReportReadResult(ProjectSettingsHandler.AuditDatabase, auditConnection, dataBaseManager);

                // A null or empty result can trigger one retry on a secondary. Without a retry, a
                // null from ReadTable is returned as is.
                if (lLQueryResult == null || lLQueryResult.Count == 0)
                {
                    if (DatabaseStoreForwardCoordinator.ShouldRetryReadOnSecondary(ProjectSettingsHandler.AuditDatabase, auditConnection, dataBaseManager))
                    {
                        // The effective read connection is requested again here, after the read
                        // result has been reported.
                        string secondaryConnection = DatabaseStoreForwardCoordinator.GetEffectiveReadConnection(ProjectSettingsHandler.AuditDatabase);
                        DatabaseManager secondaryDataBaseManager = GetDataBaseManager(secondaryConnection);

                        if (secondaryDataBaseManager != null)
                        {
                            string secondaryAuditTable = GetAuditTable(secondaryConnection);
                            // This secondary read is not reported to the coordinator, and an empty
                            // result from it is returned unchanged.
                            lLQueryResult = secondaryDataBaseManager.ReadTable(secondaryAuditTable, columns, filter, 4, "");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Always logged; rethrown only on the export path, where throwOnError is true.
                RuntimeLogger.Log(LogLevel.Error, RuntimeSource.Audit, ex.Message);
                if (throwOnError)
                    throw;
            }
            return lLQueryResult;
        }

        public static string GetAuditTable()
        {
            // Gives the table name for whichever connection reads currently use.
            return GetAuditTable(DatabaseStoreForwardCoordinator.GetEffectiveReadConnection(ProjectSettingsHandler.AuditDatabase));
        }

        public static string GetAuditTable(string connectionName)
        {
            // This goes through the shared cache, so it can replace the cached manager; a null
            // name means the configured audit database.
            DatabaseManager dataBaseManager = GetDataBaseManager(connectionName);

            if (dataBaseManager == null)
                return "";

            // The suffix is lower-cased, so a suffix "Main" gives "audit_main".
            return $"audit_{dataBaseManager.GetSuffix(connectionName).ToLower()}";
        }

        /// <summary>
        /// Query the audit database
        /// </summary>
        /// <returns></returns>
        public static byte[] GetAuditData(string format = "", string columns = "", string filter = "")
        {
            // Null is the result for any exception or unknown format. Text, CSV and JSON come back
            // as UTF-8 bytes; XML carries its own schema.
            byte[] auditFileData = null;

            try
            {
                string[] columnArray;
                int columnIndex = 0;
                string queryColumns;
                IEnumerable<string> columnRenameEnum;
                List<List<object>> queryResult;
                string resultString;

                // Blank columns mean all five audit columns, in GetAuditColumns order.
                if (string.IsNullOrWhiteSpace(columns))
                    columns = GetAuditColumns();

                // " action , timestamp" splits and trims to ["action", "timestamp"]. columnIndex
                // is the case-sensitive position of "timestamp", or -1 when it is absent.
                string[] columnEnum = columns.Split(',');
                columnArray = columnEnum.Select(column => column.Trim()).ToArray();
                columnIndex = Array.IndexOf(columnArray, AuditColumnTimestamp);

                // Null becomes "txt". A leading dot and upper case are then removed, so ".CSV"
                // becomes "csv".
                if (format == null)
                    format = "txt";

                format = format.TrimStart('.').ToLower();

                // Query column names are lower-cased, and timestamp, matched regardless of case,
                // is sent as "\"timestamp\"", which Read unquotes for MySQL and Oracle. The
                // projection is lazy and is evaluated when it is joined below.
                columnRenameEnum = columnArray.Select(delegate (string column)
                {
                    if (!column.Equals(AuditColumnTimestamp, StringComparison.InvariantCultureIgnoreCase))
                        return column.ToLower();
                    else
                        return "\"timestamp\"";
                });

                // The DataTable is filled only by the JSON and XML branches, and its columns keep
                // the names the caller gave.
                DataTable auditDataTable = new DataTable { TableName = GetAuditTable() };

                foreach (var variableEnum in columnArray)
                {
                    auditDataTable.Columns.Add(variableEnum);
                }

                if (columnIndex != -1)
                {
                    // With the column typed as DateTime, every row must hold a DateTime there,
                    // which is why the JSON and XML branches convert the stored ticks first.
                    auditDataTable.Columns[AuditColumnTimestamp].DataType = typeof(DateTime);
                }

                queryColumns = string.Join(",", columnRenameEnum);
                // Passing true makes a failed read land in the catch below and return null,
                // instead of producing an empty export.
                queryResult = Read(queryColumns, filter, true);
                resultString = "";

                // Plain text has no header and leaves the timestamps as raw ticks. An empty result
                // gives zero bytes, which SaveAuditData refuses to write.
                if (format == "txt")
                {
                    string variableDescriptor = ProjectSettingsHandler.ExportSeparator;

                    resultString += string.Join(Environment.NewLine, queryResult.Select(line =>
                    string.Join(variableDescriptor, line.Select(item => item.ToString()))));

                    auditFileData = Encoding.UTF8.GetBytes(resultString);
                }
                else if (format == "csv")
                {
                    string variableDescriptor = ProjectSettingsHandler.ExportSeparator;

                    // CSV adds one header line of the trimmed column names as the caller wrote
                    // them; the values are the same raw text as in the txt branch.
                    resultString += string.Join(variableDescriptor, columnArray) + Environment.NewLine;

                    resultString += string.Join(Environment.NewLine, queryResult.Select(line =>
                    string.Join(variableDescriptor, line.Select(item => item.ToString()))));

                    auditFileData = Encoding.UTF8.GetBytes(resultString);
                }
                else if (format == "json")
                {
                    // Ticks become local DateTime values in place. With no timestamp column, the
                    // break ends the loop on its first pass.
                    foreach (List<object> row in queryResult)
                    {
                        if (columnIndex == -1)
                            break;

                        // Convert.ToInt64 accepts either a long or a decimal, so this works for
                        // both storage types.
                        DateTime utcDate = new DateTime(Convert.ToInt64(row[columnIndex]), DateTimeKind.Utc);
                        row[columnIndex] = utcDate.ToLocalTime();
                    }

                    foreach (List<object> row in queryResult)
                    {
                        // Values are placed into the DataTable by position, so the query must
                        // return the columns in the order of columnArray.
                        auditDataTable.Rows.Add(row.ToArray());
                    }

                    // Newtonsoft.Json writes a DataTable as an array of objects keyed by column
                    // name.
                    resultString = JsonConvert.SerializeObject(auditDataTable);
                    auditFileData = Encoding.UTF8.GetBytes(resultString);
                }
                else if (format == "xml")
                {
                    foreach (List<object> row in queryResult)
                    {
                        // SQLite gives the ticks back as a long, other providers as a decimal.
                        if (columnIndex != -1)
                            row[columnIndex] = new DateTime(Convert.ToInt64(row[columnIndex]), DateTimeKind.Utc).ToLocalTime();

                        auditDataTable.Rows.Add(row.ToArray());
                    }

                    using (MemoryStream auditFileContentXML = new MemoryStream())
                    {
                        // WriteSchema puts the table schema into the XML, so the column types such
                        // as DateTime can be restored when it is read back.
                        auditDataTable.WriteXml(auditFileContentXML, XmlWriteMode.WriteSchema);

                        auditFileData = auditFileContentXML.ToArray();
                    }
                }
                else
                {
                    // An unrecognised format is logged and auditFileData stays null.
                    RuntimeLogger.Log(LogLevel.Error, RuntimeSource.Audit, string.Format(StringTable.SVSecurity_GetAuditData_InvalidFormat, format));
                }
            }
            catch
            {
                auditFileData = null;
            }

            return auditFileData;
        }

        /// <summary>
        /// Save query results into specified file path
        /// </summary>
        public static bool SaveAuditData(string filePath, ref byte[] data, bool sign = false)
        {
            // Writing replaces any existing file. The data array is not changed here; it is passed
            // on so the signature covers exactly the bytes that were written.
            try
            {
                string extension = Path.GetExtension(filePath);

                if (data == null || data.Length == 0)
                {
                    RuntimeLogger.Log(LogLevel.Error, RuntimeSource.Audit, StringTable.SVSecurity_SaveAuditAsFile_CannotRetrieveAuditData);
                    return false;
                }

                File.WriteAllBytes(filePath, data);
            }
            catch (Exception e)
            {
                RuntimeLogger.Log(LogLevel.Error, RuntimeSource.Audit, string.Format(StringTable.SVSecurity_SaveAuditAsFile_Exception, e.Message));
                return false;
            }

            RuntimeLogger.Log(LogLevel.Info, RuntimeSource.Audit, string.Format(StringTable.SVSecurity_SaveAuditAsFile_Success, filePath));

            // Unsigned saves end here, after the success has been logged; with signing, the final
            // result depends on Sign.
            if (!sign)
                return true;

            return Sign(filePath, ref data);
        }

        /// <summary>
        /// Creates a self-signed 3072-bit RSA certificate under the fixed subject that Sign and
        /// VerifySignature search for, limited to digital signatures, and adds it to the current
        /// user's personal store.
        /// </summary>
        private static void CreateAuditSignatureCertificate()
        {
            using (var rsa = RSA.Create(3072))
            {
                var variableRequest = new CertificateRequest(new X500DistinguishedName("CN=QUAMELIN, O=QUAMELIN"), rsa,
                HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);

                variableRequest.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature, true));
                variableRequest.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension());

                variableRequest.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(variableRequest.PublicKey, false));

                // Valid from one day before now until 100 years ahead.
                using (X509Certificate2 certCertificate = variableRequest.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(100)))
                {
                    // Exporting to PFX and loading it again with PersistKeySet gives a certificate
                    // whose private key stays available after it is added to the store.
                    byte[] pfxData = certCertificate.Export(X509ContentType.Pfx);
                    X509KeyStorageFlags flags = X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet;

                    var cert = X509CertificateLoader.LoadPkcs12(pfxData, null, flags);

                    using (var store = new X509Store(StoreName.My, StoreLocation.CurrentUser))
                    {
                        store.Open(OpenFlags.ReadWrite);
                        store.Add(cert);
                        store.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Signs the bytes with SHA-256 and PKCS#1 v1.5 padding, writes the Base64 signature to the
        /// .sig file and the public key to the .pub file, and returns false on any failure.
        /// </summary>
        private static bool Sign(string filePath, ref byte[] data)
        {
            try
            {
                using X509Store certificateLocalStore = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                certificateLocalStore.Open(OpenFlags.ReadOnly);
                var certificateCollection = certificateLocalStore.Certificates.Find(X509FindType.FindBySubjectDistinguishedName, "CN=QUAMELIN, O=QUAMELIN", false);

                X509Certificate2 certCertificate;

                if (certificateCollection.Count == 0)
                {
                    CreateAuditSignatureCertificate();
                    // When no certificate exists, one is created and the store is searched again;
                    // Certificates returns a new collection on each call.
                    certificateCollection = certificateLocalStore.Certificates.Find(X509FindType.FindBySubjectDistinguishedName, "CN=QUAMELIN, O=QUAMELIN", false);
                }

                // With several matching certificates the first one signs, while VerifySignature
                // tries all of them.
                certCertificate = certificateCollection.FirstOrDefault();

                if (certCertificate == null)
                {
                    RuntimeLogger.Log(LogLevel.Error, RuntimeSource.Audit, StringTable.SVSecurity_SaveAuditAsFile_CannotFindCertificate);
                    return false;
                }

                if (!certCertificate.HasPrivateKey)
                {
                    RuntimeLogger.Log(LogLevel.Error, RuntimeSource.Audit, StringTable.SVSecurity_SaveAuditAsFile_CannotRetrievePrivateKey);
                    return false;
                }

                var rsa = certCertificate.GetRSAPrivateKey();

                string base64Signature = Convert.ToBase64String(rsa.SignData(data, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
                // "audit.xml" gets its signature in "audit.sig", beside the file, as Base64 text.
                File.WriteAllText(Path.ChangeExtension(filePath, SignatureExtension), base64Signature);

                var publicKeyPath = Path.ChangeExtension(filePath, PublicKeyExtension);
                // The key is written as PKCS#1 PEM ("RSA PUBLIC KEY"). VerifySignature does not
                // read this file; it uses the store's certificates.
                var publicKeyPem = rsa.ExportRSAPublicKeyPem();
                File.WriteAllText(publicKeyPath, publicKeyPem);
            }
            catch (Exception e)
            {
                RuntimeLogger.Log(LogLevel.Error, RuntimeSource.Audit, string.Format(StringTable.SVSecurity_SaveAuditAsFile_Exception, e.Message));
                return false;
            }

            RuntimeLogger.Log(LogLevel.Info, RuntimeSource.Audit, StringTable.SVSecurity_SaveAuditAsFile_Signed);
            return true;
        }

        /// <summary>
        /// Returns true when any certificate under the fixed subject in the current user's store
        /// verifies the file against its .sig. A missing .sig file or invalid Base64 ends up in the
        /// catch and returns false.
        /// </summary>
        public static bool VerifySignature(string filePath)
        {
            if(string.IsNullOrWhiteSpace(filePath))
            {
                RuntimeLogger.Log(LogLevel.Error, RuntimeSource.Audit, StringTable.SVSecurity_SaveAuditAdFile_EmptyPath);
                return false;
            }

            try
            {
                byte[] originalBytes = File.ReadAllBytes(filePath);
                byte[] signature = Convert.FromBase64String(File.ReadAllText(Path.ChangeExtension(filePath, SignatureExtension)));

                using (X509Store certificateLocalStore = new X509Store(StoreName.My, StoreLocation.CurrentUser))
                {
                    certificateLocalStore.Open(OpenFlags.ReadOnly);
                    var certificateCollection = certificateLocalStore.Certificates.Find(X509FindType.FindBySubjectDistinguishedName, "CN=QUAMELIN, O=QUAMELIN", false);

                    if (certificateCollection.Count == 0)
                    {
                        RuntimeLogger.Log(LogLevel.Error, RuntimeSource.Audit, StringTable.SVSecurity_SaveAuditAsFile_CannotFindCertificate);
                        return false;
                    }

                    // Each matching certificate is tried in turn, and the first successful
                    // verification returns true; if none verifies, the result is false.
                    foreach (X509Certificate2 certificate in certificateCollection)
                    {
                        using (RSA rsa = certificate.GetRSAPublicKey())
                        {
                            if (rsa != null && rsa.VerifyData(originalBytes, signature,
                                HashAlgorithmName.SHA256,
                                RSASignaturePadding.Pkcs1))
                                return true;
                        }
                    }
                }

                return false;
            }
            catch (Exception e)
            {
                RuntimeLogger.Log(LogLevel.Error, RuntimeSource.Audit, string.Format(StringTable.SVSecurity_VerifyAuditSignature_Exception, filePath, e.Message));
                return false;
            }
        }
    }
}
