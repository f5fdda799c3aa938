/*
 * Manages the project's alarm documents ("*.alm" in the Alarms folder) and migrates them when the
 * project is upgraded. UpgradeVersion runs several steps in order after the base upgrade: it
 * regroups loose "*.alr" item files by tag, adds the "tagValue" and then "commentary" string
 * columns, and finally rebuilds one alarm document per tag file. That last step uses the alarm
 * items gathered from the old documents, then writes a migration report. Each step decides whether
 * to run by comparing against a fixed version string. Two further methods keep each document's
 * DatabaseConnection in step with the connection names registered in the project settings, saving
 * only the documents they change.
 */
using ConfigSuite.ProjectSettings;
using Editors;
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using Kernel;
using Kernel.Alarm;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using AlarmsEditor.Util;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Version = ConfigSuite.Configuration.Version;

namespace AlarmsEditor
{
    /// <summary>
    /// Alarms editor that names the "alm" extension and the "Alarms" document folder, and puts both
    /// itself and its documents in the logical tree.
    /// </summary>
    public class AEditor : AbstractEditor
	{
        /// <summary>
        /// Documents come from ADocumentFactory; Linux has no alarms view, so the view factory refuses every view.
        /// </summary>
        public AEditor() : base(new ADocumentFactory(), new App.ViewFactories.UnsupportedViewFactory())
        {
        }

		#region Properties
		public override string Name {
			get {
				// Display name comes from the localized string table rather than a literal.
				return StringTable.AEditor_Name;
			}
		}
		
		public override string Extention {
			get {
				// Extension is given without a leading dot; UpgradeVersion builds its search
				// patterns and file names by adding ".alm" itself.
				return "alm";
			}
		}

        public override string DocDirectory
        {
            get
            {
                // Same folder name UpgradeVersion appends to the project path when it looks for
                // item files.
                return "Alarms";
            }
        }

        public override bool IncludeInLogicalTree
        {
            get
            {
                return true;
            }
        }

        public override bool IncludeDocsInLogicalTree
        {
            get
            {
                return true;
            }
        }

        public override Uri DocumentIconUri
        {
            get
            {
                throw new NotImplementedException();
            }
        }
        #endregion

        public override bool CheckVersion()
        {
            // Reads the file version of the running assembly, not of any project file.
            string lastVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            // Returns true when CompareVersion gives a negative result for that assembly version;
            // UpgradeVersion gates its later steps with the same comparison against fixed version
            // strings.
            return Version.CompareVersion(lastVersion) < 0;
        }

        public override void UpgradeVersion()
        {
            // Base upgrade runs before any of the alarm-specific steps below.
            base.UpgradeVersion();

            if (FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion.Equals("4.0.0.0"))
            {
                try
                {
                    string path = Paths.AppendProjectPath("Alarms");
                    List<string> documentNames = new List<string>();
                    Dictionary<string, string> itemsByTag = new Dictionary<string, string>();
                    // The document names are upper-cased below, so matching item files to
                    // documents ignores case.
                    Paths.GetDocuments(Paths.AlarmsPath, documentNames, "*.alm");

                    for (int i = 0; i < documentNames.Count; i++)
                        documentNames[i] = documentNames[i].ToUpper();

                    // Only the top level of the Alarms folder is searched for item files.
                    string[] itemFiles = Directory.GetFiles(path, "*.alr");
                    List<string> orphanFiles = new List<string>();
                    for (int i = 0; i < itemFiles.Length; i++)
                    {
                        // An item file belongs to a document when its upper-cased name starts with
                        // that upper-cased document name followed by '_'; any other file counts as
                        // orphaned.
                        string documentName = itemFiles[i].Replace("\\", "/").Split('/').Last().ToUpper();
                        // Example: with "BOILER" in the list, "boiler_1.alr" becomes
                        // "BOILER_1.ALR", starts with "BOILER_" and is kept; "PUMP_1.ALR" would be
                        // orphaned unless some document is named "PUMP".
                        if (!documentNames.Any(d => documentName.StartsWith(d + "_")))
                            orphanFiles.Add(itemFiles[i]);
                    }

                    foreach (string file in orphanFiles)
                    {
                        using (FileStream input = new FileStream(file, FileMode.Open))
                        {
                            string content = new StreamReader(input).ReadToEnd();
                            // The tag is the seventh '|'-separated field, trimmed and upper-cased.
                            // Content with fewer than seven fields throws, which skips the rest of
                            // this step and goes to the log below. Contents with the same tag are
                            // joined with a newline.
                            string tag = content.Split('|')[6].Trim().ToUpper();
                            if (itemsByTag.ContainsKey(tag))
                                itemsByTag[tag] = itemsByTag[tag] + "\n" + content;
                            else
                                itemsByTag.Add(tag, content);
                        }

                        for (int i = 0; i < itemsByTag.Keys.Count; i++)
                        {
                            string fileName = file.Replace("\\", "/").Split('/').Last();
                            string tag = itemsByTag.Keys.ToArray()[i];
                            // The new name replaces everything before the first '_' with the tag.
                            // Example: tag "PUMP1" and file "OLD_3.alr" give "PUMP1_3.alr". With
                            // no '_', IndexOf returns -1, so "OLD.alr" gives "PUMP1_OLD.alr".
                            string newFileName = string.Format("{0}_{1}", tag, fileName.Substring(fileName.IndexOf('_') + 1));
                            // Append mode creates the target file or adds to one that already
                            // exists, so content merged from several orphans accumulates in one
                            // file.
                            using (FileStream output = new FileStream(path + "\\" + newFileName, FileMode.Append))
                            {
                                StreamWriter writer = new StreamWriter(output);
                                writer.Write(itemsByTag[tag]);
                                writer.Flush();
                                // Content already written is removed from the dictionary so the
                                // next orphan file does not write it again.
                                itemsByTag.Remove(tag);
                            }
                        }

                        // The orphan is deleted only after its content has been written under the
                        // new name.
                        File.Delete(file);
                    }
                }
                catch (Exception ex)
                {
                    // Failures in this regrouping step are logged and do not stop the column and
                    // document migrations that follow.
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Alarm, "WriteAlarmItemOnDisk -- ", ex);
                }
            }

            try
            {
                // Adds a "tagValue" string column to every ADocument and saves it. Entries that
                // are not ADocument are skipped, and an exception here is rethrown, so the later
                // steps do not run.
                if (Version.CompareVersion("4.0.2.100") < 0)
                {
                    IList<IDocument> docs = LoadAllDocuments();
                    if (docs != null && docs.Count > 0)
                    {
                        for (int i = 0; i < docs.Count; i++)
                        {
                            ADocument doc = docs[i] as ADocument;
                            if (doc != null)
                            {
                                // Reports the document being migrated by its full name before it
                                // is changed.
                                OnUpdateMigratingDocument(doc.FullNameDocument);
                                AlarmsUtil.CreateStringColumnAlarm(ref doc, "tagValue");
                                doc.Save();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            try
            {
                // Same pattern as above, adding the "commentary" column under a separate version
                // gate.
                if (Version.CompareVersion("4.0.4.0") < 0)
                {
                    IList<IDocument> docs = LoadAllDocuments();
                    if (docs != null && docs.Count > 0)
                    {
                        for (int i = 0; i < docs.Count; i++)
                        {
                            ADocument doc = docs[i] as ADocument;
                            if (doc != null)
                            {
                                OnUpdateMigratingDocument(doc.FullNameDocument);
                                AlarmsUtil.CreateStringColumnAlarm(ref doc, "commentary");
                                doc.Save();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            try
            {
                // Documents are loaded again so this step works on the files saved by the column
                // steps above.
                if (Version.CompareVersion("4.0.4.0") < 0)
                {
                    IList<IDocument> docs = LoadAllDocuments();
                    if (docs != null && docs.Count > 0)
                    {
                        // Keyed by upper-cased tag, so the same tag in several old documents
                        // collapses into one conversion entry.
                        Dictionary<string, AlarmItemConvertion> conversions = new Dictionary<string, AlarmItemConvertion>();
                        List<string> oldTables = new List<string>();
                        List<string> newTables = new List<string>();
                        List<AlarmHistItem> histItems = new List<AlarmHistItem>();
                        bool hasProprietary = false;
                        bool hasDatabase = false;
                        List<string> oldDocumentPaths = new List<string>();

                        for (int i = 0; i < docs.Count; i++)
                        {
                            ADocument oldDoc = docs[i] as ADocument;
                            if (oldDoc == null)
                                continue;

                            OnUpdateMigratingDocument(oldDoc.FullNameDocument);
                            foreach (AlarmItem item in oldDoc.Alarms)
                            {
                                AlarmItemConvertion conversion = null;
                                // A new entry takes the first document's DatabaseConnection. Later
                                // duplicates keep the largest Days. Example: Days 30 in document
                                // A, then 10 in document B, makes B's item carry 30.
                                if (!conversions.TryGetValue(item.Tag.ToUpper(), out conversion))
                                {
                                    conversion = new AlarmItemConvertion();
                                    conversion.DatabaseConnection = oldDoc.DatabaseConnection;
                                    conversions.Add(item.Tag.ToUpper(), conversion);
                                }
                                else if (conversion.AlarmItem.Days > item.Days)
                                {
                                    item.Days = conversion.AlarmItem.Days;
                                }

                                // AlarmType 1 with a connection counts as database storage and 0
                                // as proprietary; any other value sets neither flag.
                                if (oldDoc.AlarmType == 1)
                                {
                                    if (!string.IsNullOrEmpty(oldDoc.DatabaseConnection))
                                    {
                                        // Old table name: "alr_", the document name with '/' and
                                        // '\' turned into '_', then "_" and the connection suffix.
                                        // Example: "Area/Pump" gives "alr_Area_Pump_" plus the
                                        // suffix.
                                        string table = "alr_" + oldDoc.Name.Replace("/", "\\").Replace("\\", "_") + "_" + DatabaseManager.GetSuffixDatabaseConnection(oldDoc.DatabaseConnection);
                                        if (!oldTables.Contains(table))
                                            oldTables.Add(table);
                                        hasDatabase = true;
                                    }
                                }
                                else if (oldDoc.AlarmType == 0)
                                {
                                    hasProprietary = true;
                                }

                                // The last document seen for a tag supplies the item and the
                                // AlarmType used later.
                                conversion.AlarmItem = item;
                                conversion.AlarmType = oldDoc.AlarmType;
                            }

                            oldDocumentPaths.Add(oldDoc.Path);
                            // History items from every old document are pooled and later handed to
                            // each rebuilt document.
                            histItems.AddRange(AlarmsUtil.GetAlarmHistItems(oldDoc));
                        }

                        // Tag files are searched in all subfolders; SystemTags.tg is skipped
                        // below. Each remaining file yields one alarm document named after its tag
                        // manager.
                        string[] tagFiles = Paths.GetFiles(Paths.TagsPath, "*.tg", SearchOption.AllDirectories);
                        string systemTagsFile = Paths.FormPath(Paths.TagsPath, "SystemTags.tg");
                        List<string> conflicts = new List<string>();

                        for (int i = 0; i < tagFiles.Length; i++)
                        {
                            string tagFile = tagFiles[i];
                            if (tagFile == systemTagsFile)
                                continue;

                            TagManager tagManager = TagManager.LoadFromFile(tagFile, false);
                            if (tagManager == null)
                                continue;

                            ADocument document = null;
                            OnUpdateMigratingDocument(tagManager.Name);
                            string alarmsPath = Paths.AlarmsPath;
                            string documentFile = System.IO.Path.Combine(alarmsPath, tagManager.Name) + ".alm";
                            // An existing document with that name is reused; otherwise a new one
                            // is created in the Alarms folder with a history document.
                            if (File.Exists(documentFile))
                            {
                                document = CreateDocument(documentFile) as ADocument;
                            }
                            else
                            {
                                document = CreateDocument(alarmsPath) as ADocument;
                                if (document != null)
                                {
                                    document.Name = tagManager.Name;
                                    document.CreateHistoryDocument();
                                }
                            }

                            if (document == null)
                                continue;

                            // The document's alarms are rebuilt only from this tag file's tags
                            // that have a conversion entry.
                            document.Alarms.Clear();
                            bool firstItem = true;
                            foreach (ITag tag in tagManager.FlatTags)
                            {
                                // Keeps the part after the last '/'. Example: "Plant/Line1/PUMP1"
                                // gives "PUMP1". A name without '/' is unchanged, since
                                // LastIndexOf returns -1 and nothing is removed.
                                string tagName = tag.Name.ValueString.Remove(0, tag.Name.ValueString.LastIndexOf('/') + 1);
                                AlarmItemConvertion conversion = null;
                                if (!conversions.TryGetValue(tagName.ToUpper(), out conversion))
                                    continue;

                                AlarmItem alarmItem = conversion.AlarmItem;
                                // The first matched tag sets the document's storage. firstItem
                                // stays true while the type is not 0 and the connection is empty,
                                // so the next tag can still replace it.
                                if (firstItem)
                                {
                                    document.AlarmType = conversion.AlarmType;
                                    document.DatabaseConnection = conversion.DatabaseConnection;
                                    if (document.AlarmType == 0 || !string.IsNullOrEmpty(conversion.DatabaseConnection))
                                        firstItem = false;
                                }
                                else if (document.AlarmType != conversion.AlarmType || document.DatabaseConnection != conversion.DatabaseConnection)
                                {
                                    // Example: a proprietary document meets a database item with a
                                    // connection. The document switches to database storage, and
                                    // every item already added is listed as a proprietary
                                    // conflict.
                                    if (document.AlarmType == 0 && conversion.AlarmType == 1 && !string.IsNullOrEmpty(conversion.DatabaseConnection))
                                    {
                                        document.AlarmType = conversion.AlarmType;
                                        document.DatabaseConnection = conversion.DatabaseConnection;
                                        foreach (AlarmItem existing in document.Alarms)
                                            conflicts.Add(existing.Tag + " (Proprietary)");
                                    }
                                    else
                                    {
                                        // Any other mismatch keeps the document's storage and
                                        // lists the incoming tag, with its item's own storage, as
                                        // a conflict.
                                        string storage = alarmItem.AlarmType != 0 ? "Database - " + alarmItem.DatabaseConnection : "Proprietary";
                                        conflicts.Add(tagName + " (" + storage + ")");
                                    }
                                }

                                alarmItem.Tag = tagName;
                                // Fields are recomputed from the tag's enabled alarms. Example: a
                                // numeric tag with Hi and HiHi enabled gets Hi | HiHi. A tag that
                                // is neither numeric nor TagBool ends with None.
                                alarmItem.Fields = AlarmFields.None;
                                ITagNumeric numericTag = tag as ITagNumeric;
                                if (numericTag != null)
                                {
                                    if (numericTag.IsLimitAlarmLoLoEnabled)
                                        alarmItem.Fields |= AlarmFields.LoLo;
                                    if (numericTag.IsLimitAlarmLoEnabled)
                                        alarmItem.Fields |= AlarmFields.Lo;
                                    if (numericTag.IsLimitAlarmHiEnabled)
                                        alarmItem.Fields |= AlarmFields.Hi;
                                    if (numericTag.IsLimitAlarmHiHiEnabled)
                                        alarmItem.Fields |= AlarmFields.HiHi;
                                    if (numericTag.IsDeviationAlarmEnabled)
                                        alarmItem.Fields |= AlarmFields.Deviation;
                                    if (numericTag.IsFreezeAlarmEnabled)
                                        alarmItem.Fields |= AlarmFields.Freeze;
                                    if (numericTag.IsWatchDogAlarmEnabled)
                                        alarmItem.Fields |= AlarmFields.WatchDog;
                                }
                                else
                                {
                                    TagBool boolTag = tag as TagBool;
                                    if (boolTag != null)
                                    {
                                        if (boolTag.IsBooleanAlarmTrueEnabled)
                                            alarmItem.Fields |= AlarmFields.True;
                                        if (boolTag.IsBooleanAlarmFalseEnabled)
                                            alarmItem.Fields |= AlarmFields.False;
                                    }
                                }

                                document.Alarms.Add(alarmItem);
                            }

                            // New table name uses FullNameDocument in the same "alr_" pattern;
                            // only database documents with a connection get one.
                            if (document.AlarmType == 1 && !string.IsNullOrEmpty(document.DatabaseConnection))
                            {
                                string table = "alr_" + document.FullNameDocument.Replace("/", "\\").Replace("\\", "_") + "_" + DatabaseManager.GetSuffixDatabaseConnection(document.DatabaseConnection);
                                if (!newTables.Contains(table))
                                    newTables.Add(table);
                                document.TryRenameOldTable();
                            }

                            // AlarmTypeSaved is aligned with the migrated type before saving.
                            document.AlarmTypeSaved = document.AlarmType;
                            // Removing this path case-insensitively keeps the file just rebuilt
                            // from being deleted with the old documents below.
                            oldDocumentPaths.RemoveAll(p => p.Equals(document.Path, StringComparison.OrdinalIgnoreCase));
                            document.Save();
                            // Every rebuilt document receives the full pooled history list, after
                            // it has been saved.
                            document.MigrateFromOldDatabase(histItems);
                        }

                        // Cleanup and the report happen only if some old item used proprietary or
                        // database storage.
                        if (hasProprietary | hasDatabase)
                        {
                            foreach (string oldPath in oldDocumentPaths)
                            {
                                if (File.Exists(oldPath))
                                    File.Delete(oldPath);
                            }

                            // The report goes to "Alarm Migration.txt" in the project folder. The
                            // table sections appear only for database storage, the proprietary
                            // note only for proprietary, and the conflict list only when it is
                            // non-empty.
                            using (StreamWriter writer = new StreamWriter(Paths.FormPath(Paths.ProjectPath, "Alarm Migration.txt")))
                            {
                                writer.WriteLine(StringTable.AlarmsMigration_Log1);
                                writer.WriteLine("");
                                writer.WriteLine(StringTable.AlarmsMigration_Log2);
                                if (hasDatabase)
                                {
                                    writer.WriteLine(StringTable.AlarmsMigration_Log3);
                                    foreach (string table in oldTables)
                                        writer.WriteLine(table);
                                    writer.WriteLine("");
                                    writer.WriteLine(StringTable.AlarmsMigration_Log4);
                                    foreach (string table in newTables)
                                        writer.WriteLine(table);
                                    writer.WriteLine("");
                                }

                                if (hasProprietary)
                                {
                                    writer.WriteLine(StringTable.AlarmsMigration_Log5);
                                    writer.WriteLine("");
                                }

                                if (conflicts.Count > 0)
                                {
                                    writer.WriteLine(StringTable.AlarmsMigration_Log6);
                                    foreach (string conflict in conflicts)
                                        writer.WriteLine(conflict);
                                    writer.WriteLine("");
                                    writer.WriteLine(StringTable.AlarmsMigration_Log7);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures in the rebuild step are logged, and UpgradeVersion returns normally.
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Alarm, "UpgradeVersion -- ", ex);
            }
        }

        /// <summary>
        /// Clears the DatabaseConnection of every document whose connection name is no longer a key
        /// in the project's connection settings. Documents with an empty connection, or one still
        /// registered, are not saved.
        /// </summary>
        public void UpdateConnectionItems()
        {
            try
            {
                // Each loaded document is cast to ADocument by the foreach, and any exception
                // reaches the caller.
                foreach (ADocument doc in LoadAllDocuments())
                {
                    bool bFound = false;
                    if (!string.IsNullOrEmpty(doc.DatabaseConnection))
                    {
                        if (!ProjectSettingsHandler.DataBaseConnections.Keys.Contains(doc.DatabaseConnection))
                        {
                            doc.DatabaseConnection = "";
                            bFound = true;
                        }
                    }

                    if (bFound)
                        doc.Save();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Moves documents from oldItemName to newItemName, but only once newItemName is already
        /// registered; otherwise nothing changes.
        /// </summary>
        public void RenameConnectionItem(string oldItemName, string newItemName)
        {
            if (!ProjectSettingsHandler.DataBaseConnections.Keys.Contains(newItemName))
                return;

            try
            {
                foreach (ADocument doc in LoadAllDocuments())
                {
                    bool bFound = false;
                    if (!string.IsNullOrEmpty(doc.DatabaseConnection))
                    {
                        // Equals here is ordinal and case-sensitive, so a name that differs only
                        // in case is left alone.
                        if (doc.DatabaseConnection.Equals(oldItemName))
                        {
                            doc.DatabaseConnection = newItemName;
                            bFound = true;
                        }
                    }

                    // Only documents whose connection was renamed are saved.
                    if (bFound)
                        doc.Save();
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
