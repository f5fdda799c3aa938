using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
#if !LINUX
using Microsoft.Data.ConnectionUI;
#endif
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
#if !LINUX
using System.Windows.Media.Imaging;
using WPFHelpers;
#endif

namespace DatabaseEditor
{
    public class DBEditor : AbstractEditor, ICommunicationEditor
    {
#if LINUX
        public DBEditor() : base(new DBDocumentFactory(), null)
#else
        public DBEditor() : base(new DBDocumentFactory(), new ViewFactories.DatabaseViewFactory())
#endif
        {
        }

        #region AbstractEditor

#if !LINUX
        public override BitmapImage DocumentIcon { get { return Res.LoadBmpPackedImage(@"\Icons\docDatabase.ico", "DatabaseEditor"); } }

        public override BitmapImage EditorIcon { get { return Res.LoadBmpPackedImage(@"\Icons\DatabaseEditor.ico", "DatabaseEditor"); } }
#endif

        public override string Name { get { return StringTable.DisplayName_DBDocument; } }

        public override string Extention { get { return "db"; } }

        public override string Server { get 
            {
                ServerType type = ServerType.Database;
                return type.ToString(); 
            } 
        }

        /// <summary>
        /// Standard path to documents
        /// </summary>
        public override string DocDirectory 
        {
            get
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                {
                    // On Linux the same relative folder is returned with forward slashes, as
                    // "Driver/Database".
                    return @"Driver\Database".Replace(@"\", "/");
                }

                return @"Driver\Database"; 
            } 
        }

#if !LINUX
        /// <summary>
        /// Returns the DocumentIconUri.
        /// </summary>
        public override System.Uri DocumentIconUri { get { return Res.GetBmpPackedImageUri(@"\Icons\docDatabase.ico", "DatabaseEditor"); } }

        /// <summary>
        /// Returns the EditorIconUri.
        /// </summary>
        public override System.Uri EditorIconUri { get { return Res.GetBmpPackedImageUri(@"\Icons\DatabaseEditor.ico", "DatabaseEditor"); } }
#endif

        public override string ComboName { get 
            {
                ServerType type = ServerType.Database;
                return type.ToString(); 
            } 
        }

        public override IList<string> Groups 
        {
            get { 
                IList<string> realDBDocNames = this.GetAllDocuments();
                IList<string> dbDocNames = new List<string>();
                foreach (string docName in realDBDocNames)
                {
                    // Names that start with this fixed prefix, in any letter case, are left out of
                    // the groups. Every other name is returned with "Database\" put in front of
                    // it.
                    if(!docName.ToUpper().StartsWith("TUN___F381D1D201A24018B6CD792B2A344A37"))
                    dbDocNames.Add("Database\\" + docName);
                }
                return dbDocNames; 
            } 
        }

        /// <summary>
        /// Checks if the current version is outdated.
        /// </summary>
        /// <returns>True if the current version is outdated.</returns>
        public override bool CheckVersion()
        {
            // The project counts as outdated when CompareVersion, given this assembly's file
            // version, returns a negative result.
            return ConfigSuite.Configuration.Version.CompareVersion(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion) < 0;
        }

        #endregion
        #region ICommunicationEditor

        /// <summary>
        /// Make sure all Database documents have a existing ConnectionItem connected to them
        /// </summary>
        public void UpdateConnectionItems()
        {
            Dictionary<string, List<string>> connectionItems;
            string itemName;
            List<string> connectionItem;
            int currentIndex;
            bool found;

            // The set is rebuilt from scratch and replaces the project setting at the end. Stored
            // entries that hold fewer than seven values are left out, so they disappear from the
            // settings.
            connectionItems = new Dictionary<string, List<string>>();

            // Take over all stored connectionItems that are complete
            foreach (string connectionName in ProjectSettingsHandler.DataBaseConnections.Keys) {
                connectionItem = new List<string>();

                if (ProjectSettingsHandler.DataBaseConnections.TryGetValue(connectionName, out connectionItem)) {
                    if (connectionItem.Count >= 7)
                        connectionItems.Add(connectionName, connectionItem);
                }
            }

            foreach (IDocument doc in this.LoadAllDocuments()) {
                DBDocument dbdoc = (DBDocument)doc;

                if (!string.IsNullOrEmpty(dbdoc.ConnectionItem)) {
                    // the connectionItem does not exist anymore
                    if (!connectionItems.Keys.Contains(dbdoc.ConnectionItem))
                        dbdoc.ConnectionItem = "";

                    // The flag is true when the document's item name is not a key of the rebuilt
                    // set, which covers the case just cleared. The document is saved only when
                    // UpdateConnectionItem reports a change.
                    if (dbdoc.UpdateConnectionItem(!connectionItems.Keys.Contains(dbdoc.ConnectionItem)))
                        dbdoc.Save();

                    continue;
                }

                // without a connection string there is nothing to connect
                if (string.IsNullOrEmpty(dbdoc.ConnectionString))
                    continue;

                // When there is no connectionItem, try to find a existing one that matches the current Database Document
                found = false;
                foreach (string connectionName in connectionItems.Keys) {
                    connectionItem = new List<string>();

                    if (!connectionItems.TryGetValue(connectionName, out connectionItem))
                        continue;

                    if (connectionItem.Count < 7)
                        continue;

                    // Only the first four values are compared. The relative-path flag is stored
                    // lower-cased, as "true" or "false", so it is compared the same way.
                    if (connectionItem[0] == dbdoc.ConnectionString &&
                        connectionItem[1] == dbdoc.SelectedSource.ToString() &&
                        connectionItem[2] == dbdoc.Provider &&
                        connectionItem[3] == dbdoc.IsRelativePath.ToString().ToLower()) {
                        dbdoc.ConnectionItem = connectionName;
                        found = true;
                        dbdoc.Save();
                        break;
                    }
                }

                if (found)
                    continue;

                // Create a new connectionItem for this document
                connectionItem = new List<string>();

                // The new item holds the same four values, in the order the matching above
                // expects, filled out to the stored shape that the matching and the next run keep.
                connectionItem.Add(dbdoc.ConnectionString);
                connectionItem.Add(dbdoc.SelectedSource.ToString());
                connectionItem.Add(dbdoc.Provider);
                connectionItem.Add(dbdoc.IsRelativePath.ToString().ToLower());
                connectionItem = Kernel.DataBaseHelper.DbConnectionSettingsHelper.Normalize(connectionItem);

                // The base name depends on the source. Any source not listed falls back to
                // "DataBaseConnection".
                switch (dbdoc.SelectedSource.ToString()) {
                    case "SqlServer":
                        itemName = "SQLServer";
                        break;

                    case "SqlServerFile":
                        itemName = "SQLServerFile";
                        break;

                    case "Oracle":
                        itemName = "OracleDB";
                        break;

                    case "Access": //File
                        itemName = "AccessFile";
                        break;

                    case "Odbc":
                        itemName = "ODBC";
                        break;

                    default:
                        itemName = "DataBaseConnection";
                        break;
                }

                //maybe this connectionItem already exists, rename accordingly
                currentIndex = 1;
                while (connectionItems.ContainsKey(itemName + currentIndex.ToString().PadLeft(3, '0')))
                    currentIndex++;

                itemName += currentIndex.ToString().PadLeft(3, '0');

                connectionItems.Add(itemName, connectionItem);

                dbdoc.ConnectionItem = itemName;

                dbdoc.Save();
            }

            // Written once, after every document has been handled, so items created in this pass
            // are visible to later documents in the same loop.
            ProjectSettingsHandler.DataBaseConnections = connectionItems;
        }

        /// <summary>
        /// Update the storage of DataBaseConnections with on new name
        /// </summary>
        /// <param name="oldItemName">The name of the ConnectionItem that needs to be renamed</param>
        /// <param name="newItemName">The new name of the ConnectionItem</param>
        public void RenameConnectionItem(string oldItemName, string newItemName)
        {
            // Nothing happens unless newItemName already exists in the settings, so the settings
            // entry must be renamed before this is called.
            if (!ProjectSettingsHandler.DataBaseConnections.Keys.Contains(newItemName))
                return;

            foreach (IDocument doc in this.LoadAllDocuments()) {
                DBDocument dbdoc = (DBDocument)doc;

                if (string.IsNullOrEmpty(dbdoc.ConnectionItem))
                    continue;

                if (dbdoc.ConnectionItem == oldItemName) {
                    dbdoc.ConnectionItem = newItemName;
                    dbdoc.UpdateConnectionItem(false);
                    dbdoc.Save();
                }
            }
        }

        /// <summary>
        /// Returns the ConnectionItems that are in use by DBDocuments
        /// </summary>
        public List<string> GetConnectionItemsInUse()
        {
            List<string> returnResult;

            returnResult = new List<string>();

            // Each document adds one entry, so an item shared by several documents appears several
            // times. Names missing from the settings are skipped.
            foreach (IDocument document in this.LoadAllDocuments()) {
                DBDocument monDocument = (DBDocument)document;
                if (!string.IsNullOrEmpty(monDocument.ConnectionItem) &&
                    ProjectSettingsHandler.DataBaseConnections.Keys.Contains(monDocument.ConnectionItem)) {
                    returnResult.Add(monDocument.ConnectionItem);
                }
            }
            return returnResult;
        }

        #endregion
        #region AbstractEditor

        public override bool IncludeInLogicalTree { get { return true; } }

        public override ELogicalTreeOrder getLogicalTreeOrder { get { return ELogicalTreeOrder.EditorsAndDocuments; } }

        public override bool IncludeDocsInLogicalTree { get { return true; } }

        /// <summary>
        /// Upgrades the driver to a newer version
        /// </summary>
        public override void UpgradeVersion()
        {
            base.UpgradeVersion();

            try {
                // Each block runs when CompareVersion against its threshold is negative. A project
                // that meets both conditions goes through both blocks and is rebuilt twice, but
                // only the second block saves.
                if (ConfigSuite.Configuration.Version.CompareVersion("0.9") < 0) {
                    IList<IDocument> docs = this.LoadAllDocuments();

                    if (docs != null) {
                        if (docs.Count > 0) {
                            foreach (IDocument doc in docs) {
                                base.OnUpdateMigratingDocument(doc.FullNameDocument);
                                doc.BuildDll(false);
                            }
                        }
                    }
                }

                if (ConfigSuite.Configuration.Version.CompareVersion("0.11") < 0) {
                    IList<IDocument> docs = this.LoadAllDocuments();

                    if (docs != null) {
                        if (docs.Count > 0) {
                            foreach (IDocument doc in docs) {
                                base.OnUpdateMigratingDocument(doc.FullNameDocument);
                                doc.BuildDll(false);
                                doc.Save();
                            }
                        }
                    }
                }
            }
            catch (System.Exception) { throw; }
        }

        /// <summary>
        /// Update the folder path.
        /// </summary>
        public override void UpdateFolderPath()
        {
            // Any exception is logged rather than thrown. If it happens before the final delete,
            // the old folder stays and the copies can be repeated, since File.Copy overwrites.
            try {
                //old path
                string pathName = Paths.AppendProjectPath("Database");

                if (Directory.Exists(pathName) == false)
                    return;

                // The trailing backslash makes Replace swap the whole folder prefix. For example,
                // "...\Database\a.db" becomes "...\Driver\Database\a.db".
                if (pathName.EndsWith("\\") == false) {
                    pathName += "\\";
                }

                //new path
                string newPath = Paths.AppendProjectPath("Driver\\Database");

                if (newPath.EndsWith("\\") == false) {
                    newPath += "\\";
                }

                if (Directory.Exists(newPath) == false) {
                    System.IO.Directory.CreateDirectory(newPath);
                }

                //old path
                string[] directories = Directory.GetDirectories(pathName, "*", SearchOption.AllDirectories);

                //create the new path(s)
                for (int i = 0; i < directories.Length; i++) {
                    // Subfolders are created before any copy, so files in nested folders have a
                    // target.
                    System.IO.Directory.CreateDirectory(directories[i].Replace(pathName, newPath));
                }

                string[] allFiles;
                string oldFile, newFile;

                allFiles = Directory.GetFiles(pathName, "*.*", SearchOption.AllDirectories);

                IList<ITag> tags = TagManager.RetrieveAllTags(false);
                List<TagManager> managers = new List<TagManager>();

                foreach (string filename in allFiles) {
                    oldFile = filename;
                    newFile = oldFile.Replace(pathName, newPath);
                    // Every file is copied, but only files with this editor's extension are opened
                    // to retarget tags.
                    System.IO.File.Copy(oldFile, newFile, true);

                    if (filename.EndsWith("." + Extention) == false)
                        continue;

                    IDocument oldDoc = m_docFactory.Create();
                    oldDoc.Editor = this;
                    oldDoc = oldDoc.Open(filename);

                    // The group is compared in the form getDocName produces, without the leading
                    // folder and with backslashes.
                    string docGroup = getDocName(oldDoc.FullName);

                    IDocument newDoc = null;
                    string newDocGroup = null;

                    if (oldDoc == null)
                        continue;

                    foreach (ITag tag in tags) {
                        if (tag.CommUri.Server != Server)
                            continue;

                        if (tag.CommUri.Group != docGroup)
                            continue;

                        // The copied document is opened at most once per file, and only after the
                        // first tag that refers to the old one is found.
                        if (newDoc == null) {
                            newDoc = m_docFactory.Create();
                            newDoc.Editor = this;
                            newDoc = newDoc.Open(newFile);

                            if (newDoc == null)
                                continue;

                            newDocGroup = getDocName(newDoc.FullName);
                        }

                        tag.CommUri.Group = newDocGroup;

                        TagManager parentManager;

                        parentManager = ((ITypeString)tag).GetParent();

                        // Tags are saved through their root manager. Each root is collected once
                        // and saved after all files are handled.
                        if (parentManager != null) {
                            //the root manager holds the tag
                            while (parentManager.GetParent() != null) {
                                parentManager = parentManager.GetParent();
                            }
                        }

                        // Only documents with a relative path get their connection string updated,
                        // and only when at least one tag points at them.
                        if (((DBDocument)newDoc).IsRelativePath)
                            ((DBDocument)newDoc).UpdateConnectionString();

                        if (parentManager != null && !managers.Contains(parentManager))
                            managers.Add(parentManager);
                    }
                }

                foreach (TagManager manager in managers) {
                    manager.Save();
                }

                // The old folder is deleted recursively, and only after all copies and manager
                // saves have completed.
                Directory.Delete(pathName, true);
            }
            catch (Exception e) {
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, new MessageData(e, Name));
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// This method returns the correct docName, as earlier specified. If the Document contains a '/' the document name will cut it away, ie. Database/Document.db will return Document.db.
        /// </summary>
        /// <param name="docName">The name of the document</param>
        /// <returns>Returns the the document name</returns>
        public string getDocName(string docName)
        {
            int index;

            // Only the text before the first "/" is cut, and only when that "/" is not the first
            // character. For example, "Database/a/b.db" becomes "a\b.db", while "/x.db" keeps its
            // slash and becomes "\x.db".
            index = docName.IndexOf("/");
            if (index > 0)
                docName = docName.Substring(index + 1);

            docName = docName.Replace("//", "\\").Replace(@"/", "\\");
            return docName;
        }

        #endregion
    }
}
