/*
 * Keeps an alarm document's configuration: its alarm items, a storage type (0 for text files, 1
 * for database, per the code's own markers) and a database connection name. When the document is
 * saved outside runtime and the storage type has changed, it can move alarm history between dated
 * .ALR files and a database table, or delete the storage it leaves. The field holding the type as
 * of the last save is compared with the current type to decide this. A thread-safe FillView event
 * lets alarm views reload after a tag rename changes the items. The document also supports tag
 * search and replace, validation and disposal.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using Kernel;
using Kernel.Alarm;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;

namespace AlarmsEditor
{
    #region class ADocument

    /// <summary>
    /// The DataContract name and namespace fix the serialized element names, so saved documents and
    /// Clone depend on them rather than on the class name.
    /// </summary>
    [DataContract(Name = "ADocument", Namespace = "AlarmsEditor")]
    public class ADocument : Editors.AbstractDocument
    {
        public delegate void FillView(ADocument doc);

        /// <summary>
        /// Backing delegate for FillViewEvent; null when no view is registered.
        /// </summary>
        private FillView m_FillViewEvent;

        /// <summary>
        /// Raise an event to all alarm views to funill there view structure
        /// </summary>
        public event FillView FillViewEvent
        {
            // Lock-free add: it builds the combined delegate from a snapshot and swaps it in only
            // if the field still holds that snapshot. If another thread changed the field in
            // between, the loop retries with the new value.
            add
            {
                FillView incomingDelegate;
                FillView eventListener = m_FillViewEvent;

                do
                {
                    incomingDelegate = eventListener;
                    eventListener = Interlocked.CompareExchange(ref m_FillViewEvent, Delegate.Combine(incomingDelegate, value) as FillView, eventListener);
                }
                while (eventListener != incomingDelegate);
            }

            // Same compare-and-swap retry as add, with Delegate.Remove in place of Combine.
            remove
            {
                FillView incomingDelegate;
                FillView eventListener = m_FillViewEvent;

                do
                {
                    incomingDelegate = eventListener;
                    eventListener = Interlocked.CompareExchange(ref m_FillViewEvent, Delegate.Remove(incomingDelegate, value) as FillView, eventListener);
                }
                while (eventListener != incomingDelegate);
            }
        }

        /// <summary>
        /// Register fill view handler.
        /// </summary>
        /// <param name="handler">Handler for events.</param>
        public void RegisterFillViewEvent(FillView handler)
        {
            // Nothing is registered while the application is being validated.
            if (LogicalCompiler.ValidatingApplication)
                return;

            if (m_FillViewEvent == null)
                FillViewEvent += handler;
            else
            {
                // Removing any handler with the same method first keeps one view from being
                // subscribed twice when it registers again.
                UnregisterFillViewEvent(handler);
                FillViewEvent += handler;
            }
        }

        /// <summary>
        /// Unregister the specified handler.
        /// </summary>
        /// <param name="handler">Handler.</param>
        public void UnregisterFillViewEvent(FillView handler)
        {
            if (m_FillViewEvent == null)
                return;

            Delegate[] delArray;
            int i;

            delArray = m_FillViewEvent.GetInvocationList();

            for (i = 0; i < delArray.Length; i++)
            {
                // Matching is by MethodInfo only, so a delegate with the same method on any target
                // instance is removed, not just the one passed in.
                if (delArray[i].Method == handler.Method)
                    FillViewEvent -= (FillView)delArray[i];
            }
        }

        /// <summary>
        /// Determines whether the specified handler is on Fill View Registered.
        /// </summary>
        /// <param name="handler">Handler.</param>
        public bool IsOnFillViewRegistered(FillView handler)
        {
            int i;
            Delegate[] delArray;

            if (m_FillViewEvent == null)
                return false;

            delArray = m_FillViewEvent.GetInvocationList();

            for (i = 0; i < delArray.Length; i++)
            {
                // Only method names are compared, so any registered method with the same name
                // counts as a match, whatever its declaring type or target.
                if (((FillView)delArray[i]).Method.Name == handler.Method.Name)
                    return true;
            }

            return false;
        }

        #region Serialization

        /// <summary>
        /// Storage type written to the document file; the AlarmType setter only stores values 0 to
        /// 2.
        /// </summary>
        [DataMember(Name = "AlarmType")]
        private int I_AlarmType;

        /// <summary>
        /// Name of a project database connection used for database storage and migration; empty
        /// means none chosen.
        /// </summary>
        [DataMember(Name = "DatabaseConnection")]
        private string I_DatabaseConnection = "";

        /// <summary>
        /// Gets the alarms.
        /// </summary>
        /// <remarks>
        /// Allows for access to the DataMember.</remarks>
        /// <value>The alarms.</value>
        public List<AlarmItem> Alarms { get { return I_Alarms; } }

        /// <summary>
        /// This array is serialized.
        /// It is the list of Alarms.
        /// </summary>
        [DataMember(Name = "AlarmItems")]
        private readonly List<AlarmItem> I_Alarms = new List<AlarmItem>();
        #endregion

        /// <summary>
        /// Storage type as of the last save (set in Save and Dispose), compared with I_AlarmType to
        /// detect a pending storage change.
        /// </summary>
        int I_AlarmTypeSaved;
        /// <summary>
        /// Explicit list for ConnectionItems; null or empty makes the getter fall back to the
        /// project's connections.
        /// </summary>
        List<string> I_ConnectionItems;
        /// <summary>
        /// Choice consulted by CheckOldAlarmsBool when the type changed: true deletes the old
        /// storage, false migrates it, null does neither.
        /// </summary>
        bool? I_CheckOldAlarms;

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmsEditor.ADocument"/> class.
        /// </summary>
        public ADocument()
        {
            // Field initializers have run here, so the saved type starts equal to the current
            // default.
            I_AlarmTypeSaved = I_AlarmType;
        }

        /// <summary>
        /// Gets or sets the connection items.
        /// </summary>
        /// <value>The connection items.</value>
        public List<string> ConnectionItems
        {
            get
            {
                // The fallback list is built fresh from the project settings keys on every read
                // and is not stored, so edits to the returned list are lost.
                if (I_ConnectionItems == null || I_ConnectionItems.Count == 0)
                {
                    List<string> dbList = new List<string>();
                    foreach (string str in ConfigSuite.ProjectSettings.ProjectSettingsHandler.DataBaseConnections.Keys)
                    {
                        dbList.Add(str);
                    }
                    return dbList;
                }
                else
                {
                    return I_ConnectionItems;
                }
            }
            set
            {
                I_ConnectionItems = value;
            }
        }

        /// <summary>
        /// Gets or sets the database connection.
        /// </summary>
        public string DatabaseConnection
        {
            get
            {
                return I_DatabaseConnection;
            }
            set
            {
                // Assigning the same value does nothing; a real change is bracketed by SetChanging
                // and SetChanged.
                if (I_DatabaseConnection != value)
                {
                    SetChanging("DatabaseConnection");
                    I_DatabaseConnection = value;
                    SetChanged("DatabaseConnection");
                }
            }
        }

        /// <summary>
        /// Current storage type. Values equal to the current one, above 2 or below 0 are ignored
        /// without error; for example setting 5 leaves the type unchanged and raises no change
        /// notification.
        /// </summary>
        public int AlarmType
        {
            get
            {
                return I_AlarmType;
            }
            set
            {
                if (I_AlarmType == value)
                    return;

                if ((value > 2))
                    return;

                if (value < 0)
                    return;

                SetChanging("AlarmType");

                I_AlarmType = value;

                SetChanged("AlarmType");
            }
        }

        /// <summary>
        /// Plain accessor with no range check, unlike AlarmType.
        /// </summary>
        public int AlarmTypeSaved
        {
            get
            {
                return I_AlarmTypeSaved;
            }
            set
            {
                I_AlarmTypeSaved = value;
            }
        }

        /// <summary>
        /// Reports whether alarm history exists in the storage recorded at the last save. Types
        /// other than 0 and 1 return false.
        /// </summary>
        public bool ExistsOldFile()
        {
            bool ret = false;

            if (string.IsNullOrEmpty(Name))
                return false;

            if (AlarmTypeSaved == 0) //Textfile
            {
                // For text storage a match is any file in Folder whose name ends with ".ALR"
                // (case-sensitive) and starts with Name in any case. For example Name "Pump"
                // matches "PUMP_x.ALR" and also "PUMPSTATION_x.ALR", but not "pump_x.alr".
                string[] files = Directory.GetFiles(Folder);

                for (int i = 0; i < files.Length; i++)
                {
                    string file = System.IO.Path.GetFileName(files[i]);

                    if (!file.EndsWith(".ALR"))
                        continue;

                    if (!file.ToUpper().StartsWith(Name.ToUpper()))
                        continue;

                    ret = true;

                    break;
                }
            }
            else if (AlarmTypeSaved == 1) //Database
            {
                if (string.IsNullOrEmpty(DatabaseConnection))
                    return false;

                DatabaseManager db = new DatabaseManager(DatabaseConnection);
                // Table name is "alr_", the full document name with backslashes turned into
                // underscores, then "_" and the connection's suffix. For example "Plant\Area1"
                // gives "alr_Plant_Area1_" followed by the suffix.
                string tableName = "alr_" + FullNameDocument.Replace("\\", "_") + "_" + db.GetSuffix(DatabaseConnection);

                // A result of zero or more from GetMaxId is taken as the table holding history.
                ret = db.GetMaxId(tableName) >= 0;

                db.Close();
            }

            return ret;
        }

        /// <summary>
        /// Returns null when the storage type is the same as at the last save. Otherwise it returns
        /// the stored migrate-or-delete choice, which may itself be null.
        /// </summary>
        public bool? CheckOldAlarmsBool()
        {
            if (I_AlarmType == I_AlarmTypeSaved)
                return null;

            return I_CheckOldAlarms;
        }

        /// <summary>
        /// Acts on a storage type change before the document is written. True drops the storage
        /// being left, while false copies history into the new storage and then removes the old
        /// one. Null does nothing, and so does any type other than 0 or 1.
        /// </summary>
        private void ChecksForCreation()
        {
            bool? check = CheckOldAlarmsBool();

            if (!check.HasValue)
            {
                return;
            }
            else if (check.Value)
            {
                // The branches are crossed on purpose: moving to text files drops the database
                // table, and moving to the database deletes the .ALR files.
                if (AlarmType == 0) //Textfile
                    DeleteDatabase();
                else if (AlarmType == 1) //Database
                    DeleteOldFiles();

                return;
            }
            else if (AlarmType == 0) //Textfile
            {
                // Building files reads from the database table, so without a connection the
                // migration is only logged and the old storage is left untouched.
                if (string.IsNullOrEmpty(DatabaseConnection))
                {
                    MessageData message = new MessageData(StringTable.History_Migrate_NoConnection, Name);
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, message);
                    return;
                }
                else
                {
                    // Files are written before the table is dropped so that history is never
                    // without a copy.
                    CreateFiles();
                    DeleteDatabase();
                }
            }
            else if (AlarmType == 1) //Database
            {
                if (string.IsNullOrEmpty(DatabaseConnection))
                {
                    MessageData message = new MessageData(StringTable.History_Migrate_NoConnection, Name);
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, message);
                    return;
                }

                // Tables are created before the old files are deleted.
                CreateDatabase();
                DeleteOldFiles();
            }
        }

        /// <summary>
        /// Copies history rows whose tag matches one of this document's alarm tags, compared
        /// case-insensitively, into the document's current storage type. It writes to text files
        /// for type 0 and to the database for any other value. Any exception ends the migration
        /// silently.
        /// </summary>
        public void MigrateFromOldDatabase(List<AlarmHistItem> allAlarms)
        {
            try
            {
                List<AlarmHistItem> allAlarmsDoc = new List<AlarmHistItem>();

                foreach (AlarmItem ai in Alarms)
                {
                    List<AlarmHistItem> list = allAlarms.FindAll(a => a.TagName.ToUpper() == ai.Tag.ToUpper());

                    if (list != null)
                        allAlarmsDoc.AddRange(list);
                }

                if (allAlarmsDoc.Count == 0)
                    return;

                // Sorting by start time lets the day loop below walk the list forward instead of
                // searching it for each day.
                allAlarmsDoc = allAlarmsDoc.OrderBy(a => a.StartTimeDate).ToList();

                if (AlarmType == 0) //Textfile
                {
                    StreamWriter sw = null;
                    Mutex fileMutex = null;
                    FileStream fileStream = null;
                    // Walks calendar days from the first alarm's date up to now. Each day's window
                    // ends one second before the next midnight.
                    DateTime currentDay = allAlarmsDoc.Count > 0 ? allAlarmsDoc[0].StartTimeDate.Date : DateTime.MinValue;

                    if (currentDay != DateTime.MinValue)
                    {
                        string folder = Paths.AppendProjectPath("Alarms");
                        int index = 0;

                        while (currentDay < DateTime.Now)
                        {
                            List<AlarmEngItem> alarms = new List<AlarmEngItem>();
                            DateTime nextDay = currentDay.Date.AddDays(1);
                            DateTime endTimeDay = nextDay.AddSeconds(-1);

                            // select the respective alarms
                            for (int i = index; i < allAlarmsDoc.Count; i++)
                            {
                                AlarmHistItem ahie = allAlarmsDoc[i];
                                // index keeps the position reached, so the next day's scan starts
                                // there instead of from the start of the list.
                                index = i;

                                if (ahie.StartTimeDate >= endTimeDay)
                                    break;

                                alarms.Add(new AlarmEngItem(ahie));
                            }

                            // When the scan reached the last row, index moves past the end so
                            // later days add nothing.
                            if (index == allAlarmsDoc.Count - 1)
                                index++;

                            // insert if there are alarms
                            if (alarms.Count == 0)
                            {
                                // Days without alarms produce no file.
                                currentDay = currentDay.AddDays(1);
                                continue;
                            }

                            // One file per day, named from the upper-cased full document name, an
                            // underscore, the day as yyyyMMdd and the ALR extension.
                            string fileName = string.Format("{0}_{1:yyyyMMdd}.{2}", FullNameDocument.ToUpper(), currentDay, "ALR");
                            string path = Paths.FormPath(folder, fileName);

                            try
                            {
                                // The named mutex takes its name from the upper-cased file path
                                // with directory separators replaced by underscores, because
                                // backslashes are reserved in Windows mutex names. Anything using
                                // the same name waits here, and when the mutex already exists this
                                // thread waits for it.
                                fileMutex = new Mutex(true, path.ToUpper().Replace(System.IO.Path.DirectorySeparatorChar.ToString(), "_"), out bool singleton);
                                if (!singleton)
                                    fileMutex.WaitOne();

                                // FileMode.Append creates the day file if it is missing and
                                // otherwise adds lines after any existing content.
                                fileStream = new FileStream(path, FileMode.Append, FileAccess.Write);
                                sw = new StreamWriter(fileStream);

                                foreach (AlarmEngItem ae in alarms)
                                {
                                    sw.WriteLine(ae.Serialize());
                                }
                            }
                            catch (Exception e)
                            {
                                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Alarm, "Alarms creating file -- ", e);
                            }
                            finally
                            {
                                if (fileStream != null && fileStream.CanRead)
                                {
                                    fileStream.Close();
                                    fileStream.Dispose();
                                    fileStream = null;
                                }

                                if (fileMutex != null)
                                {
                                    fileMutex.ReleaseMutex();
                                    fileMutex = null;
                                }

                                // Closing the writer flushes its buffered lines and closes the
                                // file stream under it.
                                if (sw != null)
                                    sw.Close();
                            }

                            currentDay = currentDay.AddDays(1);
                        }
                    }
                }
                else //Database
                {
                    DatabaseManager dbManager = new DatabaseManager(DatabaseConnection);
                    List<List<DataBaseItems>> listAlarmHistItem = new List<List<DataBaseItems>>();

                    // Each row is a list of named columns. Times are stored as UTC ticks, missing
                    // acknowledge and return times become 0, and a null tag value or commentary
                    // becomes an empty string.
                    for (int i = 0; i < allAlarmsDoc.Count; i++)
                    {
                        List<DataBaseItems> item = new List<DataBaseItems>();
                        DataBaseItems dbTagName = new DataBaseItems("tagName", allAlarmsDoc[i].TagName, "VARCHAR", DbType.String, false, false);
                        DataBaseItems dbAlarmState = new DataBaseItems("alarmState", (int)allAlarmsDoc[i].AlarmStateEnum, "INTEGER", DbType.Int32, false, false);
                        DataBaseItems dbLastAlarmState = new DataBaseItems("lastAlarmState", (int)allAlarmsDoc[i].LastAlarmStateEnum, "INTEGER", DbType.Int32, false, false);
                        DataBaseItems dbType = new DataBaseItems("type", allAlarmsDoc[i].Type, "VARCHAR", DbType.String, false, false);
                        DataBaseItems dbPriorityInt = new DataBaseItems("priorityInt", allAlarmsDoc[i].PriorityInt, "INTEGER", DbType.Int32, false, false);
                        DataBaseItems dbMessageString = new DataBaseItems("messageString", allAlarmsDoc[i].MessageString, "VARCHAR", DbType.String, false, false);
                        DataBaseItems dbGroupString = new DataBaseItems("groupString", allAlarmsDoc[i].GroupString, "VARCHAR", DbType.String, false, false);
                        DataBaseItems dbStartTimeDate = new DataBaseItems("ts", allAlarmsDoc[i].StartTimeDate.ToUniversalTime().Ticks, "DECIMAL", DbType.Decimal, false, false);
                        DataBaseItems dbAckTimeDate = new DataBaseItems("ackTimeDate", allAlarmsDoc[i].AckTimeDate.HasValue ? allAlarmsDoc[i].AckTimeDate.Value.ToUniversalTime().Ticks : 0, "DECIMAL", DbType.Decimal, false, false);
                        DataBaseItems dbReturnTimeDate = new DataBaseItems("returnTimeDate", allAlarmsDoc[i].ReturnTimeDate.HasValue ? allAlarmsDoc[i].ReturnTimeDate.Value.ToUniversalTime().Ticks : 0, "DECIMAL", DbType.Decimal, false, false);
                        DataBaseItems dbTagDescription = new DataBaseItems("tagDescription", allAlarmsDoc[i].TagDescription, "VARCHAR", DbType.String, false, false);
                        DataBaseItems dbTagValue = new DataBaseItems("tagValue", allAlarmsDoc[i].TagValue != null ? allAlarmsDoc[i].TagValue : "", "VARCHAR", DbType.String, false, false);
                        DataBaseItems dbCommentary = new DataBaseItems("commentary", allAlarmsDoc[i].Commentary != null ? allAlarmsDoc[i].Commentary : "", "VARCHAR", DbType.String, false, false);
                        item.Add(dbTagName);
                        item.Add(dbAlarmState);
                        item.Add(dbLastAlarmState);
                        item.Add(dbType);
                        item.Add(dbPriorityInt);
                        item.Add(dbMessageString);
                        item.Add(dbGroupString);
                        item.Add(dbStartTimeDate);
                        item.Add(dbAckTimeDate);
                        item.Add(dbReturnTimeDate);
                        item.Add(dbTagDescription);
                        item.Add(dbTagValue);
                        item.Add(dbCommentary);
                        listAlarmHistItem.Add(item);
                    }
                    string documentFolder = FullNameDocument;
                    // Only the folder part of the full name goes into the prefix. For example
                    // "Plant\Area1" gives "Plant_" and the prefix "alr_Plant_", while a name
                    // without a backslash gives just "alr_". The document Name is passed
                    // separately to SaveItem.
                    documentFolder = documentFolder.Contains(@"\") ? documentFolder.Substring(0, documentFolder.LastIndexOf(@"\")).Replace(@"\", "_") + "_" : "";
                    string space = "alr_" + documentFolder;

                    dbManager.SaveItem(Name, listAlarmHistItem, space, DatabaseConnection, true, true);
                    dbManager.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses the same folder-based prefix as the database migration and, if HasTable finds a
        /// table for that prefix and Name, calls RenameTable with "OldVersion". It does nothing
        /// when no connection is set.
        /// </summary>
        public void TryRenameOldTable()
        {
            if (!string.IsNullOrEmpty(DatabaseConnection))
            {
                DatabaseManager dbManager = new DatabaseManager(DatabaseConnection);
                string tableName = FullNameDocument;
                string documentFolder = tableName.Contains(@"\") ? tableName.Substring(0, tableName.LastIndexOf(@"\")).Replace(@"\", "_") + "_" : "";
                tableName = "alr_" + documentFolder;

                if (dbManager.HasTable(tableName, Name))
                    dbManager.RenameTable(tableName, Name, "OldVersion");

                return;
            }
        }

        /// <summary>
        /// Deletes the same set of files that ExistsOldFile matches: names ending in ".ALR" and
        /// starting with Name in any case.
        /// </summary>
        private void DeleteOldFiles()
        {
            string[] files = Directory.GetFiles(Folder);

            for (int i = 0; i < files.Length; i++)
            {
                string path = files[i];

                string file = System.IO.Path.GetFileName(path);

                if (!file.EndsWith(".ALR"))
                    continue;

                if (!file.ToUpper().StartsWith(Name.ToUpper()))
                    continue;

                File.Delete(path);
            }
        }

        /// <summary>
        /// Rebuilds the daily .ALR files from the database table. It starts at the day of the first
        /// stored alarm and stops at the current time.
        /// </summary>
        private void CreateFiles()
        {
            DatabaseManager db = new DatabaseManager(DatabaseConnection);
            string tableName = "alr_" + FullNameDocument.Replace("\\", "_") + "_" + db.GetSuffix(DatabaseConnection);

            DateTime startDate = db.GetFirstAlarmDate(tableName);
            DateTime currentDay = startDate.Date;

            // A MinValue first date is treated as an empty table, so no files are written.
            if (currentDay == DateTime.MinValue)
            {
                db.Close();
                return;
            }

            string folder = Paths.AppendProjectPath("Alarms");

            while (currentDay < DateTime.Now)
            {
                string fileName = string.Format("{0}_{1:yyyyMMdd}.{2}", FullNameDocument.ToUpper(), currentDay, "ALR");
                string path = Paths.FormPath(folder, fileName);

                // Reads one day's alarms, from midnight to one second before the next midnight.
                List<AlarmEngItem> alarms = db.GetAlarmEngItem(tableName, currentDay, currentDay.AddDays(1).AddSeconds(-1), false);

                if (alarms.Count == 0)
                {
                    currentDay = currentDay.AddDays(1);
                    continue;
                }

                Mutex fileMutex = null;
                FileStream fileStream = null;
                StreamWriter sw = null;

                try
                {
                    // Same file-named mutex as in MigrateFromOldDatabase, so both writers of a day
                    // file wait on each other.
                    fileMutex = new Mutex(true, path.ToUpper().Replace(System.IO.Path.DirectorySeparatorChar.ToString(), "_"), out bool singleton);
                    if (!singleton)
                        fileMutex.WaitOne();

                    fileStream = new FileStream(path, FileMode.Append, FileAccess.Write);
                    sw = new StreamWriter(fileStream);

                    foreach (AlarmEngItem alarmItem in alarms)
                    {
                        sw.WriteLine(alarmItem.Serialize());
                    }
                }
                catch (Exception e)
                {
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Alarm, "Alarms creating file -- ", e);
                }
                finally
                {
                    if (fileStream != null && fileStream.CanRead)
                    {
                        fileStream.Close();
                        fileStream.Dispose();
                        fileStream = null;
                    }

                    if (fileMutex != null)
                    {
                        fileMutex.ReleaseMutex();
                        fileMutex = null;
                    }

                    if (sw != null)
                        sw.Close();
                }

                currentDay = currentDay.AddDays(1);
            }

            db.Close();
        }

        /// <summary>
        /// Drops the table named the same way as in ExistsOldFile and CreateFiles.
        /// </summary>
        private void DeleteDatabase()
        {
            DatabaseManager db = new DatabaseManager(DatabaseConnection);

            string tableName = "alr_" + FullNameDocument.Replace("\\", "_") + "_" + db.GetSuffix(DatabaseConnection);

            db.DropTable(tableName);

            db.Close();
        }

        /// <summary>
        /// Creates database tables from the alarms as last written to the document file, not from
        /// the items in memory. Only alarms whose options enable DataBaseLogging get a table.
        /// </summary>
        private void CreateDatabase()
        {
            DatabaseManager dbManager = new DatabaseManager(DatabaseConnection);
            // Save calls this before base.Save, so the file read here still holds the previous
            // save.
            List<AlarmItem> clone = I_LastSavedDocument.Clone().Alarms;

            foreach (AlarmItem aie in clone)
            {
                if (aie.GetOptions().DataBaseLogging)
                    dbManager.InsertDatabaseTable(aie);
            }

            dbManager.Close();
        }

        /// <summary>
        /// The document as its file holds it, that is as of the last save (read back from Path).
        /// </summary>
        private ADocument I_LastSavedDocument
        {
            // Each read creates a new document and opens the file at Path again; nothing is
            // cached.
            get
            {
                return new ADocument().Open(Path) as ADocument;
            }
        }

        /// <summary>
        /// A copy of the document's serialized members, made through the DataContract serializer.
        /// </summary>
        public ADocument Clone()
        {
            // A serialize-and-read round trip gives a deep copy of the DataMember fields.
            // DataContractSerializer runs no constructor or field initializer on the copy, so the
            // fields that are not serialized keep their default values.
            DataContractSerializer serializer = new DataContractSerializer(typeof(ADocument));
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, this);
                stream.Position = 0;
                return (ADocument)serializer.ReadObject(stream);
            }
        }

        #region Serialization

        /// <summary>
        /// Override in derived class if needed the extra logical objects
        /// </summary>
        public override IList<object> getLogicalObjects()
        {
            // The alarm items in list order; an empty list when there are none.
            List<object> ret = new List<object>();

            if (Alarms != null)
            {
                for (int i = 0; i < Alarms.Count; i++)
                {
                    AlarmItem item = Alarms[i];
                    ret.Add(item);
                }
            }

            return ret;
        }

        /// <summary>
        /// Override in derived class if needed the logical object description
        /// </summary>
        public override string getLogicalObjectDescription(object logicalObject)
        {
            // A document is described by its Name, an alarm item by its Tag, and anything else by
            // ToString.
            AlarmItem item = logicalObject as AlarmItem;
            ADocument doc = logicalObject as ADocument;

            if (doc != null)
                return doc.Name;

            if (item != null)
                return item.Tag;

            return logicalObject.ToString();
        }
        #endregion

        /// <summary>
        ///     This method is used to save all the changes made to the document
        /// </summary>
        public override void Save()
        {
            // While a project is being migrated, the document is written without touching alarm
            // storage.
            if (ConfigSuite.Configuration.Version.MigratingProject)
            {
                base.Save();
                return;
            }

            //We save the types afected according to the changed ones
            if (!ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
            {
                // Storage checks run only outside runtime.
                if (I_AlarmTypeSaved != I_AlarmType)
                    ExistsOldFile();

                ChecksForCreation();
            }

            // Runs after ChecksForCreation because that method compares the current type with this
            // saved value. Once they match, CheckOldAlarmsBool returns null until the type changes
            // again.
            AlarmTypeSaved = AlarmType;

            //The data is saved
            base.Save();
        }

        /// <summary>
        /// Gets the tag references.
        /// </summary>
        /// <returns>The tag references.</returns>
        /// <param name="searchEntry">Search entry.</param>
        /// <param name="isCaseSensitive">If set to <c>true</c> is case sensitive.</param>
        /// <param name="isMatchWholeWord">If set to <c>true</c> is match whole word.</param>
        /// <param name="replace">If set to <c>true</c> replace.</param>
        /// <param name="newName">New name.</param>
        public override List<MessageData> GetTagReferences(string searchEntry, bool isCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
        {
            List<MessageData> list = new List<MessageData>();
            bool save = false;

            int previousSearchResults = 0;

            // Comparing the message count before and after SearchTags detects whether this alarm's
            // tag matched.
            for (int i = 0; i < Alarms.Count; i++)
            {
                AlarmItem item = Alarms[i];

                previousSearchResults = list.Count;

                if (item.Tag != null)
                    SearchTags(searchEntry, item.Tag, list, item.GetEditorReference(Name), isCaseSensitive, isMatchWholeWord);

                if (list.Count > previousSearchResults) //We have found something
                {
                    if (replace)
                    {
                        save = true;
                        // When replacing, the matched alarm takes the new tag name, and the
                        // document is saved once after the loop.
                        item.Tag = newName;
                    }

                    ((AlarmEditorReference)list[list.Count - 1].m_Reference).m_sAlarmId = item.Id;
                }
            }

            if (save)
            {
                Save();

                // After a replacement, registered views are told to rebuild from the changed
                // items.
                if (m_FillViewEvent != null)
                    m_FillViewEvent(this);
            }

            return list;
        }

        /// <summary>
        /// Check Errors.
        /// </summary>
        /// <returns>Status.</returns>
        /// <param name="errors">Errors.</param>
        public override bool Validate(ref List<MessageData> errors, bool detailedValition)
        {
            bool ret = base.Validate(ref errors, detailedValition);

            for (int i = 0; i < Alarms.Count; i++)
            {
                AlarmItem currItem = Alarms[i];
                if (!string.IsNullOrEmpty(currItem.Tag))
                {
                    // All '@' characters are removed and a single leading '@' is added. For
                    // example "Tank.Level" and "@Tank.Level" both become "@Tank.Level".
                    TagEnumerator numer = new GeneralTagEnumerator("@" + currItem.Tag.Replace("@", ""), null);

                    if (numer.MoveNext() && numer.Current != null)
                    {
                        // Only the first result from the enumerator is checked. The item number in
                        // the message is one-based, so the first alarm shows as "Item 1".
                        if (numer.Current.ErrorCode.Key != EnumTagStringErrors.NoError)
                        {
                            errors.Add(new MessageData(String.Format(
                                StringTable.GeneralValidation_Error, String.Format("{0} - {1}", numer.Current.ErrorCode.Key, numer.Current.ErrorCode.Value), String.Format("Item {0}", this.Alarms.IndexOf(currItem) + 1), "Tag"), this.FullNameDocument, new AlarmEditorReference(currItem.Id)));

                            ret = false;
                        }
                    }

                    numer.Dispose();
                }
            }

            return ret;
        }

        /// <summary>
        /// Gets a reference object associtated with this editor
        /// </summary>
        /// <returns>The editor reference.</returns>
        public override EditorReference GetEditorReference()
        {
            return new AlarmEditorReference(this.FullNameDocument);
        }

        /// <summary>
        /// Creates the history document.
        /// </summary>
        public void CreateHistoryDocument()
        {
            // Marking the document as having a file before Save means the normal save path,
            // including the storage checks, writes it out.
            this.HasFile = true;

            Save();
        }

        #region Destruction

        /// <summary>
        /// Set after the first Dispose so later calls return at once.
        /// </summary>
        bool disposed;

        protected override void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                // This goes through the property setter, so clearing a non-null value raises the
                // change notifications.
                if (DatabaseConnection != null)
                    DatabaseConnection = null;

                // The getter never returns null, since it falls back to a new list, so the
                // explicit list is always reset here.
                if (ConnectionItems != null)
                    ConnectionItems = null;

                for (int i = 0; i < Alarms.Count; i++)
                {
                    if (Alarms[i] != null)
                    {
                        // Each item is disposed and its slot cleared before the list itself is
                        // emptied.
                        Alarms[i].Dispose();
                        Alarms[i] = null;
                    }
                }

                Alarms.Clear();
            }

            base.Dispose(disposing);

            disposed = true;

            // Keeps the saved type equal to the current one after disposal, so a later
            // CheckOldAlarmsBool reports no pending change.
            I_AlarmTypeSaved = I_AlarmType;
        }
        #endregion
    }
    #endregion
}
