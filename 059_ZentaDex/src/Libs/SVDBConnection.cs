/*
 * Exposes database operations as static methods of one class. Each method passes its arguments
 * unchanged to the SVDatabase method of the same name and returns that method's result. The class
 * holds no fields, so any connection or document state lives in SVDatabase, along with each call's
 * real behaviour. Every method after the connection helpers carries a DrasaLin attribute that
 * pairs a text copy of its signature with an identifier string. Select, Insert, Delete and Update
 * each have two forms: one takes a single connParameter, the other takes a provider plus a
 * connection string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Linq;
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using HistoryEditor;
using Kernel.Helpers;
using Kernel.Messages;
using System.Net.Mime;
using Editors;
// ReSharper disable CommentTypo

namespace ZentaDex.Libs;

/// <summary>
/// Declared abstract with only static members, so it cannot be instantiated and serves purely as a
/// holder for the forwarding calls.
/// </summary>
public abstract class SVDBConnection
{
    /// <summary>
    /// Connecta a base de dados
    /// </summary>
    /// <param name="providerName"> Nome do driver para package( Oracle.ManagedDataAccess.Client ou exe( Oracle.DataAccess.Client ).</param>
    /// <param name="connString">Dados da conexão com a base de dados, Sem "provider". Exemplo: user id=USER;data source=DATASOURCE;password=PASSWORD."</param>
    /// <param name="conn">Conexão com a Base de Dados.</param>
    public static bool Connect(string providerName, string connString, ref IDbConnection conn)
        => SVDatabase.Connect(providerName, connString, ref conn);

    /// <summary>
    ///  Desconecta de uma Base de Dados - Esta funcção é compatível com os métodos anteriores. O utilizador deve utilizar a função Disconnect(ref IDbConnection conn).
    /// </summary>
    /// <param name="conn">(Conexão OdbcConnection de uma Base de Dados (OdbcConnection))</param>
    public static void Disconnect(ref OdbcConnection conn)
        => SVDatabase.Disconnect(ref conn);

    /// <summary>
    /// Desconecta da Base de Dados
    /// </summary>
    /// <param name="conn">Conexão IDbConnection com uma Base de Dados</param>
    public static void Disconnect(ref IDbConnection conn)
        => SVDatabase.Disconnect(ref conn);

    /// <summary>
    /// The attribute repeats this overload's signature as text, and the trailing 1 or 2 in the
    /// identifier tells the two Select overloads apart.
    /// </summary>
    [DrasaLin("List<List<string>> Select(string connParameter, string selString)", "ZentaDex_PHIDBConnection_select1")]
    public static List<List<string>> Select(string connParameter, string selString)
        => SVDatabase.Select(connParameter, selString);

    /// <summary>
    /// Here the provider is named separately from connString, matching Connect, whose documented
    /// connection string leaves the provider out.
    /// </summary>
    [DrasaLin("List<List<string>> Select(string provider, string connString, string selString)", "ZentaDex_PHIDBConnection_select2")]
    public static List<List<string>> Select(string provider, string connString, string selString)
        => SVDatabase.Select(provider, connString, selString);

    /// <summary>
    /// The int returned is whatever SVDatabase.Insert yields; this layer neither checks nor changes
    /// it, and the same holds for Delete and Update.
    /// </summary>
    [DrasaLin("int Insert(string connParameter, string insString)", "ZentaDex_PHIDBConnection_insert1")]
    public static int Insert(string connParameter, string insString)
        => SVDatabase.Insert(connParameter, insString);

    [DrasaLin("int Insert(string provider, string connString, string insString)", "ZentaDex_PHIDBConnection_insert2")]
    public static int Insert(string provider, string connString, string insString)
        => SVDatabase.Insert(provider, connString, insString);

    [DrasaLin("int Delete(string connParameter, string delString)", "ZentaDex_PHIDBConnection_delete1")]
    public static int Delete(string connParameter, string delString)
        => SVDatabase.Delete(connParameter, delString);

    [DrasaLin("int Delete(string provider, string connString, string delString)", "ZentaDex_PHIDBConnection_delete2")]
    public static int Delete(string provider, string connString, string delString)
        => SVDatabase.Delete(provider, connString, delString);

    [DrasaLin("int Update(string connParameter, string updString)", "ZentaDex_PHIDBConnection_update1")]
    public static int Update(string connParameter, string updString)
        => SVDatabase.Update(connParameter, updString);

    [DrasaLin("int Update(string provider, string connString, string updString)", "ZentaDex_PHIDBConnection_update2")]
    public static int Update(string provider, string connString, string updString)
        => SVDatabase.Update(provider, connString, updString);

    /// <summary>
    /// Takes no arguments, so which connections get opened is decided entirely inside SVDatabase.
    /// </summary>
    [DrasaLin("void OpenDBConnections()", "ZentaDex_PHIDBConnection_OpenDBConnections")]
    public static void OpenDBConnections()
    {
        SVDatabase.OpenDBConnections();
    }

    /// <summary>
    /// The list comes straight from SVDatabase, so callers see its contents and ordering as
    /// produced there.
    /// </summary>
    [DrasaLin("List<string> GetDBConnections()", "ZentaDex_PHIDBConnection_GetDBConnections")]
    public static List<string> GetDBConnections()
        => SVDatabase.GetDBConnections();

    [DrasaLin("bool CreateDatabase(string docName, string connectionItem)", "ZentaDex_PHIDBConnection_CreateDatabase")]
    public static bool CreateDatabase(string docName, string connectionItem)
        => SVDatabase.CreateDatabase(docName, connectionItem);

    
    /// <summary>
    /// Adds action, retryInterval and timeout to the two-argument form; their units and meaning are
    /// interpreted only by SVDatabase.
    /// </summary>
    [DrasaLin("bool CreateDatabase(string docName, string connectionItem, int action, int retryInterval, int timeout)", "ZentaDex_PHIDBConnection_CreateDatabase1")]
    public static bool CreateDatabase(string docName, string connectionItem, int action, int retryInterval, int timeout) 
        => SVDatabase.CreateDatabase(docName, connectionItem, action, retryInterval, timeout);
    
    
    /// <summary>
    /// This overload is the five-argument form with a leading channelName. Its identifier string
    /// uses a different prefix from the rest of this class, so a search for the
    /// ZentaDex_PHIDBConnection prefix will not find it.
    /// </summary>
    [DrasaLin("bool CreateDatabase(string channelName, string docName, string connectionItem, int action, int retryInterval, int timeout)",
        "SVFunctionLibrary_SVDatabase_CreateDatabase2")]
    public static bool CreateDatabase(string channelName, string docName, string connectionItem, int action, int retryInterval, int timeout) 
        => SVDatabase.CreateDatabase(channelName, docName, connectionItem, action, retryInterval, timeout);

    /// <summary>
    /// key, value, ts and quality are forwarded in the order given. Because all of them are
    /// strings, swapping two arguments still compiles and goes unnoticed here.
    /// </summary>
    [DrasaLin("bool CreateTableQuery(string docName, string queryName, string tableName, string key, string value, string ts, string quality)",
        "ZentaDex_PHIDBConnection_CreateTableQuery")]
    public static bool CreateTableQuery(string docName, string queryName, string tableName, string key, string value, string ts, string quality)
        => SVDatabase.CreateTableQuery(docName, queryName, tableName, key, value, ts, quality);

    /// <summary>
    /// This is the single-tag form; the Dictionary overload below carries tag-name-to-value pairs
    /// for several tags in one call.
    /// </summary>
    [DrasaLin("void AppendTagsToDatabase(string docName, string tagName, string itemValue)", "ZentaDex_PHIDBConnection_AppendTagsToDatabase")]
    public static void AppendTagsToDatabase(string docName, string tagName, string itemValue)
    {
        SVDatabase.AppendTagsToDatabase(docName, tagName, itemValue);
    }
    /// <summary>
    /// Dictionary keys are unique, so one call cannot carry the same tag name twice.
    /// </summary>
    [DrasaLin("void AppendTagsToDatabase(string docName, Dictionary<string, string> tags)", "ZentaDex_PHIDBConnection_AppendTagsToDatabase1")]
    public static void AppendTagsToDatabase(string docName, Dictionary<string,string> tags)
    {
        SVDatabase.AppendTagsToDatabase(docName, tags);
    }

    /// <summary>
    /// The out ret overloads let callers learn the outcome SVDatabase reports, since the void forms
    /// return nothing.
    /// </summary>
    [DrasaLin("void AppendTagsToDatabase(string docName, string tagName, string itemValue, out bool ret)", "ZentaDex_PHIDBConnection_AppendTagsToDatabase2")]
    public static void AppendTagsToDatabase(string docName, string tagName, string itemValue, out bool ret)
    {
        // ret is passed straight through as an out argument, so it is assigned whenever
        // SVDatabase.AppendTagsToDatabase returns normally.
        SVDatabase.AppendTagsToDatabase(docName, tagName, itemValue, out ret);
    }
    [DrasaLin("void AppendTagsToDatabase(string docName, Dictionary<string, string> tags, out bool ret)", "ZentaDex_PHIDBConnection_AppendTagsToDatabase3")]
    public static void AppendTagsToDatabase(string docName, Dictionary<string,string> tags, out bool ret)
    {
        SVDatabase.AppendTagsToDatabase(docName, tags, out ret);
    }

    /// <summary>
    /// Removal mirrors the append overloads: a single name or a list, each with and without out
    /// ret.
    /// </summary>
    [DrasaLin("void RemoveTagsFromDatabase(string docName, string tagName)", "ZentaDex_PHIDBConnection_RemoveTagsFromDatabase")]
    public static void RemoveTagsFromDatabase(string docName, string tagName)
    {
        SVDatabase.RemoveTagsFromDatabase(docName, tagName);
    }
    
    /// <summary>
    /// Unlike the Dictionary used for appending, a List can hold duplicate names; how repeats are
    /// treated is left to SVDatabase.
    /// </summary>
    [DrasaLin("void RemoveTagsFromDatabase(string docName, List<string> tags)", "ZentaDex_PHIDBConnection_RemoveTagsFromDatabase1")]
    public static void RemoveTagsFromDatabase(string docName, List<String> tags)
    {
        SVDatabase.RemoveTagsFromDatabase(docName, tags);
    }
    
    [DrasaLin("void RemoveTagsFromDatabase(string docName, string tagName, out bool ret)", "ZentaDex_PHIDBConnection_RemoveTagsFromDatabase2")]
    public static void RemoveTagsFromDatabase(string docName, string tagName, out bool ret)
    {
        SVDatabase.RemoveTagsFromDatabase(docName, tagName, out ret);
    }
    
    /// <summary>
    /// This is the list form that reports an outcome; ret reflects only what SVDatabase assigns for
    /// the whole list, not per tag.
    /// </summary>
    [DrasaLin("void RemoveTagsFromDatabase(string docName, List<string> tags, out bool ret)", "ZentaDex_PHIDBConnection_RemoveTagsFromDatabase3")]
    public static void RemoveTagsFromDatabase(string docName, List<String> tags, out bool ret)
    {
        SVDatabase.RemoveTagsFromDatabase(docName, tags, out ret);
    }
}
