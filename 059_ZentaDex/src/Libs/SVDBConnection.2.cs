/*
 * Exposes database operations as static, script-callable members by forwarding every call, with
 * its arguments unchanged, to SVDatabase and returning that result as is. Each member pairs a
 * DrasaLin attribute, which carries its signature text and an id string, with a one-line body.
 * Because of this, no input is checked, no connection is kept and no state is held here. Connect
 * and Disconnect pass connections by ref, so SVDatabase can replace the caller's variable. The
 * other members take either a connection parameter or a provider plus a connection string.
 */
using ConfigSuite;
using ConfigSuite.ProjectSettings.LogLevel;
using Databases = DatabaseEditor.Runtime.Databases;
using Kernel.Helpers;
using Kernel.Messages;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.Odbc;

namespace ZentaDex.Libs
{
    /// <summary>
    /// The class is abstract and has only static members, so it is never instantiated and serves
    /// only as a call surface. Every member in it follows the same pattern of an attribute plus a
    /// forwarding body.
    /// </summary>
    public abstract class SVDBConnection
    {
        /// <summary>
        /// The bool result comes straight from SVDatabase.Connect. Because conn is passed by ref,
        /// whatever connection SVDatabase assigns ends up in the caller's own variable.
        /// </summary>
        public static bool Connect(string providerName, string connString, ref IDbConnection conn)
        {
            return SVDatabase.Connect(providerName, connString, ref conn);
        }

        /// <summary>
        /// C# requires the exact variable type for a ref argument. A variable declared as
        /// OdbcConnection therefore binds here and cannot use the IDbConnection overload below, so
        /// each overload serves its own declared type.
        /// </summary>
        public static void Disconnect(ref OdbcConnection conn)
        {
            SVDatabase.Disconnect(ref conn);
        }

        public static void Disconnect(ref IDbConnection conn)
        {
            SVDatabase.Disconnect(ref conn);
        }

        /// <summary>
        /// The connParameter form passes a single string, while the next overload takes a provider
        /// and a connection string separately. Both return the nested string lists that SVDatabase
        /// produces without reshaping them.
        /// </summary>
        [DrasaLin("List<List<string>> Select(string connParameter, string selString)", "ZentaDex_PHIDBConnection_select1")]
        public static List<List<string>> Select(string connParameter, string selString)
        {
            return SVDatabase.Select(connParameter, selString);
        }

        [DrasaLin("List<List<string>> Select(string provider, string connString, string selString)", "ZentaDex_PHIDBConnection_select2")]
        public static List<List<string>> Select(string provider, string connString, string selString)
        {
            return SVDatabase.Select(provider, connString, selString);
        }

        /// <summary>
        /// Insert, Delete and Update come in the same two shapes as Select. Each returns
        /// SVDatabase's int unchanged, and the command text is passed along as given.
        /// </summary>
        [DrasaLin("int Insert(string connParameter, string insString)", "ZentaDex_PHIDBConnection_insert1")]
        public static int Insert(string connParameter, string insString)
        {
            return SVDatabase.Insert(connParameter, insString);
        }

        [DrasaLin("int Insert(string provider, string connString, string insString)", "ZentaDex_PHIDBConnection_insert2")]
        public static int Insert(string provider, string connString, string insString)
        {
            return SVDatabase.Insert(provider, connString, insString);
        }

        [DrasaLin("int Delete(string connParameter, string delString)", "ZentaDex_PHIDBConnection_delete1")]
        public static int Delete(string connParameter, string delString)
        {
            return SVDatabase.Delete(connParameter, delString);
        }

        [DrasaLin("int Delete(string provider, string connString, string delString)", "ZentaDex_PHIDBConnection_delete2")]
        public static int Delete(string provider, string connString, string delString)
        {
            return SVDatabase.Delete(provider, connString, delString);
        }

        [DrasaLin("int Update(string connParameter, string updString)", "ZentaDex_PHIDBConnection_update1")]
        public static int Update(string connParameter, string updString)
        {
            return SVDatabase.Update(connParameter, updString);
        }

        [DrasaLin("int Update(string provider, string connString, string updString)", "ZentaDex_PHIDBConnection_update2")]
        public static int Update(string provider, string connString, string updString)
        {
            return SVDatabase.Update(provider, connString, updString);
        }

        #region ExecuteQuery

        /// <summary>
        /// This takes no arguments and returns nothing, so its outcome shows only through
        /// SVDatabase's own effects.
        /// </summary>
        [DrasaLin("void OpenDBConnections()", "ZentaDex_PHIDBConnection_OpenDBConnections")]
        public static void OpenDBConnections()
        {
            SVDatabase.OpenDBConnections();
        }

        [DrasaLin("List<string> GetDBConnections()", "ZentaDex_PHIDBConnection_GetDBConnections")]
        public static List<string> GetDBConnections()
        {
            return SVDatabase.GetDBConnections();
        }

        /// <summary>
        /// The later CreateDatabase overloads add action, retry interval and timeout, and then a
        /// leading channel name. The ints are not range-checked here, so zero or negative values
        /// reach SVDatabase as given.
        /// </summary>
        [DrasaLin("bool CreateDatabase(string docName, string connectionItem)", "ZentaDex_PHIDBConnection_CreateDatabase")]
        public static bool CreateDatabase(string docName, string connectionItem)
        {
            return SVDatabase.CreateDatabase(docName, connectionItem);
        }

        [DrasaLin("bool CreateDatabase(string docName, string connectionItem, int action, int retryInterval, int timeout)", "ZentaDex_PHIDBConnection_CreateDatabase1")]
        public static bool CreateDatabase(string docName, string connectionItem, int action, int retryInterval, int timeout)
        {
            return SVDatabase.CreateDatabase(docName, connectionItem, action, retryInterval, timeout);
        }

        [DrasaLin("bool CreateDatabase(string channelName, string docName, string connectionItem, int action, int retryInterval, int timeout)", "SVFunctionLibrary_SVDatabase_CreateDatabase2")]
        public static bool CreateDatabase(string channelName, string docName, string connectionItem, int action, int retryInterval, int timeout)
        {
            return SVDatabase.CreateDatabase(channelName, docName, connectionItem, action, retryInterval, timeout);
        }

        /// <summary>
        /// All seven parameters are positional strings, so the order of key, value, ts and quality
        /// must match SVDatabase's parameters exactly. The compiler cannot catch a swap between
        /// them.
        /// </summary>
        [DrasaLin("bool CreateTableQuery(string docName, string queryName, string tableName, string key, string value, string ts, string quality)", "ZentaDex_PHIDBConnection_CreateTableQuery")]
        public static bool CreateTableQuery(string docName, string queryName, string tableName, string key, string value, string ts, string quality)
        {
            return SVDatabase.CreateTableQuery(docName, queryName, tableName, key, value, ts, quality);
        }

        /// <summary>
        /// The single-tag and dictionary forms return nothing. The overloads further down add an
        /// out bool for callers that need a result.
        /// </summary>
        [DrasaLin("void AppendTagsToDatabase(string docName, string tagName, string itemValue)", "ZentaDex_PHIDBConnection_AppendTagsToDatabase")]
        public static void AppendTagsToDatabase(string docName, string tagName, string itemValue)
        {
            SVDatabase.AppendTagsToDatabase(docName, tagName, itemValue);
        }

        [DrasaLin("void AppendTagsToDatabase(string docName, Dictionary<string, string> tags)", "ZentaDex_PHIDBConnection_AppendTagsToDatabase1")]
        public static void AppendTagsToDatabase(string docName, Dictionary<string, string> tags)
        {
            SVDatabase.AppendTagsToDatabase(docName, tags);
        }

        /// <summary>
        /// An out parameter must be assigned before the method returns. Passing ret straight to
        /// SVDatabase's out parameter meets that rule, so ret holds exactly the value SVDatabase
        /// set.
        /// </summary>
        [DrasaLin("void AppendTagsToDatabase(string docName, string tagName, string itemValue, out bool ret)", "ZentaDex_PHIDBConnection_AppendTagsToDatabase2")]
        public static void AppendTagsToDatabase(string docName, string tagName, string itemValue, out bool ret)
        {
            SVDatabase.AppendTagsToDatabase(docName, tagName, itemValue, out ret);
        }

        [DrasaLin("void AppendTagsToDatabase(string docName, Dictionary<string, string> tags, out bool ret)", "ZentaDex_PHIDBConnection_AppendTagsToDatabase3")]
        public static void AppendTagsToDatabase(string docName, Dictionary<string, string> tags, out bool ret)
        {
            SVDatabase.AppendTagsToDatabase(docName, tags, out ret);
        }

        /// <summary>
        /// Removal mirrors the append family: it accepts a single name or a list, each with or
        /// without an out bool, and forwards them all unchanged.
        /// </summary>
        [DrasaLin("void RemoveTagsFromDatabase(string docName, string tagName)", "ZentaDex_PHIDBConnection_RemoveTagsFromDatabase")]
        public static void RemoveTagsFromDatabase(string docName, string tagName)
        {
            SVDatabase.RemoveTagsFromDatabase(docName, tagName);
        }

        [DrasaLin("void RemoveTagsFromDatabase(string docName, List<string> tags)", "ZentaDex_PHIDBConnection_RemoveTagsFromDatabase1")]
        public static void RemoveTagsFromDatabase(string docName, List<string> tags)
        {
            SVDatabase.RemoveTagsFromDatabase(docName, tags);
        }

        [DrasaLin("void RemoveTagsFromDatabase(string docName, string tagName, out bool ret)", "ZentaDex_PHIDBConnection_RemoveTagsFromDatabase2")]
        public static void RemoveTagsFromDatabase(string docName, string tagName, out bool ret)
        {
            SVDatabase.RemoveTagsFromDatabase(docName, tagName, out ret);
        }

        [DrasaLin("void RemoveTagsFromDatabase(string docName, List<string> tags, out bool ret)", "ZentaDex_PHIDBConnection_RemoveTagsFromDatabase3")]
        public static void RemoveTagsFromDatabase(string docName, List<string> tags, out bool ret)
        {
            SVDatabase.RemoveTagsFromDatabase(docName, tags, out ret);
        }

        #endregion
    }
}
