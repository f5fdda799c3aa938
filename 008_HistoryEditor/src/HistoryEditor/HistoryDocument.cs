/*
 * Holds a history configuration: a list of items that each name a tag, an enable expression, a
 * trigger, a template item whose settings are copied onto every item, and a table layout, all
 * persisted through data contract serialization. Saving copies the edited list in and pushes the
 * template settings onto the items. When the storage type changes it also decides what happens to
 * existing data. It then moves that data between per-day .HF files in the project's History folder
 * and database tables, compiles the enable expression and writes the document. At runtime the
 * enable expression is loaded or compiled, subscribed to the engine and read through
 * EvaluateSaveTrigger, with the literals TRUE and FALSE handled without compilation. Tag search
 * and replace, validation of tag names and the expression, and disposal of items and compiled
 * logic complete the document's life cycle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Windows;
using System.Xml.Serialization;
using System.ComponentModel.Design;
using System.Threading;
using System.Text.RegularExpressions;
using WPFHelpers;
using WPFHelpers.Dialogs;
using Kernel;
using Kernel.Helpers;
using Kernel.Tag;
using Kernel.DataBaseHelper;
using Kernel.History;
using Kernel.Messages;
using Kernel.Logic;
using System.Runtime.Serialization;
using Kernel.Engine;
using ProtoBuf;
using System.Data.Common;
using Editors;
using Exceptions = Kernel.Exceptions;
using DatabaseManager = Kernel.DataBaseHelper.DatabaseManager;

namespace HistoryEditor
{
    [KnownType(typeof(LogicalExpr))]
    [DataContract(Name = "HistoryDocument", Namespace ="HistoryEditor")]
    public partial class HistoryDocument : AbstractDocument, IReferencedObject
    {

        /// <summary>
        /// The Name given to each DataMember is the stored element name, so renaming a field keeps
        /// the file format while changing a Name does not.
        /// </summary>
        [DataMember(Name="Items")]
        private List<HistoryItem> _items = new List<HistoryItem>();
        /// <summary>
        /// Source of the enable expression; defaults to TRUE and is reset to TRUE on load when
        /// stored empty.
        /// </summary>
        [DataMember(Name="Enable")]
        private string _enable = "TRUE";
        /// <summary>
        /// Expression built from Enable by CreateExpression; the KnownType on the class lets the
        /// serializer accept a LogicalExpr behind this interface.
        /// </summary>
        [DataMember(Name="EnableLogic")]
        private ILogicalExpr _enableLogic;
        /// <summary>
        /// Id of the expression, captured only when CreateExpression first creates it.
        /// </summary>
        [DataMember(Name = "EnableID")]
        private string enableID;

        [DataMember(Name="Trigger")]
        private string _trigger ="";
        /// <summary>
        /// Template item: UpdateItems copies its settings, history type and database connection
        /// onto every item.
        /// </summary>
        [DataMember(Name="DefaultItem")]
        private HistoryItem _defaultItem;

        /// <summary>
        /// Layout selector; a value of 1 combined with a template history type of 1 makes
        /// IsSingleTable true.
        /// </summary>
        [DataMember(Name="TableType")]
        private int _tableType;
        /// <summary>
        /// Null means no name was set, and the TableName getter then derives one.
        /// </summary>
        [DataMember(Name="TableName")]
        private string _tableName;
        [DataMember(Name="StoreQuality")]
        private bool _storeQuality;

        /// <summary>
        /// Table type as last saved or loaded, compared with TableType in UpdateItems to detect a
        /// layout change. It is not serialized, so OnDeserialized seeds it.
        /// </summary>
        private int _savedTableType;
        /// <summary>
        /// Set by UpdateItems when a type or layout change must not move data; VerifyHistories then
        /// skips migration.
        /// </summary>
        private bool _skipMigration;
        /// <summary>
        /// Not serialized, so it is null after load until assigned.
        /// </summary>
        private Dictionary<string, int> singleTableColumnsOrder;
        /// <summary>
        /// Makes Dispose run its teardown only once.
        /// </summary>
        private bool disposed;


        public delegate void FillView(HistoryDocument doc);
        /// <summary>
        /// Raised after search and replace has changed the document, so a view can reload from it.
        /// </summary>
        public event FillView FillViewEvent;
        /// <summary>
        /// Does nothing while the application is being validated. Any handler already registered
        /// with the same method is removed first, so registering the same method twice leaves a
        /// single subscription.
        /// </summary>
        public void RegisterFillViewEvent(FillView handler)
        {
            if (LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            if (FillViewEvent != null)
            {
                UnregisterFillViewEvent(handler);
            }
            FillViewEvent += handler;
        }
        /// <summary>
        /// Removes every delegate whose method equals the handler's method, regardless of the
        /// object it targets.
        /// </summary>
        public void UnregisterFillViewEvent(FillView handler)
        {
            if ( FillViewEvent != null)
            {
                // GetInvocationList returns a separate array, so removing handlers inside the loop
                // does not disturb the iteration.
                Delegate [] handlers = FillViewEvent.GetInvocationList();
                for (int i=0; i<handlers.Length; i++)
                {
                    Delegate cmp = handlers[i];
                    if (cmp.Method == handler.Method)
                    {
                        FillViewEvent -= (FillView)cmp;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the live list, not a copy; Save, SaveAs and SetItems replace its contents in
        /// place.
        /// </summary>
        public List<HistoryItem> Items { get { return _items; } }
        /// <summary>
        /// Null reads as an empty string. A new value rebuilds the expression source between the
        /// change notifications, so listeners notified by SetChanged see the new source.
        /// </summary>
        public string Enable
        {
            get { return _enable ?? ""; }
            set
            {
                if (_enable != value)
                {
                    SetChanging("Enable");
                    _enable = value;
                    CreateExpression();
                    SetChanged("Enable");
                }
            }
        }
        public string Trigger
        {
            get { return _trigger ?? ""; }
            set
            {
                if (_trigger != value)
                {
                    SetChanging("Trigger");
                    _trigger = value;
                    SetChanged("Trigger");
                }
            }
        }
        public HistoryItem DefaultItem { get { return _defaultItem; }
            set
            {
                if (_defaultItem != value)
                {
                    SetChanging("DefaultItem");
                    _defaultItem = value;
                    SetChanged("DefaultItem");
                }
            }
        }
        public int TableType { get
            { return _tableType; }
            set 
            {
                if (_tableType != value)
                {
                    SetChanging("TableType");
                    _tableType = value;
                    SetChanged("TableType");
                }
            } 
        }
        /// <summary>
        /// With no name set, the getter returns hist_, the document Name, an underscore and
        /// Paths.ProjectFile. Save and SaveAs replace the null with Name, after which the getter
        /// returns that name.
        /// </summary>
        public string TableName { get {
            if ( _tableName == null )
                return "hist_" + this.Name + "_" + Paths.ProjectFile;
            else
                return _tableName;
        }
            // Change notifications are raised only when a non-empty name is replaced. The first
            // assignment, from null or empty, therefore does not mark the document changed.
            set
            { 
                if (this._tableName != value)
                {
                    bool hasValue = !string.IsNullOrEmpty(_tableName);
                    if (hasValue)
                    {
                        SetChanging("TableName");
                    }
                    _tableName = value;
                    if (hasValue)
                    {
                        SetChanged("TableName");
                    }
                }
            }
        }
        public bool StoreQuality
        {
            get { return _storeQuality; }
            set
            {
                if (_storeQuality != value)
                {
                    SetChanging("StoreQuality");
                    _storeQuality = value;
                    SetChanged("StoreQuality");
                }
            }
        }

        [Browsable(false)]
        public Dictionary<string, int> SingleTableColumnsOrder
        {
            get { return singleTableColumnsOrder; }
            set { singleTableColumnsOrder = value; }
        }

        /// <summary>
        /// Creates the expression once and records its Id; later calls only refresh its source. A
        /// boolean literal is lowercased because bool.TryParse accepts any casing, so TRUE becomes
        /// true, while any other text is used as written.
        /// </summary>
        private void CreateExpression()
        {
            if (_enableLogic == null)
            {
                _enableLogic = logicalFactory.CreateExpr();
                enableID = _enableLogic.Id;
            }

            bool b;
            if (bool.TryParse(Enable, out b))
            {
                _enableLogic.SourceCode = Enable.ToLower();
            }
            else
            {
                _enableLogic.SourceCode = Enable;
            }
        }

        public ILogicalExpr EnableLogic
        {
            get
            {
                return _enableLogic;
            }
        }

        /// <summary>
        /// Order matters here. UpdateItems(false) first copies the template's history type and the
        /// keep-or-discard decision onto each item, so VerifyHistories can spot items whose type
        /// differs from the saved one. BuildDll then compiles the expression before the document is
        /// written. Save() runs UpdateItems again with true, which also clears IsNew.
        /// </summary>
        public void Save(IList<HistoryItem> list)
        {
            _items.Clear();
            foreach (HistoryItem item in list)
            {
                _items.Add(item);
            }
            UpdateItems(false);

            if (this._tableName == null)
                TableName = Name;
            VerifyHistories();
            BuildDll(false);
            Save();
        }        
        /// <summary>
        /// Unlike Save, this method itself calls neither UpdateItems nor BuildDll before verifying
        /// and saving under a new name.
        /// </summary>
        public void SaveAs(IList<HistoryItem> list)
        {
            _items.Clear();
            foreach (HistoryItem item in list)
            {
                _items.Add(item);
            }
            if (this._tableName == null)
                TableName = Name;

            VerifyHistories();
            SaveAs();
        }
     
        /// <summary>
        /// Migration runs only at design time, for a document already on disk, when UpdateItems did
        /// not suppress it and at least one tagged item's HistoryType differs from
        /// HistoryTypeSaved. Items are then processed in turn with a 1-based counter, so the third
        /// of five shows as 3/5.
        /// </summary>
        private void VerifyHistories()
        {
            if (!_skipMigration && !ConfigSuite.RuntimeConfiguration.Program.IsRuntime && HasFile && _items != null
                && _items.FirstOrDefault(item => !string.IsNullOrEmpty(item.Tag) && item.HistoryType != item.HistoryTypeSaved) != null)
            {
                ProgressBarPopup.Start(ConfigSuite.Internationalization.StringTable.MigrateHistories_Started, 0, 0, true);
                Thread.Sleep(1000);
                int yy = 0;
                foreach (HistoryItem item in _items)
                {
                    migrateHistory(item, ++yy, _items.Count );
                }
                ProgressBarPopup.Close();
            }

            // A document not yet saved to a file has no old data to move, so each item's saved
            // type is simply aligned with its current type.
            if (!HasFile && _items != null && _items.Count > 0)
            {
                _items.ForEach(item => item.HistoryTypeSaved = item.HistoryType);
            }
        }
    

        /// <summary>
        /// CheckOldHistories yields null to leave the data alone, true to discard it and false to
        /// keep it. Discarding drops the tag's table for type 0 and deletes its .HF files for type
        /// 1. Keeping writes the table rows into daily .HF files and then drops the table for type
        /// 0, or loads the .HF files into the database and then deletes them for type 1. Keeping
        /// needs a database connection and only logs an error without one.
        /// </summary>
        private void migrateHistory(HistoryItem item, int yy, int nn)
        {
            string description = string.Concat(ConfigSuite.Internationalization.StringTable.MigrateHistories_Started_Tag, item.Tag, " (", yy.ToString(), "/", nn.ToString(), ")");
            ProgressBarPopup.UpdateDescription(description);

            bool? deleteOldHistory = item.CheckOldHistories();
            if (deleteOldHistory.HasValue)
            {
                if (deleteOldHistory.Value)
                {
                    if (item.HistoryType == 0)
                    {
                        CreateTableHistoryForAverage(item);
                    }
                    else if (item.HistoryType == 1)
                    {
                        DeleteHistoryFiles(item);
                    }
                }
                else if (item.HistoryType == 0)
                {
                    if (string.IsNullOrEmpty(item.DatabaseConnection))
                    {
                        MessageData msg = new MessageData(ConfigSuite.Internationalization.StringTable.History_Migrate_NoConnection, Name);
                        Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, msg);
                    }
                    else
                    {
                        try
                        {
                            // The table is dropped only if the export finished without an
                            // exception; on failure the error is logged and the table stays.
                            CreateTableHistoryForAll(item);
                            CreateTableHistoryForAverage(item);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, new MessageData(description, FullNameDocument, ex, GetEditorReference()));
                        }
                    }
                }
                else if (item.HistoryType == 1)
                {
                    if (string.IsNullOrEmpty(item.DatabaseConnection))
                    {
                        MessageData msg = new MessageData(ConfigSuite.Internationalization.StringTable.History_Migrate_NoConnection, Name);
                        Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, msg);
                    }
                    else
                    {
                        rewriteOldHistory(item, description);
                        DeleteHistoryFiles(item);
                    }
                }
            }

            // The saved type is updated in every case, so the item is not migrated again on the
            // next save.
            item.HistoryTypeSaved = item.HistoryType;
        }

        /// <summary>
        /// Scans only the top level of the project's History folder.
        /// </summary>
        private void DeleteHistoryFiles(HistoryItem item)
        {
            string[] files = Directory.GetFiles(Paths.AppendProjectPath("History"));
            for (int i = 0; i < files.Length; i++)
            {
                string file = files[i];
                string fileName = System.IO.Path.GetFileName(file);
                // Every file ending in ".HF" (compared case-sensitively) whose name up to the
                // last '_' is the tag, or for a vector one of its elements ("TAG[0]"), ignoring
                // case, is deleted.
                string stem = fileName.Substring(0, Math.Max(fileName.LastIndexOf('_'), 0)).ToUpper();
                // A name without '_' gets an empty stem because the index is clamped to 0, so it
                // never matches a non-empty tag; PUMP_1.HF has stem PUMP.
                if (fileName.EndsWith(".HF") && (stem == item.Tag.ToUpper() || stem.StartsWith(item.Tag.ToUpper() + "[")))
                {
                    File.Delete(file);
                }
            }
        }
        
        /// <summary>
        /// Loads one .HF file into the item's database table. Each length-prefixed protobuf
        /// HistoryEngItem becomes a row of tagValue, quality and ts. Any failure is logged as a
        /// critical error and the rest of this file's import is abandoned.
        /// </summary>
        private void rewriteToNewSingleTableMultiple(HistoryItem item, string fileName)
        {
            Mutex singleTableMutex = null;
            FileStream historyFile = null;
            try
            {
                //P1-1931 lock file opening for other threads when running a migration
                singleTableMutex = new Mutex(true, fileName.ToUpper().Replace(System.IO.Path.DirectorySeparatorChar.ToString(), "_"), out bool isCreate);
                // The mutex name is the upper-cased path with separators turned into '_', the same
                // scheme CreateTableHistoryForAll uses, so both serialize access to one file.
                // Initial ownership is granted only when the mutex is newly created; otherwise the
                // thread waits for it.
                if (!isCreate)
                    singleTableMutex.WaitOne();

                // Read-only with FileShare.Read, so other readers can still open the file.
                historyFile = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);

                // Reads every record in the file, each preceded by a Base128 length prefix.
                List<HistoryEngItem> items = System.Linq.Enumerable.ToList(ProtoBuf.Serializer.DeserializeItems<HistoryEngItem>(historyFile, ProtoBuf.PrefixStyle.Base128, 0));

                DatabaseManager db = new DatabaseManager(item.DatabaseConnection);

                List<List<Kernel.DataBaseHelper.DataBaseItems>> hItems = new List<List<DataBaseItems>>();

                for (int j = 0; j < items.Count; j++)
                {
                    List<Kernel.DataBaseHelper.DataBaseItems> row = new List<DataBaseItems>();
                    DataBaseItems value = new DataBaseItems("tagValue", items[j].Value, "VARCHAR", System.Data.DbType.String);
                    DataBaseItems tq = new DataBaseItems("quality", items[j].Quality, "INTEGER", System.Data.DbType.Int32);

                    // The stored ticks carry no DateTimeKind, so ToUniversalTime treats them as
                    // local time; at UTC+2 a 10:00 reading is stored as 08:00.
                    DateTime dt = new DateTime(items[j].Timestamp);
                    dt = dt.ToUniversalTime();
                    DataBaseItems tds = new DataBaseItems("ts", dt.Ticks, "DECIMAL", System.Data.DbType.Decimal);
                    row.Add(value);
                    row.Add(tq);
                    row.Add(tds);
                    hItems.Add(row);
                }

                // The table name is hist_ plus the tag, converted to a valid table name when
                // needed, plus an underscore and the connection's suffix when a connection is set.
                string s = item.Tag;
                if (!DatabaseManager.ValidateTableName(s))
                {
                    s = DatabaseManager.TagNameToTableName(s);
                }
                string tablename = "hist_" + s + (string.IsNullOrEmpty(item.DatabaseConnection) ? "" : "_" + db.GetSuffix(item.DatabaseConnection));

                // check if table exists and create it if needed.
                if (!db.CheckTableExists(tablename))
                {
                    // A missing table is created with the default columns; the flag is true only
                    // when a template exists and its TsFormatTypeIndex is non-zero.
                    var columns = db.GetDefaultDataBaseItems(DefaultItem != null ? DefaultItem.TsFormatTypeIndex != 0 : false);
                    db.CreateTable(tablename, columns);
                }

                db.SaveItem(s, hItems, "hist_", item.DatabaseConnection);
                db.Close();
            }
            catch (Exception)
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.CriticalError, RuntimeSource.History, ConfigSuite.Internationalization.StringTable.HistoryManager_Debug_Save_Database);
            }
            finally
            {
                // The stream is closed only while still readable. The mutex is released whether or
                // not the import succeeded, so a waiting migration of the same file can proceed.
                if (historyFile != null)
                {
                    if (historyFile.CanRead)
                    {
                        historyFile.Close();
                        historyFile.Dispose();
                        historyFile = null;
                    }
                }
                singleTableMutex.ReleaseMutex();
                singleTableMutex = null;
            }
        }

        /// <summary>
        /// Imports every .HF file in the History folder whose name begins with the tag, ignoring
        /// case. The progress counter is zero-based, so three files show 0/3, 1/3 and 2/3.
        /// </summary>
        private void rewriteOldHistory(HistoryItem item, string description)
        {
            //load all single tables in the folder.
            string[] filesList = Directory.GetFiles(Paths.AppendProjectPath("History"));
            List<string> fileNames = new List<string>();
            for (int i = 0; i < filesList.Length; i++)
            {
                var filename = filesList[i];
                var info = System.IO.Path.GetFileName(filename);
                if ((info.EndsWith(".HF")) && (info.ToUpper().StartsWith(item.Tag.ToUpper())))
                {
                    fileNames.Add(filename);
                }
            }
            for (int j = 0; j < fileNames.Count; j++)
            {
                var filename = fileNames[j];
                string message = description + ConfigSuite.Internationalization.StringTable.MigrateHistories_File + filename + " (" + j + "/" + fileNames.Count + ")";
                ProgressBarPopup.UpdateDescription(message);
                rewriteToNewSingleTableMultiple(item, filename);
            }
        }
        /// <summary>
        /// Exports the database history of each tag under the item's TagName into daily .HF files.
        /// For each tag it reads the table one day at a time, from the first stored day up to now.
        /// Each day's records are appended to NAME_yyyyMMdd.HF, with the name upper-cased. Days
        /// without rows create no file, and a table with no stored date is skipped. The connection
        /// is closed even when an export throws; the exception then reaches migrateHistory.
        /// </summary>
        private void CreateTableHistoryForAll(HistoryItem item)
        {
            DatabaseManager manager = new DatabaseManager(item.DatabaseConnection);
            try
            {

            IList<ITag> itensTAG = GetItemITags(item.TagName);
            foreach (ITag t in itensTAG)
            {
                string tagName;
                // For a name containing '/', only the second segment is used, so Area/Pump gives
                // Pump.
                if (t.Name.ValueString.Contains('/'))
                    tagName = t.Name.ValueString.Split('/')[1];
                else
                    tagName = t.Name.ValueString;

                string tagTable = tagName;
                if (!DatabaseManager.ValidateTableName(tagTable))
                    tagTable = DatabaseManager.TagNameToTableName(tagTable);

                tagTable = string.Concat("hist_", tagTable, "_", manager.GetSuffix(item.DatabaseConnection));

                System.Threading.Mutex TagMutex = null;
                FileStream fs = null;

                // The first stored date is truncated to midnight; the default DateTime value means
                // the table holds no history.
                DateTime scanDate = manager.GetFirstHistoricDate(tagTable).Date;
                if (scanDate == default(DateTime)) continue;

                string tagFolder = Paths.AppendProjectPath("History");

                while (scanDate < DateTime.Now)
                {
                    // Each query covers one calendar day, from 00:00:00 to 23:59:59 of scanDate.
                    List<HistoryEngItem> historicData = manager.GetHistoryEngItem(tagTable, scanDate, scanDate.AddDays(1).AddSeconds(-1), false, false);

                    if (historicData.Count == 0)
                    {
                        scanDate = scanDate.AddDays(1);
                        continue;
                    }

                    string tagFilePath = Paths.FormPath(tagFolder, string.Format("{0}_{1:yyyyMMdd}.{2}", tagName.ToUpper(), scanDate, "HF"));

                    try
                    {
                        bool createNew;
                        // Same mutex naming and ownership rule as the import path, so an import
                        // and an export of the same file cannot overlap.
                        TagMutex = new System.Threading.Mutex(true, (tagFilePath.ToUpper()).Replace(System.IO.Path.DirectorySeparatorChar.ToString(), "_"), out createNew);
                        if (!createNew)
                            TagMutex.WaitOne();

                        // Open/Create file
                        fs = new FileStream(tagFilePath, FileMode.Append, FileAccess.Write);

                        foreach (HistoryEngItem historyEngItem in historicData)
                        {
                            // Timestamps are converted to UTC ticks with the same local-time rule
                            // as the import.
                            historyEngItem.Timestamp = new DateTime(historyEngItem.Timestamp).ToUniversalTime().Ticks;
                            Serializer.SerializeWithLengthPrefix(fs, historyEngItem, PrefixStyle.Base128);
                        }
                    }
                    finally
                    {
                        // Dispose closes the write-only stream even though CanRead is false for
                        // it. The mutex is released after each day, so other threads can reach the
                        // file between days.
                        if (fs != null) { if (fs.CanRead) fs.Close(); fs.Dispose(); fs = null; }
                        if (TagMutex != null) { TagMutex.ReleaseMutex(); TagMutex.Dispose(); TagMutex = null; }
                    }

                    scanDate = scanDate.AddDays(1);
                }
            }

            }
            finally
            {
                if (manager != null)
                    manager.Close();
            }
        }
       
        /// <summary>
        /// Drops the item's table, named hist_ plus the tag, converted when needed, plus an
        /// underscore and the connection suffix. Both type 0 migration paths end here, whether the
        /// rows were exported first or discarded.
        /// </summary>
        private void CreateTableHistoryForAverage(HistoryItem item)
        {
            DatabaseManager manager = new DatabaseManager(item.DatabaseConnection);

            string tag = item.Tag;
            if (!DatabaseManager.ValidateTableName(tag))
                tag = DatabaseManager.TagNameToTableName(tag);

            string tagTable = string.Concat("hist_", tag, "_", manager.GetSuffix(item.DatabaseConnection));

            manager.DropTable(tagTable);

            manager.Close();
        }
        
        /// <summary>
        /// Copies the template onto every item and decides what happens to stored data on a type or
        /// layout change. Under type 1, a layout change or a move into the single-table layout only
        /// warns at design time and suppresses migration. Any other type change on items with old
        /// data enables migration and sets DeleteOldHistory: true at runtime, and at design time
        /// from the user's answer.
        /// </summary>
        public void UpdateItems(bool updateIsNew)
        {
            bool hasOldHistories = false;
            bool? deleteOldHistory = null;

            // An item counts only if it is not new, its saved type differs from the template's
            // type and ExistsOldFile reports true.
            foreach (HistoryItem item in _items)
            {
                if (item.HistoryTypeSaved != DefaultItem.HistoryType && !item.IsNew && item.ExistsOldFile())
                    hasOldHistories = true;
            }

            if (DefaultItem.HistoryType == 1 && TableType != _savedTableType)
            {
                if (!ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                    CustomMessageBox.Show(ConfigSuite.Internationalization.StringTable.HistoryView_ChangingHistoryType_NewStructure, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                _skipMigration = true;
            }
            else if (hasOldHistories)
            {
                // Covers moving to history type 1 with table type 1, or to type 0 from a saved
                // table type of 1.
                if ((DefaultItem.HistoryType == 1 && TableType == 1) || (DefaultItem.HistoryType == 0 && _savedTableType == 1))
                {
                    if (!ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                        CustomMessageBox.Show(ConfigSuite.Internationalization.StringTable.HistoryView_ChangingHistoryType_NewStructure, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                    _skipMigration = true;
                }
                else
                {
                    _skipMigration = false;
                    if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                    {
                        deleteOldHistory = true;
                    }
                    else
                    {
                        // Yes keeps the old data (false) and No discards it (true); any other
                        // answer leaves the decision null.
                        MessageBoxResult answer = CustomMessageBox.Show(ConfigSuite.Internationalization.StringTable.History_ChangeType_Question, ConfigSuite.Internationalization.StringTable.History_ChangeType_Title, MessageBoxButton.YesNo, MessageBoxImage.Question);
                        if (answer == MessageBoxResult.Yes)
                            deleteOldHistory = false;
                        else if (answer == MessageBoxResult.No)
                            deleteOldHistory = true;
                    }
                }
            }

            // Recorded here, so the next call compares against this layout.
            _savedTableType = TableType;

            if (DefaultItem == null)
                return;

            foreach (HistoryItem item in _items)
            {                
                item.NeverDeleteHistory = DefaultItem.NeverDeleteHistory;
                item.CheckTablesOnStart = DefaultItem.CheckTablesOnStart;
                item.SaveToDisk = DefaultItem.SaveToDisk;
                item.DaysToKeep = DefaultItem.DaysToKeep;
                item.IsOnTagChanged = DefaultItem.IsOnTagChanged;
                item.IsTimeFrequency = DefaultItem.IsTimeFrequency;
                item.IsTrigger = DefaultItem.IsTrigger;
                item.SaveTrigger = DefaultItem.SaveTrigger;
                item.TimeFrequency = DefaultItem.TimeFrequency;

                // Only items with a pending type change receive the decision; the others keep
                // their current DeleteOldHistory.
                if (item.HistoryTypeSaved != DefaultItem.HistoryType && !item.IsNew && item.ExistsOldFile())
                    item.DeleteOldHistory = deleteOldHistory;

                item.HistoryType = DefaultItem.HistoryType;                
                item.DatabaseConnection = DefaultItem.DatabaseConnection;
                item.SaveTsFormatted = DefaultItem.SaveTsFormatted;
                item.TsFormatTypeIndex = DefaultItem.TsFormatTypeIndex;
                item.TsFormatIndex = DefaultItem.TsFormatIndex;
                item.VisibilityDB = DefaultItem.VisibilityDB;
                item.VisibilityTF = DefaultItem.VisibilityTF;

                // Save passes true, so items that have been saved once are no longer treated as
                // new.
                if (updateIsNew)
                    item.IsNew = false;

            }
        }

        /// <summary>
        /// Replaces the contents without updating, migrating or saving.
        /// </summary>
        public void SetItems(IList<HistoryItem> list)
        {
            _items.Clear();
            foreach (HistoryItem item in list)
            {
                _items.Add(item);
            }
        }

        /// <summary>
        /// Marks the document as file-backed before saving, so later saves take the migration path
        /// in VerifyHistories.
        /// </summary>
        public void CreateAndSave()
        {
            //save new file
            HasFile = true;
            Save();
        }

        /// <summary>
        /// Every save first pushes the template onto the items and clears IsNew.
        /// </summary>
        public override void Save()
        {
            UpdateItems(true);
            base.Save();
        }


        /// <summary>
        /// Searches Enable, Trigger and each item's TagName for searchEntry, adding one message per
        /// match, and with replace also rewrites what matched. A match is detected by the result
        /// count growing after a SearchTags call. After any replacement the view is refilled and
        /// the document saved.
        /// </summary>
        public override List<MessageData> GetTagReferences(string searchEntry, bool isCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
        {
            List<MessageData> result = new List<MessageData>();
            bool acertado = false; 
            int length = 0;

            // Enable is searched only when it contains '@', so a literal such as TRUE is skipped.
            if (Enable.Contains('@'))
            {
               
                length = result.Count;
                SearchTags(searchEntry, Enable, result, GetEditorReference("Enable"), isCaseSensitive, isMatchWholeWord, -1, -1, -1,-1,-1,-1,-1);
                if (replace && result.Count > length)
                {

                    {
                        // Whole-word matching wraps the escaped text in lookarounds that reject an
                        // adjacent word character, so searching T1 leaves T10 alone. A '$' in
                        // newName is doubled so it is inserted literally rather than read as a
                        // group reference.
                        HistoryEditorReference reference = (HistoryEditorReference)(result[result.Count - 1].m_Reference);
                        // Each occurrence of searchEntry in Enable is replaced by newName.
                        this.Enable = Regex.Replace(Enable, isMatchWholeWord ? @"(?<!\w)" + Regex.Escape(searchEntry) + @"(?!\w)" : Regex.Escape(searchEntry), newName.Replace("$", "$$"), isCaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
                        acertado = true;
                    }
                }
            }

            length = result.Count;
            if (!string.IsNullOrEmpty(Trigger))
            {
                // A Trigger without '@' is searched as if prefixed with one, so a bare tag name
                // still matches.
                SearchTags(searchEntry, Trigger.Contains('@') ? Trigger : "@" + Trigger, result, GetEditorReference("Trigger"), isCaseSensitive, isMatchWholeWord, -1, -1, -1,-1,-1,-1,-1);
                if (replace && result.Count > length)
                {

                    {
                        HistoryEditorReference reference = (HistoryEditorReference)(result[result.Count - 1].m_Reference);
                        // The whole trigger becomes newName, keeping a leading '@' if it had one.
                        this.Trigger = Trigger.StartsWith('@'.ToString()) ? "@" + newName : newName;
                        acertado = true;
                    }
                }
            }

            foreach (HistoryItem item in Items)
            {
                length = result.Count;
                SearchTags(searchEntry, item.TagName, result, GetEditorReference(), isCaseSensitive, isMatchWholeWord, -1, -1,-1,-1,-1,-1,-1);
                // The newest message is pointed at the item's row index; with replace, the whole
                // TagName becomes newName, not just the matched part.
                if (result.Count > length)
                {
                    if (replace)
                    {
                        acertado = true;
                        item.TagName = newName;
                    }
                    ((HistoryEditorReference)(result[result.Count - 1].m_Reference)).Line = this.Items.IndexOf(item);
                }
            }

            if (acertado)
            {
                // Runs synchronously on the calling thread's dispatcher: first the view handlers,
                // then Save, which goes through UpdateItems(true).
                System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(new Action(delegate()
                {                  

                    if (FillViewEvent != null)
                    {
                        FillViewEvent(this);
                    }

                    Save();

                }));


            }
            return result;
        }

        /// <summary>
        /// After load, an empty Enable becomes TRUE and the saved table type is seeded from the
        /// loaded TableType, so the next UpdateItems sees no layout change.
        /// </summary>
        [OnDeserialized()]
        void OnDeserialized(StreamingContext context)
        {
            if (string.IsNullOrEmpty(_enable))
                _enable = "TRUE";

            _savedTableType = _tableType;
        }

        public string EnableID
        {
            get
            {
                return enableID;
            }
        }

        public override EditorReference GetEditorReference()
        {
            return new HistoryEditorReference(Name);
        }

        public EditorReference GetEditorReference(string info)
        {
            return new HistoryEditorReference(Name + " - " + info, info);
        }

        /// <summary>
        /// Only items with a non-empty Tag are reported.
        /// </summary>
        public override IList<object> getLogicalObjects()
        {
            List<object> result = new List<object>();

            if (Items != null)
            {
                foreach (HistoryItem item in Items)
                {
                    if (!string.IsNullOrEmpty(item.Tag))
                    {
                        result.Add(item);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// A HistoryItem is described by its Tag; any other object by ToString.
        /// </summary>
        public override string getLogicalObjectDescription(object logicalObject)
        {
            HistoryItem item = logicalObject as HistoryItem;
            return item == null ? logicalObject.ToString() : item.Tag;
        }

        public override Uri getLogicalObjectIconUri(object logicalObject)
        {
            return Res.GetBmpPackedImageUri("/Icons/History.ico", "HistoryEditor");
        }

        #region Enable/Trigger
        /// <summary>
        /// Cached result for a constant Enable: true or false for the literals, null when the
        /// expression must be evaluated.
        /// </summary>
        bool? lastSaveTriggerResult = null;
        /// <summary>
        /// TRUE and FALSE, in any casing, need no compilation, so the result is cached and the
        /// expression dropped. Any other text is compiled or loaded through BuildDll(true) and
        /// subscribed to the engine.
        /// </summary>
        public void LoadSaveExpression(IEngine eng)
        {
            string enable = Enable.ToUpper();
            if (enable == "TRUE")
            {
                lastSaveTriggerResult = true;
                _enableLogic = null;
            }
            else if (enable == "FALSE")
            {
                _enableLogic = null;
                lastSaveTriggerResult = false;
            }
            else
            {
                lastSaveTriggerResult = null;
                BuildDll(true);
                _enableLogic.Subscribe(eng, this, 0, true);
            }
        }

        /// <summary>
        /// With a constant Enable the expression was dropped on load, so there is nothing to
        /// unsubscribe.
        /// </summary>
        public void UnloadSaveExpression(IEngine eng)
        {
            if (_enableLogic != null)
                _enableLogic.Subscribe(eng, this, 0, false);
        }

        /// <summary>
        /// Returns the cached constant if there is one, otherwise the expression's last result, or
        /// false when no expression exists. If the expression has not run yet, reading the result
        /// throws ExprNotExecutedExpection, and the expression is executed once here instead.
        /// Errors from that run are logged as warnings and yield false.
        /// </summary>
        public bool EvaluateSaveTrigger()
        {
            try
            {
                if (!lastSaveTriggerResult.HasValue)
                {
                    if (EnableLogic == null) return false;

                    return EnableLogic.LastResultBool;
                }
                else
                {
                    return lastSaveTriggerResult.Value;
                }
            }
            catch (Exceptions.ExprNotExecutedExpection)
            {
            }
            try
            {
                EnableLogic.Execute(null);
                return EnableLogic.LastResultBool;
            }
            catch (Exception ex)
            {
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, new MessageData(ConfigSuite.Internationalization.StringTable.History_EnableExpr_Error, FullNameDocument, ex, GetEditorReference()));
            }
            return false;
        }
        #endregion

        #region Runtime
        /// <summary>
        /// Unloads the compiler from the last BuildDll; before any build there is nothing to
        /// unload.
        /// </summary>
        public void ClearExpression()
        {
            if (logicalCompiler != null) 
                logicalCompiler.Unload();
        }

        /// <summary>
        /// Runs the expression again only while it is subscribed; a constant or unsubscribed Enable
        /// is not executed.
        /// </summary>
        public void EnableChanged()
        {
            if (EnableLogic != null)
            {
                if (EnableLogic.IsSubscribed)
                    EnableLogic.Execute<bool>(null);
            }
        }

        ILogicalCompiler logicalCompiler;

        /// <summary>
        /// One factory is shared by all documents, created once by the static constructor.
        /// </summary>
        static LogicalFactory logicalFactory;
        static HistoryDocument()
        {
            logicalFactory = new LogicalFactory();
        }

        /// <summary>
        /// Checks Enable and every item tag without touching the document's own expression or
        /// compiler. A separate expression gets the same source rules as CreateExpression and is
        /// compiled with GenerateDll off. Tag errors in Enable or any item, and compiler errors,
        /// are appended to errors and make the result false; the base result is kept.
        /// </summary>
        public override bool Validate(ref List<MessageData> errors, bool detailedValition)
        {
            bool result = base.Validate(ref errors, detailedValition);
            TagEnumerator tagEnumerator = null;

            Kernel.Helpers.Paths.ReturnCompiledGroupName(FullName, this.Editor.DocDirectory);

            ILogicalCompiler compiler = new LogicalFactory().CreateCompiler(true);
            compiler.GenerateDll = false;

            ILogicalExpr _logic = logicalFactory.CreateExpr();
            bool b;
            if (bool.TryParse(Enable, out b))
                _logic.SourceCode = Enable.ToLower();
            else
                _logic.SourceCode = Enable;

            compiler.Units.Add(_logic);

            if (!bool.TryParse(Enable, out b))
            {
                // Every '@' is stripped and a single one prepended, so the enumerator sees the
                // same string whether or not the user wrote '@'.
                tagEnumerator = new TagEnumerator("@" + Enable.Replace("@", ""), null);
                while (tagEnumerator.MoveNext())
                {
                    if (tagEnumerator.Current != null)
                        if (tagEnumerator.Current.ErrorCode.Key != EnumTagStringErrors.NoError)
                        {
                            errors.Add(new MessageData(string.Format(ConfigSuite.Internationalization.StringTable.GeneralValidation_Error, string.Format("{0} - {1}", tagEnumerator.Current.ErrorCode.Key, tagEnumerator.Current.ErrorCode.Value), "Enable", "Enable"), FullNameDocument, GetEditorReference()));
                            result = false;
                        }
                }
                tagEnumerator.Dispose();
                tagEnumerator = null;
            }

            foreach (HistoryItem item in Items)
            {
                if (!string.IsNullOrEmpty(item.Tag))
                {
                    tagEnumerator = new GeneralTagEnumerator("@" + item.Tag.Replace("@", ""), null);
                    while (tagEnumerator.MoveNext())
                    {
                        if (tagEnumerator.Current != null)
                            if (tagEnumerator.Current.ErrorCode.Key != EnumTagStringErrors.NoError)
                            {
                                // The reference carries the zero-based row index, while the text
                                // numbers items from 1, so the first item shows as Item 1 on row
                                // 0.
                                HistoryEditorReference reference = (HistoryEditorReference)GetEditorReference();
                                reference.Line = Items.IndexOf(item);
                                errors.Add(new MessageData(string.Format(ConfigSuite.Internationalization.StringTable.GeneralValidation_Error, string.Format("{0} - {1}", tagEnumerator.Current.ErrorCode.Key, tagEnumerator.Current.ErrorCode.Value), string.Format("Item {0}", Items.IndexOf(item) + 1), "Tag"), FullNameDocument, reference));
                                result = false;
                            }
                    }
                    tagEnumerator.Dispose();
                    tagEnumerator = null;
                }
            }

            // Each compiler error is reported with its line number as the reference.
            if (!compiler.Compile(true))
            {
                foreach (ICompilationError e in compiler.Errors)
                {
                    errors.Add(new MessageData(string.Format(ConfigSuite.Internationalization.StringTable.GeneralValidation_Error, e.Error, "Compiler", "Code"), FullNameDocument, e.Line.ToString()));
                }
                result = false;
            }
            ((IDisposable)compiler).Dispose();
            return result;
        }

        /// <summary>
        /// Creates a new compiler on every call and refreshes the enable expression as its only
        /// unit, named after the document and placed in its Folder. At runtime, if a compiled DLL
        /// for this document name already exists in Folder, it is loaded instead of compiled.
        /// Otherwise compilation generates the DLL. The result is that of the load or the compile.
        /// </summary>
        public override bool BuildDll(bool isRuntime = false)
        {
            logicalCompiler = logicalFactory.CreateCompiler(true);
            logicalCompiler.GenerateDll = true;

            CreateExpression();
            logicalCompiler.Units.Add(_enableLogic);
            logicalCompiler.Name = Name;
            logicalCompiler.Path = this.Folder;

            if (isRuntime && File.Exists(string.Concat(System.IO.Path.Combine(Folder, string.Concat("SmartView.CustomLogic.", Name)), ".dll")))
            {
                return logicalCompiler.Load();
            }

            return logicalCompiler.Compile(false);
        }

        #endregion

        #region SingleTable
        /// <summary>
        /// False without a template; otherwise true only for history type 1 together with table
        /// type 1.
        /// </summary>
        public bool IsSingleTable 
        {
            get 
            {
                if (this.DefaultItem != null && DefaultItem.HistoryType == 1)
                {
                    return TableType == 1;
                }
                return false;
            }
        }

        /// <summary>
        /// Resolves tagName, given without '@', and collects every ITag beneath it. Only the first
        /// enumerated entry is used, and only if it has no error. A tag, a vector or a tag manager
        /// is expanded through TagManager.GetAllITags; anything else, or an unresolved name, gives
        /// an empty list.
        /// </summary>
        public List<ITag> GetItemITags(string tagName)
        {
           
                List<ITag> result = new List<ITag>();
                GeneralTagEnumerator tagEnumerator = new GeneralTagEnumerator("@"+ tagName, null);

                ITypeString tag = null;

                if (tagEnumerator.MoveNext())
                {
                    if (tagEnumerator.Current.ErrorCode.Key == EnumTagStringErrors.NoError)
                    {
                        tag = tagEnumerator.FindTag(tagEnumerator.Current);
                    }
                }

                if (tag is ITag)
                {
                    TagManager.GetAllITags(tag, result);
                }
                else if (tag is AbstractVector)
                {
                    TagManager.GetAllITags(tag, result);
                }
                else if (tag is TagManager)
                {
                    TagManager.GetAllITags(tag, result);
                }

                tagEnumerator.Dispose();

                return result;
           
        }

        #endregion


        /// <summary>
        /// Runs once: disposes the compiler, the expression and each item, then drops the list, so
        /// Items returns null afterwards. The base class is disposed even when disposing is false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed) return;
            if (disposing)
            {
                _enable = null;
                enableID = null;
                lastSaveTriggerResult = null;
                _tableName = null;
                if (logicalCompiler != null)
                {
                    ((IDisposable)logicalCompiler).Dispose();
                    logicalCompiler = null;
                }
                if (_enableLogic != null)
                    ((IDisposable)_enableLogic).Dispose();
                _enableLogic = null;
                if (_items != null)
                {
                    for (int i = 0; i < _items.Count; i++)
                    {
                        if (_items[i] != null)
                        {
                            _items[i].Dispose();
                        }
                        _items[i] = null;
                    }
                    _items.Clear();
                    _items = null;
                }
            }

            base.Dispose(disposing);
            disposed = true;
        }
    }
}
