using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;
using DatabaseEditor.Utils;
using Kernel;
using Kernel.AppClient;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Kernel.Messages;
using RuntimeConfiguration = ConfigSuite.RuntimeConfiguration;
using Internationalization = ConfigSuite.Internationalization;

namespace ZentaDex.Libs
{
    /// <summary>
    /// Static entry points for database work. Every public operation checks
    /// RuntimeConfiguration.Program.IsRemote first. If it is set, the call is forwarded to
    /// DbConnectionClientHelper. Otherwise it runs against the database in this process.
    /// </summary>
    [BriteDex]
    public abstract class SVDatabase
    {
        private static readonly object lockObj = new ();

        /// <summary>
        /// Retourne une liste des connexions vers des bases de données.
        /// </summary>
        /// <returns></returns>
        [DrasaLin("List<string> GetDBConnections()", "ZentaDex_PHIDBConnection_GetDBConnections")]
        public static List<string> GetDBConnections()
        {
            // Returns a snapshot copy of the configured connection names. Later changes to the
            // settings do not alter this list.
            return ProjectSettingsHandler.DataBaseConnections.Keys.ToList();
        }

        /// <summary>
        /// Ouvre les connexions à toutes les bases de données.
        /// </summary>
        [DrasaLin("void OpenDBConnections()", "ZentaDex_PHIDBConnection_OpenDBConnections")]
        public static void OpenDBConnections()
        {
            // This opens no connection itself. Every query method here opens and closes its own
            // connection per call.
            LinuxHelper.HandleLinuxNotImplementedException(nameof(SVDatabase) + ".OpenDBConnections");
        }

        /// <summary>
        /// On failure conn may still hold a constructed but unopened connection. Callers dispose it
        /// through Disconnect in their finally blocks.
        /// </summary>
        private static bool Connect(object connectionString, ref OdbcConnection conn)
        {
            var connected = false;
            try
            {
                conn = new OdbcConnection((string)connectionString);
                conn.Open();
                connected = conn != null;
            }
            catch (Exception e)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, e);
                connected = false;
            }
            return connected;
        }

        /// <summary>
        /// Crée une connexion à une base de données.
        /// </summary>
        /// <param name="providerName"></param>
        /// <param name="connString"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public static bool Connect(string providerName, string connString, ref IDbConnection conn)
        {
            var connected = false;
            try
            {
                // If the provider name is unknown to DataProvider and it returns null, OLE DB is
                // used as the default provider for the same connection string.
                conn = DataProvider.GetDbConnection(providerName, connString);
                if (conn == null)
                    conn = new OleDbConnection(connString);
                conn.Open();
                connected = true;
            }
            catch (Exception ex)
            {
                // Failures are logged and reported only through the false return. conn may then be
                // non-null and unopened.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, "SVDataBase.Connect: " + ex.Message);
            }
            return connected;
        }

        /// <summary>
        /// Déconnecte une base de données.
        /// </summary>
        /// <param name="conn"></param>
        public static void Disconnect(ref OdbcConnection conn)
        {
            if (conn == null)
                return;
            try
            {
                conn.Close();
                conn.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Déconnecte une base de données.
        /// </summary>
        /// <param name="conn"></param>
        public static void Disconnect(ref IDbConnection conn)
        {
            if (conn == null)
                return;
            conn.Close();
            conn.Dispose();
        }

        /// <summary>
        /// ODBC-only read path. It returns an empty list if the connection cannot be opened. It
        /// returns null if the query produced no rows or threw, because exceptions are swallowed
        /// here. Otherwise it returns one list of strings per row. Callers rely on the difference
        /// between null and empty.
        /// </summary>
        private static List<List<string>> GetData(object mConnectionString, object mySqlString)
        {
            List<List<string>> list = null;
            OdbcConnection conn = null;
            OdbcCommand odbcCommand = null;
            try
            {
                if (!Connect(mConnectionString, ref conn))
                    return new List<List<string>>();
                odbcCommand = new OdbcCommand((string)mySqlString, conn);
                // Connect already opened the connection. This only reopens it if its state is
                // anything other than Open.
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                var odbcDataReader = odbcCommand.ExecuteReader();
                if (odbcDataReader.HasRows)
                {
                    var lstslist = new List<List<string>>();
                    while (odbcDataReader.Read())
                    {
                        var lstlist = new List<string>();
                        for (var i = 0; i < odbcDataReader.FieldCount; ++i)
                            lstlist.Add(odbcDataReader.GetValue(i).ToString());
                        lstslist.Add(lstlist);
                    }
                    
                    odbcDataReader.Close();
                    odbcDataReader.Dispose();
                    odbcDataReader = null;
                    list = lstslist;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The command and connection are released on every path, including the early
                // empty-list return after a failed connect.
                if (odbcCommand != null)
                {
                    odbcCommand.Dispose();
                    odbcCommand = null;
                }
                if (conn != null)
                    Disconnect(ref conn);
            }
            return list;
        }

        /// <summary>
        /// ODBC-only write path. Returns null if the connection cannot be opened, otherwise the
        /// ExecuteNonQuery count. Exceptions from the command reach the caller.
        /// </summary>
        private static object ExecuteOdbcNonQuery(object mConnectionString, object sqlString)
        {
            OdbcConnection conn = null;
            try
            {
                if (!Connect(mConnectionString, ref conn))
                    return null;
                using (var odbcCommand = new OdbcCommand((string)sqlString, conn))
                    return odbcCommand.ExecuteNonQuery();
            }
            finally
            {
                if (conn != null)
                    Disconnect(ref conn);
            }
        }

        /// <summary>
        /// Opens a fresh connection for each call and always closes it in finally. When
        /// isQueryNeedReturn is false it returns the ExecuteNonQuery count as a boxed int. When it
        /// is true it returns a List&lt;List&lt;string&gt;&gt;, with one inner list per row and
        /// every column converted with ToString, so DBNull becomes an empty string. It returns null
        /// only when Connect fails. Exceptions from the command are rethrown to the caller after
        /// cleanup.
        /// </summary>
        private static object GenericQuery(
            object provider,
            object connString,
            object query,
            bool isQueryNeedReturn)
        {

            object queryResult = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
            IDbConnection conn = null;
            try
            {
                if (!Connect((string)provider, (string)connString, ref conn))
                    return null;
                command = conn.CreateCommand();
                command.CommandText = ((string)query);
                if (!isQueryNeedReturn)
                {
                    queryResult = (command.ExecuteNonQuery());
                }
                else
                {
                    List<List<string>> lstslist = new List<List<string>>();
                    try
                    {
                        dataReader = command.ExecuteReader();
                        while (true)
                        {
                            var lstlist = new List<string>();
                            if (dataReader.Read())
                            {
                                for (var index = 0; index < dataReader.FieldCount; ++index)
                                    lstlist.Add(dataReader.GetValue(index).ToString());
                                lstslist.Add(lstlist);
                            }
                            else
                                break;
                        }
                        queryResult = lstslist;
                    }
                    finally
                    {
                        if (dataReader != null)
                        {
                            dataReader.Close();
                            dataReader.Dispose();
                            dataReader = null;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                command = null;
                if (conn != null)
                    Disconnect(ref conn);
            }
            return queryResult;
        }

        /// <summary>
        /// Exécute une procédure stockée d'insertion dans la base de données en utilisant d'autres parametres de conneion que ceux spécifiés dans la connection string
        /// </summary>
        /// <param name="connParameter">Traduction de la personne : Nom de la connexion Item qui stocke les paramètres de connexion</param>
        /// <param name="insString">Traduction de la personne : Query d'insertion en base de données</param>
        /// <returns></returns>
        [DrasaLin("int Insert(string connParameter, string insString)", "ZentaDex_PHIDBConnection_insert1")]
        public static int Insert(string connParameter, string insString)
        {
            try
            {
                if (!RuntimeConfiguration.Program.IsRemote)
                {
                    object queryResult;
                    if (ProjectSettingsHandler.DataBaseConnections.ContainsKey(connParameter))
                    {
                        if (!ProjectSettingsHandler.DataBaseConnections.TryGetValue(connParameter, out var strs) || strs.Count < 7)
                            return -1;
                        var connString = strs[0];
                        // bool.Parse throws FormatException for anything other than
                        // "true"/"false", ignoring case and surrounding spaces. That exception is
                        // caught below, logged, and the method returns -1.
                        if (bool.Parse(strs[3]))
                            connString = AdaptPathMdb(connString);
                        queryResult = GenericQuery(strs[2], connString, insString, false);
                    }
                    else
                    {
                        // ExecuteOdbcNonQuery returns null only when the ODBC connection cannot be
                        // opened, and the statement is then run through the OLEDB path instead.
                        queryResult = ExecuteOdbcNonQuery(connParameter, insString);
                        if (queryResult == null)
                            queryResult = GenericQuery("OLEDB", connParameter, insString, false);
                    }
                    // GenericQuery boxes the ExecuteNonQuery result, which is the affected row
                    // count. A null result means the connection could not be opened. Both null and
                    // any non-integer text map to -1.
                    if (queryResult != null && int.TryParse(queryResult.ToString(), out var affectedRows))
                        return affectedRows;
                    return -1;
                }
                return DbConnectionClientHelper.Insert(connParameter, insString);
            }
            catch (Exception e)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, "SVDataBase.Insert: " + e.Message);
                return -1;
            }
        }

        /// <summary>
        /// Exécute une procédure stockée d'insertion dans la base de données
        /// </summary>
        /// <param name="provider">Traduction de la personne : Provider : OLEDB ou SQLOLEDB</param>
        /// <param name="connString">Traduction de la personne : String de connexion à la base de données</param>
        /// <param name="insString">Traduction de la personne : Chaine d'insertion</param>
        /// <returns>Retour 1 : OK | Retour 0 : Déjà existant | Retour -1 : Pas de connexion à la base de donnée</returns>
        [DrasaLin("int Insert(string provider, string connString, string insString)", "ZentaDex_PHIDBConnection_insert2")]
        public static int Insert(string provider, string connString, string insString)
        {
            try
            {
                if (!RuntimeConfiguration.Program.IsRemote)
                {
                    // GenericQuery returns null when the connection fails, which gives -1.
                    // int.Parse throws on non-integer text, and that is swallowed by the empty
                    // catch, so any failure here returns -1 without logging.
                    var o = GenericQuery(provider, connString, insString, false);
                    if (o != null)
                        return int.Parse(o.ToString());
                }
                else
                {
                    // The remote result is parsed the same way as the local one, so a null or
                    // non-numeric reply also yields -1.
                    object o = DbConnectionClientHelper.Insert(provider, connString, insString);
                    if (o != null)
                        return int.Parse(o.ToString());
                }
            }
            catch
            {
            }
            return -1;
        }

        /// <summary>
        /// Exécute une procédure stockée de mise à jour dans la base de données
        /// </summary>
        /// <param name="connParameter"></param>
        /// <param name="updString"></param>
        [DrasaLin("int Update(string connParameter, string updString)", "ZentaDex_PHIDBConnection_update1")]
        public static int Update(string connParameter, string updString)
        {
            try
            {
                if (!RuntimeConfiguration.Program.IsRemote)
                {
                    object queryResult;
                    if (ProjectSettingsHandler.DataBaseConnections.ContainsKey(connParameter))
                    {
                        List<string> strs;
                        if (!ProjectSettingsHandler.DataBaseConnections.TryGetValue(connParameter, out strs) || strs.Count < 7)
                            return -1;
                        var connString = strs[0];
                        if (bool.Parse(strs[3]))
                            connString = AdaptPathMdb(connString);
                        queryResult = GenericQuery(strs[2], connString, updString, false);
                    }
                    else
                    {
                        queryResult = ExecuteOdbcNonQuery(connParameter, updString);
                        if (queryResult == null)
                            queryResult = GenericQuery("OLEDB", connParameter, updString, false);
                    }
                    if (queryResult != null && int.TryParse(queryResult.ToString(), out var affectedRows))
                        return affectedRows;
                    return -1;
                }
                return DbConnectionClientHelper.Update(connParameter, updString);
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, "SVDataBase.Update: " + ex.Message);
            }
            return -1;
        }

        /// <summary>
        /// Exécute une procédure stockée de mise à jour dans la base de données
        /// </summary>
        /// <param name="provider">Traduction de la personne : Provider : OLEDB ou SQLOLEDB</param>
        /// <param name="connString">Traduction de la personne : String de connexion à la base de données</param>
        /// <param name="updString">Traduction de la personne : Chaine de la requete de mise à jour</param>
        /// <returns>Retour 1 : OK | Retour 0 : Déjà existant | Retour -1 : Pas de connexion à la base de donnée</returns>
        [DrasaLin("int Update(string provider, string connString, string updString)", "ZentaDex_PHIDBConnection_update2")]
        public static int Update(string provider, string connString, string updString)
        {
            try
            {
                if (!RuntimeConfiguration.Program.IsRemote)
                {
                    // Same contract as the provider overload of Insert: the affected row count on
                    // success, -1 on any failure, with nothing logged.
                    var o = GenericQuery(provider, connString, updString, false);
                    if (o != null)
                        return int.Parse(o.ToString());
                }
                else
                {
                    object o = DbConnectionClientHelper.Update(provider, connString, updString);
                    if (o != null)
                        return int.Parse(o.ToString());
                }
            }
            catch
            {
            }
            return -1;
        }

        /// <summary>
        /// Exécute une procédure stockée de suppression dans la base de données
        /// </summary>
        /// <param name="connParameter"></param>
        /// <param name="delString"></param>
        [DrasaLin("int Delete(string connParameter, string delString)", "ZentaDex_PHIDBConnection_delete1")]
        public static int Delete(string connParameter, string delString)
        {
            try
            {
                if (!RuntimeConfiguration.Program.IsRemote)
                {
                    object queryResult;
                    if (ProjectSettingsHandler.DataBaseConnections.ContainsKey(connParameter))
                    {
                        List<string> strs;
                        if (!ProjectSettingsHandler.DataBaseConnections.TryGetValue(connParameter, out strs) || strs.Count < 7)
                            return -1;
                        var connString = strs[0];
                        if (bool.Parse(strs[3]))
                            connString = AdaptPathMdb(connString);
                        queryResult = GenericQuery(strs[2], connString, delString, false);
                    }
                    else
                    {
                        queryResult = ExecuteOdbcNonQuery(connParameter, delString);
                        if (queryResult == null)
                            queryResult = GenericQuery("OLEDB", connParameter, delString, false);
                    }
                    if (queryResult != null && int.TryParse(queryResult.ToString(), out var affectedRows))
                        return affectedRows;
                    return -1;
                }
                return DbConnectionClientHelper.Delete(connParameter, delString);
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, "SVDataBase.Delete: " + ex.Message);
            }
            return -1;
        }

        /// <summary>
        /// Exécute une procédure stockée de suppression dans la base de données
        /// </summary>
        /// <param name="provider">Traduction de la personne : Provider : OLEDB ou SQLOLEDB</param>
        /// <param name="connString">Traduction de la personne : String de connexion à la base de données</param>
        /// <param name="delString">Traduction de la personne : Chaine de la requete de suppression</param>
        /// <returns>Retour 1 : OK | Retour 0 : Déjà existant | Retour -1 : Pas de connexion à la base de donnée</returns>
        [DrasaLin("int Delete(string provider, string connString, string delString)", "ZentaDex_PHIDBConnection_delete2")]
        public static int Delete(string provider, string connString, string delString)
        {
            try
            {
                if (!RuntimeConfiguration.Program.IsRemote)
                {
                    // Same contract as the provider overload of Insert: the affected row count on
                    // success, -1 on any failure, with nothing logged.
                    var o = GenericQuery(provider, connString, delString, false);
                    if (o != null)
                        return int.Parse(o.ToString());
                }
                else
                {
                    object o = DbConnectionClientHelper.Delete(provider, connString, delString);
                    if (o != null)
                        return int.Parse(o.ToString());
                }
            }
            catch
            {
            }
            return -1;
        }

        /// <summary>
        /// Appelle une procédure stockée de type select
        /// </summary>
        /// <param name="connParameter"></param>
        /// <param name="selString"></param>
        /// <returns></returns>
        [DrasaLin("List<List<string>> Select(string connParameter, string selString)", "ZentaDex_PHIDBConnection_select1")]
        public static List<List<string>> Select(string connParameter, string selString)
        {
            List<List<string>> lstslist = null;
            try
            {
                if (RuntimeConfiguration.Program.IsRemote)
                    return DbConnectionClientHelper.Select(connParameter, selString);
                if (ProjectSettingsHandler.DataBaseConnections.ContainsKey(connParameter))
                {
                    List<string> strs;
                    if (ProjectSettingsHandler.DataBaseConnections.TryGetValue(connParameter, out strs) && strs.Count >= 7)
                    {
                        var connString = strs[0];
                        if (bool.Parse(strs[3]))
                            connString = AdaptPathMdb(connString);
                        // A configured entry must have at least 7 fields. Index 0 is the connection
                        // string, index 2 the provider name, and index 3 a "true"/"false" flag
                        // that asks for Data Source path adaptation. If the name exists but its
                        // entry is malformed, lstslist stays null and the caller gets an empty
                        // list, not an error.
                        lstslist = GenericQuery(strs[2], connString, selString, true) as List<List<string>>;
                    }
                }
                else
                {
                    // This is the fallback when connParameter is not a configured name: it is used
                    // directly as an ODBC connection string. GetData returns an empty list when
                    // the ODBC connection fails, so that case does not reach the OLEDB retry
                    // below. Only a null result, meaning no rows or an exception during the query,
                    // does.
                    lstslist = GetData(connParameter, selString);
                    if (lstslist == null)
                        lstslist = GenericQuery("OLEDB", connParameter, selString, true) as List<List<string>>;
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, "SVDataBase.Select: " + ex.Message);
            }
            // This overload never returns null. Errors, a missing configuration entry, and zero
            // rows all give an empty list.
            return lstslist ?? new List<List<string>>();
        }

        /// <summary>
        /// Appelle une procédure stockée de type select
        /// </summary>
        /// <param name="provider">Traduction de la personne : Provider : OLEDB ou SQLOLEDB</param>
        /// <param name="connString">Traduction de la personne : String de connexion à la base de données</param>
        /// <param name="selString">Traduction de la personne : Chaine de la requete de selection</param>
        /// ///
        /// <returns>
        /// Premier argument : Entree représente l'ensemble des lignes concernées par le mot clé SELECT
        /// Deuxième argument : Ligne représente l'ensemble des colonnes de la ligne concernée.
        ///
        /// Retour Liste null : Erreur
        /// </returns>
        [DrasaLin("List<List<string>> Select(string provider, string connString, string selString)", "ZentaDex_PHIDBConnection_select2")]
        public static List<List<string>> Select(string provider, string connString, string selString)
        {
            try
            {
                // When the connection cannot be opened locally, the as cast gives null and this
                // overload returns null rather than an empty list. An empty list is returned only
                // when an exception is thrown.
                return RuntimeConfiguration.Program.IsRemote
                           ? DbConnectionClientHelper.Select(provider, connString, selString)
                           : GenericQuery(provider, connString, selString, true) as List<List<string>>;
            }
            catch
            {
            }
            return new List<List<string>>();
        }

        /// <summary>
        /// Convertit une DateTime en Ticks sécurisée pour le transfert remote
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        [DrasaLin("long ConvertDateTimeToTicks(DateTime date)", "ZentaDex_PHIDBConnection_ConvertDateTimeToTicks")]
        public static long ConvertDateTimeToTicks(DateTime date)
        {
            // Unspecified kinds are treated as local time by ToUniversalTime. For example, a local
            // time in a UTC+2 zone yields ticks two hours smaller than the same wall-clock value
            // read as UTC.
            return date.ToUniversalTime().Ticks;
        }

        /// <summary>
        /// Convertit une Ticks en DateTime UTC
        /// </summary>
        /// <param name="ticks"></param>
        /// <returns></returns>
        [DrasaLin("DateTime ConvertTicksToDateTime(long ticks)", "ZentaDex_PHIDBConnection_ConvertTicksToDateTime")]
        public static DateTime ConvertTicksToDateTime(long ticks)
        {
            // The ticks are taken as UTC with no offset applied. This is the inverse of
            // ConvertDateTimeToTicks.
            return new DateTime(ticks, DateTimeKind.Utc);
        }

        /// <summary>
        /// Convertit une Ticks en DateTime Locale ou UTC
        /// </summary>
        /// <param name="ticks"></param>
        /// <returns></returns>
        [DrasaLin("DateTime ConvertTicksToDateTime(long ticks, bool isUTC)", "ZentaDex_PHIDBConnection_ConvertTicksToDateTime2")]
        public static DateTime ConvertTicksToDateTime(long ticks, bool isUTC)
        {
            // The ticks are always interpreted as UTC. With isUTC false, the result is shifted to
            // the machine's local zone; for example, at UTC+2 the value is two hours later on the
            // clock.
            var dateTime1 = new DateTime(ticks, DateTimeKind.Utc);
            if (isUTC)
                return new DateTime(ticks, DateTimeKind.Utc);
            return dateTime1.ToLocalTime();
        }

        /// <summary>
        /// Rebuilds the connection string so that its Data Source is resolved through
        /// Paths.GetPathAbsolutFromProjectPath. Quotes around the value are removed. If the
        /// resolved path is empty, the string is returned unchanged.
        /// </summary>
        private static string AdaptPathMdb(object connString)
        {
            var path = "";
            // Segments are split on ';' and joined back with ';', so segments the loops do not
            // rewrite keep their original text.
            var strArray = ((string)connString).Split(';');
            foreach (var str in strArray)
            {
                if (str.Trim().StartsWith("Data Source =") || str.Trim().StartsWith("Data Source="))
                    path = str.Replace("Data Source =", "").Replace("Data Source=", "").Replace("\"", "").Trim();
            }
            path = Paths.GetPathAbsolutFromProjectPath(path, "");
            if (string.IsNullOrEmpty(path))
                return (string)connString;
            for (var index = 0; index < strArray.Length; ++index)
            {
                if (strArray[index].Trim().StartsWith("Data Source=") || strArray[index].Trim().StartsWith("Data Source ="))
                    strArray[index] = "Data Source=" + path;
            }
            return string.Join(";", strArray);
        }

        /// <summary>
        /// Crée une nouvelle base de données
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="connectionItem"></param>
        /// <returns></returns>
        [DrasaLin("bool CreateDatabase(string docName, string connectionItem)", "ZentaDex_PHIDBConnection_CreateDatabase")]
        public static bool CreateDatabase(string docName, string connectionItem)
        {
            // Defaults: action 2, retryInterval 10, timeout 10.
            return CreateDatabase(docName, connectionItem, 2, 10, 10);
        }

        /// <summary>
        /// Crée une nouvelle base de données
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="connectionItem"></param>
        /// <param name="action"></param>
        /// <param name="retryInterval"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        [DrasaLin("bool CreateDatabase(string docName, string connectionItem, int action, int retryInterval, int timeout)", "ZentaDex_PHIDBConnection_CreateDatabase1")]
        public static bool CreateDatabase(string docName, string connectionItem, int action, int retryInterval, int timeout)
        {
            // An empty channel name is passed on.
            return CreateDatabase("", docName, connectionItem, action, retryInterval, timeout);
        }

        /// <summary>
        /// Crée une nouvelle base de données
        /// </summary>
        /// <param name="channelName"></param>
        /// <param name="docName"></param>
        /// <param name="connectionItem"></param>
        /// <param name="action"></param>
        /// <param name="retryInterval"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        [DrasaLin("bool CreateDatabase(string channelName, string docName, string connectionItem, int action, int retryInterval, int timeout)", "SVFunctionLibrary_SVDatabase_CreateDatabase2")]
        public static bool CreateDatabase(string channelName, string docName, string connectionItem, int action, int retryInterval, int timeout)
        {
            var created = false;
            var lockTaken = false;
            try
            {
                // Creations are serialised process-wide through lockObj. lockTaken guarantees Exit
                // runs only if Enter succeeded, even if Enter is interrupted. Exceptions from the
                // creation call are not caught here.
                Monitor.Enter(lockObj, ref lockTaken);
                if (!RuntimeConfiguration.Program.IsRemote)
                    created = DatabaseUtil.CreateDatabase(channelName, docName, connectionItem, action, retryInterval, timeout);
                else
                    created = DbConnectionClientHelper.CreateDatabase(channelName, docName, connectionItem, action, retryInterval, timeout);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(lockObj);
            }
            return created;
        }

        /// <summary>
        /// Creates a new Query from the input document page
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="queryName"></param>
        /// <param name="tableName"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="ts"></param>
        /// <param name="quality"></param>
        /// <returns></returns>
        [DrasaLin("bool CreateTableQuery(string docName, string queryName, string tableName, string key, string value, string ts, string quality)", "ZentaDex_PHIDBConnection_CreateTableQuery")]
        public static bool CreateTableQuery(string docName, string queryName, string tableName, string key, string value, string ts, string quality)
        {
            // Not serialised by lockObj, unlike CreateDatabase.
            return RuntimeConfiguration.Program.IsRemote
                       ? DbConnectionClientHelper.CreateTableQuery(docName, queryName, tableName, key, value, ts, quality)
                       : DatabaseUtil.CreateTableQuery(docName, queryName, tableName, key, value, ts, quality);
        }

        /// <summary>
        /// Ajoute des tags à la liste des tags ARC activés de la database
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="tagName"></param>
        /// <param name="itemValue"></param>
        [DrasaLin("void AppendTagsToDatabase(string docName, string tagName, string itemValue)", "ZentaDex_PHIDBConnection_AppendTagsToDatabase")]
        public static void AppendTagsToDatabase(string docName, string tagName, string itemValue)
        {
            // A null or empty tag name is logged at error level and nothing is forwarded. Unlike
            // the overload with an out parameter, the caller gets no failure signal.
            if (string.IsNullOrEmpty(tagName))
            {
                var message = string.Format(Internationalization.StringTable.
                                                                 SVDatabase_InvalidParameter, "SVDatabase.AppendTagsToDatabase");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Database, message);
            }
            else
            {
                // The single tag is wrapped into a one-entry dictionary so that the local and
                // remote handling stay in the dictionary overload.
                var tags = new Dictionary<string, string>()
                               {
                    {
                        tagName,
                        itemValue
                    }
                };
                AppendTagsToDatabase(docName, tags);
            }
        }

        /// <summary>
        /// Ajoute des tags à la liste des tags ARC activés de la database
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="tags"></param>
        [DrasaLin("void AppendTagsToDatabase(string docName, Dictionary<string, string> tags)", "ZentaDex_PHIDBConnection_AppendTagsToDatabase1")]
        public static void AppendTagsToDatabase(string docName, Dictionary<string, string> tags)
        {
            // The boolean result of the helper is discarded. Use the overload with out ret to
            // learn the outcome.
            if (RuntimeConfiguration.Program.IsRemote)
                DbConnectionClientHelper.AppendTagsToDatabase(docName, tags);
            else
                DatabaseUtil.AppendTagsToDatabase(docName, tags);
        }

        /// <summary>
        /// Ajoute des tags à la liste des tags ARC activés de la database
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="tagName"></param>
        /// <param name="itemValue"></param>
        /// <param name="ret"></param>
        [DrasaLin("void AppendTagsToDatabase(string docName, string tagName, string itemValue, out bool ret)", "ZentaDex_PHIDBConnection_AppendTagsToDatabase2")]
        public static void AppendTagsToDatabase(string docName, string tagName, string itemValue, out bool ret)
        {
            // ret is false only for a null or empty tag name. Otherwise it takes the value
            // returned by the dictionary overload.
            if (string.IsNullOrEmpty(tagName))
            {
                var str = string.Format(Internationalization.StringTable.
                                                             SVDatabase_InvalidParameter, "SVDatabase.AppendTagsToDatabase");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Database, str);
                ret = false;
            }
            else
            {
                var tags = new Dictionary<string, string>()
                               {
                    {
                        tagName,
                        itemValue
                    }
                };
                AppendTagsToDatabase(docName, tags, out ret);
            }
        }

        /// <summary>
        /// Ajoute des tags à la liste des tags ARC activés de la database
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="tags"></param>
        /// <param name="ret"></param>
        [DrasaLin("void AppendTagsToDatabase(string docName, Dictionary<string, string> tags, out bool ret)", "ZentaDex_PHIDBConnection_AppendTagsToDatabase3")]
        public static void AppendTagsToDatabase(string docName, Dictionary<string, string> tags, out bool ret)
        {
            if (RuntimeConfiguration.Program.IsRemote)
                ret = DbConnectionClientHelper.AppendTagsToDatabase(docName, tags);
            else
                ret = DatabaseUtil.AppendTagsToDatabase(docName, tags);
        }

        /// <summary>
        /// Enlève les tags ARC enregistrés dans une database
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="tagName"></param>
        [DrasaLin("void RemoveTagsFromDatabase(string docName, string tagName)", "ZentaDex_PHIDBConnection_RemoveTagsFromDatabase")]
        public static void RemoveTagsFromDatabase(string docName, string tagName)
        {
            // A null or empty tag name is logged and ignored, with no failure signal to the
            // caller.
            if (string.IsNullOrEmpty(tagName))
            {
                var message = string.Format(Internationalization.StringTable.
                                                                 SVDatabase_InvalidParameter, "SVDatabase.RemoveTagsFromDatabase");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Database, message);
            }
            else
            {
                var tags = new List<string>()
                               {
                    tagName
                };
                RemoveTagsFromDatabase(docName, tags);
            }
        }

        /// <summary>
        /// Enlève les tags ARC enregistrés dans une database
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="tags"></param>
        [DrasaLin("void RemoveTagsFromDatabase(string docName, List<string> tags)", "ZentaDex_PHIDBConnection_RemoveTagsFromDatabase1")]
        public static void RemoveTagsFromDatabase(string docName, List<string> tags)
        {
            // The boolean result of the helper is discarded. Use the overload with out ret to
            // learn the outcome.
            if (RuntimeConfiguration.Program.IsRemote)
                DbConnectionClientHelper.RemoveTagsFromDatabase(docName, tags);
            else
                DatabaseUtil.RemoveTagsFromDatabase(docName, tags);
        }

        /// <summary>
        /// Enlève les tags ARC enregistrés dans une database
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="tagName"></param>
        /// <param name="ret"></param>
        [DrasaLin("void RemoveTagsFromDatabase(string docName, string tagName, out bool ret)", "ZentaDex_PHIDBConnection_RemoveTagsFromDatabase2")]
        public static void RemoveTagsFromDatabase(string docName, string tagName, out bool ret)
        {
            // ret is false for a null or empty tag name. Otherwise it is the result of the list
            // overload.
            if (string.IsNullOrEmpty(tagName))
            {
                var str = string.Format(Internationalization.StringTable.
                                                             SVDatabase_InvalidParameter, "SVDatabase.RemoveTagsFromDatabase");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Database, str);
                ret = false;
            }
            else
            {
                var tags = new List<string>()
                               {
                    tagName
                };
                RemoveTagsFromDatabase(docName, tags, out ret);
            }
        }

        /// <summary>
        /// Enlève les tags ARC enregistrés dans une database
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="tags"></param>
        /// <param name="ret"></param>
        [DrasaLin("void RemoveTagsFromDatabase(string docName, List<string> tags, out bool ret)", "ZentaDex_PHIDBConnection_RemoveTagsFromDatabase3")]
        public static void RemoveTagsFromDatabase(string docName, List<string> tags, out bool ret)
        {
            if (RuntimeConfiguration.Program.IsRemote)
                ret = DbConnectionClientHelper.RemoveTagsFromDatabase(docName, tags);
            else
                ret = DatabaseUtil.RemoveTagsFromDatabase(docName, tags);
        }
    }
}
