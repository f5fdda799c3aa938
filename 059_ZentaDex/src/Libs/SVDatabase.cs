/*
 * Runs database commands and queries either through a remote client helper, when the program runs
 * remote, or locally by opening a fresh connection for each call. Locally, a name found in the
 * project's database connections is turned into a provider and connection string, with any
 * relative file path resolved, and run through the generic IDbConnection path. Any other string is
 * tried as an ODBC connection string first and then, in some cases, as an OLEDB one. Each local
 * call opens, uses and closes its own connection, so no connection state survives between calls.
 * Select rows come back as lists of strings, one per column, and the write methods return an
 * affected-row count or -1. The class also shows the connection-editing dialog, converts between
 * DateTime and UTC ticks, and forwards database creation and tag add/remove requests to the remote
 * helper or the local utility.
 */
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Kernel.Messages;
using ZentaDex.Libs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Linq;
using System.Windows;
using RuntimeConfiguration = ConfigSuite.RuntimeConfiguration;
using RuntimeMessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;
using Suite.Dialogs;

namespace ZentaDex.Libs
{
    /// <summary>
    /// Holds only static members; being abstract, it cannot be instantiated and is used through its
    /// type name.
    /// </summary>
    [BriteDex]
    public abstract class SVDatabase
    {
        /// <summary>
        /// Shared lock taken only by the six-argument CreateDatabase, so two CreateDatabase calls
        /// in this process never overlap, whether they run locally or remotely.
        /// </summary>
        private static readonly object trendUpLock = new object();
        
        /// <summary>
        /// Returns a snapshot of the configured connection names; ToList builds a new list, so
        /// later changes to the project settings don't alter it.
        /// </summary>
        [DrasaLin("List<string> GetDBConnections()","ZentaDex_PHIDBConnection_GetDBConnections")]
        public static List<string> GetDBConnections() => ProjectSettingsHandler.DataBaseConnections.Keys.ToList();


        /// <summary>
        /// Shows the database-connections dialog and, when the user confirms, applies every rename
        /// to the three editors and to the project's own connection references before each editor
        /// refreshes its connection items.
        /// </summary>
        [DrasaLin("void OpenDBConnections()","ZentaDex_PHIDBConnection_OpenDBConnections")]
        public static void OpenDBConnections() 
        {
            // Without a loaded project setting the method returns before any editor is created or
            // any dialog is shown.
            if (ProjectSettingsHandler.CurrentProjectSetting == null)
            {
                return;
            }

            // The three editors are created on the calling thread and captured by the dialog
            // callback; the database editor also supplies the in-use items the dialog receives as
            // itemsInUse.
            var dbEditor = new DatabaseEditor.DBEditor();
            var historyEditor = new HistoryEditor.HistEditor();
            var alarmEditor = new AlarmsEditor.AEditor();

            // Dispatcher.Invoke runs the dialog on the UI thread and blocks the caller until it
            // closes, so this method can be called from a background thread and still returns only
            // after all renames and refreshes are done.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                var dlg = new DataBaseConnectionsDlg("WPFHelpers");
                try
                {
                    dlg.Owner = null;
                    dlg.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

                    dlg.itemsInUse = dbEditor.GetConnectionItemsInUse();

                    // ShowDialog returns a nullable bool; only an explicit true applies renames
                    // and refreshes the editors, while a cancel or a closed window leaves
                    // everything untouched.
                    if (dlg.ShowDialog() == true)
                    {
                        // Each rename reaches all four holders of connection names in one
                        // iteration, in the order database, history, alarm, then project settings.
                        // The i-th key is paired with the i-th value, so the Keys and Values lists
                        // must enumerate in the same order; a pair "Old" to "New" renames "Old" in
                        // each editor and then in the default and audit connection settings.
                        if (dlg.toRename != null && dlg.toRename.Count > 0)
                        {
                            for (int i = 0; i < dlg.toRename.Count; i++)
                            {
                                dbEditor.RenameConnectionItem(
                                    dlg.toRename.Keys.ToList()[i],
                                    dlg.toRename.Values.ToList()[i]);

                                historyEditor.RenameConnectionItem(
                                    dlg.toRename.Keys.ToList()[i],
                                    dlg.toRename.Values.ToList()[i]);

                                alarmEditor.RenameConnectionItem(
                                    dlg.toRename.Keys.ToList()[i],
                                    dlg.toRename.Values.ToList()[i]);

                                SVDatabase.RenameConnectionItem(
                                    dlg.toRename.Keys.ToList()[i],
                                    dlg.toRename.Values.ToList()[i]);
                            }
                        }

                        // Runs after every accepted dialog, whether or not any renames were made.
                        dbEditor.UpdateConnectionItems();
                        historyEditor.UpdateConnectionItems();
                        alarmEditor.UpdateConnectionItems();
                    }
                }
                finally
                {
                    // The dialog is disposed whether it was accepted, cancelled or threw, so its
                    // resources don't outlive the callback.
                    dlg?.Dispose();
                }
            }));
        }


        /// <summary>
        /// Creates and opens an ODBC connection into rConnection and returns true on success. Any
        /// exception, from the constructor or from Open, is logged and yields false; when Open
        /// fails, rConnection still holds the unopened connection, which is why the callers pass it
        /// to Disconnect.
        /// </summary>
        private static bool OpenOdbcConnection(string pConnectionString, ref OdbcConnection rConnection)
        {
            bool result = false;

            try
            {
                rConnection = new OdbcConnection(pConnectionString);

                if (rConnection == null) { return false; }

                rConnection.Open();

                result = true;
            }
            catch (Exception exception)
            {
                RuntimeLogger.Log(
                    RuntimeMessageSeverity.Error,
                    RuntimeSource.PHI,
                    exception);

                result = false;
            }

            return result;
        }


        /// <summary>
        /// Asks DataProvider for a connection for the provider name and opens it; when DataProvider
        /// returns null, the connection string is tried as an OLEDB connection instead. On any
        /// failure only the exception message is logged and false is returned, and conn may hold a
        /// connection that was created but not opened.
        /// </summary>
        public static bool Connect(string providerName, string connString, ref IDbConnection conn)
        {
            bool result = false;
            try
            {
                conn = DataProvider.GetDbConnection(providerName, connString);
                if (conn != null)
                {
                    conn.Open();
                    result = true;
                }
                else
                {
                    conn = new OleDbConnection(connString);
                    conn.Open();
                    result = true;
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(RuntimeMessageSeverity.Error, RuntimeSource.PHI, "SVDataBase.Connect: " + ex.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Closes and disposes an ODBC connection, swallowing any exception so cleanup in the
        /// callers' finally blocks cannot replace their own result or exception.
        /// </summary>
        public static void Disconnect(ref OdbcConnection conn)
        {
            try
            {
                if (conn == null) { return; }

                conn.Close();
                conn.Dispose();
            }
            catch { }
        }

        /// <summary>
        /// Unlike the ODBC overload, exceptions from Close or Dispose propagate to the caller.
        /// </summary>
        public static void Disconnect(ref IDbConnection conn)
        {
            if (conn != null)
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Runs a query over ODBC and returns each row as a list of column values converted with
        /// ToString, so a row (1, "A", DBNull) becomes ["1", "A", ""]. The result differs by
        /// outcome: an empty list when the connection cannot be opened, null when the query has no
        /// rows or any exception is thrown, and the row list otherwise. Select treats null as the
        /// signal to retry through OLEDB.
        /// </summary>
        private static List<List<string>> ActionOdbcDbConnection(string pOdbcString, string pCommand)
        {
            List<List<string>> returnValue = null;
            OdbcConnection odbcConnection = null;
            OdbcCommand odbcCommand = null;
            try
            {
                if (OpenOdbcConnection(pOdbcString, ref odbcConnection)) // connection open
                {
                    odbcCommand = new OdbcCommand(pCommand, odbcConnection); // connection parameter assigned
                    // OpenOdbcConnection has already opened the connection; this opens it again
                    // only if its state changed in between.
                    if (odbcConnection.State != ConnectionState.Open) { odbcConnection.Open(); }

                    OdbcDataReader odr = odbcCommand.ExecuteReader(); // Execute the command

                    // With no rows, returnValue stays null instead of becoming an empty list.
                    if (odr.HasRows) // check the query correctness
                    {
                        List<List<string>> allItems = new List<List<string>>(); // initialize the return value
                        while (odr.Read())
                        {
                            List<string> singleItem = new List<string>();
                            for (int i = 0; i < odr.FieldCount; i++)
                            {
                                singleItem.Add(odr.GetValue(i).ToString());
                            }
                            allItems.Add(singleItem); // Save the single select line with its value
                        }
                        odr.Close(); // Read all values then close data reader
                        odr.Dispose();
                        odr = null;
                        returnValue = allItems; // allItems collection is assigned to the return object
                    }
                }
                else
                {
                    return new List<List<string>>();
                }
            }
            catch (Exception) { }
            finally
            {
                // Command then connection are released on every path, including the early
                // empty-list return, because finally also runs for that return.
                if (odbcCommand != null)
                {
                    odbcCommand.Dispose();
                    odbcCommand = null;
                }

                if (odbcConnection != null)
                {
                    Disconnect(ref odbcConnection);
                }
            }
            return returnValue; // Return the collection with all values imported from database
        }

        /// <summary>
        /// Same contract as ActionOdbcDbConnection for open failure (empty list) and command
        /// errors (null), but a successful command returns the boxed ExecuteNonQuery count.
        /// </summary>
        private static object ActionOdbcNonQuery(string pOdbcString, string pCommand)
        {
            OdbcConnection odbcConnection = null;
            try
            {
                // The non-null empty list means the write methods skip their OLEDB retry and end
                // with -1, since its ToString is not a number.
                if (!OpenOdbcConnection(pOdbcString, ref odbcConnection)) { return new List<List<string>>(); }
                using (OdbcCommand odbcCommand = new OdbcCommand(pCommand, odbcConnection))
                {
                    // The boxed int reaches the caller only after the finally block below has
                    // closed the connection.
                    return odbcCommand.ExecuteNonQuery();
                }
            }
            catch (Exception) { return null; }
            finally
            {
                // Runs even when the open failed, and Disconnect returns at once for a null
                // connection.
                Disconnect(ref odbcConnection);
            }
        }

        /// <summary>
        /// Runs commandText on a connection from Connect. For a select it returns a
        /// List&lt;List&lt;string&gt;&gt;, which is empty when there are no rows; otherwise it
        /// returns the boxed ExecuteNonQuery count. It returns null when Connect fails and, unlike
        /// the ODBC helpers, lets command errors reach the caller after cleanup.
        /// </summary>
        private static object ActionDbConnection(string provider, string connString, string commandText, bool isSelect)
        {
            List<string> singleItem = null;
            IDataReader odr = null;
            object returnValue = null;
            IDbConnection newConnection = null;
            IDbCommand newCommand = null;
            try
            {
                // Connect logs the error and returns false on failure, so this path yields null
                // rather than throwing.
                if (Connect(provider, connString, ref newConnection))
                {
                    List<List<string>> retValue = null;
                    try
                    {
                        newCommand = newConnection.CreateCommand();
                        newCommand.CommandText = commandText;
                        if (isSelect)
                        {
                            retValue = new List<List<string>>();
                            // The pattern test also covers a null reader, which leaves the empty
                            // row list as the result.
                            if (newCommand.ExecuteReader() is IDataReader reader)
                            {
                                odr = reader;

                                while (odr.Read())
                                {
                                    singleItem = new List<string>();

                                    for (int i = 0; i < odr.FieldCount; i++)
                                    {
                                        // Each value is stored as text, and DBNull becomes an
                                        // empty string.
                                        singleItem.Add(odr.GetValue(i).ToString());
                                    }

                                    retValue.Add(singleItem);
                                }
                            }
                        }
                        else
                        {
                            returnValue = newCommand.ExecuteNonQuery();
                        }
                    }
                    finally
                    {
                        // The reader is closed here, before the outer finally disposes the command
                        // and then the connection.
                        if (odr != null)
                        {
                            odr.Close();
                            odr.Dispose();
                            odr = null;
                        }
                    }

                    singleItem = null;
                    // For selects the row list becomes the result only after the reader is closed,
                    // while non-queries have already set returnValue.
                    if (isSelect)
                    {
                        returnValue = retValue;
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // Command then connection are disposed on every path, including when an exception
                // passes through the catch.
                if (newCommand != null) 
                {
                    newCommand.Dispose();
                    newCommand = null;
                }
                if (newConnection != null)
                {
                    Disconnect(ref newConnection);
                    newConnection = null;
                }
            }

            return returnValue;
        }

        #region Two parameters (connParameter, command)
        /// <summary>
        /// Runs an insert by connection name or raw connection string and returns the affected row
        /// count, or -1. Remotely, the client helper's result is returned directly. Locally, a
        /// configured name whose settings have a known shape is normalized and run with its stored
        /// provider, while one with another shape runs nothing and returns -1. Any other string is
        /// tried over ODBC and, only when that returns null, over OLEDB.
        /// </summary>
        [DrasaLin("int Insert(string connParameter, string insString)", "ZentaDex_PHIDBConnection_insert1")]
        public static int Insert(string connParameter, string insString)
        {
            int result = -1;
            try
            {

                object ret = null;
                // In a remote program the command goes to the client helper, and no local
                // connection is opened.
                if (RuntimeConfiguration.Program.IsRemote)
                {
                    result = Kernel.AppClient.DbConnectionClientHelper.Insert(connParameter, insString);
                }
                else
                {
                    List<string> dbConnectionParameters = null;
                    if (ProjectSettingsHandler.DataBaseConnections.TryGetValue(connParameter, out dbConnectionParameters))
                    {
                        if (Kernel.DataBaseHelper.DbConnectionSettingsHelper.HasKnownShape(dbConnectionParameters))
                        {
                            dbConnectionParameters = Kernel.DataBaseHelper.DbConnectionSettingsHelper.Normalize(dbConnectionParameters);

                            // Index 0 of the normalized settings holds the connection string, and
                            // index 2, used below, the provider name.
                            string connectionString = dbConnectionParameters[0];
                            // A relative-path setting is resolved into a full connection string
                            // before connecting.
                            if (Kernel.DataBaseHelper.DbConnectionSettingsHelper.IsRelativePath(dbConnectionParameters))
                            {
                                connectionString = ResolveRelativeConnectionString(
                                    connectionString,
                                    Kernel.DataBaseHelper.DbConnectionSettingsHelper.GetRelativePath(dbConnectionParameters));
                            }

                            ret = ActionDbConnection(dbConnectionParameters[2], connectionString, insString, false);
                        }
                    }
                    else
                    {
                        // A failed ODBC open returns an empty list, not null, so OLEDB is tried
                        // only after an ODBC command error.
                        ret = ActionOdbcNonQuery(connParameter, insString);
                        if (ret == null) // Try through oledb
                        {
                            ret = ActionDbConnection("OLEDB", connParameter, insString, false);
                        }
                    }
                }

                // Locally ret holds a boxed int from ExecuteNonQuery; null or the empty list fails
                // the parse and leaves -1.
                if (ret != null && int.TryParse(ret.ToString(), out int parsed))
                {
                    return parsed;
                }
            }
            catch (Exception ex)
            {
                // Errors from the OLEDB attempt or from the settings lookup end here, are logged,
                // and yield -1.
                RuntimeLogger.Log(RuntimeMessageSeverity.Error, RuntimeSource.PHI, "SVDataBase.Insert: " + ex.Message);
            }
            return result;
        }
        #endregion

        #region Three parameters (provider, connString, command)
        /// <summary>
        /// Runs an insert with an explicit provider and connection string and returns the affected
        /// rows. Any failure yields -1 with nothing logged; this includes a null result when the
        /// connection cannot be opened, because ret.ToString then throws and that exception is
        /// caught.
        /// </summary>
        [DrasaLin("int Insert(string provider, string connString, string insString)", "ZentaDex_PHIDBConnection_insert2")]
        public static int Insert(string provider, string connString, string insString)
        {
            try
            {
                object ret;
                if (RuntimeConfiguration.Program.IsRemote)
                {
                    ret = Kernel.AppClient.DbConnectionClientHelper.Insert(provider, connString, insString);
                }
                else
                {
                    ret = ActionDbConnection(provider, connString, insString, false);
                }

                return int.Parse(ret.ToString());
            }
            catch { }
            return -1;
        }
        #endregion

        #region Two parameters (connParameter, command)
        /// <summary>
        /// Follows the same flow as the two-parameter Insert, with updString as the command: remote
        /// results pass through, configured names use their stored provider, and other strings try
        /// ODBC and then OLEDB. The result is the affected row count or -1.
        /// </summary>
        [DrasaLin("int Update(string connParameter, string updString)", "ZentaDex_PHIDBConnection_update1")]
        public static int Update(string connParameter, string updString)
        {
            int result = -1;
            try
            {
                object ret = null;
                if (RuntimeConfiguration.Program.IsRemote)
                {
                    result = Kernel.AppClient.DbConnectionClientHelper.Update(connParameter, updString);
                }
                else
                {
                    List<string> dbConnectionParameters = null;
                    if (ProjectSettingsHandler.DataBaseConnections.TryGetValue(connParameter, out dbConnectionParameters))
                    {
                        if (Kernel.DataBaseHelper.DbConnectionSettingsHelper.HasKnownShape(dbConnectionParameters))
                        {
                            dbConnectionParameters = Kernel.DataBaseHelper.DbConnectionSettingsHelper.Normalize(dbConnectionParameters);

                            string connectionString = dbConnectionParameters[0];
                            if (Kernel.DataBaseHelper.DbConnectionSettingsHelper.IsRelativePath(dbConnectionParameters))
                            {
                                connectionString = ResolveRelativeConnectionString(
                                    connectionString,
                                    Kernel.DataBaseHelper.DbConnectionSettingsHelper.GetRelativePath(dbConnectionParameters));
                            }

                            ret = ActionDbConnection(dbConnectionParameters[2], connectionString, updString, false);
                        }
                    }
                    else
                    {
                        // As in Insert, only a null result from the ODBC attempt starts the OLEDB
                        // retry.
                        ret = ActionOdbcNonQuery(connParameter, updString);
                        if (ret == null) // Try through oledb
                        {
                            ret = ActionDbConnection("OLEDB", connParameter, updString, false);
                        }
                    }
                }

                if (ret != null && int.TryParse(ret.ToString(), out int parsed))
                {
                    return parsed;
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(RuntimeMessageSeverity.Error, RuntimeSource.PHI, "SVDataBase.Update: " + ex.Message);
            }
            return result;
        }
        #endregion

        #region Three parameters (provider, connString, command)
        /// <summary>
        /// Keeps the contract of the three-parameter Insert: -1 for any failure, including a
        /// connection that cannot be opened, and nothing logged.
        /// </summary>
        [DrasaLin("int Update(string provider, string connString, string updString)", "ZentaDex_PHIDBConnection_update2")]
        public static int Update(string provider, string connString, string updString)
        {
            try
            {
                object ret;
                if (RuntimeConfiguration.Program.IsRemote)
                {
                    ret = Kernel.AppClient.DbConnectionClientHelper.Update(provider, connString, updString);
                }
                else
                {
                    ret = ActionDbConnection(provider, connString, updString, false);
                }

                return int.Parse(ret.ToString());
            }
            catch { }
            return -1;
        }
        #endregion

        #region Two parameters (connParameter, command)
        /// <summary>
        /// Follows the same flow as the two-parameter Insert, with delString as the command, and
        /// returns the affected row count or -1.
        /// </summary>
        [DrasaLin("int Delete(string connParameter, string delString)", "ZentaDex_PHIDBConnection_delete1")]
        public static int Delete(string connParameter, string delString)
        {
            int result = -1;
            try
            {

                object ret = null;
                if (RuntimeConfiguration.Program.IsRemote)
                {
                    result = Kernel.AppClient.DbConnectionClientHelper.Delete(connParameter, delString);
                }
                else
                {
                    List<string> dbConnectionParameters = null;
                    if (ProjectSettingsHandler.DataBaseConnections.TryGetValue(connParameter, out dbConnectionParameters))
                    {
                        if (Kernel.DataBaseHelper.DbConnectionSettingsHelper.HasKnownShape(dbConnectionParameters))
                        {
                            dbConnectionParameters = Kernel.DataBaseHelper.DbConnectionSettingsHelper.Normalize(dbConnectionParameters);

                            string connectionString = dbConnectionParameters[0];
                            if (Kernel.DataBaseHelper.DbConnectionSettingsHelper.IsRelativePath(dbConnectionParameters))
                            {
                                connectionString = ResolveRelativeConnectionString(
                                    connectionString,
                                    Kernel.DataBaseHelper.DbConnectionSettingsHelper.GetRelativePath(dbConnectionParameters));
                            }

                            ret = ActionDbConnection(dbConnectionParameters[2], connectionString, delString, false);
                        }
                    }
                    else
                    {
                        // A failed ODBC open returns an empty list and does not lead to OLEDB;
                        // only a null from a command error does.
                        ret = ActionOdbcNonQuery(connParameter, delString);
                        if (ret == null) // Try through oledb
                        {
                            ret = ActionDbConnection("OLEDB", connParameter, delString, false);
                        }
                    }
                }

                if (ret != null && int.TryParse(ret.ToString(), out int parsed))
                {
                    return parsed;
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(RuntimeMessageSeverity.Error, RuntimeSource.PHI, "SVDataBase.Delete: " + ex.Message);
            }
            return result;
        }
        #endregion

        #region Three parameters (provider, connString, command)
        /// <summary>
        /// Keeps the contract of the three-parameter Insert: -1 for any failure, with nothing
        /// logged.
        /// </summary>
        [DrasaLin("int Delete(string provider, string connString, string delString)", "ZentaDex_PHIDBConnection_delete2")]
        public static int Delete(string provider, string connString, string delString)
        {
            try
            {
                object ret;
                if (RuntimeConfiguration.Program.IsRemote)
                {
                    ret = Kernel.AppClient.DbConnectionClientHelper.Delete(provider, connString, delString);
                }
                else
                {
                    ret = ActionDbConnection(provider, connString, delString, false);
                }

                return int.Parse(ret.ToString());
            }
            catch { }
            return -1;
        }
        #endregion

        #region Two parameters (connParameter, command)
        /// <summary>
        /// Returns a query's rows as string lists; locally the result is never null, because
        /// failures and missing results become an empty list and exceptions are logged. A
        /// configured name with a known settings shape runs through its stored provider, and one
        /// with another shape returns an empty list. Other strings try ODBC first, and a null ODBC
        /// result, which comes from an error or from a query with no rows, is re-run through OLEDB.
        /// </summary>
        [DrasaLin("List<List<string>> Select(string connParameter, string selString)", "ZentaDex_PHIDBConnection_select1")]
        public static List<List<string>> Select(string connParameter, string selString)
        {
            List<List<string>> returnValue = null;
            try
            {
                if (RuntimeConfiguration.Program.IsRemote)
                {
                    return Kernel.AppClient.DbConnectionClientHelper.Select(connParameter, selString);
                }

                // The dictionary lookup picks the path: configured names use their stored
                // provider, and any other string is treated as a raw connection string.
                if (ProjectSettingsHandler.DataBaseConnections.ContainsKey(connParameter))
                {
                    List<string> dbConnectionParameters = null;
                    if (ProjectSettingsHandler.DataBaseConnections.TryGetValue(connParameter, out dbConnectionParameters)
                        && Kernel.DataBaseHelper.DbConnectionSettingsHelper.HasKnownShape(dbConnectionParameters))
                    {
                        dbConnectionParameters = Kernel.DataBaseHelper.DbConnectionSettingsHelper.Normalize(dbConnectionParameters);

                        string connectionString = dbConnectionParameters[0];
                        if (Kernel.DataBaseHelper.DbConnectionSettingsHelper.IsRelativePath(dbConnectionParameters))
                        {
                            connectionString = ResolveRelativeConnectionString(
                                connectionString,
                                Kernel.DataBaseHelper.DbConnectionSettingsHelper.GetRelativePath(dbConnectionParameters));
                        }

                        returnValue = ActionDbConnection(
                            dbConnectionParameters[2], // provider
                            connectionString,
                            selString, true) as List<List<string>>;
                    }
                }
                else
                {
                    // A failed ODBC open yields an empty list, which is kept as the result without
                    // an OLEDB retry.
                    returnValue = ActionOdbcDbConnection(connParameter, selString);
                    if (returnValue == null) // Try through oledb
                    {
                        returnValue = ActionDbConnection("OLEDB", connParameter, selString, true) as List<List<string>>;
                    }
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(RuntimeMessageSeverity.Error, RuntimeSource.PHI, "SVDataBase.Select: " + ex.Message);
            }

            // Turns a null from any local attempt, or from a caught exception, into an empty list.
            return returnValue ?? new List<List<string>>();
        }
        #endregion

        #region Three parameters (provider, connString, command)
        /// <summary>
        /// Runs a query with an explicit provider and connection string. Locally, a null from a
        /// failed connection or any exception becomes an empty list with nothing logged; remotely,
        /// the client helper's result is returned as it is.
        /// </summary>
        [DrasaLin("List<List<string>> Select(string provider, string connString, string selString)", "ZentaDex_PHIDBConnection_select2")]
        public static List<List<string>> Select(string provider, string connString, string selString)
        {
            try
            {
                if (RuntimeConfiguration.Program.IsRemote)
                {
                    return Kernel.AppClient.DbConnectionClientHelper.Select(provider, connString, selString);
                }

                return ActionDbConnection(provider, connString, selString, true) as List<List<string>> ?? new List<List<string>>();
            }
            catch { }
            return new List<List<string>>();
        }
        #endregion

        /// <summary>
        /// Converts to UTC before taking the ticks, so a Local or Unspecified value is shifted by
        /// the machine's UTC offset; 12:00 local at UTC+2 yields the ticks of 10:00 UTC, and a Utc
        /// value is unchanged.
        /// </summary>
        [DrasaLin("long ConvertDateTimeToTicks(DateTime date)", "ZentaDex_PHIDBConnection_ConvertDateTimeToTicks")]
        public static long ConvertDateTimeToTicks(DateTime date) => date.ToUniversalTime().Ticks;

        /// <summary>
        /// Reads the ticks as a UTC instant, which reverses ConvertDateTimeToTicks; the result has
        /// Kind Utc.
        /// </summary>
        [DrasaLin("DateTime ConvertTicksToDateTime(long ticks)", "ZentaDex_PHIDBConnection_ConvertTicksToDateTime")]
        public static DateTime ConvertTicksToDateTime(long ticks) => new DateTime(ticks, DateTimeKind.Utc);

        /// <summary>
        /// When isUTC is false the ticks are still read as UTC and then shifted to local time, so
        /// the ticks of 10:00 UTC become 12:00 local at UTC+2. isUTC only chooses the kind of the
        /// returned value, not how the ticks are read.
        /// </summary>
        [DrasaLin("DateTime ConvertTicksToDateTime(long ticks, bool isUTC)", "ZentaDex_PHIDBConnection_ConvertTicksToDateTime2")]
        public static DateTime ConvertTicksToDateTime(long ticks, bool isUTC)
        {
            if (isUTC) return new DateTime(ticks, DateTimeKind.Utc);
            var utcDateTime = new DateTime(ticks, DateTimeKind.Utc);
            return utcDateTime.ToLocalTime();
        }

        /// <summary>
        /// Keeps the call to DbConnectionPathHelper and its fixed extra arguments in one place for
        /// every command method.
        /// </summary>
        private static string ResolveRelativeConnectionString(string connectionString, string relativeFilePath)
        {
            return DbConnectionPathHelper.ResolveRelativeConnectionString(connectionString, true, relativeFilePath, "");
        }

        /// <summary>
        /// Moves the project's default and audit connection references from selectedItem to
        /// newName. It acts only when newName already exists in the connection dictionary, and
        /// changes a reference only when it is non-empty and equals selectedItem. Renaming "A" to
        /// "B" with DatabaseConnection "A" and AuditDatabase "C" changes only DatabaseConnection.
        /// </summary>
        private static void RenameConnectionItem(string selectedItem, string newName)
        {
            if (!ProjectSettingsHandler.DataBaseConnections.ContainsKey(newName))
            {
                return;
            }

            if (!string.IsNullOrEmpty(ProjectSettingsHandler.DatabaseConnection)
                && ProjectSettingsHandler.DatabaseConnection == selectedItem
                && ProjectSettingsHandler.DatabaseConnection != newName)
            {
                ProjectSettingsHandler.DatabaseConnection = newName;
            }

            if (!string.IsNullOrEmpty(ProjectSettingsHandler.AuditDatabase)
                && ProjectSettingsHandler.AuditDatabase == selectedItem
                && ProjectSettingsHandler.AuditDatabase != newName)
            {
                ProjectSettingsHandler.AuditDatabase = newName;
            }
        }

        /// <summary>
        /// Forwards through the five-argument overload with action 2, retryInterval 10 and timeout
        /// 10.
        /// </summary>
        [DrasaLin("bool CreateDatabase(string docName, string connectionItem)", "ZentaDex_PHIDBConnection_CreateDatabase")]
        public static bool CreateDatabase(string docName, string connectionItem)
        {
            return CreateDatabase(docName, connectionItem, 2, 10, 10);
        }


        /// <summary>
        /// Forwards to the six-argument overload, so every overload shares its lock and its remote
        /// or local choice.
        /// </summary>
        [DrasaLin("bool CreateDatabase(string docName, string connectionItem, int action, int retryInterval, int timeout)", "ZentaDex_PHIDBConnection_CreateDatabase1")]
        public static bool CreateDatabase(string docName, string connectionItem, int action, int retryInterval, int timeout)
        {
            return CreateDatabase("", docName, connectionItem, action, retryInterval, timeout);
        }

        /// <summary>
        /// Holds trendUpLock for the whole creation, including the remote call, so concurrent
        /// callers wait their turn. Monitor.Enter with the ref flag lets finally call Exit only
        /// when the lock was actually taken.
        /// </summary>
        [DrasaLin("bool CreateDatabase(string channelName, string docName, string connectionItem, int action, int retryInterval, int timeout)", "SVFunctionLibrary_SVDatabase_CreateDatabase2")]
        public static bool CreateDatabase(string channelName, string docName, string connectionItem, int action, int retryInterval, int timeout)
        {
            object lockObj = trendUpLock;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(lockObj, ref lockTaken);

                if (RuntimeConfiguration.Program.IsRemote)
                {
                    return Kernel.AppClient.DbConnectionClientHelper.CreateDatabase(channelName, docName, connectionItem, action, retryInterval, timeout);
                }

                return DatabaseEditor.Utils.DatabaseUtil.CreateDatabase(channelName, docName, connectionItem, action, retryInterval, timeout);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(lockObj);
                }
            }
        }

        /// <summary>
        /// Forwards the table-query definition to the remote client helper or the local utility and
        /// returns its result; unlike CreateDatabase, it takes no lock.
        /// </summary>
        [DrasaLin("bool CreateTableQuery(string docName, string queryName, string tableName, string key, string value, string ts, string quality)", "ZentaDex_PHIDBConnection_CreateTableQuery")]
        public static bool CreateTableQuery(string docName, string queryName, string tableName, string key, string value, string ts, string quality)
        {
            if (RuntimeConfiguration.Program.IsRemote)
            {
                return Kernel.AppClient.DbConnectionClientHelper.CreateTableQuery(docName, queryName, tableName, key, value, ts, quality);
            }

            return DatabaseEditor.Utils.DatabaseUtil.CreateTableQuery(docName, queryName, tableName, key, value, ts, quality);
        }

        /// <summary>
        /// Rejects a null or empty tag name with a logged error before building the one-entry
        /// dictionary, where a null key would otherwise throw in the initializer.
        /// </summary>
        [DrasaLin("void AppendTagsToDatabase(string docName, string tagName, string itemValue)", "ZentaDex_PHIDBConnection_AppendTagsToDatabase")]
        public static void AppendTagsToDatabase(string docName, string tagName, string itemValue)
        {
            if (string.IsNullOrEmpty(tagName))
            {
                var invalidParameter = string.Format(ConfigSuite.Internationalization.StringTable.SVDatabase_InvalidParameter, "SVDatabase.AppendTagsToDatabase");
                RuntimeLogger.Log(RuntimeMessageSeverity.Error, RuntimeSource.DataArchiver, invalidParameter);
                return;
            }
            Dictionary<string, string> tags = new Dictionary<string, string>
            {
                { tagName, itemValue }
            };
            AppendTagsToDatabase(docName, tags);
        }

        /// <summary>
        /// Forwards the dictionary to the remote helper or the local utility and discards any
        /// result; the out overloads report success instead.
        /// </summary>
        [DrasaLin("void AppendTagsToDatabase(string docName, Dictionary<string, string> tags)", "ZentaDex_PHIDBConnection_AppendTagsToDatabase1")]
        public static void AppendTagsToDatabase(string docName, Dictionary<string, string> tags)
        {
            if (RuntimeConfiguration.Program.IsRemote)
            {
                Kernel.AppClient.DbConnectionClientHelper.AppendTagsToDatabase(docName, tags);
                return;
            }

            DatabaseEditor.Utils.DatabaseUtil.AppendTagsToDatabase(docName, tags);
        }

        /// <summary>
        /// Applies the same check as the void form, but also sets ret to false when the tag name is
        /// null or empty.
        /// </summary>
        [DrasaLin("void AppendTagsToDatabase(string docName, string tagName, string itemValue, out bool ret)", "ZentaDex_PHIDBConnection_AppendTagsToDatabase2")]
        public static void AppendTagsToDatabase(string docName, string tagName, string itemValue, out bool ret)
        {
            if (string.IsNullOrEmpty(tagName))
            {
                var invalidParameter = string.Format(ConfigSuite.Internationalization.StringTable.SVDatabase_InvalidParameter, "SVDatabase.AppendTagsToDatabase");
                RuntimeLogger.Log(RuntimeMessageSeverity.Error, RuntimeSource.DataArchiver, invalidParameter);
                ret = false;
                return;
            }
            Dictionary<string, string> tags = new Dictionary<string, string>
            {
                { tagName, itemValue }
            };
            AppendTagsToDatabase(docName, tags, out ret);
        }

        /// <summary>
        /// ret carries the remote helper's or the local utility's result unchanged.
        /// </summary>
        [DrasaLin("void AppendTagsToDatabase(string docName, Dictionary<string, string> tags, out bool ret)", "ZentaDex_PHIDBConnection_AppendTagsToDatabase3")]
        public static void AppendTagsToDatabase(string docName, Dictionary<string, string> tags, out bool ret)
        {
            if (RuntimeConfiguration.Program.IsRemote)
            {
                ret = Kernel.AppClient.DbConnectionClientHelper.AppendTagsToDatabase(docName, tags);
                return;
            }

            ret = DatabaseEditor.Utils.DatabaseUtil.AppendTagsToDatabase(docName, tags);
        }

        /// <summary>
        /// Rejects a null or empty tag name with a logged error and removes nothing; otherwise it
        /// wraps the name in a one-item list.
        /// </summary>
        [DrasaLin("void RemoveTagsFromDatabase(string docName, string tagName)", "ZentaDex_PHIDBConnection_RemoveTagsFromDatabase")]
        public static void RemoveTagsFromDatabase(string docName, string tagName)
        {
            if (string.IsNullOrEmpty(tagName))
            {
                var invalidParameter = string.Format(ConfigSuite.Internationalization.StringTable.SVDatabase_InvalidParameter, "SVDatabase.RemoveTagsFromDatabase");
                RuntimeLogger.Log(RuntimeMessageSeverity.Error, RuntimeSource.DataArchiver, invalidParameter);
                return;
            }
            List<string> tags = new List<string> { tagName };
            RemoveTagsFromDatabase(docName, tags);
        }

        /// <summary>
        /// Forwards the list without checking it, and discards any result.
        /// </summary>
        [DrasaLin("void RemoveTagsFromDatabase(string docName, List<string> tags)", "ZentaDex_PHIDBConnection_RemoveTagsFromDatabase1")]
        public static void RemoveTagsFromDatabase(string docName, List<string> tags)
        {
            if (RuntimeConfiguration.Program.IsRemote)
            {
                Kernel.AppClient.DbConnectionClientHelper.RemoveTagsFromDatabase(docName, tags);
                return;
            }

            DatabaseEditor.Utils.DatabaseUtil.RemoveTagsFromDatabase(docName, tags);
        }

        /// <summary>
        /// Works like the void form, with ret set to false for a null or empty tag name.
        /// </summary>
        [DrasaLin("void RemoveTagsFromDatabase(string docName, string tagName, out bool ret)", "ZentaDex_PHIDBConnection_RemoveTagsFromDatabase2")]
        public static void RemoveTagsFromDatabase(string docName, string tagName, out bool ret)
        {
            if (string.IsNullOrEmpty(tagName))
            {
                var invalidParameter = string.Format(ConfigSuite.Internationalization.StringTable.SVDatabase_InvalidParameter, "SVDatabase.RemoveTagsFromDatabase");
                RuntimeLogger.Log(RuntimeMessageSeverity.Error, RuntimeSource.DataArchiver, invalidParameter);
                ret = false;
                return;
            }
            List<string> tags = new List<string> { tagName };
            RemoveTagsFromDatabase(docName, tags, out ret);
        }

        /// <summary>
        /// ret carries the remote helper's or the local utility's result unchanged.
        /// </summary>
        [DrasaLin("void RemoveTagsFromDatabase(string docName, List<string> tags, out bool ret)", "ZentaDex_PHIDBConnection_RemoveTagsFromDatabase3")]
        public static void RemoveTagsFromDatabase(string docName, List<string> tags, out bool ret)
        {
            if (RuntimeConfiguration.Program.IsRemote)
            {
                ret = Kernel.AppClient.DbConnectionClientHelper.RemoveTagsFromDatabase(docName, tags);
                return;
            }

            ret = DatabaseEditor.Utils.DatabaseUtil.RemoveTagsFromDatabase(docName, tags);
        }
    }
}
