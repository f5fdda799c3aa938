/*
 * Holds one tag's history-logging settings. These cover which tag is logged, whether saving
 * happens on tag change, on a time frequency or on a trigger, file or database storage, retention
 * and timestamp formatting. They persist through DataContract serialization, and each property
 * raises PropertyChanging/PropertyChanged notifications. The constructors set defaults, or copy
 * them from a document's DefaultItem, and the OnDeserialized callback repairs members that loaded
 * data left unset. A static GetItemIndex handler supplies a per-item index for the automation IDs.
 * ExistsOldFile and CheckOldHistories let callers find stored history and decide what to do when
 * the storage type changed after loading.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;
using Kernel;
using Kernel.Tag;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.DataBaseHelper;

namespace HistoryEditor
{
    /// <summary>
    /// Only fields marked DataMember are persisted, under the Name given in each attribute. So
    /// validity, the last value/quality, counters, the saved history type and the error text are
    /// rebuilt at runtime rather than loaded.
    /// </summary>
    [DataContract(Name = "HistoryItem", Namespace = "HistoryEditor")]
    public class HistoryItem : INotifyPropertyChanged, INotifyPropertyChanging, ICloneable, IDataErrorInfo, Kernel.Tag.IReferencedObject, IDisposable, Kernel.Helpers.IHistoryItem
    {
        /// <summary>
        /// Stored without a leading "@", because the Tag setter strips it before assigning TagName.
        /// </summary>
        [DataMember(Name = "TagName")]
        private string tagName;
        [DataMember(Name = "NeverDeleteHistory")]
        private bool neverDeleteHistory;
        [DataMember(Name = "CheckTablesOnStart")]
        private bool checkTablesOnStart;
        [DataMember(Name = "SaveToDisk")]
        private bool saveToDisk;
        [DataMember(Name = "DaysToKeep")]
        private int daysToKeep;
        [DataMember(Name = "SaveMode")]
        private HistorySaveMode saveMode;
        [DataMember(Name = "IsOnTagChanged")]
        private bool isOnTagChanged;
        [DataMember(Name = "IsTimeFrequency")]
        private bool isTimeFrequency;
        [DataMember(Name = "IsTrigger")]
        private bool isTrigger;
        [DataMember(Name = "TagChangeDeadBand")]
        private double tagChangeDeadBand;
        [DataMember(Name = "SaveTrigger")]
        private string saveTrigger;
        /// <summary>
        /// Kept as text: either a value starting with "@" or a positive integer string, as enforced
        /// by the TimeFrequency setter. A loaded value can still be "0", which Creation maps to
        /// on-change mode.
        /// </summary>
        [DataMember(Name = "TimeFrequency")]
        private string timeFrequency;
        /// <summary>
        /// ExistsOldFile treats 0 as file storage and any other value as database storage through
        /// DatabaseConnection.
        /// </summary>
        [DataMember(Name = "HistoryType")]
        private int historyType;
        [DataMember(Name = "DatabaseConnection")]
        private string databaseConnection;
        [DataMember(Name = "HistoryID")]
        private Guid historyID;
        [DataMember(Name = "DefaultConfig")]
        private bool defaultConfig;
        [DataMember(Name = "SaveTsFormatted")]
        private bool saveTsFormatted;
        [DataMember(Name = "TsFormatIndex")]
        private int tsFormatIndex;
        /// <summary>
        /// Nullable so that data without this member can be told apart. While it is null, the
        /// getter derives 1 from SaveTsFormatted true and 0 from false.
        /// </summary>
        [DataMember(Name = "TsFormatTypeIndex")]
        private int? tsFormatTypeIndex;

        /// <summary>
        /// When null or empty, the ConnectionItems getter falls back to the project's configured
        /// connection names.
        /// </summary>
        private List<string> connectionItems;
        /// <summary>
        /// Receives the previous TimeFrequency each time that value changes.
        /// </summary>
        private string lastTimeFrequency = "";

        /// <summary>
        /// Shared by every instance and filled once by the static constructor from localized
        /// strings.
        /// </summary>
        private static List<string> tsTypes;
        private static List<string> tsFormatTypes;

        private bool isDefaultItem;
        /// <summary>
        /// Snapshot of historyType taken in Creation. CheckOldHistories compares against it, and
        /// constructed items leave it at 0.
        /// </summary>
        private int historyTypeSaved;
        private bool isValid;
        /// <summary>
        /// Three-state answer returned by CheckOldHistories when the storage type changed: null,
        /// true or false.
        /// </summary>
        private bool? deleteOldHistory;
        private bool isNew;

        public delegate int GetItemIndexHandler(HistoryItem item);
        /// <summary>
        /// Static, so one registration serves every HistoryItem. With several handlers attached,
        /// invoking it returns the last handler's result.
        /// </summary>
        public static event GetItemIndexHandler GetItemIndex;

        public event PropertyChangedEventHandler PropertyChanged;
        public event PropertyChangingEventHandler PropertyChanging;

        private string documentError;
        public delegate bool CheckDocumentStatusHandler();
        /// <summary>
        /// Backing delegate for the OnCheckDocumentStatus event, whose accessors update it with
        /// compare-and-swap.
        /// </summary>
        private CheckDocumentStatusHandler OnCheckDocumentStatusHandler;

        /// <summary>
        /// Runtime-only state with no change notifications, reset by neither constructor except
        /// lastQuality.
        /// </summary>
        private string lastValue;
        private int lastQuality;
        private object lastEngItem;
        private int timeCounter;
        private bool disposed;

        /// <summary>
        /// Runs once before first use, so TsFormatComboBoxItems and TsComboBoxItems are never null
        /// unless a caller assigns null through their static setters.
        /// </summary>
        static HistoryItem()
        {
            tsFormatTypes = new List<string>()
            {
                StringTable.HistoryItem_TsType_None,
                StringTable.HistoryItem_TsType_TsGmt0,
                StringTable.HistoryItem_TsType_TsLocal
            };
            tsTypes = new List<string>()
            {
                StringTable.HistoryView_TsFormatComboBox_24HourFormat,
                StringTable.HistoryView_TsFormatComboBox_12HourFormat
            };
        }

        /// <summary>
        /// DataContractSerializer does not run constructors, so fields absent from the data keep
        /// CLR defaults. This callback fixes them after loading.
        /// </summary>
        [OnDeserialized()]
        void Creation(StreamingContext context)
        {
            this.ChangeVState();
            if (this.HistoryID == Guid.Empty)
                this.HistoryID = Guid.NewGuid();
            if (this.tagName == null)
                this.tagName = "";
            // Any false value, stored or missing, becomes true, so a loaded item always has
            // SaveToDisk set.
            if (this.saveToDisk == false)
                this.saveToDisk = true;
            // The string itself stays "0"; only the mode flags change. SaveMode raises
            // PropertyChanged, but no handler can be attached yet at this point.
            if (this.timeFrequency == "0")
            {
                this.isTimeFrequency = false;
                this.isOnTagChanged = true;
                this.SaveMode = HistorySaveMode.OnTagChange;
            }

            // documentError is not a DataMember and is always null after loading; this keeps Error
            // returning an empty string.
            if (this.documentError == null)
            {
                this.documentError = string.Empty;
            }

            if (!this.tsFormatTypeIndex.HasValue)
            {
                // Example: saved data with SaveTsFormatted true and no TsFormatTypeIndex loads
                // with index 1.
                this.tsFormatTypeIndex = (this.saveTsFormatted == true ? 1 : 0);
            }

            // Must run after loading so that CheckOldHistories sees later HistoryType edits as a
            // change.
            this.historyTypeSaved = this.historyType;
        }

        /// <summary>
        /// Defaults: time-frequency mode with "10", SaveMode Null, one day kept, a fresh HistoryID.
        /// IsValid starts false until Tag is assigned.
        /// </summary>
        public HistoryItem()
        {
            this.tagName = "";
            this.checkTablesOnStart = true;
            this.saveToDisk = true;
            this.daysToKeep = 1;
            this.saveMode = HistorySaveMode.Null;
            this.isTimeFrequency = true;
            this.timeFrequency = "10";
            this.historyID = Guid.NewGuid();
            this.defaultConfig = true;
            this.tsFormatTypeIndex = 0;
            this.lastTimeFrequency = "";
            this.documentError = string.Empty;

            this.lastQuality = (int)EnumQuality.Good;
        }

        /// <summary>
        /// Same defaults as the parameterless constructor, then overwritten from the document's
        /// DefaultItem when one exists. doc itself must not be null.
        /// </summary>
        public HistoryItem(HistoryDocument doc)
        {
            this.tagName = "";
            this.checkTablesOnStart = true;
            this.saveToDisk = true;
            this.daysToKeep = 1;
            this.saveMode = HistorySaveMode.Null;
            this.isTimeFrequency = true;
            this.timeFrequency = "10";
            this.historyID = Guid.NewGuid();
            this.defaultConfig = true;
            this.tsFormatTypeIndex = 0;
            this.lastTimeFrequency = "";
            this.documentError = string.Empty;
            this.lastQuality = (int)EnumQuality.Good;

            // Without a default item the new item keeps plain defaults and IsNew stays false.
            if (doc.DefaultItem == null)
                return;

            this.IsNew = true;

            // Values go through the setters, so normalization such as TimeFrequency's applies.
            // TagName, HistoryID, SaveMode, TagChangeDeadBand and DefaultConfig are not copied.
            this.NeverDeleteHistory = doc.DefaultItem.NeverDeleteHistory;
            this.CheckTablesOnStart = doc.DefaultItem.CheckTablesOnStart;
            // Forced to true whatever the default item holds.
            this.SaveToDisk = true;
            this.DaysToKeep = doc.DefaultItem.DaysToKeep;
            this.IsOnTagChanged = doc.DefaultItem.IsOnTagChanged;
            this.IsTimeFrequency = doc.DefaultItem.IsTimeFrequency;
            this.IsTrigger = doc.DefaultItem.IsTrigger;

            this.SaveTrigger = doc.DefaultItem.SaveTrigger;

            // If the default is "30", lastTimeFrequency becomes "10" (the constructor default) and
            // timeFrequency becomes "30". If it is also "10", the setter does nothing.
            this.TimeFrequency = doc.DefaultItem.TimeFrequency;
            this.HistoryType = doc.DefaultItem.HistoryType;

            this.DatabaseConnection = doc.DefaultItem.DatabaseConnection;

            this.SaveTsFormatted = doc.DefaultItem.SaveTsFormatted;
            this.TsFormatTypeIndex = doc.DefaultItem.TsFormatTypeIndex;
            this.TsFormatIndex = doc.DefaultItem.TsFormatIndex;
        }

        public string TagName
        {
            get { return this.tagName; }
            set
            {
                if (this.tagName != value)
                {
                    // Skips PropertyChanging when the old name is null, which happens after
                    // Dispose.
                    if (this.tagName != null)
                        this.OnPropertyChanging("TagName");
                    this.tagName = value;
                    this.ChangeVState();
                    this.OnPropertyChanged("TagName");
                }
            }
        }

        public bool NeverDeleteHistory
        {
            get { return this.neverDeleteHistory; }
            set
            {
                if (this.neverDeleteHistory != value)
                {
                    this.OnPropertyChanging("NeverDeleteHistory");
                    this.neverDeleteHistory = value;
                    this.OnPropertyChanged("NeverDeleteHistory");
                    // DaysToKeepEnable is computed from NeverDeleteHistory, so bound views must be
                    // told to re-read it.
                    this.OnPropertyChanged("DaysToKeepEnable");
                }
            }
        }

        /// <summary>
        /// No equality check: every assignment raises both events, even with an unchanged value.
        /// </summary>
        public bool CheckTablesOnStart
        {
            get { return this.checkTablesOnStart; }
            set
            {
                this.OnPropertyChanging("CheckTablesOnStart");
                this.checkTablesOnStart = value;
                this.OnPropertyChanged("CheckTablesOnStart");
            }
        }

        public bool SaveToDisk
        {
            get { return this.saveToDisk; }
            set
            {
                if (this.saveToDisk != value)
                {
                    this.OnPropertyChanging("SaveToDisk");
                    this.saveToDisk = value;
                    this.OnPropertyChanged("SaveToDisk");
                    // Also notifies DaysToKeepEnable so views bound to it refresh.
                    this.OnPropertyChanged("DaysToKeepEnable");
                }
            }
        }

        public int DaysToKeep
        {
            get { return this.daysToKeep; }
            set
            {
                if (this.daysToKeep != value)
                {
                    this.OnPropertyChanging("DaysToKeep");
                    this.daysToKeep = value;
                    this.OnPropertyChanged("DaysToKeep");
                }
            }
        }

        /// <summary>
        /// Raises only PropertyChanged, with no PropertyChanging and no equality check.
        /// </summary>
        public HistorySaveMode SaveMode
        {
            get { return this.saveMode; }
            set
            {
                this.saveMode = value;
                this.OnPropertyChanged("SaveMode");
            }
        }

        public void ChangeVState()
        {
        }

        public bool IsOnTagChanged
        {
            get { return this.isOnTagChanged; }
            set
            {
                if (this.isOnTagChanged != value)
                {
                    this.OnPropertyChanging("IsOnTagChanged");
                    this.isOnTagChanged = value;
                    this.OnPropertyChanged("IsOnTagChanged");
                }
            }
        }

        public bool IsTimeFrequency
        {
            get { return this.isTimeFrequency; }
            set
            {
                if (this.isTimeFrequency != value)
                {
                    this.OnPropertyChanging("IsTimeFrequency");
                    this.isTimeFrequency = value;
                    this.OnPropertyChanged("IsTimeFrequency");
                }
            }
        }

        public bool IsTrigger
        {
            get { return this.isTrigger; }
            set
            {
                if (this.isTrigger != value)
                {
                    this.OnPropertyChanging("IsTrigger");
                    this.isTrigger = value;
                    this.OnPropertyChanged("IsTrigger");
                }
            }
        }

        public double TagChangeDeadBand
        {
            get { return this.tagChangeDeadBand; }
            set
            {
                if (this.tagChangeDeadBand != value)
                {
                    this.OnPropertyChanging("TagChangeDeadBand");
                    this.tagChangeDeadBand = value;
                    this.OnPropertyChanged("TagChangeDeadBand");
                }
            }
        }

        public string SaveTrigger
        {
            get { return this.saveTrigger; }
            set
            {
                if (this.saveTrigger != value)
                {
                    // Same rule as TagName: a null previous value raises no PropertyChanging.
                    if (this.saveTrigger != null)
                        this.OnPropertyChanging("SaveTrigger");
                    this.saveTrigger = value;
                    this.OnPropertyChanged("SaveTrigger");
                }
            }
        }

        /// <summary>
        /// When no list was assigned, each get builds a new list from the keys of
        /// ProjectSettingsHandler.DataBaseConnections. Items added to that returned list are not
        /// kept.
        /// </summary>
        public List<string> ConnectionItems
        {
            get
            {
                if (this.connectionItems == null || this.connectionItems.Count == 0)
                {
                    List<string> items = new List<string>();
                    foreach (string sa in ProjectSettingsHandler.DataBaseConnections.Keys)
                    {
                        items.Add(sa);
                    }

                    return items;
                }
                else
                    return this.connectionItems;
            }
            // Also notifies DatabaseConnection so a bound selector re-reads its value against the
            // new list.
            set
            {
                this.connectionItems = value;
                this.OnPropertyChanged("ConnectionItems");
                this.OnPropertyChanged("DatabaseConnection");
            }
        }

        public string LastTimeFrequency
        {
            get { return this.lastTimeFrequency; }
            set 
            {
                if (this.lastTimeFrequency != value)
                {
                    this.lastTimeFrequency = value;
                    this.OnPropertyChanged("LastTimeFrequency");
                }
            }
        }

        public string TimeFrequency
        {
            get { return this.timeFrequency; }
            set
            {
                // Local that holds only the parse result; it shadows the daysToKeep field without
                // touching it.
                int daysToKeep;
                if (this.timeFrequency != value)
                {
                    this.OnPropertyChanging("TimeFrequency");
                    // Saved before the new value is written, so LastTimeFrequency always holds the
                    // value being replaced.
                    this.lastTimeFrequency = this.timeFrequency;
                    int.TryParse(value, out daysToKeep);
                    this.timeFrequency = value.StartsWith("@") ? value : daysToKeep > 0 ? value : "1";
                    this.OnPropertyChanged("LastTimeFrequency");
                    this.OnPropertyChanged("TimeFrequency");
                }
            }
        }

        public int HistoryType
        {
            get { return this.historyType; }
            set
            {
                if (this.historyType != value)
                {
                    this.OnPropertyChanging("HistoryType");
                    this.historyType = value;
                    this.OnPropertyChanged("HistoryType");
                    // DatabaseVisibility is not defined in this class; the notification tells
                    // bound views to re-evaluate it after the type changes.
                    this.OnPropertyChanged("DatabaseVisibility");
                }
            } 
        }

        public string DatabaseConnection
        {
            get { return this.databaseConnection; }
            set 
            {
                if (this.databaseConnection != value)
                {
                    this.OnPropertyChanging("DatabaseConnection");
                    this.databaseConnection = value;
                    this.OnPropertyChanged("DatabaseConnection");
                }
            }
        }

        public bool SaveTsFormatted
        {
            get { return this.saveTsFormatted; }
            set
            {
                if (this.saveTsFormatted != value)
                {
                    this.OnPropertyChanging("SaveTsFormatted");
                    this.saveTsFormatted = value;
                    this.OnPropertyChanged("SaveTsFormatted");
                }
            }
        }

        /// <summary>
        /// Static setters replace the shared list for every item at once.
        /// </summary>
        public static List<string> TsFormatComboBoxItems
        {
            get { return tsFormatTypes; }
            set { tsFormatTypes = value; }
        }

        public static List<string> TsComboBoxItems
        {
            get { return tsTypes; }
            set { tsTypes = value; }
        }

        /// <summary>
        /// Setting any int while the field is null always counts as a change and raises both
        /// events.
        /// </summary>
        public int TsFormatTypeIndex
        {
            get
            {
                if (!this.tsFormatTypeIndex.HasValue)
                {
                    return this.SaveTsFormatted == true ? 1 : 0;
                }

                return this.tsFormatTypeIndex.Value;
            }
            set
            {
                if (this.tsFormatTypeIndex != value)
                {
                    this.OnPropertyChanging("TsFormatTypeIndex");
                    this.tsFormatTypeIndex = value;
                    this.OnPropertyChanged("TsFormatTypeIndex");
                }
            }
        }

        public int TsFormatIndex
        {
            get { return this.tsFormatIndex; }
            set
            {
                if (this.tsFormatIndex != value)
                {
                    this.OnPropertyChanging("TsFormatIndex");
                    this.tsFormatIndex = value;
                    this.OnPropertyChanged("TsFormatIndex");
                }
            }
        }

        /// <summary>
        /// Returns true when stored history exists for the tag. With type 0 it looks for a matching
        /// file in the project's History folder; otherwise it looks for a history table with rows.
        /// An empty tag name returns false without touching disk or database.
        /// </summary>
        public bool ExistsOldFile()
        {
            bool exists = false;

            if (!string.IsNullOrEmpty(this.TagName))
            {
                if (this.HistoryType == 0)
                {
                    // Directory.GetFiles throws if the folder does not exist; nothing here catches
                    // that.
                    string[] files = System.IO.Directory.GetFiles(Paths.AppendProjectPath("History"));

                    for (int k = 0; k < files.Length; k++)
                    {
                        String name = System.IO.Path.GetFileName(files[k]);
                        // Case-insensitive prefix match on the whole file name. With tag "Tank1",
                        // the files "TANK1.HF" and "Tank10.HF" both pass.
                        if (name.ToUpper().StartsWith(Tag.ToUpper()))
                        {
                        }
                        else
                            continue;

                        // This suffix test is case-sensitive, so a file ending in ".hf" is not
                        // counted.
                        if ((name.EndsWith(".HF")))
                        {
                        }
                        else
                            continue;

                        exists = true;
                        break;
                    }
                }
                else if (!string.IsNullOrEmpty(this.DatabaseConnection))
                {
                    // An empty connection name skips this branch and the result stays false. The
                    // finally block closes the manager even when a lookup throws.
                    DatabaseManager manager = new DatabaseManager(this.DatabaseConnection);
                    try
                    {
                    // The tag is used as the table name when DatabaseManager accepts it, and
                    // converted by TagNameToTableName otherwise.
                    string tableName = DatabaseManager.ValidateTableName(this.Tag) ? this.Tag : DatabaseManager.TagNameToTableName(this.Tag);
                    // Table name is "hist_" + table name + "_" + connection suffix. For tag "Pump"
                    // and suffix "S" that gives "hist_Pump_S".
                    string historyTable = string.Concat("hist_", tableName, "_", manager.GetSuffix(this.DatabaseConnection));

                    if (manager.CheckTableExists(historyTable))
                    {
                        // A table that exists counts as history only when GetMaxId returns zero or
                        // more.
                        exists = manager.GetMaxId(historyTable) >= 0L;
                    }
                    }
                    finally
                    {
                        manager.Close();
                    }
                }

                return exists;
            }

            return false;
        }

        /// <summary>
        /// Raises no events and is not changed by Tag or TagName. Clone copies it, so a clone
        /// shares the same ID.
        /// </summary>
        public Guid HistoryID
        {
            get { return this.historyID; }
            set 
            {
                if (this.historyID != value)
                    this.historyID = value;
            }
        }

        /// <summary>
        /// No equality check; every set also notifies ConfigEnable and ConfigVisibility.
        /// </summary>
        public bool DefaultConfig
        {
            get { return this.defaultConfig; }
            set
            {
                this.OnPropertyChanging("DefaultConfig");
                this.defaultConfig = value;
                this.OnPropertyChanged("DefaultConfig");
                this.OnPropertyChanged("ConfigEnable");
                this.OnPropertyChanged("ConfigVisibility");
            }
        }

        /// <summary>
        /// Plain flag with no notifications, never set inside this class.
        /// </summary>
        public bool IsDefaultItem
        {
            get { return this.isDefaultItem; }
            set
            {
                if (this.isDefaultItem != value)
                {
                    this.isDefaultItem = value;
                }
            }
        }

        public bool DaysToKeepEnable
        {
            get
            {
                return false == this.NeverDeleteHistory;
            }
        }

        /// <summary>
        /// Set by callers before CheckOldHistories is consulted; it raises no notifications.
        /// </summary>
        public bool? DeleteOldHistory
        {
            get
            {
                return this.deleteOldHistory;
            }
            set
            {
                if (value != this.deleteOldHistory)
                {
                    this.deleteOldHistory = value;
                }
            }
        }

        public string Tag
        {
            get
            {
                return this.TagName;
            }
            set
            {
                string tagPath;

                if (value.StartsWith("@"))
                {
                    tagPath = value;
                    value = value.Substring(1);
                }
                else
                {
                    tagPath = string.Format("{0}{1}", '@', value);
                }

                // When the path resolves to nothing, IsValid becomes false and TagName keeps its
                // previous value.
                GeneralTagEnumerator enumerator = new GeneralTagEnumerator(tagPath, null);

                if (!enumerator.MoveNext())
                {
                    this.IsValid = false;
                    return;
                }

                // Validity is refreshed even when the name is unchanged, so reassigning the same
                // tag re-checks it.
                this.IsValid = enumerator.Current.IsValid;

                if (this.TagName == value)
                {
                    return;
                }

                // Raises the TagName events before the Tag event below.
                this.TagName = value;

                Object tag = enumerator.FindTag(enumerator.Current);

                // Tag managers and vectors are still accepted; only a warning is logged.
                if (tag is TagManager || tag is AbstractVector)
                {
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, StringTable.HistoryWarning);
                }

                // Raising "Tag" makes bindings query the IDataErrorInfo indexer again, which
                // reports an error while IsValid is false.
                this.OnPropertyChanged("Tag");
            }
        }

        /// <summary>
        /// Only the Tag setter changes it. New and loaded items start false, so the indexer flags
        /// "Tag" until Tag is assigned.
        /// </summary>
        public bool IsValid
        {
            get { return this.isValid; }
            private set
            {
                if (this.isValid != value)
                {
                    this.isValid = value;
                    this.OnPropertyChanged("IsValid");
                }
            }
        }

        public bool IsNew
        {
            get { return this.isNew; }
            set
            {
                if (this.isNew != value)
                {
                    this.isNew = value;
                    this.ChangeVState();
                    this.OnPropertyChanged("IsNew");
                }
            }
        }

        /// <summary>
        /// This and the similar properties below join the index returned by the static GetItemIndex
        /// handler with a fixed suffix. Index 3 gives "3ExpHistory", and with no handler registered
        /// the result is "".
        /// </summary>
        public string ExpHistoryAutomationID
        {
            get
            {
                if (HistoryItem.GetItemIndex != null)
                {
                    return GetItemIndex(this) + "ExpHistory";
                }

                return "";
            }
        }

        public string HistoryTagPickerAutomationID
        {
            get
            {
                if (HistoryItem.GetItemIndex != null)
                {
                    return GetItemIndex(this) + "History";
                }

                return "";
            }
        }

        public string SaveToDiskAutomationID
        {
            get
            {
                if (HistoryItem.GetItemIndex != null)
                {
                    return GetItemIndex(this) + "SaveToDisk";
                }

                return "";
            }
        }

        public string NeverDeleteHistoryAutomationID
        {
            get
            {
                if (HistoryItem.GetItemIndex != null)
                {
                    return GetItemIndex(this) + "NeverDeleteHistory";
                }

                return "";
            }
        }

        public string DaysToKeepAutomationID
        {
            get
            {
                if (HistoryItem.GetItemIndex != null)
                {
                    return GetItemIndex(this) + "DaysToKeep";
                }

                return "";
            }
        }

        public string IsOnTagChangedAutomationID
        {
            get
            {
                if (HistoryItem.GetItemIndex != null)
                {
                    return GetItemIndex(this) + "IsOnTagChanged";
                }

                return "";
            }
        }

        public string IsTimeFrequencyAutomationID
        {
            get
            {
                if (HistoryItem.GetItemIndex != null)
                {
                    return GetItemIndex(this) + "IsTimeFrequency";
                }

                return "";
            }
        }

        public string IsTriggerAutomationID
        {
            get
            {
                if (HistoryItem.GetItemIndex != null)
                {
                    return GetItemIndex(this) + "IsTrigger";
                }

                return "";
            }
        }

        public string DeadBandAutomationID
        {
            get
            {
                if (HistoryItem.GetItemIndex != null)
                {
                    return GetItemIndex(this) + "DeadBand";
                }

                return "";
            }
        }

        public string TimeFreqAutomationID
        {
            get
            {
                if (HistoryItem.GetItemIndex != null)
                {
                    return GetItemIndex(this) + "TimeFreq";
                }

                return "";
            }
        }

        /// <summary>
        /// Ignored while LogicalCompiler.ValidatingApplication is true. Any entry with the same
        /// method is removed before adding, so repeated registration leaves one copy.
        /// </summary>
        public static void RegisterGetItemIndex(GetItemIndexHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
            {
                return;
            }

            if (GetItemIndex != null)
            {
                UnregisterGetItemIndex(handler);
            }

            GetItemIndex += handler;
        }

        /// <summary>
        /// Matches on MethodInfo alone, not on the target instance. The same method registered from
        /// another object is removed too.
        /// </summary>
        public static void UnregisterGetItemIndex(GetItemIndexHandler handler)
        {
            if (GetItemIndex == null)
            {
                return;
            }

            // Iterates a snapshot of the invocation list, so removing entries inside the loop is
            // allowed.
            Delegate[] delg_handler = GetItemIndex.GetInvocationList();

            for (int i = 0; i < delg_handler.Length; ++i)
            {
                Delegate item = delg_handler[i];
                if (item.Method == handler.Method)
                {
                    GetItemIndex -= (GetItemIndexHandler)item;
                }
            }
        }

        private void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));

        }

        /// <summary>
        /// Same register pattern as RegisterGetItemIndex. Handlers added directly through += bypass
        /// the duplicate removal.
        /// </summary>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
            {
                return;
            }

            if (this.PropertyChanged != null)
            {
                UnregisterOnPropertyChanged(handler);
            }

            this.PropertyChanged += handler;
        }

        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (this.PropertyChanged == null)
            {
                return;
            }

            Delegate[] delg_handler = this.PropertyChanged.GetInvocationList();

            for (int i = 0; i < delg_handler.Length; ++i)
            {
                Delegate item = delg_handler[i];
                if (item.Method == handler.Method)
                {
                    this.PropertyChanged -= (PropertyChangedEventHandler)item;
                }
            }
        }

        private void OnPropertyChanging(string name)
        {
            if (this.PropertyChanging != null)
                PropertyChanging(this, new PropertyChangingEventArgs(name));

        }

        /// <summary>
        /// Same pattern for PropertyChanging, also skipped while the application is being
        /// validated.
        /// </summary>
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
            {
                return;
            }

            if (this.PropertyChanging != null)
            {
                UnregisterOnPropertyChanging(handler);
            }

            this.PropertyChanging += handler;
        }

        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (this.PropertyChanging == null)
            {
                return;
            }

            Delegate[] delg_handler = this.PropertyChanging.GetInvocationList();

            for (int i = 0; i < delg_handler.Length; ++i)
            {
                Delegate item = delg_handler[i];
                if (item.Method == handler.Method)
                {
                    this.PropertyChanging -= (PropertyChangingEventHandler)item;
                }
            }
        }

        /// <summary>
        /// Builds a fresh default item and copies through the setters. TimeFrequency is therefore
        /// normalized: a loaded "0" clones as "1". CheckTablesOnStart, IsNew, IsValid,
        /// IsDefaultItem, HistoryTypeSaved, ConnectionItems, the last value/quality fields and all
        /// event subscribers are not copied.
        /// </summary>
        public object Clone()
        {
            HistoryItem item = new HistoryItem()
            {
                DaysToKeep = this.DaysToKeep,
                NeverDeleteHistory = this.NeverDeleteHistory,
                SaveMode = this.SaveMode,
                IsOnTagChanged = this.IsOnTagChanged,
                IsTimeFrequency = this.IsTimeFrequency,
                IsTrigger = this.IsTrigger,
                SaveToDisk = this.SaveToDisk,
                SaveTrigger = this.SaveTrigger,
                TagChangeDeadBand = this.TagChangeDeadBand,
                TagName = this.TagName,
                TimeFrequency = this.TimeFrequency,
                HistoryID = this.HistoryID,
                DefaultConfig = this.DefaultConfig,
                HistoryType = this.HistoryType,
                DatabaseConnection = this.DatabaseConnection,

                SaveTsFormatted = this.saveTsFormatted
            };

            // Reads the field, not the getter, but applies the same null fallback, so the clone's
            // field is never null.
            item.TsFormatTypeIndex = 
                (this.tsFormatTypeIndex.HasValue ?
                this.tsFormatTypeIndex.Value :
                (this.saveTsFormatted == true ? 1 : 0));

            item.TsFormatIndex = this.TsFormatIndex;

            return item;
        }

        #region IDataErrorInfo Members

        /// <summary>
        /// Object-level IDataErrorInfo error text, set from outside and returned as is; it is never
        /// computed here.
        /// </summary>
        public string Error
        {
            set 
            {
                if (value != this.documentError)
                {
                    this.documentError = value;
                    this.OnPropertyChanged("Error");
                }
            }
            get { return this.documentError; }
        }

        /// <summary>
        /// Validates only the "Tag" column; every other name returns null, meaning no error.
        /// </summary>
        public string this[string columnName]
        {
            get 
            {
                String result = null;

                if (columnName == "Tag")
                {
                    if (this.IsValid == false)
                    {
                        result = StringTable.HistoryView_TagError;
                    }
                }

                return result;
            }
        }

        #endregion

        /// <summary>
        /// Add and remove retry a compare-and-swap until no other thread replaced the delegate
        /// between the read and the write. This keeps concurrent subscriptions from being lost.
        /// </summary>
        public event CheckDocumentStatusHandler OnCheckDocumentStatus
        {
            add
            {
                CheckDocumentStatusHandler accessed, newValue, orig;
                accessed = this.OnCheckDocumentStatusHandler;

                do
                {
                    orig = accessed;
                    newValue = (CheckDocumentStatusHandler)Delegate.Combine(orig, value);
                    accessed = System.Threading.Interlocked.CompareExchange(ref this.OnCheckDocumentStatusHandler, newValue, orig);
                } while (accessed != orig);
            }
            remove
            {
                CheckDocumentStatusHandler accessed, newValue, orig;
                accessed = this.OnCheckDocumentStatusHandler;

                do
                {
                    orig = accessed;
                    newValue = (CheckDocumentStatusHandler)Delegate.Remove(orig, value);
                    accessed = System.Threading.Interlocked.CompareExchange(ref this.OnCheckDocumentStatusHandler, newValue, orig);
                } while (accessed != orig);
            }
        }

        /// <summary>
        /// These runtime values raise no notifications and are not serialized.
        /// </summary>
        public string LastValue
        {
            get { return this.lastValue; }
            set
            {
                if (this.lastValue != value)
                {
                    this.lastValue = value;
                }
            }
        }
        public int LastQuality
        {
            get { return this.lastQuality; }
            set
            {
                if (this.lastQuality != value)
                {
                    this.lastQuality = value;
                }
            }
        }
        public object LastEngItem
        {
            get { return this.lastEngItem; }
            set
            {
                if (this.lastEngItem != value)
                {
                    this.lastEngItem = value;
                }
            }
        }

        public int TimeCounter
        {
            get { return this.timeCounter; }
            set
            {
                if (this.timeCounter != value)
                {
                    this.timeCounter = value;
                }
            }
        }

        public int HistoryTypeSaved
        {
            get { return this.historyTypeSaved; }
            set
            {
                if (this.historyTypeSaved != value)
                {
                    this.historyTypeSaved = value;
                }
            }
        }

        /// <summary>
        /// Returns null when HistoryType equals the value saved at load; otherwise it returns
        /// DeleteOldHistory, which may itself be null. Example: loaded as 0, changed to 1 with
        /// DeleteOldHistory true, gives true. A constructed item has a saved value of 0, so any
        /// nonzero type counts as changed.
        /// </summary>
        public bool? CheckOldHistories()
        {
            if (this.historyType == this.historyTypeSaved)
            {
                return null;
            }

            return this.DeleteOldHistory;            
        }

        /// <summary>
        /// Returns false when nothing is subscribed. With several handlers, only the last handler's
        /// return value is returned.
        /// </summary>
        public bool EvaluateSaveTrigger()
        {
            if (this.OnCheckDocumentStatusHandler == null)
            {
                return false;
            }

            return this.OnCheckDocumentStatusHandler();
        }

        /// <summary>
        /// Unlike the other Register methods, this one has no ValidatingApplication check.
        /// </summary>
        public void RegisterOnCheckDocumentStatus(CheckDocumentStatusHandler handler)
        {
            if (this.OnCheckDocumentStatusHandler != null)
            {
                UnregisterOnCheckDocumentStatus(handler);
            }

            this.OnCheckDocumentStatus += handler;
        }

        public void UnregisterOnCheckDocumentStatus(CheckDocumentStatusHandler handler)
        {
            if (this.OnCheckDocumentStatusHandler == null)
            {
                return;
            }

            Delegate[] delg_handler = this.OnCheckDocumentStatusHandler.GetInvocationList();

            for (int i = 0; i < delg_handler.Length; ++i)
            {
                Delegate item = delg_handler[i];
                if (item.Method == handler.Method)
                {
                    this.OnCheckDocumentStatus -= (CheckDocumentStatusHandler)item;
                }
            }
        }

        /// <summary>
        /// The reference is keyed only by HistoryID, so a clone yields an equal key and a disposed
        /// item yields Guid.Empty.
        /// </summary>
        public EditorReference GetEditorReference()
        {
            return new HistoryEditorReference(this.HistoryID);
        }


        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// A second call does nothing. Afterward TagName is null, so ExistsOldFile returns false
        /// and the TagName setter skips PropertyChanging. Event subscriptions are left in place.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed)
                return;

            if (disposing)
            {
                this.historyID = Guid.Empty;                
                this.lastEngItem = null;
                this.saveTrigger = null;
                this.tagName = null;
            }

            this.disposed = true;
        }
    }
}
