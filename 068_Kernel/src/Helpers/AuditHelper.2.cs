/*
 * Writes audit records holding a user, action, message, comment and UTC timestamp, and reads them
 * back. A record goes through the service client when the viewer tag manager is running, and
 * otherwise straight into the configured audit database. Writing, table creation and reading share
 * one lazily created static database manager. Failures are swallowed, so callers see only false or
 * an empty list. TryAddAuditDatabase creates the audit table from the same five columns when the
 * table is missing.
 */
using System.Data;
using System.Data.Common;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.AppClient;
using Kernel.DataBaseHelper;
using Kernel.Messages;
using Kernel.Security;
using Kernel.Tag;

namespace Kernel.Helpers;

public class AuditHelper
{
    /// <summary>
    /// The local write and the table creation declare their own constants with these same values,
    /// so a renamed column must be changed in all three places.
    /// </summary>
    public const string AuditColumnUser = "user_login";
    public const string AuditColumnAction = "action";
    public const string AuditColumnComment = "comment";
    public const string AuditColumnMessage = "message";
    public const string AuditColumnTimestamp = "timestamp";

    private static DatabaseManager auditDBm;

    public static bool AuditLog(string userName, string message, string action, string comment)
    {
        if (ViewerTagManager.IsRunning) return ServiceClientHelper.AuditLog(userName, message, action, comment);

        return AuditLogLocal(userName, message, action, comment);
    }

    private static DatabaseManager GetAuditDBm()
    {
        // Built on first use and kept afterwards, so the manager is constructed from the audit
        // database setting as it was at that time.
        if (auditDBm == null)
            auditDBm = new DatabaseManager(ProjectSettingsHandler.AuditDatabase);
        return auditDBm;
    }

    private static bool AuditLogLocal(object userLogin, object message, object action, object comment)
    {
        var success = false;
        try
        {
            // When auditing is disabled nothing is written and false is returned.
            if (!ProjectSettingsHandler.AuditEnabled) return false;
            // A null login falls back to the current user. A non-string value fails the cast, and
            // the catch below turns that into false.
            var login = userLogin == null ? SecurityHandler.CurrentUser.Login : (string)userLogin;
            const string messageField = "message";
            const string actionField = "action";
            const string userLoginField = "user_login";
            const string commentField = "comment";
            const string timestampField = "timestamp";
            // An empty or null action becomes "user message", the same value as
            // AuditActions.UserMessage.
            if (string.IsNullOrEmpty((string)action)) action = "user message";

            if (comment == null) comment = string.Empty;

            var dataToAdd = new List<DataBaseItems>();
            var dataUserLogin = new DataBaseItems(userLoginField, login, "VARCHAR", DbType.String, false, false);
            var dataAction =
                new DataBaseItems(actionField, action, "VARCHAR", DbType.String, false, false);
            var dataMessage =
                new DataBaseItems(messageField, message, "VARCHAR", DbType.String, false, false);
            var dataComment =
                new DataBaseItems(commentField, comment, "VARCHAR", DbType.String, false, false);
            // The timestamp is the count of 100-nanosecond UTC ticks, stored as a decimal.
            var dataTimestamp = new DataBaseItems(timestampField,
                DateTime.Now.ToUniversalTime().Ticks,
                "DECIMAL", DbType.Decimal, false, false);
            dataToAdd.Add(dataUserLogin);
            dataToAdd.Add(dataAction);
            dataToAdd.Add(dataMessage);
            dataToAdd.Add(dataComment);
            dataToAdd.Add(dataTimestamp);
            var auditDB = GetAuditDBm();
            if (auditDB != null)
            {
                var dateTime = DateTime.Now;
                // This id uses local time and appears only in the log line; it is not saved with
                // the record.
                var id = dateTime.ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator);
                success = auditDB.SaveItem("", dataToAdd, "audit", ProjectSettingsHandler.AuditDatabase);
                if (success)
                {
#pragma warning disable CA1305 // Specify IFormatProvider
                    var newEntry = string.Format(StringTable.Audit_NewEntry, login,
                                                                              message,
                                                                              action,
                                                                              id);
#pragma warning restore CA1305 // Specify IFormatProvider
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Audit, newEntry);
                }
            }
            else
            {
                success = false;
            }
        }
        catch
        {
        }

        return success;
    }

    public static void TryAddAuditDatabase()
    {
        try
        {
            if (!ProjectSettingsHandler.AuditEnabled) return;

            var o = GetAuditDBm();
            if (o == null) return;

            const string messageField = "message";
            const string actionField = "action";
            const string userLoginField = "user_login";
            const string commentField = "comment";
            const string timestampField = "timestamp";

            var dataToAdd = new List<DataBaseItems>();

            // The empty values are placeholders; only the names and database types define the
            // created columns.
            var dataUserLogin =
                new DataBaseItems(userLoginField, string.Empty, "VARCHAR", DbType.String, false, false);
            var dataAction =
                new DataBaseItems(actionField, string.Empty, "VARCHAR", DbType.String, false, false);
            var dataMessage =
                new DataBaseItems(messageField, string.Empty, "VARCHAR", DbType.String, false, false);
            var dataComment =
                new DataBaseItems(commentField, string.Empty, "VARCHAR", DbType.String, false, false);
            
            var dataTimestamp = new DataBaseItems(timestampField, DateTime.Now.ToUniversalTime().Ticks,
                                                  "DECIMAL", DbType.Decimal, false, false);

            dataToAdd.Add(dataUserLogin);
            dataToAdd.Add(dataAction);
            dataToAdd.Add(dataMessage);
            dataToAdd.Add(dataComment);
            dataToAdd.Add(dataTimestamp);
            // The method returns early when the table already exists, so calling it again leaves
            // an existing table untouched.
            o.TryConnect();
            var tableName = "audit_" + o.GetSuffix(ProjectSettingsHandler.AuditDatabase);
            if (o.CheckTableExists(tableName)) return;

            o.CreateTable(dataToAdd, "audit", ProjectSettingsHandler.AuditDatabase);
        }
        catch (Exception)
        {
        }
    }

    public static List<List<object>> Read(string columns, string filter)
    {
        var output = new List<List<object>>();
        try
        {
            if (!ProjectSettingsHandler.AuditEnabled) return output;
            var o = GetAuditDBm();
            if (o == null) return output;
            var auditTable = GetAuditTable();

            // For MySQL over ODBC and for Oracle, the quoted "timestamp" is replaced with the bare
            // name. Oracle also renames comment to commentary, so "\"timestamp\", comment" becomes
            // "timestamp, commentary".
            if (o.IsOdbcMySql() || o.IsOracle)
            {
                columns = columns.Replace("\"timestamp\"", AuditColumnTimestamp);
                if (o.IsOracle)
                    columns = columns.Replace(AuditColumnComment, "commentary");
            }

            // The filter is passed through unchanged, and any failure leaves the empty list.
            output = o.ReadTable(auditTable, columns, filter);
        }
        catch (Exception)
        {
        }

        return output;
    }

    public static string GetAuditTable()
    {
        var auditDB = GetAuditDBm();
        // The suffix is lower-cased here; when there is no manager the result is an empty string.
        return auditDB == null ? "" : "audit_" + auditDB.GetSuffix(ProjectSettingsHandler.AuditDatabase).ToLower();
    }
}

/// <summary>
/// Values for the action column; UserMessage matches the default that the local write applies.
/// </summary>
public class AuditActions
{
    public const string Login = "login";
    public const string Logoff = "logoff";
    public const string LoginInvalid = "login failed";
    public const string ESign = "e-sign";
    public const string ESignInvalid = "e-sign failed";
    public const string UserMessage = "user message";
}

/// <summary>
/// Fixed message texts paired with the login and e-sign actions.
/// </summary>
public class AuditMessages
{
    public const string Login = "Login accepted";
    public const string LoginInvalid = "Login failed";
    public const string Logoff = "Logoff";

    public const string ESign = "E-sign accepted";
    public const string ESignInvalid = "E-sign failed";
}
