/*
 * Keeps a list of history items (tags to log) together with an Enable expression, a trigger tag, a
 * default item and table settings. It pushes the default item's settings onto every item when
 * saving, and compiles the Enable expression through a logical compiler. Save(list) replaces the
 * items, runs UpdateItems, fills in the table name and builds the expression before Save() runs
 * UpdateItems again and persists the document. At runtime, LoadSaveExpression either caches a
 * constant TRUE/FALSE or builds and subscribes the expression, after which EvaluateSaveTrigger and
 * EnableChanged read or re-run it. The same document also searches and replaces tag references,
 * validates tags and the expression, and writes per-day history files.
 */
using System;
using System.Collections;

using System.Collections.Generic;
using System.Threading;


using System.Linq;
using System.Text.RegularExpressions;

using System.Xml.Serialization;


using System.Runtime.Serialization;

using System.ComponentModel;

using ConfigSuite.Internationalization;

using Kernel.Tag;
using ConfigSuite.RuntimeConfiguration;

using Editors;

using Kernel.Messages;
using Kernel.Logic;

using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using System.IO;

using Kernel.DataBaseHelper;

namespace HistoryEditor
{
    /// <summary>
    /// Entity class which represents the entity 'HistoryDocument'.<br/><br/>
    /// </summary>
    [DataContract(Name="HistoryDocument", Namespace="HistoryEditor")]
    [KnownType(typeof(LogicalExpr))]
    public class HistoryDocument : AbstractDocument , IReferencedObject
    {
        #region Class Member Declarations
        /// <summary>
        /// Event that is triggered when a history document is filled
        /// </summary>
        public delegate void FillView(HistoryDocument doc);

        /// <summary>
        /// Serialized item list; the Save, SaveAs and SetItems methods clear it and refill it in
        /// place rather than replacing the list instance.
        /// </summary>
        [DataMember(Name="Items")]
        private List<HistoryItem> _items;
        /// <summary>
        /// Raw Enable expression text; "TRUE", "FALSE" or any other value is treated as expression
        /// source code.
        /// </summary>
        [DataMember(Name="Enable")]
        private string _enable;
        /// <summary>
        /// Compiled Enable expression, created lazily by SetExpression and shared by BuildDll,
        /// LoadSaveExpression, EvaluateSaveTrigger and Dispose.
        /// </summary>
        [DataMember(Name="EnableLogic")]
        private ILogicalExpr _enableLogic;
        /// <summary>
        /// Id of the expression created in SetExpression, captured when that expression is first
        /// made.
        /// </summary>
        [DataMember(Name="EnableID")]
        private string _enableId;
        [DataMember(Name="Trigger")]
        private string _trigger;
        /// <summary>
        /// Template item whose settings UpdateItems copies onto every item.
        /// </summary>
        [DataMember(Name="DefaultItem")]
        private HistoryItem _defaultItem;
        [DataMember(Name="TableType")]
        private int _tableType;
        [DataMember(Name="TableName")]
        private string _tableName;
        [DataMember(Name="StoreQuality")]
        private bool _storeQuality; 
        /// <summary>
        /// Backing delegate for FillViewEvent; the add and remove accessors update it with
        /// compare-and-swap.
        /// </summary>
        private FillView _fillViewEvent;     
        /// <summary>
        /// Table type seen at the previous UpdateItems call or at load time; UpdateItems compares
        /// TableType against it to detect a change.
        /// </summary>
        private int iOldTableType = 0;
        /// <summary>
        /// Set by UpdateItems when the history type or table type change requires the new settings
        /// to be applied.
        /// </summary>
        private bool _mustApply = false;
        private Dictionary<string, int> _singleTableColumnsOrder;
        /// <summary>
        /// Cached constant result of the Enable expression when it is a literal TRUE or FALSE; null
        /// means the compiled expression must be evaluated.
        /// </summary>
        private bool? _m_eval;
        /// <summary>
        /// Static factory, so every document shares it for creating expressions and compilers.
        /// </summary>
        static private LogicalFactory m_LogicalFactory = new LogicalFactory();
        /// <summary>
        /// Compiler that holds the Enable expression for the runtime, replaced on every BuildDll
        /// call.
        /// </summary>
        private ILogicalCompiler _copilerForRunTime;
        private bool _isDisposed = false;

        #endregion

        public HistoryDocument()
        {
            _items = new List<HistoryItem>();
            // The field is assigned directly, so SetExpression does not run here and _enableLogic
            // stays null until Enable is set or BuildDll runs.
            _enable = "TRUE";
            _trigger = "";
        }

        /// <summary>
        /// Event that is triggered when a history document is filled
        /// </summary>
        public event FillView FillViewEvent
        {
            add
            {
                // Lock-free add: the combined delegate is stored only if _fillViewEvent still
                // holds the value read, otherwise the loop retries with the newer value.
                FillView initialVal = _fillViewEvent;
                FillView tempVal;
                do
                {
                    tempVal = initialVal;
                    FillView newVal = (FillView)System.Delegate.Combine(tempVal, value);
                    initialVal = System.Threading.Interlocked.CompareExchange<FillView>(
                        ref _fillViewEvent,
                        newVal,
                        tempVal); 
                }while (initialVal != tempVal);
            }

            remove
            {
                // Same compare-and-swap retry as add, using Delegate.Remove so concurrent removals
                // and additions are not lost.
                FillView tempVal;
                FillView initialVal = _fillViewEvent;
                do
                {
                    tempVal = initialVal;
                    FillView newVal = (FillView)System.Delegate.Remove(tempVal, value);
                    initialVal = System.Threading.Interlocked.CompareExchange<FillView>(
                        ref _fillViewEvent,
                        newVal,
                        tempVal);
                }
                while (initialVal != tempVal);
            }
        }

        /// <summary>
        /// Registers the handler for the fill view event, replacing a previous registration of the same method. To unregister use UnregisterFillViewEvent
        /// </summary>
        public void RegisterFillViewEvent(FillView handler)
        {
            // While the application is only validating, no handler is attached at all.
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
            {                
                return;                
            }
           
            // Removing first means a second call with the same method leaves a single subscription
            // instead of two.
            if (_fillViewEvent != null)
                UnregisterFillViewEvent(handler);

            this.FillViewEvent += handler;
        }

        /// <summary>
        /// Removes all references to the given method.
        /// </summary>
        public void UnregisterFillViewEvent(FillView handler)
        {
            if (_fillViewEvent != null)
            {
                // Works on a snapshot of the invocation list, so removing entries inside the loop
                // does not disturb the iteration.
                Delegate[] invList = _fillViewEvent.GetInvocationList();
                for (int i = 0; i < invList.Length; i++)
                {
                    Delegate h = invList[i];

                    // Only the Method is compared, not the target, so handlers of the same method
                    // bound to other instances are removed too.
                    if (h.Method == handler.Method)
                        this.FillViewEvent -= (FillView)h;
                }   
            }   
        }

        public List<HistoryItem> Items
        {
            get { return this._items; }
        }

        public string Enable
        {
            // A null field is reported as an empty string so callers can call string methods on
            // Enable.
            get { return (_enable != null) ? _enable : ""; }
            set
            {
                if (_enable != value)
                {
                    // SetExpression runs between the changing and changed notifications, so
                    // listeners see the expression source already updated.
                    this.SetChanging("Enable");
                    _enable = value;
                    SetExpression();
                    this.SetChanged("Enable");
                }
            }
        }

        public String Trigger
        {
            get
            {
                return (_trigger != null) ? _trigger : "";
            }
            set
            {
                if (value != _trigger)
                {
                    this.SetChanging("Trigger");
                    _trigger = value;
                    this.SetChanged("Trigger");
                }
            }
        }


        /// <summary>
        /// Default History Item Data
        /// </summary>
        public HistoryItem DefaultItem
        {
            get { return _defaultItem; }
            set
            {
                if(_defaultItem != value)
                {
                    this.SetChanging("DefaultItem");
                    _defaultItem = value;
                    this.SetChanged("DefaultItem");
                }                
            }
        }

        /// <summary>
        /// Single table type in which the data is stored.
        /// </summary>        
        public int TableType
        {
            get { return _tableType; }
            set
            {
                if (_tableType != value)
                {
                    this.SetChanging("TableType");
                    _tableType = value;
                    this.SetChanged("TableType");
                }
            }
        }

        /// <summary>
        /// Physical table name in the database.        
        /// </summary>        
        public string TableName
        {
            // With no stored name, a name is composed from the document name and the project file;
            // Save and SaveAs replace this fallback by storing the document name once it is null.
            get { return (_tableName != null) ? _tableName : "hist_" + this.Name + "_" + Paths.ProjectFile; }
            set
            {
                if (_tableName != value)
                {
                    // When the stored name is null or empty, the first assignment raises no
                    // changing/changed notifications; only later renames do.
                    bool alreadyChanging = string.IsNullOrEmpty(_tableName);
                    if (!alreadyChanging)
                        this.SetChanging("TableName");
                    this._tableName = value;
                    if (!alreadyChanging)
                        this.SetChanged("TableName");
                }
            }
        }

        /// <summary>
        /// Stores quality in the database.
        /// </summary>
        public bool StoreQuality
        {
            get { return _storeQuality; }
            set
            {
                if (_storeQuality != value)
                {
                    this.SetChanging("StoreQuality");
                    _storeQuality = value;
                    this.SetChanged("StoreQuality");
                }
            }
        }


        [Browsable(false)]
        public Dictionary<string, int> SingleTableColumnsOrder
        {
            get { return _singleTableColumnsOrder; }
            set { _singleTableColumnsOrder = value; }
        }

        public ILogicalExpr EnableLogic
        {
            get { return _enableLogic; }            
        }

        /// <summary>
        /// Creates the expression on first use and copies Enable into its source code; boolean
        /// literals in any letter case are lowered, so "TRUE" becomes "true", while other text is
        /// copied unchanged.
        /// </summary>
        private void SetExpression()
        {
            bool val;
            if (_enableLogic == null)
            {
                _enableLogic = m_LogicalFactory.CreateExpr();
                this._enableId = _enableLogic.Id;
            }
            if (bool.TryParse(Enable, out val))
                _enableLogic.SourceCode = Enable.ToLower();
            else
                _enableLogic.SourceCode = Enable;
        }

        #region GlobalLogic


        /// <summary>
        /// Order matters: items are replaced, defaults are pushed with IsNew kept, the table name
        /// is fixed, the expression is compiled, and then Save() runs UpdateItems(true) and
        /// persists the document.
        /// </summary>
        public void Save(IList<HistoryItem> list)
        {
            _items.Clear();
            foreach (HistoryItem item in list) 
                _items.Add(item);

            // This first pass updates iOldTableType, so the second pass inside Save() no longer
            // sees a table type change.
            UpdateItems(false);
            if (_tableName == null)
                _tableName = this.Name;
            AssignDefaultItemToItems();
            // The compile result is not checked; saving continues even if the expression fails to
            // build.
            BuildDll(false);
            Save();
        }

        /// <summary>
        /// Unlike Save(list), no UpdateItems or BuildDll call is made here before SaveAs.
        /// </summary>
        public void SaveAs(IList<HistoryItem> list)
        {
            _items.Clear();
            foreach (HistoryItem item in list)
                _items.Add(item);

            if (_tableName == null)
                _tableName = this.Name;

            AssignDefaultItemToItems();
            SaveAs();
        }

        private void AssignDefaultItemToItems()
        {
        }

        /// <summary>
        /// Deletes the history files in the project's History folder whose name belongs to the
        /// item's tag or to one of its vector elements.
        /// </summary>
        private void DropPreviousHistoryTable(HistoryItem item)
        {
            string tag, pt;
            string[] Data;

            Data = Directory.GetFiles(Kernel.Helpers.Paths.AppendProjectPath("History"));
            for (int i = 0; i < Data.Length; i++)                
            {
                pt = Data[i];
                tag = System.IO.Path.GetFileName(pt);
                // Matching is case-insensitive on the name before the last '_' (the date), which
                // is the tag itself or, for a vector, one of its elements ("T1[0]").
                string stem = tag.Substring(0, Math.Max(tag.LastIndexOf('_'), 0)).ToUpper();
                // Both the ".HF" extension and the name must match. When a file has no '_',
                // Math.Max yields 0 and the stem is empty, so it matches only an empty tag.
                if (!(tag.EndsWith(".HF") && (stem == item.Tag.ToUpper() || stem.StartsWith(item.Tag.ToUpper() + "["))))
                    continue;
                File.Delete(pt);
            }
        }

        /// <summary>
        /// Exports database history for every tag behind the item into per-day ".HF" files under
        /// the project's History folder, one day at a time from the first stored date until now.
        /// </summary>
        private void SaveHistoryFile(HistoryItem item)
        {
            DatabaseManager database = new DatabaseManager(item.DatabaseConnection);

            foreach (ITag tag in GetItemITags(item.TagName))
            {
                string tagName;
                // For names with a '/', only the segment after the first '/' is used as the table
                // and file name.
                if (tag.Name.ValueString.Contains('/'))
                    tagName = tag.Name.ValueString.Split('/')[1];
                else
                    tagName = tag.Name.ValueString;

                string TheTableName = tagName;
                // Names that are not valid table names are converted first, then wrapped as
                // "hist_<name>_<suffix>", the same scheme DropTable uses.
                if (!DatabaseManager.ValidateTableName(TheTableName))
                    TheTableName = DatabaseManager.TagNameToTableName(TheTableName);

                TheTableName = "hist_" + TheTableName + "_" + database.GetSuffix(item.DatabaseConnection);

                Mutex m = null;
                FileStream fsrt = null;

                // Only the date part is kept, so each loop step covers a whole calendar day; a
                // default date means the table has no history and the tag is skipped.
                DateTime firstDate = database.GetFirstHistoricDate(TheTableName).Date;
                if (firstDate == default(DateTime))
                    continue;

                string path = Kernel.Helpers.Paths.AppendProjectPath("History");

                while (firstDate < DateTime.Now)
                {
                    // Queries from the start of the day up to one second before the next day, so
                    // adjacent days never share a record.
                    List<Kernel.History.HistoryEngItem> data = database.GetHistoryEngItem(TheTableName, firstDate, firstDate.AddDays(1).AddSeconds(-1), false, false);

                    if (data.Count == 0)
                    {
                        firstDate = firstDate.AddDays(1);
                        continue;
                    }

                    // File names are the upper-cased tag plus the day as yyyyMMdd, for example a
                    // tag "pump" gives "PUMP_<yyyyMMdd>.HF".
                    string fileName = String.Format(@"{0}_{1:yyyyMMdd}.{2}", tagName.ToUpper(), firstDate, "HF");
                    string filePath = Kernel.Helpers.Paths.FormPath(path, fileName);

                    try
                    {
                        // A named mutex built from the upper-cased path, with separators turned
                        // into '_', serializes writers of the same file across processes; if it
                        // already existed, the call waits for it.
                        m = new Mutex(true,
                            filePath.ToUpper().Replace(System.IO.Path.DirectorySeparatorChar.ToString(), "_"),
                            out bool createdNewm);
                        if (!createdNewm)
                            m.WaitOne();

                        fsrt = new FileStream(filePath, FileMode.Append, FileAccess.Write);
                        foreach (Kernel.History.HistoryEngItem d in data)
                        {
                            // Timestamps are converted from local time to UTC ticks before
                            // writing; each record is appended with a Base128 length prefix so the
                            // file can be read back record by record.
                            d.Timestamp = (new DateTime(d.Timestamp)).ToUniversalTime().Ticks;
                            ProtoBuf.Serializer.SerializeWithLengthPrefix<Kernel.History.HistoryEngItem>(fsrt, d, ProtoBuf.PrefixStyle.Base128);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // The stream is closed and the mutex released even when writing fails, and
                        // the exception is ignored, so the loop goes on with the next day.
                        if (fsrt != null)
                        {
                            fsrt.Close();
                            fsrt.Dispose();
                            fsrt = null;
                        }

                        if (m != null)
                        {
                            m.ReleaseMutex();
                            m = null;
                        }
                    }

                    firstDate = firstDate.AddDays(1);
                }
            }

            if (database != null)
                database.Close();
        }

        /// <summary>
        /// Drops the item's database table, deriving the name from item.Tag with the same
        /// validation, "hist_" prefix and connection suffix as SaveHistoryFile.
        /// </summary>
        private void DropTable(HistoryItem item)
        {
            DatabaseManager database = new DatabaseManager(item.DatabaseConnection);

            string name = item.Tag;
            if (!DatabaseManager.ValidateTableName(name))
                name = DatabaseManager.TagNameToTableName(name);

            name = "hist_" + name + "_" + database.GetSuffix(item.DatabaseConnection);

            database.DropTable(name);
            database.Close();
        }

        #endregion GlobalLogic

        /// <summary>
        /// Updates the item's variables with the values defined in the default item.        
        /// </summary>
        public void UpdateItems(bool updateIsNew)
        {
            // isChanged marks that at least one existing item (not new, with an old history file)
            // would change history type.
            bool isChanged = false;
            bool? deleteOldHistory = null;
            
            foreach (HistoryItem docItem in _items)
            {
                if (docItem.HistoryTypeSaved != DefaultItem.HistoryType && !docItem.IsNew && docItem.ExistsOldFile())
                    isChanged = true;                
            }

            // Example: HistoryType 1 with TableType 1 while iOldTableType is 0 gives _mustApply
            // true. If only history types changed, apply when moving to single table or away from
            // it; otherwise no apply is needed, and on the runtime the old history is marked for
            // deletion.
            if (DefaultItem.HistoryType == 1 && TableType != iOldTableType)
                _mustApply = true;
            else if (isChanged)
            {
                if (DefaultItem.HistoryType == 1 && TableType == 1)
                    _mustApply = true;
                else if (DefaultItem.HistoryType == 0 && iOldTableType == 1)
                    _mustApply = true;
                else
                {
                    _mustApply = false;
                    if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                        deleteOldHistory = true;
                }
            }

            // Remembered so the next call detects only table type changes made after this one.
            iOldTableType = TableType;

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

                // Only items that really switch type and have old files get DeleteOldHistory;
                // deleteOldHistory is null unless the runtime branch above set it to true.
                if (item.HistoryTypeSaved != DefaultItem.HistoryType && !item.IsNew && item.ExistsOldFile())
                    item.DeleteOldHistory = deleteOldHistory;

                item.HistoryType = DefaultItem.HistoryType;
                item.DatabaseConnection = DefaultItem.DatabaseConnection;
                item.SaveTsFormatted = DefaultItem.SaveTsFormatted;
                item.TsFormatTypeIndex = DefaultItem.TsFormatTypeIndex;
                item.TsFormatIndex = DefaultItem.TsFormatIndex;
                              
                // Save passes true, so items are no longer treated as new after a save;
                // Save(list)'s first pass keeps the flag.
                if (updateIsNew)
                    item.IsNew = false;  
            }
        }

        /// <summary>
        /// Set items and do not acknowledge changes, use with care.
        /// </summary>
        /// <param name="list"></param>
        public void SetItems(IList<HistoryItem> list)
        {
            _items.Clear();
            foreach (HistoryItem item in list)
                _items.Add(item);
        }

        /// <summary>
        /// Marks the document as having a file before saving it.
        /// </summary>
        public void CreateAndSave()
        {
            HasFile = true;
            Save();
        }

        public override void Save()
        {
            UpdateItems(true);

            base.Save();
        }

        public override List<MessageData> GetTagReferences(string searchEntry, bool isCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
        {
            List<MessageData> result = new List<MessageData>();
            bool performedReplace = false;
            int count = 0;
            // The Enable expression is only searched when it holds a tag reference. On replace,
            // each occurrence of searchEntry in it is replaced by the new tag name.
            if (Enable.Contains('@'))
            {
                count = result.Count;
                SearchTags(searchEntry, Enable, result, GetEditorReference("Enable"), isCaseSensitive, isMatchWholeWord);
                if (replace && result.Count > count)
                {
                    performedReplace = true;
                    HistoryEditorReference editorRef = (HistoryEditorReference)result[result.Count - 1].m_Reference;
                    // The search text is escaped and, for whole-word matches, wrapped in
                    // lookarounds that reject adjacent word characters, so "Tank1" does not match
                    // inside "Tank10". "$" in the new name is doubled so it is inserted literally.
                    Enable = Regex.Replace(Enable, isMatchWholeWord ? @"(?<!\w)" + Regex.Escape(searchEntry) + @"(?!\w)" : Regex.Escape(searchEntry), newName.Replace("$", "$$"), isCaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
                }
            }

            // The count is taken again so only results from the trigger search decide whether the
            // trigger is replaced.
            count = result.Count;
            if (!string.IsNullOrEmpty(Trigger))
            {
                // A trigger without '@' is searched as "@"+Trigger, so it is matched like a tag
                // reference.
                SearchTags(searchEntry, (Trigger.Contains('@')) ? Trigger : "@" + Trigger, result, GetEditorReference("Trigger"), isCaseSensitive, isMatchWholeWord);
                if (replace && result.Count > count)
                {
                    performedReplace = true;
                    HistoryEditorReference editorRef = (HistoryEditorReference)result[result.Count - 1].m_Reference;
                    // The whole trigger is replaced by the new name, keeping a leading '@' only if
                    // the old value had one.
                    Trigger = ((Trigger.StartsWith("@")) ? "@" : "") + newName;
                }
            }

            foreach (HistoryItem item in Items)
            {
                count = result.Count;
                // Each item's tag name is searched, and the newest result is tagged with the
                // item's zero-based index so the editor can jump to that row.
                SearchTags(searchEntry, item.TagName, result, GetEditorReference(), isCaseSensitive, isMatchWholeWord);
                if (result.Count > count)
                {
                    if (replace)
                    {
                        performedReplace = true;
                        item.TagName = newName;
                    }
                    ((HistoryEditorReference)result[result.Count - 1].m_Reference).Line = this.Items.IndexOf(item);
                }
            }

            return result;
        }

        /// <summary>
        /// Runs after deserialization: an empty Enable falls back to "TRUE", and iOldTableType is
        /// seeded from the loaded table type so the first UpdateItems compares against the stored
        /// value.
        /// </summary>
        [OnDeserialized]
        private void OnOpened(StreamingContext context)
        {
            if (string.IsNullOrEmpty(_enable))
                _enable = "TRUE";
            iOldTableType = _tableType;
        }

        #region Enable
        public string EnableID
        {
            get
            {
                return _enableId;
            }
        }
        #endregion Enable

        #region IReferencedObject Members

        public override EditorReference GetEditorReference()
        {
            return new HistoryEditorReference(this.Name);
        }

        /// <summary>
        /// Reference text is "&lt;name&gt; - &lt;info&gt;", with info also passed on to the
        /// reference.
        /// </summary>
        public EditorReference GetEditorReference(string info)
        {
            return new HistoryEditorReference(this.Name + " - " + info, info);
        }

        #endregion

        #region Logic

        /// <summary>
        /// Only items with a non-empty Tag are exposed as logical objects.
        /// </summary>
        public override IList<object> getLogicalObjects()
        {
            List<object> items = new List<object>();

            if (this.Items != null)
            {
                foreach (HistoryItem item in this.Items)
                {
                    if (!String.IsNullOrEmpty(item.Tag))
                    {
                        items.Add(item);
                    }
                }
            }

            return items;
        }

        public override string getLogicalObjectDescription(object logicalObject)
        {
            HistoryItem item = logicalObject as HistoryItem;

            if (item != null)
                return item.Tag;
            else
                return logicalObject.ToString();
        }

        /// <summary>
        /// A literal TRUE or FALSE, in any case, is cached in _m_eval and the expression is
        /// dropped. Any other text is built, or loaded on the runtime, and subscribed to the engine
        /// so it is re-evaluated there.
        /// </summary>
        public void LoadSaveExpression(Kernel.Engine.IEngine eng)
        {
            string val = Enable.ToUpper(); 
            if (val == "TRUE")
            {
                _m_eval = true;                
                _enableLogic = null;
                return;
            }
            
            if (val == "FALSE")
            {
                _m_eval = false;                
                _enableLogic = null;
                return;
            }

            _m_eval = null;
            BuildDll(true);
            _enableLogic.Subscribe(eng, this, 0, true);

            return;
        }

        /// <summary>
        /// Does nothing for constant expressions, since LoadSaveExpression set _enableLogic to null
        /// for them.
        /// </summary>
        public  void UnloadSaveExpression(Kernel.Engine.IEngine eng)
        {

            if (_enableLogic == null)
                return;
            _enableLogic.Subscribe(eng, this, 0, false);
        }


        /// <summary>
        /// Order: without a constant and without an expression, false; a constant returns its
        /// cached value; otherwise the expression's last result is returned.
        /// </summary>
        public bool EvaluateSaveTrigger()
        {
            try
            {
                if (!_m_eval.HasValue && _enableLogic == null)
                    return false;

                if (_m_eval.HasValue)
                    return _m_eval.Value;

                return _enableLogic.LastResultBool;
            }
            catch (Kernel.Exceptions.ExprNotExecutedExpection)
            {                 
                // If the expression has not run yet, it is executed once here; any failure is
                // logged against this document and reported as false.
                try
                {
                    _enableLogic.Execute();
                    return _enableLogic.LastResultBool;
                }
                catch (Exception ex)
                {
                    Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error,
                                              new MessageData(StringTable.History_EnableExpr_Error, this.FullNameDocument, ex,
                                                              this.GetEditorReference()));
                    return false;
                }
            }
        }

        /// <summary>
        /// Unloads the runtime compiler but keeps the reference, so a later BuildDll creates a new
        /// one anyway.
        /// </summary>
        public void ClearExpression()
        {
            if (_copilerForRunTime != null)
            {
                _copilerForRunTime.Unload();
                
            }
        }

        /// <summary>
        /// Re-executes the expression only while it is subscribed to an engine; constants and
        /// unsubscribed expressions are left alone.
        /// </summary>
        public void EnableChanged()
        {
            if (_enableLogic != null)
            {
                if (!_enableLogic.IsSubscribed)
                    return;

                _enableLogic.Execute<bool>();
            }
        }

        #endregion

        #region Validation

        /// <summary>
        /// Checks the Enable expression and every item tag, keeping on after errors so every
        /// problem is collected in errors before the result is returned.
        /// </summary>
        public override bool Validate(ref List<MessageData> errors, bool detailedValition)
        {
            bool retVal = base.Validate(ref errors, detailedValition);

            bool bOut;

            string groupName = Kernel.Helpers.Paths.ReturnCompiledGroupName(FullName, Editor.DocDirectory);

            // A separate compiler with GenerateDll off is used, so validation never replaces the
            // runtime compiler or writes a library.
            ILogicalCompiler doc = new LogicalFactory().CreateCompiler(true);
            doc.GenerateDll = false;

            ILogicalExpr expr = m_LogicalFactory.CreateExpr();
            if (bool.TryParse(Enable, out bOut))
                expr.SourceCode = Enable.ToLower();
            else
                expr.SourceCode = Enable;

            doc.Units.Add(expr);

            if (!bool.TryParse(Enable, out bOut))
            {
                // Every '@' is removed and one is put in front, so the enumerator gets a single
                // tag-prefixed string whatever the user typed.
                var tagList = new TagEnumerator("@" + Enable.Replace("@", ""), null);

                while (tagList.MoveNext())
                {
                    if (tagList.Current == null)
                        continue;
                    if (tagList.Current.ErrorCode.Key != EnumTagStringErrors.NoError)
                    {
                        errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error,
                                                                 string.Format("{0} - {1}",
                                                                               tagList.Current.ErrorCode.Key,
                                                                               tagList.Current.ErrorCode.Value), "Enable",
                                                                 "Enable"), this.FullNameDocument,
                                                   this.GetEditorReference()));

                        retVal = false;
                        continue;
                    }
                }
                tagList.Dispose();
            }
 
            foreach (HistoryItem item in _items)
            {
                if (string.IsNullOrEmpty(item.Tag))
                    continue;

                var tagList = new GeneralTagEnumerator("@" + item.Tag.Replace("@", ""), null);                    

                while (tagList.MoveNext())
                {
                    if (tagList.Current == null)
                        continue;
                    if (tagList.Current.ErrorCode.Key != EnumTagStringErrors.NoError)
                    {
                        HistoryEditorReference itemRef = (HistoryEditorReference)GetEditorReference();
                        // The editor reference uses the zero-based row, while the message text
                        // shows the one-based item number.
                        itemRef.Line = this.Items.IndexOf(item);

                        errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error,
                                                                 string.Format("{0} - {1}",
                                                                               tagList.Current.ErrorCode.Key,
                                                                               tagList.Current.ErrorCode.Value),
                                                                 string.Format("Item {0}",
                                                                               _items.IndexOf(item) + 1), "Tag"),
                                                   this.FullNameDocument, (Kernel.Messages.EditorReference)itemRef));
                        retVal = false;
                        continue;
                    }
                }
                tagList.Dispose();
            }

            // Compiler errors are reported with their source line instead of an editor reference.
            if (!doc.Compile(true))
            {
                foreach (ICompilationError error in doc.Errors)
                {
                    errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, error.Error, "Compiler", "Code"), 
                        this.FullNameDocument, error.Line.ToString()));
                }

                retVal = false;
            }

            doc.Dispose();
            return retVal;
        }

        #endregion Validation

        /// <summary>
        /// Generate the logical functions
        /// </summary>
        /// <param name="isRuntime">indicates if we are running code in RTE</param>
        public override bool BuildDll(bool isRuntime = false)
        {
            // A new compiler is created on every call and holds only the Enable expression, which
            // SetExpression creates or refreshes first.
            _copilerForRunTime = m_LogicalFactory.CreateCompiler(true);

            _copilerForRunTime.GenerateDll = true;

            SetExpression();
            _copilerForRunTime.Units.Add(_enableLogic);
            _copilerForRunTime.Name = Name;
            _copilerForRunTime.Path = Folder;
            // On the runtime, an existing prebuilt library named after the document in Folder is
            // loaded instead of compiling; the result of Load is returned directly.
            if (isRuntime)
            {
                if (File.Exists(System.IO.Path.Combine(Folder,
                    "SmartView.CustomLogic." + this.Name) + ".dll"))
                    return _copilerForRunTime.Load();
            }
            if (!_copilerForRunTime.Compile(false))
                return false;
            return true;
        }

        /// <summary>
        /// Indicates if the history db table used is of type single table(TableType == 1) and is used in all history item's logging (DefaultItem != null).
        /// </summary>
        public bool IsSingleTable
        {
            get
            {
                if (DefaultItem == null)
                    return false;
                
                // Requires both a default item with HistoryType 1 and TableType 1.
                if(DefaultItem.HistoryType != 1)
                    return false;

                return TableType == 1;

            }
        }

        /// <summary>
        /// Returns the ITags associated to the given tag name
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public List<Kernel.Tag.ITag> GetItemITags(string tagName)
        {
            List<Kernel.Tag.ITag> Tags = new List<Kernel.Tag.ITag>();
            var tagList = new GeneralTagEnumerator("@" + tagName, null);
            Kernel.Tag.ITypeString tagInfo = null;
            // Only the first enumerated entry is used; an invalid or unknown tag yields an empty
            // list.
            if (tagList.MoveNext())
            {
                if (tagList.Current.ErrorCode.Key == EnumTagStringErrors.NoError)
                {
                    tagInfo = tagList.FindTag(tagList.Current);

                    // Plain tags, vectors and tag managers are all expanded through GetAllITags
                    // into their individual ITags.
                    if (tagInfo is ITag)
                        Kernel.Tag.TagManager.GetAllITags(tagInfo, Tags);
                    else
                        if (tagInfo is AbstractVector)
                            Kernel.Tag.TagManager.GetAllITags(tagInfo, Tags);
                        else
                            if (tagInfo is TagManager)
                                Kernel.Tag.TagManager.GetAllITags(tagInfo, Tags);
                }
            }
            tagList.Dispose();

            return Tags;
        }        

        /// <summary>
        /// Releases all resources used by this HistoryEditor.HistoryDocument object.
        /// </summary>
        /// <param name="disposing">when true this HistoryEditor.HistoryDocument will be explicitly disposed.</param>
        /// <remarks>Must not be called directly by user code.</remarks>
        protected override void Dispose(bool disposing)
        {
            // The _isDisposed flag makes repeated calls do nothing. Managed members are released
            // only when disposing, while base.Dispose runs in both cases.
            if (!_isDisposed)
            {
                if (disposing)
                {
                    _enable = null;
                    _enableId = null;                
                    _m_eval = null;
                    _tableName = null;

                    if(_copilerForRunTime != null)
                    {
                        ((IDisposable)_copilerForRunTime).Dispose();
                        _copilerForRunTime = null;
                    }

                    if (_enableLogic != null)
                    {
                        ((IDisposable)_enableLogic).Dispose();
                        _enableLogic = null;
                    }

                    if (_items != null)
                    {
                        // Each item is disposed and its slot set to null before the list is
                        // cleared and dropped.
                        for (int i = 0; i < _items.Count; i++)
                        {
                            _items[i].Dispose();
                            _items[i] = null;
                        }

                        _items.Clear();
                        _items = null;
                    }
                }

                base.Dispose(disposing);
                _isDisposed = true;                
            }
        }
    }
}
