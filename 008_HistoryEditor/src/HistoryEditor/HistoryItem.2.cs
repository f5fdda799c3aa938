using ConfigSuite.ProjectSettings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;
using Kernel.DataBaseHelper;

using ConfigSuite.Internationalization;
using System.Runtime.Serialization;
using System.IO;

namespace HistoryEditor
{
    #region HistoryItem Class

    /// <summary>
    /// Binding class for History Manager datagrid
    /// Inherits from INotifyPropertyChanged
    /// </summary>
    [DataContract(Name = "HistoryItem", Namespace = "HistoryEditor")]
    public class HistoryItem : INotifyPropertyChanged, INotifyPropertyChanging, ICloneable, IDataErrorInfo, IReferencedObject, IDisposable, IHistoryItem
    {
        /// <summary>
        /// Called when this object is deserialized
        /// </summary>
        [OnDeserialized]
        private void FixReadHistory(StreamingContext c)
        {
            // DataContractSerializer does not run constructors, so the constructor's defaults are
            // missing here and must be repaired. The DataMember Name strings are what the stored
            // data is matched on: fields can be renamed, but those strings cannot.
            ChangeVState();

            // Data without an ID gets a fresh one, so each item keeps its own editor reference.
            if (this.HistoryID.Equals(Guid.Empty))
                this.HistoryID = Guid.NewGuid();

            // This keeps TagName non-null for existsOldFile and for the TagName setter's changing
            // check.
            if (TagName == null)
                TagName = "";

            // A stored false is never kept, because every load forces saving to disk back on.
            if (SaveToDisk == false) 
                SaveToDisk = true;

            // The setter never stores "0", because it would be turned into "1". So "0" can only
            // come from stored data, where it marks an item that saves on tag change rather than
            // periodically.
            if (TimeFrequency == "0")
            {
                IsTimeFrequency = false;
                IsOnTagChanged = true;
                SaveMode = HistorySaveMode.OnTagChange;
            }

            // Older data has no TsFormatTypeIndex. A stored SaveTsFormatted of true maps to index
            // 1 of TsFormatComboBoxItems (the GMT0 entry), and false maps to index 0 (none).
            if (!tsFormatTypeIndex.HasValue)
                tsFormatTypeIndex = (saveTsFormatted ? 1 : 0);

            // This is the baseline for CheckOldHistories. Without it, any loaded item whose
            // HistoryType is not 0 would report a type change at once.
            HistoryTypeSaved = HistoryType;
        }

        public HistoryItem() : base()
        {
            //<--Default values
            TagName = "";
            // Default values for a new row. DefaultConfig true hides and disables the settings
            // panel until the item is given its own configuration.
            CheckTablesOnStart = true;
            SaveToDisk = true;
            DaysToKeep = 1;
            SaveMode = HistorySaveMode.Null;
            IsTimeFrequency = true;
            TimeFrequency = "10";
            HistoryID = Guid.NewGuid();
            DefaultConfig = true;
            TsFormatTypeIndex = 0;
            
            LastQuality = 192;
            // This must come after TimeFrequency is set, because that setter copies the previous
            // value (null at that point) into lastTimeFrequency.
            LastTimeFrequency = "";
            Error = "";
        }

        public HistoryItem(HistoryDocument doc) : this()
        {
            // doc must not be null. Settings are copied only when the document has a default item,
            // and only then is the row marked as new. SaveMode, TagChangeDeadBand and
            // TsFormatTypeIndex keep the constructor defaults.
            if (doc.DefaultItem != null)
            {
                CheckTablesOnStart = doc.DefaultItem.CheckTablesOnStart;
                // SaveToDisk is forced on here, as it is on load, whatever the default item holds.
                SaveToDisk = true;
                NeverDeleteHistory = doc.DefaultItem.NeverDeleteHistory;
                DaysToKeep = doc.DefaultItem.DaysToKeep;
                IsOnTagChanged = doc.DefaultItem.IsOnTagChanged;
                IsTimeFrequency = doc.DefaultItem.IsTimeFrequency;
                IsTrigger = doc.DefaultItem.IsTrigger;
                SaveTrigger = doc.DefaultItem.SaveTrigger;
                TimeFrequency = doc.DefaultItem.TimeFrequency;
                HistoryType = doc.DefaultItem.HistoryType;
                DatabaseConnection = doc.DefaultItem.DatabaseConnection;
                TsFormatIndex = doc.DefaultItem.TsFormatIndex;
                SaveTsFormatted = doc.DefaultItem.SaveTsFormatted;

                IsNew = true;   
            }
        }
        /// <summary>
        /// Tagname getter and setter
        /// </summary>
        [DataMember(Name = "TagName")]
        private string tagName;
        public string TagName
        {
            get
            {
                return tagName;
            }
            set
            {
                if (tagName != value)
                {
                    // The first assignment, made from null, raises no PropertyChanging event, so
                    // building or loading an item does not appear as a user edit.
                    if (tagName != null)
                        PropertyChangingInvoke("TagName");

                    tagName = value;

                    // Any tag change makes the database and time-frequency parts visible again.
                    ChangeVState();

                    //<--Changing the tag its necessary to remeasure database
                    RaisePropertyChanged("TagName");
                }  
            }
        }
        /// <summary>
        /// NeverDeleteHistory getter and setter
        /// </summary>
        [DataMember(Name = "NeverDeleteHistory")]
        private bool neverDeleteHistory;
        public bool NeverDeleteHistory
        {
            get
            {
                return neverDeleteHistory;
            }
            set
            {
                if (neverDeleteHistory != value)
                {
                    PropertyChangingInvoke("NeverDeleteHistory");
                    neverDeleteHistory = value;
                    RaisePropertyChanged("NeverDeleteHistory");
                    // DaysToKeepEnable is derived from this value, so views must be told it
                    // changed too.
                    RaisePropertyChanged("DaysToKeepEnable");
                }
            }
        }


        /// <summary>
        /// CheckTablesOnStart getter and setter
        /// </summary>
        [DataMember(Name = "CheckTablesOnStart")]
        private bool checkTablesOnStart;
        public bool CheckTablesOnStart
        {
            get
            {
                return checkTablesOnStart;
            }
            set
            {
                // Unlike most setters, this raises both events even when the value is unchanged.
                // DefaultConfig does the same, and SaveMode raises PropertyChanged only.
                PropertyChangingInvoke("CheckTablesOnStart");
                checkTablesOnStart = value;
                RaisePropertyChanged("CheckTablesOnStart");
            }
        }
        /// <summary>
        /// SaveToDisk getter and setter
        /// </summary>
        [DataMember(Name = "SaveToDisk")]
        private bool saveToDisk;
        public bool SaveToDisk
        {
            get
            {
                return saveToDisk;
            }
            set
            {
                if (saveToDisk != value)
                {
                    PropertyChangingInvoke("SaveToDisk");
                    saveToDisk = value;
                    RaisePropertyChanged("SaveToDisk");
                    RaisePropertyChanged("DaysToKeepEnable");
                }
            }
        }
        /// <summary>
        /// DaysToKeep getter and setter
        /// </summary>
        [DataMember(Name = "DaysToKeep")]
        private int daysToKeep;
        public int DaysToKeep
        {
            get
            {
                return daysToKeep;
            }
            set
            {
                if (daysToKeep != value)
                {
                    PropertyChangingInvoke("DaysToKeep");
                    daysToKeep = value;
                    RaisePropertyChanged("DaysToKeep");
                }
            }
        }
        /// <summary>
        /// SaveMode getter and setter
        /// </summary>
        [DataMember(Name = "SaveMode")]
        private HistorySaveMode saveMode;
        public HistorySaveMode SaveMode
        {
            get
            {
                return saveMode;
            }
            set
            {
                saveMode = value;
                RaisePropertyChanged("SaveMode");
            }
        }

        public void ChangeVState()
        {
            VisibilityDB = Visibility.Visible;
            VisibilityTF = Visibility.Visible;
        }

        /// <summary>
        /// IsOnTagChanged getter and setter
        /// </summary>
        [DataMember(Name = "IsOnTagChanged")]
        private bool isOnTagChanged;
        public bool IsOnTagChanged
        {
            get
            {
                return isOnTagChanged;
            }
            set
            {
                if (isOnTagChanged != value)
                {
                    PropertyChangingInvoke("IsOnTagChanged");
                    isOnTagChanged = value;
                    RaisePropertyChanged("IsOnTagChanged");
                }
            }
        }
        /// <summary>
        /// IsTimeFrequency getter and setter
        /// </summary>
        [DataMember(Name = "IsTimeFrequency")]
        private bool isTimeFrequency;
        public bool IsTimeFrequency
        {
            get
            {
                return isTimeFrequency;
            }
            set
            {
                if (isTimeFrequency != value)
                {
                    PropertyChangingInvoke("IsTimeFrequency");
                    isTimeFrequency = value;
                    RaisePropertyChanged("IsTimeFrequency");
                }
            }
        }
        /// <summary>
        /// IsTrigger getter and setter
        /// </summary>
        [DataMember(Name = "IsTrigger")]
        private bool isTrigger;
        public bool IsTrigger
        {
            get
            {
                return isTrigger;
            }
            set
            {
                if (isTrigger != value)
                {
                    PropertyChangingInvoke("IsTrigger");
                    isTrigger = value;
                    RaisePropertyChanged("IsTrigger");
                }
            }
        }
        /// <summary>
        /// TagChangeDeadBand getter and setter
        /// </summary>
        [DataMember(Name = "TagChangeDeadBand")]
        private double tagChangeDeadBand;
        public double TagChangeDeadBand
        {
            get
            {
                return tagChangeDeadBand;
            }
            set
            {
                if (tagChangeDeadBand != value)
                {
                    PropertyChangingInvoke("TagChangeDeadBand");
                    tagChangeDeadBand = value;
                    RaisePropertyChanged("TagChangeDeadBand");
                }
            }
        }
        /// <summary>
        /// SaveTriger getter and setter
        /// </summary>
        [DataMember(Name = "SaveTrigger")]
        private string saveTrigger;
        public string SaveTrigger
        {
            get
            {
                return saveTrigger;
            }
            set
            {
                if (saveTrigger != value)
                {
                    if (saveTrigger != null)
                        PropertyChangingInvoke("SaveTrigger");

                    //<--Changing the save trigger its necessary to remeasure database
                    saveTrigger = value;
                    RaisePropertyChanged("SaveTrigger");
                }
            }
        }
        /// <summary>
        /// List of string items for histories types 
        /// </summary>
        private List<string> connectionItems;
        public List<string> ConnectionItems
        {
            get
            {
                //if empty returns all configured database connections
                if (connectionItems == null || connectionItems.Count == 0)
                {
                    List<string> r = new List<String>();

                    foreach (string key in ConfigSuite.ProjectSettings.ProjectSettingsHandler.DataBaseConnections.Keys)
                    {
                        r.Add(key);
                    }
                    return r;
                }
                return connectionItems; //<-- if not returns the modified list
            }
            set            
            {
                connectionItems = value;
                RaisePropertyChanged("ConnectionItems");
                // DatabaseConnection is raised as well, so a bound selector picks its value again
                // from the new list.
                RaisePropertyChanged("DatabaseConnection");
            }
        }
        /// <summary>
        /// Backup the last value from time frequency when the user replace SCAN/EXCEPTION to a number 
        /// </summary>
        private string lastTimeFrequency;
        public string LastTimeFrequency
        {
            get
            {
                return lastTimeFrequency;
            }
            set
            {
                if (lastTimeFrequency != value)
                {
                    lastTimeFrequency = value;
                    RaisePropertyChanged("LastTimeFrequency");
                }
            }
        }
        /// <summary>
        /// TimeFrequency getter and setter
        /// </summary>
        [DataMember(Name = "TimeFrequency")]
        private string timeFrequency;
        public string TimeFrequency
        {
            get
            {
                return timeFrequency;
            }
            set
            {
                if (timeFrequency != value)
                {
                    PropertyChangingInvoke("TimeFrequency");
                    // The previous value is saved before the new one is checked, so
                    // LastTimeFrequency holds the old entry even when the new one is replaced by
                    // "1".
                    lastTimeFrequency = timeFrequency;
                    int currval;
                    int.TryParse(value, out currval);
                    // Anything that is not a positive integer and does not start with "@" becomes
                    // "1", so "10" stays "10" and "@Freq" stays "@Freq", while "0", "-5" and "abc"
                    // all become "1". A failed TryParse leaves currval at 0. A null value throws
                    // at StartsWith.
                    timeFrequency = value.StartsWith("@") || currval > 0 ? value : "1";
                    RaisePropertyChanged("LastTimeFrequency");
                    RaisePropertyChanged("TimeFrequency");
                }
            }
        }
        /// <summary>
        /// HistoryType getter and setter
        /// </summary>
        [DataMember(Name = "HistoryType")]
        private int historyType;
        public int HistoryType
        {
            get
            {
                return historyType;
            }
            set
            {
                if (historyType != value)
                {
                    PropertyChangingInvoke("HistoryType");
                    historyType = value;
                    RaisePropertyChanged("HistoryType");
                    // DatabaseVisibility depends on HistoryType, with 0 meaning file storage.
                    RaisePropertyChanged("DatabaseVisibility");
                }
            }
        }
        /// <summary>
        /// DatabaseConnection getter and setter
        /// </summary>
        [DataMember(Name = "DatabaseConnection")]
        private string databaseConnection;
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
                    PropertyChangingInvoke("DatabaseConnection");
                    databaseConnection = value;

                    //<--Changing Database connections its necessary to remeasure database
                    RaisePropertyChanged("DatabaseConnection");
                }
            }
        }

        [DataMember(Name="SaveTsFormatted")]
        private bool saveTsFormatted;
        public bool SaveTsFormatted
        {
            get
            {
                return saveTsFormatted;
            }
            set
            {
                if (saveTsFormatted != value)
                {
                    PropertyChangingInvoke("SaveTsFormatted");
                    saveTsFormatted = value;
                    RaisePropertyChanged("SaveTsFormatted");
                }
            }
        }

        /// <summary>
        /// These lists are static and shared by all items, and replacing one affects every row. The
        /// order matters: TsFormatTypeIndex indexes this list.
        /// </summary>
        private static List<string> tsFormatComboBoxItems = new List<string>()
        {
            StringTable.HistoryItem_TsType_None,
            StringTable.HistoryItem_TsType_TsGmt0,
            StringTable.HistoryItem_TsType_TsLocal
        };
        public static List<string> TsFormatComboBoxItems
        {
            get
            {
                return HistoryItem.tsFormatComboBoxItems;
            }
            set
            {
                HistoryItem.tsFormatComboBoxItems = value;
            }
        }

        private static List<string> tsComboBoxItems = new List<string>()
        {
            StringTable.HistoryView_TsFormatComboBox_24HourFormat,
            StringTable.HistoryView_TsFormatComboBox_12HourFormat
        };
        public static List<string> TsComboBoxItems
        {
            get
            {
                return HistoryItem.tsComboBoxItems;
            }
            set
            {
                HistoryItem.tsComboBoxItems = value;
            }
        }

        [DataMember(Name = "TsFormatTypeIndex")]
        private int? tsFormatTypeIndex;
        public int TsFormatTypeIndex
        {
            get
            {
                // Items without a stored index fall back to SaveTsFormatted: true gives 1 and
                // false gives 0.
                if (!tsFormatTypeIndex.HasValue) return SaveTsFormatted ? 1 : 0;
                return tsFormatTypeIndex.Value;
            }
            set
            {
                int? num = tsFormatTypeIndex;
                // Skips only when a value is already stored and equal. When the field is null,
                // setting 0 still stores 0 and raises both events, even though the getter already
                // returned 0.
                if (!(num.GetValueOrDefault() == value & num.HasValue))
                {
                    PropertyChangingInvoke("TsFormatTypeIndex");
                    tsFormatTypeIndex = value;
                    RaisePropertyChanged("TsFormatTypeIndex");
                }
            }
        }

        [DataMember(Name="TsFormatIndex")]
        private int tsFormatIndex = 0;
        public int TsFormatIndex
        {
            get
            {
                return tsFormatIndex;
            }
            set
            {
                if (tsFormatIndex != value)
                {
                    PropertyChangingInvoke("TsFormatIndex");
                    tsFormatIndex = value;
                    RaisePropertyChanged("TsFormatIndex");
                }
            }
        }

        public bool existsOldFile()
        {
            if (String.IsNullOrEmpty(TagName))
                return false;

            if (this.HistoryType == 0)
            {
                // HistoryType 0 means file storage. The project's History folder must exist, or
                // Directory.GetFiles throws.
                string[] files = Directory.GetFiles(Paths.AppendProjectPath("History"));

                for (int i = 0; i < files.Length; i++)
                {
                    string s = System.IO.Path.GetFileName(files[i]);
                   
                    // The extension check is case-sensitive, but the tag check below is not.
                    if(!s.EndsWith(".HF"))
                        continue;

                    // This is a prefix match, so tag "Pump" also matches a file such as
                    // "Pump2….HF".
                    if (!s.ToUpper().StartsWith(Tag.ToUpper()))
                        continue;

                    return true;
                }
                return false;
            }

            // A database item with no connection chosen can have no old table.
            if (String.IsNullOrEmpty(DatabaseConnection))
                return false;

            // Check if table exists
            var dbMan = new DatabaseManager(DatabaseConnection);
            try
            {
            string tname = Tag;
            // Names that are valid table names are used as they are; all others go through
            // TagNameToTableName first. Either way the result has the form "hist_<name>_<suffix>".
            if (DatabaseManager.ValidateTableName(tname))
                tname = "hist_" + tname + "_" + dbMan.GetSuffix(DatabaseConnection);
            else
            {
                tname = DatabaseManager.TagNameToTableName(tname);
                tname = "hist_" + tname + "_" + dbMan.GetSuffix(DatabaseConnection);
            }

            // A negative maximum id is taken to mean that the table does not exist.
            return dbMan.GetMaxId(tname) >= 0;
            }
            finally
            {
                dbMan.Close();
            }
        }

        /// <summary>
        /// DatabaseVisibility getter
        /// </summary>
        public Visibility DatabaseVisibility
        {
            get
            {
                if (HistoryType != 0)
                    return Visibility.Visible;

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// VisibilityDB getter and setter
        /// </summary>
        [DataMember(Name = "VisibilityDB")]
        private Visibility visibilityDB;
        /// <summary>
        /// The stored value does not survive loading, because FixReadHistory calls ChangeVState,
        /// which sets both visibilities to Visible.
        /// </summary>
        public Visibility VisibilityDB
        {
            get
            {
                return visibilityDB;
            }
            set
            {
                visibilityDB = value;
                RaisePropertyChanged("VisibilityDB");
            }
        }

        /// <summary>
        /// VisibilityTF getter and setter
        /// </summary>
        [DataMember(Name = "VisibilityTF")]
        private Visibility visibilityTF;
        public Visibility VisibilityTF
        {
            get
            {
                return visibilityTF;
            }
            set
            {
                visibilityTF = value;
                RaisePropertyChanged("VisibilityTF");
            }
        }

        /// <summary>
        /// HistoryID getter and setter
        /// Each item has a GUID that is not visible but allows
        /// to associate processes or information showed by the 
        /// editor to the corresponding history
        /// </summary>
        [DataMember(Name = "HistoryID")]
        private Guid historyID;
        /// <summary>
        /// The setter raises no notification. The ID is used only to build the editor reference.
        /// </summary>
        public Guid HistoryID
        {
            get
            {
                return historyID;
            }
            set
            {
                historyID = value;
            }
        }

        /// <summary>
        /// DefaultConfig getter and setter
        /// This property is a Bool, so if its false means that this history
        /// does not inherits its configuration from the history with no tag associated (DEFAULT)
        /// so all the items on the settings panel will be enabled
        /// </summary>
        [DataMember(Name = "DefaultConfig")]
        private bool defaultConfig;
        public bool DefaultConfig
        {
            get
            {
                return defaultConfig;
            }
            set
            {
                PropertyChangingInvoke("DefaultConfig");

                defaultConfig = value;
                RaisePropertyChanged("DefaultConfig");
                // ConfigEnable and ConfigVisibility are both derived from DefaultConfig.
                RaisePropertyChanged("ConfigEnable"); //<-- Enable or Disable config panel
                RaisePropertyChanged("ConfigVisibility"); //<-- Shows config panel
            }
        }

        #region Properties used for session only, they're not registered for persistence

        /// <summary>
        /// This attribute is used for checking if the item
        /// is default ( without tag and without database)
        /// </summary>
        private bool isDefaultItem;
        public bool IsDefaultItem
        {
            get
            {
                return isDefaultItem;
            }
            set
            {
                isDefaultItem = value;
            }
        }

        /// <summary>
        /// Setting panel enable
        /// </summary>
        public bool DaysToKeepEnable
        {
            get
            {
                return !NeverDeleteHistory;
            }
        }

        /// <summary>
        /// Tag config save point
        /// </summary>
        private int historyTypeSaved;
        public int HistoryTypeSaved
        {
            get
            {
                return historyTypeSaved;
            }
            set
            {
                historyTypeSaved = value;
            }
        }

        /// <summary>
        /// Flag to reset old file history dates
        /// </summary>
        private Nullable<bool> deleteOldHistory = null;
        public Nullable<bool> DeleteOldHistory
        {
            get
            {
                return deleteOldHistory;
            }
            set
            {
                deleteOldHistory = value;
            }
        }

        /// <summary>
        /// Check old histories when modify row
        /// </summary>
        /// <returns>null if the config type remains the same</returns>
        public Nullable<bool> CheckOldHistories()
        {
            // HistoryTypeSaved is set only on deserialization, so a new item compares against 0.
            // For example, a new item with HistoryType 2 returns DeleteOldHistory, and that is
            // still null until the user has chosen.
            if (HistoryType == HistoryTypeSaved) return null;
            return DeleteOldHistory;
        }

        public string Tag
        {
            get
            {
                return TagName;
            }
            set
            {
                string osTag;
                // The tag is accepted with or without a leading "@". The enumerator always gets
                // the "@" form, and TagName always gets the bare form, so "@Motor1" and "Motor1"
                // both store "Motor1". A null value throws here.
                if (value.StartsWith("@"))
                {
                    osTag = value;
                    value = value.Substring(1);
                }
                else
                    osTag = string.Format("{0}{1}", '@', value);

                GeneralTagEnumerator lTag = new GeneralTagEnumerator(osTag, (Dictionary<string, string>)null);

                if (!lTag.MoveNext())
                {
                    // TagName is left unchanged when nothing can be parsed. Only IsValid reports
                    // the bad entry, through the "Tag" column of the indexer.
                    IsValid = false;
                    return;
                }

                // Validity is updated before the equality check, so entering the same name again
                // still revalidates it.
                this.IsValid = lTag.Current.IsValid;

                if (TagName == value)
                    return;

                TagName = value;

                Object theTagObject = new Object();
                theTagObject = lTag.FindTag(lTag.Current);

                // Vector and manager tags are still accepted. Choosing one only logs a warning.
                if (theTagObject is AbstractVector || theTagObject is TagManager)
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, StringTable.HistoryWarning);

                RaisePropertyChanged("Tag");
            }
        }

        private bool isValid;
        public bool IsValid
        {
            get
            {
                return isValid;
            }
            // Only the Tag setter changes this. Until a tag has been set, the value is false, and
            // the indexer reports a tag error.
            private set
            {
                if (isValid != value)
                {
                    isValid = value;
                    RaisePropertyChanged("IsValid");
                }
            }
        }

        /// <summary>
        /// Sets a new configuration item not registered on engine
        /// </summary>
        /// <remarks>Information prev DB told us that the items registered was only the default item.
        /// It caused a bug ( History editor ) for existing configurations when entering in Tag field</remarks>
        private bool isNew;
        public bool IsNew
        {
            get
            {
                return isNew;
            }
            set
            {
                if (isNew != value)
                {
                    isNew = value;
                    ChangeVState();
                    RaisePropertyChanged("IsNew");
                }
            }
        }

        #endregion

        #region Default item method

        /// <summary>
        /// Register a handle to get index
        /// </summary>
        /// <param name="handler"></param>
        public static void RegisterGetItemIndex(GetItemIndexHandler handler)
        {
            // While the application is being validated nothing is attached, so GetItemIndex stays
            // null and every automation ID returns "".
            if (LogicalCompiler.ValidatingApplication) return;
            if (GetItemIndex != null)
                UnregisterGetItemIndex(handler);

            GetItemIndex += handler;
        }

        /// <summary>
        /// Unregister attached methods
        /// </summary>
        /// <param name="handler"></param>
        public static void UnregisterGetItemIndex(GetItemIndexHandler handler)
        {
            if (GetItemIndex == null)
                return;
            Delegate[] invocationList = GetItemIndex.GetInvocationList();

            for (int i = 0; i < invocationList.Length; i++)
            {
                Delegate item = invocationList[i];

                // Handlers are matched by method only, not by target. Registering a handler
                // therefore removes every earlier delegate with the same method, including ones
                // bound to other instances, so at most one delegate per method stays attached.
                if (item.Method != handler.Method)
                    continue;

                GetItemIndex -= (GetItemIndexHandler)item;
            }
        }

        /// <summary>
        /// Event
        /// </summary>
        public static event GetItemIndexHandler GetItemIndex;

        #endregion

        #region INotifyPropertyChanged Members and helper methods

        /// <summary>
        /// Event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Property changed invoke
        /// </summary>
        /// <param name="propertyName"></param>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged == null) return;
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Register to property changed
        /// </summary>
        /// <param name="handler"></param>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            // The same rules apply here. Registration is skipped during validation, and any
            // existing handler with the same method is replaced rather than added a second time.
            if (LogicalCompiler.ValidatingApplication) return;
            if (PropertyChanged != null)
                UnregisterOnPropertyChanged(handler);
            PropertyChanged += handler;
        }

        /// <summary>
        /// Unregister from property changed
        /// </summary>
        /// <param name="handler"></param>
        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (PropertyChanged == null)
                return;
            Delegate[] invocationList = PropertyChanged.GetInvocationList();

            for (int i = 0; i < invocationList.Length; i++)
            {
                Delegate item = invocationList[i];

                if (item.Method != handler.Method)
                    continue;

                PropertyChanged -= (PropertyChangedEventHandler)item;
            }
        }
        #endregion

        #region INotifyPropertyChanging Members and helper methods

        /// <summary>
        /// Event
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Property changing invoke
        /// </summary>
        /// <param name="propertyName"></param>
        private void PropertyChangingInvoke(string propertyName)
        {
            if (PropertyChanging == null) return;
            PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
        }

        /// <summary>
        /// Register to property changing
        /// </summary>
        /// <param name="handler"></param>
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication) return;
            if (PropertyChanging != null)
                UnregisterOnPropertyChanging(handler);

            PropertyChanging += handler;
        }

        /// <summary>
        /// Unregister from property changing
        /// </summary>
        /// <param name="handler"></param>
        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (PropertyChanging == null)
                return;

            Delegate[] invocationList = PropertyChanging.GetInvocationList();

            for (int i = 0; i < invocationList.Length; i++)
            {
                Delegate item = invocationList[i];

                if (item.Method != handler.Method)
                    continue;

                PropertyChanging -= (PropertyChangingEventHandler)item;
            }
        }
        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // The clone starts from constructor defaults and has no event handlers attached.
            // HistoryType, DatabaseConnection, CheckTablesOnStart, IsNew, the visibilities and the
            // session values are not copied.
            HistoryItem clone = new HistoryItem();

            // Duplicating simply consists in copying all the setted parameters, without any
            // checking

            clone.DaysToKeep = DaysToKeep;
            clone.NeverDeleteHistory = NeverDeleteHistory;
            clone.SaveMode = SaveMode;
            clone.IsOnTagChanged = IsOnTagChanged;
            clone.IsTimeFrequency = IsTimeFrequency;
            clone.IsTrigger = IsTrigger;
            clone.SaveToDisk = SaveToDisk;
            clone.SaveTrigger = SaveTrigger;
            clone.TagChangeDeadBand = TagChangeDeadBand;
            clone.TagName = TagName;
            // This goes through the setter, so a source value of "0" becomes "1" in the clone. The
            // clone's LastTimeFrequency ends up as "10", the constructor default, unless the
            // source also holds "10".
            clone.TimeFrequency = TimeFrequency;
            // The clone keeps the same HistoryID, so both items produce the same editor reference.
            clone.HistoryID = HistoryID;
            clone.DefaultConfig = DefaultConfig;
            clone.SaveTsFormatted = this.saveTsFormatted;
            // Reads the fields directly, applying the same fallback as the TsFormatTypeIndex
            // getter.
            clone.TsFormatTypeIndex = (this.tsFormatTypeIndex.HasValue ? this.tsFormatTypeIndex.Value : (this.saveTsFormatted ? 1 : 0));
            clone.TsFormatIndex = this.tsFormatIndex;
            return clone;
        }
        #endregion

        #region Engine & database DLL data

        /// <summary>
        /// DLL error message
        /// </summary>

        private string error;
        public string Error
        {
            set
            {
                error = value;
            }
            get
            {
                return error;
            }
        }

        #region IDataErrorInfo Members

        /// <summary>
        /// Interface method
        /// </summary>
        /// 

        public string this[string columnName]
        {
            get
            {
                // Only the "Tag" column is validated. A null result tells WPF there is no error.
                switch (columnName)
                {
                    case "Tag":
                        if (!IsValid)
                            return StringTable.HistoryView_TagError;
                        break;
                    default:
                        break;
                }

                return null;
            }
        }
        #endregion

        /// <summary>
        /// Event
        /// </summary>
        public event CheckDocumentStatusHandler OnCheckDocumentStatus;

        public void RegisterOnCheckDocumentStatus(CheckDocumentStatusHandler handler)
        {
            if (OnCheckDocumentStatus != null)
                UnregisterOnCheckDocumentStatus(handler);
            OnCheckDocumentStatus += handler;
        }

        public void UnregisterOnCheckDocumentStatus(CheckDocumentStatusHandler handler)
        {
            if (OnCheckDocumentStatus == null)
                return;

            Delegate[] invocationList = OnCheckDocumentStatus.GetInvocationList();

            for (int i = 0; i < invocationList.Length; i++)
            {
                Delegate item = invocationList[i];

                if (item.Method != handler.Method)
                    continue;

                OnCheckDocumentStatus -= (CheckDocumentStatusHandler)item;
            }
        }

        /// <summary>
        /// Indicates if the object has already been disposed
        /// </summary>

        private bool disposed;

        /// <summary>
        /// These engine-side values are not data members, so they are lost on save. Their setters
        /// raise no notifications.
        /// </summary>
        private string lastValue;

        /// <summary>
        /// Used to evaluate 
        /// </summary>
        public string LastValue
        {
            get
            {
                return lastValue;
            }
            set
            {
                if (lastValue != value)
                {
                    lastValue = value;
                }
            }
        }

        private int lastQuality;

        public int LastQuality
        {
            get
            {
                return lastQuality;
            }
            set
            {
                if (lastQuality != value)
                {
                    lastQuality = value;
                }
            }
        }


        private object lastEngItem = null;

        public object LastEngItem
        {
            get
            {
                return lastEngItem;
            }
            set
            {
                if (lastEngItem != value)
                {
                    lastEngItem = value;
                }
            }
        }

        private int timeCounter;
        public int TimeCounter
        {
            get
            {
                return timeCounter;
            }
            set
            {
                if (timeCounter != value)
                {
                    timeCounter = value;
                }
            }
        }

        #region Methods 

        public bool EvaluateSaveTrigger()
        {
            if (OnCheckDocumentStatus == null)
                return false;

            // If several handlers are attached, the delegate returns the last handler's result.
            // With no handler the trigger counts as not met.
            return OnCheckDocumentStatus();
        }
        #endregion

        #endregion

        #region IReferencedObject Members

        public Kernel.Messages.EditorReference GetEditorReference()
        {
            return new HistoryEditorReference(HistoryID);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// This method is implemented because tag has a referenced
        /// object used by tag browser, as this object instances are
        /// created and destroyed dynamically sometimes tags are not released
        /// or reference memory is corrupted. Implementing IDisposable avoids all kind
        /// of problems.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose the object.
        /// </summary>
        /// <param name="disposing">True if called from Dispose, false otherwise.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed) return; // Avoid to dispose twice

            if (disposing)
            {
                // Fields are cleared directly, so no change events fire during disposal. A second
                // call does nothing.
                historyID = System.Guid.Empty;            
                lastEngItem = null;
                saveTrigger = null;
                tagName = null;
            }
            
            disposed = true;
        }

        #endregion


        /// <summary>
        /// ConfigVisibility getter
        /// </summary>
        public Visibility ConfigVisibility
        {
            get
            {
                if (DefaultConfig)
                    return Visibility.Collapsed;

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// ConfigEnable getter
        /// </summary>
        public bool ConfigEnable
        {
            get
            {
                return !DefaultConfig;
            }
        }

        #region Automation
        /// <summary>
        /// This property is used by automation test system
        /// to click the "Show Historic window" option
        /// </summary>
        /// <value>The exp history automation ID.</value>
        public string ExpHistoryAutomationID
        {
            get
            {
                int id;

                // IDs are the row index with a fixed suffix. For example, index 3 gives
                // "3ExpHistory".
                if (GetItemIndex == null) return "";

                id = GetItemIndex(this);

                return id + "ExpHistory";
            }
        }

        /// <summary>
        /// This property is used by automation test system
        /// to click the "Tag" to open TagPicker window 
        /// </summary>
        /// <value>The history tag picker automation ID.</value>
        public string HistoryTagPickerAutomationID
        {
            get
            {
                if (GetItemIndex == null) return "";

                int id = GetItemIndex(this);

                return id + "History";
            }
        }

        /// <summary>
        /// This property is used by automation test system
        /// to click the "Save to disk" checkbox
        /// </summary>
        /// <value>The save to disk automation ID.</value>
        public string SaveToDiskAutomationID
        {
            get 
            {
                if (GetItemIndex == null) return "";

                int id = GetItemIndex(this);

                return id + "SaveToDisk"; 
            }
        }

        /// <summary>
        /// This property is used by automation test system 
        /// to click the "never delete history" checkbox          
        /// </summary>
        /// <value>The never delete history automation ID.</value>
        public string NeverDeleteHistoryAutomationID
        {
            get 
            {
                if (GetItemIndex == null) return "";               

                int id = GetItemIndex(this);

                return id + "NeverDeleteHistory"; 
            }
        }

        /// <summary>
        /// This property is used by automation test system 
        /// to modify the history "Days to keep" textbox         
        /// </summary>
        /// <value>The days to keep automation ID.</value>
        public string DaysToKeepAutomationID
        {
            get
            {
                
                if (GetItemIndex == null) return "";                
                
                int id = GetItemIndex(this);
                
                return id + "DaysToKeep";
            }
        }

        /// <summary>
        /// This property is used by automation test system 
        /// to click the "Is on tag change" checkbox  
        /// </summary>
        /// <value>The is on tag changed automation ID.</value>
        public string IsOnTagChangedAutomationID
        {
            get
            {
                if (GetItemIndex == null) return "";                
                
                int id = GetItemIndex(this);

                return id + "IsOnTagChanged"; 
            }
        }

        /// <summary>
        /// This property is used by automation test system 
        /// to click the "Is time frequency" checkbox 
        /// </summary>
        /// <value>The is time frequency automation ID.</value>
        public string IsTimeFrequencyAutomationID
        {
            get 
            {
                if (GetItemIndex == null) return "";                
                
                int id = GetItemIndex(this);

                return id + "IsTimeFrequency"; 
            }
        }

        /// <summary>
        /// This property is used by automation test system 
        /// to click the "Is trigger" checkbox   
        /// </summary>
        /// <value>The is trigger automation ID.</value>
        public string IsTriggerAutomationID
        {
            get
            {
                if (GetItemIndex == null) return "";                
                
                int id = GetItemIndex(this);

                return id + "IsTrigger"; 
            }
        }

        /// <summary>
        /// This property is used by automation test system 
        /// to modify the "Dead band" textbox   
        /// </summary>
        /// <value>The dead band automation ID.</value>
        public string DeadBandAutomationID
        {
            get
            {
                if (GetItemIndex == null) return  "";

                int id = GetItemIndex(this);

                return id + "DeadBand";
            }
        }

        /// <summary>
        /// This property is used by automation test system 
        /// to modify the "Time frequency" textbox   
        /// </summary>
        /// <value>The time freq automation ID.</value>
        public string TimeFreqAutomationID
        {
            get
            {
                if (GetItemIndex == null) return "";

                int id = GetItemIndex(this);

                return id + "TimeFreq";
            }
        }
        #endregion
    }
    #endregion
}
