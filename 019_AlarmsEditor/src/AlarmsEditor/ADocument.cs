/*
 * Holds one alarms configuration document: its alarm items, a storage mode (0 writes dated .ALR
 * day files, 1 writes a database table, 2 is accepted but has no storage branch here) and a
 * database connection name. Save compares AlarmType with AlarmTypeSaved. When the mode has changed
 * and old history exists, it asks the user whether to migrate. SaveAlarms then either deletes the
 * old history or copies it into the new store: BeginMigrateAlarms moves table rows into day files,
 * and MigrateFromOldDatabase moves history items into day files or a table. AlarmTypeSaved is
 * updated only after that step. Views register a FillView callback, which runs after a tag rename
 * rewrites alarm tags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Editors;
using System.Runtime.Serialization;
using System.Data;
using Kernel.Messages;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel;
using Kernel.DataBaseHelper;
using System.Windows;
using System.Windows.Media.Imaging;
using AlarmsEditor.Controls;
using WPFHelpers.DataVirtualization;
using WPFHelpers.Dialogs;
using WPFHelpers;
using Kernel.Tag;
using ConfigSuite.RuntimeConfiguration;
using Kernel.Alarm;

namespace AlarmsEditor
{
    /// <summary>
	///    Class that inherits from AbstractDocument. This will represent the AlarmsEditor document.
	/// </summary>
	[DataContract(Namespace = "AlarmsEditor", Name = "ADocument")]
    public partial class ADocument : AbstractDocument
    {
        #region IDisposable Members

        /// <summary>
        /// Managed cleanup runs only when disposing is true. base.Dispose runs on the first call in
        /// either case, and the disposed flag makes later calls do nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (ConnectionItems != null)
                        ConnectionItems = null;

                    // Assigning through the property raises the changing and changed notifications
                    // whenever the current value is not already null.
                    if (DatabaseConnection != null)
                        DatabaseConnection = null;

                    // Each item is disposed before its slot is nulled and the list is cleared, so
                    // no disposed item stays reachable through Alarms.
                    for (int i = 0; i < Alarms.Count; i++)
                    {
                        if (Alarms[i] != null)
                        {
                            Alarms[i].Dispose();
                        }
                        Alarms[i] = null;
                    }
                    Alarms.Clear();

                    // Syncing the saved type makes CheckOldAlarmsBool return null afterwards, so
                    // no migration can start from a disposed document.
                    AlarmTypeSaved = AlarmType;
                }
                base.Dispose(disposing);
                disposed = true;
            }
        }

        #endregion


        /// <summary>
        /// Callback that receives the document so a view can reload its alarm rows; it is raised
        /// after a replacing tag rename in GetTagReferences.
        /// </summary>
        public delegate void FillView(ADocument doc);

        public event FillView FillViewEvent;

        /// <summary>
        /// Registers a view callback so that no two registered handlers share the same method.
        /// </summary>
        public void RegisterFillViewEvent(FillView handler)
        {
            // No handlers are registered while the application is being validated, so no view
            // refresh is triggered then.
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            if (FillViewEvent != null)
            {
                // Removes any earlier handler with the same method, whatever its target object,
                // before adding, so registering twice leaves one entry.
                UnregisterFillViewEvent(handler);
            }
            FillViewEvent += handler;
        }

        /// <summary>
        /// Matching is by MethodInfo only, so every handler with the same method is removed,
        /// including ones bound to other instances.
        /// </summary>
        public void UnregisterFillViewEvent(FillView handler)
        {
            if (FillViewEvent == null)
            {
                return;
            }

            // GetInvocationList returns an array copy, so removing handlers inside the loop does
            // not disturb the iteration.
            Delegate[] delegateList = FillViewEvent.GetInvocationList();

            foreach (var delegateItem in delegateList)
            {
                if (delegateItem.Method == handler.Method)
                {
                    FillViewEvent -= (FillView)delegateItem;
                }
            }
        }

        /// <summary>
        /// Reports true when any registered handler's method has the same name as the given one,
        /// whatever its declaring type or target.
        /// </summary>
        public bool IsOnFillViewRegistered(FillView handler)
        {
            if (FillViewEvent == null)
            {
                return false;
            }

            Delegate[] delegateList = FillViewEvent.GetInvocationList();

            for (int i = 0; i < delegateList.Length; i++)
            {
                if (((FillView)delegateList[i]).Method.Name == handler.Method.Name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A new document starts with an empty connection name, no alarms and storage mode 0.
        /// </summary>
        public ADocument()
            : base()
        {
            databaseConnection = "";
            alarms = new List<AlarmItem>();
            // triggerAlarmType is still 0 here, so the saved type also starts at 0 and no type
            // change is seen until AlarmType is set.
            AlarmTypeSaved = AlarmType;
        }

        #region DataContractMembers

        /// <summary>
        /// The type of the alarm. 0: chronologic, 1: databse, 2: other
        /// </summary>
        [DataMember(Name = "AlarmType")]
        private int triggerAlarmType;

        /// <summary>
        /// Connection names offered for selection: an explicitly set, non-empty list wins;
        /// otherwise the project's configured connections are used.
        /// </summary>
        public List<string> ConnectionItems
        {
            get
            {
                // A null or empty override falls back, so assigning an empty list has the same
                // effect as assigning null. The fallback list is rebuilt on every get, so changes
                // to it are not kept.
                if (newConnectionNames == null ||
                    newConnectionNames.Count == 0)
                {
                    List<string> connectionNames = new List<string>();
                    foreach (string s in ProjectSettingsHandler.DataBaseConnections.Keys)
                    {
                        connectionNames.Add(s);
                    }
                    return connectionNames;
                }
                else
                {
                    return newConnectionNames;
                }

            }
            set
            {
                newConnectionNames = value;
            }
        }
        /// <summary>
        /// The connection of the database.
        /// </summary>
        [DataMember(Name = "DatabaseConnection")]
        private string databaseConnection;
        /// <summary>
        /// Change notifications are raised only when the value really differs, so assigning the
        /// same name does not mark the document changed.
        /// </summary>
        public string DatabaseConnection
        {
            get
            {
                return databaseConnection;
            }
            set
            {
                if (databaseConnection != value)
                {
                    SetChanging("DatabaseConnection");
                    databaseConnection = value;
                    SetChanged("DatabaseConnection");
                }
            }
        }

        /// <summary>
        /// Collection of alarms.
        /// </summary>
        [DataMember(Name = "AlarmItems")]
        private readonly List<AlarmItem> alarms;

        #endregion DataContractMembers

        /// <summary>
        /// Storage mode of the alarm history. The setter ignores values outside 0..2 without error;
        /// for example, assigning 3 or -1 leaves the old mode and raises no notification.
        /// </summary>
        public int AlarmType
        {
            get
            {
                return triggerAlarmType;
            }
            set
            {
                if (triggerAlarmType == value)
                {
                    return;
                }
                if (value < 0)
                {
                    return;
                }
                if (value > 2)
                {
                    return;
                }
                SetChanging("AlarmType");
                triggerAlarmType = value;
                SetChanged("AlarmType");
            }
        }

        /// <summary>
        /// Mode in effect at the last save. Save and SaveAs compare it with AlarmType to detect a
        /// mode change, and they update it only after SaveAlarms has run.
        /// </summary>
        public int AlarmTypeSaved
        {
            get
            {
                return savedType;
            }
            set
            {
                savedType = value;
            }
        }

        /// <summary>
        /// Tells whether history exists in the store of the saved mode. The result decides whether
        /// Save asks the migration question. Saved mode 2, or an empty Name, yields false.
        /// </summary>
        public bool ExistsOldFile()
        {
            if (String.IsNullOrEmpty(Name))
            {
                return false;
            }
            bool result = false;
            // For day files, the upper-case ".ALR" extension must match exactly, while the
            // document name prefix is compared case-insensitively.
            if (AlarmTypeSaved == 0)
            {
                //search in the folder for a file with the same name (besides extension)
                String[] files = Directory.GetFiles(this.Folder);
                for (int i = 0; i < files.Length; i++)
                {
                    String name = System.IO.Path.GetFileName(files[i]);
                    if (name.EndsWith(".ALR"))
                    {
                        if (name.ToUpper().StartsWith(Name.ToUpper()))
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            else if (AlarmTypeSaved == 1)
            {
                // Without a connection, no table can be looked up, so no history is reported.
                if (String.IsNullOrEmpty(DatabaseConnection))
                {
                    return result;
                }
                DatabaseManager manager = new DatabaseManager(DatabaseConnection);
                // Table name is "alr_" plus the full document name with backslashes turned into
                // underscores, plus "_" and the connection suffix. For example, "Area\Alarms1"
                // gives "alr_Area_Alarms1_" followed by the suffix.
                string tableName = "alr_" + FullNameDocument.Replace("\\", "_") + "_" + manager.GetSuffix(DatabaseConnection);
                // A maximum id of 0 or more is taken to mean the table holds rows.
                result = manager.GetMaxId(tableName) >= 0;
                manager.Close();
            }

            return result;
        }

        ///<summary>
        /// CheckOldAlarms is true if a question must be asked to user about the change of alarm type.
        /// </summary>
        public bool? CheckOldAlarmsBool()
        {
            // An unchanged mode means there is nothing to migrate. Otherwise the stored user
            // answer is returned: true means discard, false means migrate, and null means no
            // question was answered.
            if (triggerAlarmType == savedType)
            {
                return null;
            }
            return oldCheckAlarms;
        }

        /// <summary>
        /// Acts on the answer from CheckOldAlarmsBool, so it must run before AlarmTypeSaved is
        /// synced to AlarmType. If that sync happened first, the method would do nothing.
        /// </summary>
        private void SaveAlarms()
        {
            bool? checkOldAlarms = CheckOldAlarmsBool();
            if (!checkOldAlarms.HasValue)
            {
                return;
            }
            // Discard branch: old history is deleted. Mode 2 falls through and nothing is removed.
            if (checkOldAlarms.Value)
            {
                if (AlarmType == 0)
                {
                    // When switching to day files, the old table is dropped and any existing .ALR
                    // files of this document are deleted as well.
                    DropAlarmDatabaseTable();
                    RemoveDBFiles();
                    return;
                }
                if (AlarmType == 1)
                {
                    RemoveDBFiles();
                }
                return;
            }
            // Migrate branch: both directions need the connection, because the table is either the
            // source or the target.
            if (AlarmType == 0)
            {
                if (String.IsNullOrEmpty(DatabaseConnection))
                {
                    var messageData = new MessageData(ConfigSuite.Internationalization.StringTable.History_Migrate_NoConnection, this.Name);
                    Logger.Log(LogLevel.MessageSeverity.Error, messageData);
                    return;
                }
                // Table rows are copied into day files before the table is dropped, so the drop
                // only follows a completed copy pass.
                BeginMigrateAlarms();
                DropAlarmDatabaseTable();
                return;
            }
            if (AlarmType == 1)
            {
                if (String.IsNullOrEmpty(DatabaseConnection))
                {
                    var messageData = new MessageData(ConfigSuite.Internationalization.StringTable.History_Migrate_NoConnection, this.Name);
                    Logger.Log(LogLevel.MessageSeverity.Error, messageData);
                    return;
                }
                // Day files are deleted only after their history has been moved to the table.
                MigrateFromOldDatabase(Util.AlarmsUtil.GetAlarmHistItems(this));
                RemoveDBFiles();
            }
        }

        /// <summary>
        /// Copies the given history items that belong to this document's alarms into the store of
        /// the current mode. Any exception anywhere is swallowed, so the caller gets no signal of a
        /// failed migration.
        /// </summary>
        public void MigrateFromOldDatabase(List<AlarmHistItem> allAlarms)
        {
            try
            {
                List<AlarmHistItem> alarmsToMigrate = new List<AlarmHistItem>();
                foreach (AlarmItem tagAlarm in this.Alarms)
                {
                    // Tag names are compared case-insensitively. An alarm tag that appears on two
                    // alarm items pulls its history items in twice.
                    List<AlarmHistItem> items = allAlarms.FindAll(delegate(AlarmHistItem hItem)
                    {
                        return (hItem.TagName.ToUpper() == tagAlarm.Tag.ToUpper());
                    });
                    if(items != null)
                        alarmsToMigrate.AddRange(items);
                }
                if(alarmsToMigrate.Count == 0)
                    return;

                // Sorting by start time lets the day loop below consume the list with a single
                // moving index.
                alarmsToMigrate = alarmsToMigrate.OrderBy(i => i.StartTimeDate).ToList();

                if (this.AlarmType == 0)//normal alarms
                {
                    StreamWriter file = null;
                    Mutex tempMutex = null;
                    FileStream fileStream = null;
                    // The first item's date is the first day of the walk; the default value means
                    // there is nothing to write.
                    DateTime day = alarmsToMigrate.Count > 0 ? alarmsToMigrate[0].StartTimeDate.Date : default ( DateTime ) ;
                    if(day != default(DateTime))
                    {
                        String dir = Paths.AppendProjectPath("Alarms");
                        int at = 0;
                        // Walks one calendar day at a time up to now. The index "at" keeps its
                        // position between days, so each item is visited once.
                        while (day < DateTime.Now)
                        {
                            List<AlarmEngItem> items = new List<AlarmEngItem>();
                            // Last second of the day; for a day starting at 00:00 this is
                            // 23:59:59. Items starting at or after that second go to the next
                            // day's file.
                            DateTime comparisonDate = day.Date.AddDays(1).AddSeconds(-1);
                            bool stoppedEarly = false;
                            // Example with items on day 1 (two items) and day 3 (one item): day 1
                            // takes items 0 and 1, then stops early at item 2 with at=2. Day 2
                            // stops at once and stays empty. Day 3 takes item 2, finishes without
                            // stopping and at becomes 3, so later days take nothing.
                            for (int i = at; i < alarmsToMigrate.Count; i++)
                            {
                                AlarmHistItem item = alarmsToMigrate[i];
                                at = i;
                                if (item.StartTimeDate >= comparisonDate)
                                {
                                    stoppedEarly = true;
                                    break;
                                }
                                items.Add(new AlarmEngItem(item));
                            }
                            //if i stopped because i've reached the last message on list , i need to move at value up 1
                            if (!stoppedEarly && at == alarmsToMigrate.Count - 1)
                                at++;

                            if (items.Count == 0)
                            {
                                day = day.AddDays(1);
                                continue;
                            }

                            // File name is the upper-cased full document name, then "_", the day
                            // as yyyyMMdd and the extension ".ALR"; the same name is built in
                            // BeginMigrateAlarms.
                            String AlarmName = String.Format("{0}_{1:yyyyMMdd}.{2}", FullNameDocument.ToUpper(), day, "ALR");
                            String AlarmPath = Paths.FormPath(dir, AlarmName);
                            try
                            {
                                bool createdNew;
                                // A named mutex derived from the file path serializes writers of
                                // the same day file across processes. Directory separators are
                                // replaced because a backslash in a mutex name has a special
                                // meaning on Windows.
                                tempMutex = new Mutex(true, AlarmPath.ToUpper().Replace(System.IO.Path.DirectorySeparatorChar.ToString(), "_"), out createdNew);
                                if (!createdNew)
                                {
                                    // If the mutex already existed, initial ownership was not
                                    // granted, so the code waits for it here.
                                    tempMutex.WaitOne();
                                }
                                // Append mode adds the migrated lines after any lines already in
                                // that day's file instead of overwriting them.
                                fileStream = new FileStream(AlarmPath, FileMode.Append, FileAccess.Write);
                                file = new StreamWriter(fileStream);
                                foreach (AlarmEngItem item in items)
                                {
                                    file.WriteLine(item.Serialize());
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure on one day is logged as a warning, and the loop goes
                                // on with the next day.
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Alarm, "Alarms creating file -- ", ex);
                            }
                            finally
                            {
                                if (fileStream != null && fileStream.CanRead)
                                {
                                    fileStream.Close();
                                    fileStream.Dispose();
                                    fileStream = null;
                                }
                                // The mutex is released in finally, so a failed open or write does
                                // not leave other writers of that file waiting.
                                if (tempMutex != null)
                                {
                                    tempMutex.ReleaseMutex();
                                    tempMutex = null;
                                }
                                if (file != null)
                                {
                                    file.Close();
                                }
                            }
                            day = day.AddDays(1);
                        }
                    }
                }
                else
                //migrate to database
                {
                    // Database target: each history item becomes one row of 13 named, typed
                    // columns.
                    DatabaseManager manager = new DatabaseManager(this.DatabaseConnection);
                    List<List<DataBaseItems>> items = new List<List<DataBaseItems>>();
                    for (int i = 0; i < alarmsToMigrate.Count; i++)
                    {
                        List<DataBaseItems> dbItems = new List<DataBaseItems>();

                        DataBaseItems tagName = new DataBaseItems("tagName", alarmsToMigrate[i].TagName, "VARCHAR", DbType.String);
                        DataBaseItems alarmState = new DataBaseItems("alarmState", (int)alarmsToMigrate[i].AlarmStateEnum, "INTEGER", DbType.Int32);
                        DataBaseItems lastAlarmState = new DataBaseItems("lastAlarmState", (int)alarmsToMigrate[i].LastAlarmStateEnum, "INTEGER", DbType.Int32);
                        DataBaseItems type = new DataBaseItems("type", alarmsToMigrate[i].Type, "VARCHAR", DbType.String);
                        DataBaseItems priority = new DataBaseItems("priorityInt", alarmsToMigrate[i].PriorityInt, "INTEGER", DbType.Int32);
                        DataBaseItems msg = new DataBaseItems("messageString", alarmsToMigrate[i].MessageString, "VARCHAR", DbType.String);
                        DataBaseItems group = new DataBaseItems("groupString", alarmsToMigrate[i].GroupString, "VARCHAR", DbType.String);
                        // Timestamps are stored as UTC ticks in a DECIMAL column.
                        DataBaseItems startTime = new DataBaseItems("ts", alarmsToMigrate[i].StartTimeDate.ToUniversalTime().Ticks, "DECIMAL", DbType.Decimal);
                        // A missing acknowledge or return time is stored as 0 ticks.
                        DataBaseItems ackTime = new DataBaseItems("ackTimeDate", alarmsToMigrate[i].AckTimeDate.HasValue ? alarmsToMigrate[i].AckTimeDate.Value.ToUniversalTime().Ticks : 0, "DECIMAL", DbType.Decimal);
                        DataBaseItems returnTime = new DataBaseItems("returnTimeDate", alarmsToMigrate[i].ReturnTimeDate.HasValue ? alarmsToMigrate[i].ReturnTimeDate.Value.ToUniversalTime().Ticks : 0, "DECIMAL", DbType.Decimal);
                        DataBaseItems description = new DataBaseItems("tagDescription", alarmsToMigrate[i].TagDescription, "VARCHAR", DbType.String);
                        // Null tag values and comments are stored as empty strings.
                        DataBaseItems value = new DataBaseItems("tagValue", alarmsToMigrate[i].TagValue != null ? alarmsToMigrate[i].TagValue : "", "VARCHAR", DbType.String);
                        DataBaseItems commentary = new DataBaseItems("commentary", alarmsToMigrate[i].Commentary != null ? alarmsToMigrate[i].Commentary : "", "VARCHAR", DbType.String);

                        dbItems.Add(tagName);
                        dbItems.Add(alarmState);
                        dbItems.Add(lastAlarmState);
                        dbItems.Add(type);
                        dbItems.Add(priority);
                        dbItems.Add(msg);
                        dbItems.Add(group);
                        dbItems.Add(startTime);
                        dbItems.Add(ackTime);
                        dbItems.Add(returnTime);
                        dbItems.Add(description);
                        dbItems.Add(value);
                        dbItems.Add(commentary);

                        items.Add(dbItems);
                    }
                    string nameDocument = FullNameDocument;
                    // Only the folder part of the document path forms the table name, and rows are
                    // told apart by this.Name. For example, "Area\Sub\Alarms1" gives
                    // "alr_Area_Sub_", while a name without a backslash gives just "alr_".
                    nameDocument = nameDocument.Contains("\\") ? nameDocument.Substring(0, nameDocument.LastIndexOf("\\")).Replace("\\", "_") + "_" : "";
                    string tableName = "alr_" + nameDocument;
                    manager.SaveItem(this.Name, items, tableName, this.DatabaseConnection, true, true);
                    manager.Close();
                }

            }
            catch
            { }
        }

        /// <summary>
        /// Uses the same folder-based table name as the database migration. The rename happens only
        /// when that table holds entries for this document's Name, and "OldVersion" is passed as
        /// the rename argument.
        /// </summary>
        public void TryRenameOldTable()
        {
            if (String.IsNullOrEmpty(DatabaseConnection))
            {
                return;
            }
            DatabaseManager manager = new DatabaseManager(DatabaseConnection);
            string tableName = FullNameDocument;
            string nameDocument = tableName.Contains("\\") ? tableName.Substring(0, tableName.LastIndexOf("\\")).Replace("\\", "_") + "_" : "";
            tableName = "alr_" + nameDocument;
            if (manager.HasTable(tableName, this.Name))
            {
                manager.RenameTable(tableName, this.Name, "OldVersion");
            }
        }

        /// <summary>
        /// Deletes this document's .ALR files in its folder using the same name test as
        /// ExistsOldFile: an upper-case ".ALR" extension and a case-insensitive prefix equal to
        /// Name.
        /// </summary>
        private void RemoveDBFiles()
        {
            String[] files = Directory.GetFiles(this.Folder);
            for (int i = 0; i < files.Length; i++)
            {
                String name = System.IO.Path.GetFileName(files[i]);
                if (name.EndsWith(".ALR"))
                {
                    if (name.ToUpper().StartsWith(Name.ToUpper()))
                    {
                        File.Delete(files[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Copies this document's table rows into dated .ALR day files, one file per day that has
        /// rows. The table itself is not changed; SaveAlarms drops it afterwards.
        /// </summary>
        void BeginMigrateAlarms()
        {
            DatabaseManager manager = new DatabaseManager(DatabaseConnection);
            // Same full-name table scheme as ExistsOldFile and DropAlarmDatabaseTable, so all
            // three address the same table.
            string tableName = "alr_" + FullNameDocument.Replace("\\", "_") + "_" + manager.GetSuffix(DatabaseConnection);
            DateTime minDate = manager.GetFirstAlarmDate(tableName);
            DateTime alarms_date = minDate.Date;
            // A default first date is treated as an empty table, and no files are written.
            if (alarms_date != default(DateTime))
            {
                String dir = Paths.AppendProjectPath("Alarms");
                while (alarms_date < DateTime.Now)
                {
                    // Fetches each day's rows from midnight to 23:59:59 and appends them to that
                    // day's file under the same mutex scheme as MigrateFromOldDatabase.
                    List<AlarmEngItem> tempDBItems = manager.GetAlarmEngItem(tableName, alarms_date, alarms_date.AddDays(1).AddSeconds(-1), false);
                    if (tempDBItems.Count > 0)
                    {
                        String AlarmName = String.Format("{0}_{1:yyyyMMdd}.{2}", FullNameDocument.ToUpper(), alarms_date, "ALR");
                        String AlarmPath = Paths.FormPath(dir, AlarmName);
                        StreamWriter file = null;
                        FileStream fs = null;
                        Mutex tempMutex = null;
                        try
                        {
                            bool createdNew;

                            tempMutex = new Mutex(true, AlarmPath.ToUpper().Replace(System.IO.Path.DirectorySeparatorChar.ToString(), "_"), out createdNew);
                            if (!createdNew)
                            {
                                tempMutex.WaitOne();
                            }

                            fs = new FileStream(AlarmPath, FileMode.Append, FileAccess.Write);
                            file = new StreamWriter(fs);
                            foreach (AlarmEngItem aux in tempDBItems)
                            {
                                file.WriteLine(aux.Serialize());
                            }
                        }
                        catch (Exception ex)
                        {
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Alarm, "Alarms creating file -- ", ex);
                        }
                        finally
                        {
                            if (fs != null)
                            {
                                if (fs.CanRead)
                                {
                                    fs.Close();
                                    fs.Dispose();
                                    fs = null;
                                }
                            }
                            if (tempMutex != null)
                            {
                                tempMutex.ReleaseMutex();
                                tempMutex = null;
                            }
                            if (file != null)
                            {
                                file.Close();
                            }
                        }
                    }

                    alarms_date = alarms_date.AddDays(1);

                }
            }
            // Close is reached only when the loop finishes without throwing, because only the file
            // writing inside it is guarded.
            manager.Close();
        }

        /// <summary>
        /// Drops the table named by the full-name scheme for the current connection.
        /// </summary>
        void DropAlarmDatabaseTable()
        {
            DatabaseManager manager = new DatabaseManager(DatabaseConnection);

            string tableName = "alr_" + FullNameDocument.Replace("\\", "_") + "_" + manager.GetSuffix(DatabaseConnection);

            manager.DropTable(tableName);
            manager.Close();
        }

        /// <summary>
        /// Get the logical objects to be displayed in the hierarchy view.
        /// </summary>
        /// <returns>List of logical objects.</returns>
        public override IList<object> getLogicalObjects()
        {
            // Returns a new list, so callers can change it without changing Alarms; the items
            // themselves are shared.
            List<object> logicalObjects = new List<object>();
            if (this.Alarms != null)
            {
                for (int i = 0; i < this.Alarms.Count; i++)
                {
                    AlarmItem item = this.Alarms[i];
                    logicalObjects.Add(item);
                }
            }

            return logicalObjects;
        }

        /// <summary>
        /// Get the description of a logical object.
        /// </summary>
        /// <param name="logicalObject">Logical object.</param>
        /// <returns>Text representing the description of the logical object.</returns>
        public override string getLogicalObjectDescription(object logicalObject)
        {
            // A document is described by its Name and an alarm by its Tag. Anything else falls
            // back to ToString, which throws for a null argument.
            ADocument d = logicalObject as ADocument;
            if (d != null)
            {
                return d.Name;
            }

            AlarmItem a = logicalObject as AlarmItem;
            if (a != null)
            {
                return a.Tag;
            }

            return logicalObject.ToString();
        }

        /// <summary>
        /// Get icon uri for a logical object.
        /// </summary>
        /// <param name="logicalObject">Logical object.</param>
        /// <returns></returns>
        public override BitmapImage getLogicalObjectIcon(object logicalObject)
        {
            // Every logical object gets the same alarm icon, whatever is passed in.
            return WPFHelpers.Res.LoadBmpPackedImage("\\Icons\\Alarm.ico", "AlarmsEditor");
        }

        /// <summary>
        /// Get icon uri for a logical object.
        /// </summary>
        /// <param name="logicalObject">Logical object.</param>
        /// <returns></returns>
        public override Uri getLogicalObjectIconUri(object logicalObject)
        {
            return WPFHelpers.Res.GetBmpPackedImageUri("/Icons/Alarm.ico", "AlarmsEditor");
        }

        #region Alarms

        /// <summary>
        /// Exposes the serialized list itself. Callers such as Save and GetTagReferences change it
        /// in place, and there is no setter.
        /// </summary>
        public List<AlarmItem> Alarms
        {
            get
            {
                return alarms;
            }
        }

        #endregion Alarms
        /// <summary>
        /// Rebuilds Alarms from the editor's changed-item list and then runs the full Save below.
        /// </summary>
        public void Save(
            VirtualizingCollection<AlarmItemWrapper> Items,
            IList<object> originalItems,
            List<IndexAlarmWrapper> changedItems)
        {
            Alarms.Clear();

            Object originalItem = null;
            for (int i = 0; i < changedItems.Count; i++)
            {
                if (changedItems[i] != null)
                {
                    if (changedItems[i].Wrapper != null)
                    {
                        // A wrapper carried on the entry takes precedence over the original item
                        // at its index.
                        originalItem = (changedItems[i].Wrapper as object);
                    }
                    else
                    {
                        // Indexes outside originalItems are skipped, so a stale index does not
                        // throw.
                        if (changedItems[i].Index >= 0 && changedItems[i].Index < originalItems.Count)
                        {
                            originalItem = originalItems[changedItems[i].Index];
                        }
                    }
                }

                AlarmItemWrapper castedItem = originalItem as AlarmItemWrapper;
                if (castedItem != null)
                {
                    Alarms.Add(castedItem.Item);
                }
            }

            // Runs the full Save, including the mode-change question and the migration.
            Save();
        }

        /**
		 * Custom save
		 */

        /// <see cref="AbstractDocument"/>
        /// <summary>
        ///     Saves current document. When the alarm type has changed and old alarms exist, the user is asked
        ///     whether the old alarms are migrated before the standard save method is called.
        /// </summary>
        public override void Save()
        {
            MessageBoxResult result;
            // During project migration, no question, history move or saved-type update happens;
            // only the base save runs.
            if (!ConfigSuite.Configuration.Version.MigratingProject)
            {
                if (!Program.IsRuntime)//if not in runtime, ask user , to migrate or not the alarms
                {
                    // The question is asked only when the mode changed since the last save and the
                    // old store still has history.
                    if (AlarmType != AlarmTypeSaved)
                    {
                        if (ExistsOldFile())
                        {
                            result = CustomMessageBox.Show(
                                      ConfigSuite.Internationalization.StringTable.History_ChangeType_Question,
                                      ConfigSuite.Internationalization.StringTable.History_ChangeType_Title,
                                      MessageBoxButton.YesNo,
                                      MessageBoxImage.Question);

                            // Yes means migrate (false); No means discard (true), matching
                            // CheckOldAlarmsBool.
                            if (result == MessageBoxResult.Yes)
                            {
                                oldCheckAlarms = false;
                            }
                            else if (result == MessageBoxResult.No)
                            {
                                oldCheckAlarms = true;
                            }
                        }
                    }
                    // Runs on every non-runtime save, but it does nothing unless the mode changed.
                    SaveAlarms();
                }
                // Synced only after SaveAlarms, because SaveAlarms depends on the mode difference.
                // This line also runs at runtime, without any migration.
                AlarmTypeSaved = AlarmType;
            }
            base.Save();
        }

        /// <summary>
        /// Same rebuild as Save, but it never asks the user. SaveAlarms acts on whatever answer was
        /// stored earlier, and the migration flag is not checked.
        /// </summary>
        public void SaveAs(
            VirtualizingCollection<AlarmItemWrapper> Items,
            IList<object> originalItems,
            List<IndexAlarmWrapper> changedItems)
        {
            Alarms.Clear();

            Object originalItem = null;
            for (int i = 0; i < changedItems.Count; i++)
            {
                if (changedItems[i] != null)
                {
                    if (changedItems[i].Wrapper != null)
                    {
                        originalItem = (changedItems[i].Wrapper as object);
                    }
                    else
                    {
                        if (changedItems[i].Index >= 0 && changedItems[i].Index < originalItems.Count)
                        {
                            originalItem = originalItems[changedItems[i].Index];
                        }
                    }
                }

                if (originalItem is AlarmItemWrapper)
                {
                    Alarms.Add(((AlarmItemWrapper)originalItem).Item);
                }
            }
            SaveAlarms();
            AlarmTypeSaved = AlarmType;
            SaveAs();
        }

        /// <see cref="AbstractDocument"/>
        /// <summary>
        ///     Called when a tag has been renamed for renaming all the references to the old tag name and change it with the new name. 
        ///     The tag of every alarm item is searched; on a replace the document is saved.
        /// </summary>
        /// <param name="searchEntry">Tag to search</param>
        /// <param name="isCaseSensitive"></param>
        /// <param name="isMatchWholeWord"></param>
        /// <param name="replace">If it is a replace operation.</param>
        /// <param name="newName">New tag name.</param>
        /// <returns>Messages containing the references of the given tag.</returns>
        public override List<MessageData> GetTagReferences(string searchEntry, bool isCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
        {
            List<MessageData> messages = new List<MessageData>();
            bool saveDoc = false;
            int total = 0;
            for (int i = 0; i < Alarms.Count; i++)
            {
                AlarmItem item = Alarms[i];
                // The message count before the search shows whether this alarm's tag produced a
                // new match.
                total = messages.Count;
                if (item.Tag != null)
                    SearchTags(searchEntry, item.Tag, messages, item.GetEditorReference(this.Name), isCaseSensitive, isMatchWholeWord, -1, -1, -1, -1, -1, -1, -1);
                if (messages.Count > total)
                {
                    if (replace)
                    {
                        saveDoc = true;
                        // On replace, the tag is renamed in place, and the document is saved once
                        // after the loop.
                        item.Tag = newName;
                    }
                    (messages[messages.Count - 1].m_Reference as AlarmEditorReference).m_sAlarmId = item.Id;
                }
            }
            if (saveDoc)
            {
                // CurrentDispatcher belongs to the calling thread, so the save and the view
                // refresh run on that thread before the method returns.
                System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(
                    new Action(() =>
                               {
                                   Save();
                                   if (FillViewEvent != null)
                                   {
                                       FillViewEvent(this);
                                   }
                               }));
            }
            return messages;
        }

        public override bool Validate(ref List<MessageData> errors, bool detailedValition)
        {
            // Starts from the base result and adds one error per alarm whose tag does not parse.
            bool res = base.Validate(ref errors, detailedValition);

            for (int alarmIndex = 0; alarmIndex < this.Alarms.Count; alarmIndex++)
            {
                AlarmItem item = this.Alarms[alarmIndex];

                if (!String.IsNullOrEmpty(item.Tag))
                {
                    // All "@" characters are removed and one "@" is prefixed, so "Tank.Level" and
                    // "@Tank.Level" are both parsed as "@Tank.Level". Alarms with an empty tag are
                    // not checked.
                    var enumerator = new GeneralTagEnumerator("@" + item.Tag.Replace("@",""), (Dictionary<string, string>)null);
                    if (enumerator.MoveNext() && enumerator.Current != null)
                    {
                        if (enumerator.Current.ErrorCode.Key != EnumTagStringErrors.NoError)
                        {
                            // The message holds the error code and its text, the 1-based position
                            // of the item in the list and the "Tag" column, with a reference to
                            // the alarm id.
                            errors.Add(new MessageData(string.Format(ConfigSuite.Internationalization.StringTable.GeneralValidation_Error, String.Format("{0} - {1}", enumerator.Current.ErrorCode.Key, enumerator.Current.ErrorCode.Value), String.Format("Item {0}", alarms.IndexOf(item) + 1), "Tag"), this.FullNameDocument, new AlarmEditorReference(item.Id)));
                            res = false;
                        }
                    }
                    // The enumerator is disposed after each tag once the check is done.
                    enumerator.Dispose();
                }
            }

            return res;
        }

        public override EditorReference GetEditorReference()
        {
            // The reference is keyed by the full document name, while alarm references are keyed
            // by alarm id.
            return new AlarmEditorReference(this.FullNameDocument);
        }

        public void CreateHistoryDocument()
        {
            // Marking the document as having a file and saving goes through the full Save, so a
            // mode change can still prompt the user here.
            this.HasFile = true;
            this.Save();
        }


        /// <summary>
        /// Set after the first Dispose so cleanup runs only once.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// True if the old alarms are discarded, false if they are migrated.
        /// </summary>
        private bool? oldCheckAlarms;


        /// <summary>
        /// Backing value of AlarmTypeSaved; it is not serialized, and the constructor sets it to 0.
        /// </summary>
        private int savedType;

        /// <summary>
        /// Optional override for ConnectionItems; while it is null or empty, the project's
        /// connection names are used.
        /// </summary>
        private List<string> newConnectionNames;
    }
}
