/*
 * Validates database, query and folder names, creates and updates database documents and their
 * table queries, and links tags to a database document or unlinks them. Before a document is
 * created, CheckPathName checks a path one segment at a time through CheckName. GetDocument finds
 * a document through the shared static editor by matching either its last segment or its whole
 * path, ignoring case. The create and query methods load or create a DBDocument, set its fields
 * and save it. The tag methods rewrite each tag's communication URI and then save each affected
 * top-level tag manager once. Most failures are logged and reported as a false return instead of
 * an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Kernel.Tag;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Kernel.Messages;
using Logger = Kernel.Helpers.Logger;
using ConfigSuite.ProjectSettings;

namespace DatabaseEditor.Utils
{
    /// <summary>
    /// Database utilities
    /// </summary>
    public class DatabaseUtil
    {
        /// <summary>
        /// Single editor shared by every method here: DbDocs lists documents through it,
        /// GetDocument opens documents with it, and CreateDatabase sets it as the Editor of each
        /// document it saves.
        /// </summary>
        private static readonly DBEditor DbEditor = new();

        /// <summary>
        /// Check database, query or folder name
        /// </summary>
        /// <param name="docName"></param>
        /// <returns></returns>
        public static bool CheckPathName(string docName)
        {
            // Splits the name into segments and passes each one to CheckName, so every folder
            // level must be valid as well as the final name. A name that contains the platform
            // separator is split on that separator only; otherwise it is split on '/'. For
            // "Plant/Line1" both "Plant" and "Line1" are checked. An empty name yields one empty
            // segment, which fails in CheckName.
            var path = docName;

            // Split the path into its folders
            var folders = path.Split(Path.DirectorySeparatorChar);
            if (path.Contains(Path.DirectorySeparatorChar))
            {
                // A trailing separator is refused before splitting, because it would leave an
                // empty last segment.
                if (path.EndsWith(Path.DirectorySeparatorChar))
                    return false;
                folders = path.Split(Path.DirectorySeparatorChar);
            }
            else if (path.Contains('/'))
            {
                if (path.EndsWith('/'))
                    return false;
                folders = path.Split('/');
            }
            // Stops at the first invalid segment; CheckName has already logged the reason.
            foreach (var folder in folders)
            {
                if (!CheckName(folder))
                    return false;
            }

            return true;
        }
        /// <summary>
        /// Check database, query or folder name
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        static bool CheckName(object c)
        {
            // Check if name is empty
            if (string.IsNullOrEmpty((string)c))
            {
                // Checks run in a fixed order, and the first failure logs its own message and
                // returns false, so at most one error is logged per name. The empty check must
                // come first, because the later checks read the first character and would throw on
                // an empty string.
                Logger.Log(
                    LogLevel.MessageSeverity.Error,
                    StringTable.SVDBConnection_Error_NameNullOrEmpty);
                return false;
            }

            // Check if string contains invalid chars
            if (c.ToString().Any(x => new List<char>(Constants.InvalidFolderChars).Contains(x)))
            {
                // A list of the invalid folder characters is built for each character tested; any
                // single match rejects the whole name.
                Logger.Log(
                    LogLevel.MessageSeverity.Error,
                    StringTable.SVDBConnection_Error_InvalidName);
                return false;
            }

            // Check if is a reserved word
            var r = new ReservedWords();
            if (!r.IsValid((string)c, false))
            {
                Logger.Log(
                    LogLevel.MessageSeverity.Error,
                    StringTable.SVDBConnection_Error_CantCreateWithReservedWord);
                return false;
            }

            string str = c as String;
            // Names beginning with '@' and names beginning with '#' are each refused with their
            // own message.
            if (str.StartsWith('@'))
            {
                Logger.Log(
                    LogLevel.MessageSeverity.Error,
                    StringTable.SVDBConnection_Error_CantCreateWithTagId);
                return false;
            }
            if (str.StartsWith('#'))
            {
                Logger.Log(
                    LogLevel.MessageSeverity.Error,
                    StringTable.SVDBConnection_Error_CantCreateWithScreenTagId);
                return false;
            }

            // Check if name starts with a number
            var t = ((string)c)[0];
            // Only the first character is tested. Parsing it as an int succeeds for a decimal
            // digit, so "1Line" is refused while "Line1" passes.
            if (int.TryParse(t.ToString(), out _))
            {
                Logger.Log(
                    LogLevel.MessageSeverity.Error,
                    StringTable.SVDBConnection_Error_CantCreateWithInteger);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Create a DBDocument and save it.
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="connectionItem"></param>
        /// <param name="action"></param>
        /// <param name="retryInterval"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static bool CreateDatabase(
            string dbName,
            string connectionItem,
            int action,
            int retryInterval,
            int timeout)
        {
            try
            {
                // Validation runs before any lookup. An invalid name returns false without an
                // exception, and the reason is logged through Logger by CheckName rather than
                // through RuntimeLogger.
                if (!CheckPathName(dbName))
                    return false;

                // Get the existing document or create a new one
                DBDocument s = GetDocument(dbName);
                // An existing document with a matching name or path is reused, so calling this
                // again updates that document's settings instead of adding a second one.
                if (s == null)
                    s = new();

                s.Editor = DbEditor;
                // The path is built under Paths.DatabasePath and gets ".db" only when it is
                // missing. For example, dbName "Plant/Line1" gives DatabasePath/Plant/Line1.db.
                s.Path = Path.Combine(Paths.DatabasePath, dbName);
                if (!s.Path.EndsWith(".db"))
                    s.Path += ".db";
                s.ConnectionItem = connectionItem;
                // Action values above 2 are logged as a warning and clamped to 2 before the cast
                // to Actions; values of 2 or less are cast as they are.
                if (action > 2)
                {
                    var name = string.Format(StringTable.SVDbConnection_CreateDatabase_WrongAction, dbName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Database, name);
                    action = 2;
                }
                s.Action = (Actions)action;
                s.RetryInterval = retryInterval;
                s.TimeOut = timeout;
                s.UpdateConnectionItem(true);

                // Only the last segment is passed to SaveAs, because the folder part is already in
                // s.Path: "Plant/Line1" becomes "Line1".
                dbName = Path.GetFileName(dbName);

                // The target folder is created first, so that saving into a new subfolder does not
                // fail.
                var folder = Path.GetDirectoryName(s.Path);
                if (!Directory.Exists(folder))
                    Directory.CreateDirectory(folder);

                s.SaveAs(dbName);

                var msg = string.Format(StringTable.SVDbConnection_CreateDatabase_Debug, dbName);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Database, msg);
            }
            catch (Exception e)
            {
                // Any exception from lookup, folder creation or saving is logged and turned into a
                // false return.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Database, e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Create a DBDocument in the folder of its channel and save it. An empty channel name leaves the
        /// document where dbName puts it.
        /// </summary>
        public static bool CreateDatabase(
            string channelName,
            string dbName,
            string connectionItem,
            int action,
            int retryInterval,
            int timeout)
        {
            // The channel name becomes a folder only when both names are given: ("Chan1", "Line1")
            // becomes "Chan1/Line1" with the platform separator. An empty dbName is passed on
            // unchanged and then fails validation.
            if (!string.IsNullOrEmpty(channelName) && !string.IsNullOrEmpty(dbName))
                dbName = Path.Combine(channelName, dbName);

            return CreateDatabase(dbName, connectionItem, action, retryInterval, timeout);
        }

        /// <summary>
        /// Create a query for a database
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="queryName"></param>
        /// <param name="tableName"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="ts"></param>
        /// <param name="quality"></param>
        /// <returns></returns>
        public static bool CreateTableQuery(
            string dbName,
            string queryName,
            string tableName,
            string key,
            string value,
            string ts,
            string quality)
        {
            try
            {
                // Required arguments are checked in order, and the first empty one is named in the
                // log. ts and quality are optional.
                if (string.IsNullOrEmpty(dbName))
                {
                    var err = string.Format(StringTable.SVDbConnection_EmptyDocName, "SVDatabase.CreateTableQuery");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Database, err);
                    return false;
                }
                if (string.IsNullOrEmpty(queryName))
                {
                    var err = string.Format(StringTable.SVDbConnection_CreateTableQuery_EmptyParam, "queryName");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Database, err);
                    return false;
                }
                if (string.IsNullOrEmpty(tableName))
                {
                    var err = string.Format(StringTable.SVDbConnection_CreateTableQuery_EmptyParam, "tableName");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Database, err);
                    return false;
                }
                if (string.IsNullOrEmpty(key))
                {
                    var err = string.Format(StringTable.SVDbConnection_CreateTableQuery_EmptyParam, "key");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Database, err);
                    return false;
                }
                if (string.IsNullOrEmpty(value))
                {
                    var err = string.Format(StringTable.SVDbConnection_CreateTableQuery_EmptyParam, "value");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Database, err);
                    return false;
                }

                // The document must already exist; unlike CreateDatabase, this method never
                // creates one.
                var doc = GetDocument(dbName);
                if (doc == null)
                {
                    var err = string.Format(StringTable.SVDbConnection_CreateTableQuery_NoDocument, dbName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Database, err);
                    return false;
                }

                // Get the existing query or add a new one
                DBQuery query = null;
                // A query with the same name is reused and its settings are overwritten; otherwise
                // a new query is added under that name.
                if (doc.Queries.ContainsKey(queryName))
                {
                    query = doc.Queries[queryName];
                }
                else
                {
                    query = new DBQuery(doc);
                    query.Name = queryName;
                    doc.Queries.Add(queryName, query);
                }

                query.IsTableQuery = true;
                query.Table = tableName;
                query.ConfigColumn1 = key;
                query.ConfigColumn2 = value;
                // The optional columns are set only when given, so an existing query keeps its
                // earlier third and fourth columns when ts or quality is empty.
                if (!string.IsNullOrEmpty(ts))
                    query.ConfigColumn3 = ts;
                if (!string.IsNullOrEmpty(quality))
                    query.ConfigColumn4 = quality;
                query.SQLQuery = query.SQLQuery;
                query.SQLUpdate = query.SQLUpdate;
                // Every query written here is enabled, with one simultaneous update and a pooling
                // rate of 1000, whatever it had before.
                query.EnableQuery = "TRUE";
                query.SimultaneousUpdates = 1;
                query.PoolingRate = 1000;
                // The whole document is saved once, after the query has been changed.
                doc.Save();

                var msg = string.Format(StringTable.SVDbConnection_CreateTableQuery_Debug, queryName, dbName);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Database, msg);

                return true;
            }
            catch (Exception e)
            {
                // Exceptions are logged with the method label and their message; the method then
                // returns false.
                var err = string.Format(StringTable.SVFunction_Exception, "SVDatabase.CreateTableQuery", e.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Database, err);
            }
            return false;
        }

        /// <summary>
        /// Add Tags to Database
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="tagName"></param>
        /// <param name="itemValue"></param>
        public static void AppendTagsToDatabase(string docName, string tagName, string itemValue)
        {
            // Every rejection below logs this same message to HistorySource, while the overload it
            // calls logs to QuametoSource.
            var msg = string.Format(StringTable.SVDatabase_InvalidParameter, "SVHistory.AppendTags");
            // Checks run in order: empty document name, empty tag name, invalid folder characters
            // in the document name, then invalid tag characters. Each one returns at the first
            // failure.
            if (string.IsNullOrEmpty(docName))
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, msg);
                return;
            }
            if (string.IsNullOrEmpty(tagName))
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, msg);
                return;
            }
            var t = docName.Any(x => new List<char>(Constants.InvalidFolderChars).Contains(x));
            if (t)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, msg);
                return;
            }
            // '.', '[' and ']' are removed before each remaining character is tested. A name such
            // as "Area.Motor[2]" is therefore accepted when "AreaMotor2" is made only of valid tag
            // characters.
            t = tagName.Replace(".", "").Replace("[", "").Replace("]", "").Any(x => !TagManager.IsValidTagChar(x));
            if (t)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, msg);
                return;
            }

            // The single tag is wrapped in a one-entry dictionary. The overload's boolean result
            // is discarded, so callers of this method see failures only in the log.
            var tags = new Dictionary<string, string> { { tagName, itemValue } };
            AppendTagsToDatabase(docName, tags);
        }

        /// <summary>
        /// Add Tags to Database
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="tags"></param>
        public static bool AppendTagsToDatabase(string dbName, Dictionary<string, string> tags)
        {
            try
            {
                if (string.IsNullOrEmpty(dbName))
                {
                    var err = string.Format(StringTable.SVDbConnection_EmptyDocName, "SVDatabase.AppendTagsToDatabase");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Database, err);
                    return false;
                }
                // An empty or null dictionary counts as success and returns before the document
                // lookup, so a missing document goes unreported in that case.
                if ((tags == null) || (tags.Count == 0))
                    return true;

                var doc = GetDocument(dbName);
                if (doc == null)
                {
                    var err = string.Format(StringTable.SVDbConnection_AppendTagsToDatabase_NoDocument, dbName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Database, err);
                    return false;
                }

                // Collects the tag managers touched in the loop, so that each is saved once after
                // all tags are changed rather than once per tag.
                List<TagManager> managers = new();
                foreach (var tag in tags)
                {
                    var tagName = tag.Key;
                    // Unknown tags are logged and skipped. The loop goes on with the rest, and the
                    // method can still return true.
                    var t = TagManager.GetITag(tagName);
                    if (t == null)
                    {
                        var err = string.Format(StringTable.SVDbConnection_AppendTagsToDatabase_NoTag, tagName, dbName);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Database, err);
                        continue;
                    }
                    // A tag whose server is set to anything other than None already has a
                    // connection, so it is logged and skipped instead of being overwritten.
                    if ((t.CommUri.Server != ServerType.None.ToString()) && (!string.IsNullOrEmpty(t.CommUri.Server)))
                    {
                        var err = string.Format(StringTable.SVDbConnection_AppendTagsToDatabase_TagInUse, tagName, dbName);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Database, err);
                        continue;
                    }

                    // The group comes from the document's FullName. It is the text after the first
                    // '/' when that slash is past index 0, and otherwise the whole name; '/' is
                    // then turned into the platform separator. "Databases/Plant/Line1" gives
                    // "Plant/Line1", or "Plant\Line1" on Windows.
                    var i = doc.FullName.IndexOf("/");
                    var group = i > 0 ? doc.FullName.Substring(i + 1) : doc.FullName;
                    group = group.Replace("/", Path.DirectorySeparatorChar.ToString());

                    // A new URI naming the Database server, the document's group and the tag's
                    // item value is written into the tag's Comm value.
                    var commUri = new CommURI("");
                    commUri.Server = ServerType.Database.ToString();
                    commUri.Group = group;
                    commUri.Item = tag.Value;
                    t.Comm.Value = commUri.Uri;

                    // Append TagManager to managers collection
                    var manager = (t as ITypeString).GetParent();
                    while ((manager != null) && (((AbstractTypeString)manager).GetParent() != null))
                    {
                        manager = ((AbstractTypeString)manager).GetParent();
                    }
                    // The Contains check keeps each manager in the list once, even when many tags
                    // share it.
                    if ((manager != null) && (!managers.Contains(manager)))
                        managers.Add(manager);

                    var msg = string.Format(StringTable.SVDbConnection_AppendTagsToDatabase_Debug, tagName, dbName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Database, msg);
                }

                // Saving happens only after the loop. An exception raised inside the loop skips
                // every save and leaves the tag changes already made unsaved.
                foreach (var manager in managers)
                {
                    manager.Save();
                }
            }
            catch (Exception e)
            {
                var err = string.Format(StringTable.SVFunction_Exception, "SVDatabase.AppendTagsToDatabase", e.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Database, err);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Remove Tags from Database
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="tagName"></param>
        public static void RemoveTagsFromDatabase(string docName, string tagName)
        {
            // Wraps the single name in a list and discards the overload's result, so failures
            // appear only in the log.
            List<string> tags = new() { tagName };
            RemoveTagsFromDatabase(docName, tags);
        }

        /// <summary>
        /// Remove Tags from Database
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="tags"></param>
        public static bool RemoveTagsFromDatabase(string dbName, List<string> tags)
        {
            try
            {
                if (string.IsNullOrEmpty(dbName))
                {
                    var err = string.Format(StringTable.SVDbConnection_EmptyDocName, "SVDatabase.RemoveTagsFromDatabase");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Database, err);
                    return false;
                }
                // An empty or null list returns true before the document lookup.
                if ((tags == null) || (tags.Count == 0))
                    return true;

                var doc = GetDocument(dbName);
                if (doc == null)
                {
                    var err = string.Format(StringTable.SVDbConnection_RemoveTagsFromDatabase_NoDocument, dbName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Database, err);
                    return false;
                }

                List<TagManager> managers = new();
                foreach (var tagName in tags)
                {
                    var t = TagManager.GetITag(tagName);
                    if (t == null)
                    {
                        var err = string.Format(StringTable.SVDbConnection_RemoveTagsFromDatabase_NoTag, tagName, dbName);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Database, err);
                        continue;
                    }

                    var i = doc.FullName.IndexOf("/");
                    var group = i > 0 ? doc.FullName.Substring(i + 1) : doc.FullName;
                    group = group.Replace("/", Path.DirectorySeparatorChar.ToString());
                    // The group is derived the same way as in AppendTagsToDatabase. A tag is
                    // cleared only if its server is Database and its group equals this document's
                    // group; tags linked to other servers or other databases are logged and left
                    // alone.
                    if ((t.CommUri.Server != ServerType.Database.ToString()) || (t.CommUri.Group != group))
                    {
                        var err = string.Format(StringTable.SVDbConnection_RemoveTagsFromDatabase_TagNotConfig, tagName, dbName);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Database, err);
                        continue;
                    }

                    var commUri = new CommURI("");
                    // The Uri of an empty CommURI replaces the tag's Comm value, which removes its
                    // link to the database.
                    t.Comm.Value = commUri.Uri;

                    // Append TagManager to managers collection
                    var manager = (t as ITypeString).GetParent();
                    // Climbs to the topmost manager, as in AppendTagsToDatabase, so that each
                    // top-level manager is saved once after the loop.
                    while ((manager != null) && (((AbstractTypeString)manager).GetParent() != null))
                    {
                        manager = ((AbstractTypeString)manager).GetParent();
                    }
                    if ((manager != null) && (!managers.Contains(manager)))
                        managers.Add(manager);

                    var msg = string.Format(StringTable.SVDbConnection_RemoveTagsFromDatabase_Debug, tagName, dbName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Database, msg);
                }

                // Each collected manager is saved once, and only after every tag in the list has
                // been processed.
                foreach (var manager in managers)
                {
                    manager.Save();
                }
            }
            catch (Exception e)
            {
                var err = string.Format(StringTable.SVFunction_Exception, "SVDatabase.RemoveTagsFromDatabase", e.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Database, err);
                return false;
            }
            return true;
        }

        #region Private

        /// <summary>
        /// Retornar coleção de Documentos
        /// </summary>
        public static IList<string> DbDocs
        {
            get
            {
                // Asks the editor for the list on every access, so each GetDocument call
                // enumerates a fresh list.
                return DbEditor.GetAllDocuments();
            }
        }

        /// <summary>
        /// Get a DBDocument
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        static DBDocument GetDocument(object c)
        {
            // Remove the extension from the name
            c = ((string)c).Split('.')[0];
            // Everything from the first '.' onward is dropped, so "Line1.db" and "Line1" both look
            // up "Line1", and "a.b.db" becomes "a". A name that starts with '.' becomes empty and
            // returns null.
            if (string.IsNullOrEmpty((string)c))
                return null;

            var name = string.Empty;
            DBDocument s = null;

            // All databases
            foreach (var d in DbDocs)
            {
                // Use '/' as separator
                name = d;
                // Documents are tested in list order and the first match wins. Each is tried first
                // by its last segment alone, then by its whole path with separators normalized to
                // '/', both ignoring case under the current culture. "Line1" matches "Plant\Line1"
                // by name, and "Plant/Line1" matches it by path.
                if (name.Contains(Path.DirectorySeparatorChar.ToString()))
                    name = name.Replace(Path.DirectorySeparatorChar.ToString(), "/");

                // Document name only
                if (name.Contains("/"))
                    name = name.Split('/')[^1];

                // Compare names
                if (name.Equals((string)c, StringComparison.CurrentCultureIgnoreCase))
                {
                    // A match is opened through the shared editor using the name exactly as
                    // listed. The as-cast yields null if the editor returns a document of another
                    // type.
                    s = DbEditor.CreateDocument(d) as DBDocument;
                    return s;
                }

                // Compare paths
                if (d.Replace(Path.DirectorySeparatorChar.ToString(), "/")
                    .Equals(((string)c).Replace(Path.DirectorySeparatorChar.ToString(), "/"), StringComparison.CurrentCultureIgnoreCase))
                {
                    s = DbEditor.CreateDocument(d) as DBDocument;
                    return s;
                }
            }

            // No match returns null. Callers treat that as a missing document, and CreateDatabase
            // then builds a new one.
            return null;
        }

        #endregion Private
    }
}
