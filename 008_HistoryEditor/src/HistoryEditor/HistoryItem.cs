/*
 * Holds one tag's history-logging settings as a data-contract object that an editor binds to,
 * together with runtime last-value state that is never serialized. Property setters raise
 * PropertyChanging and then PropertyChanged, normalize some values (TimeFrequency), and also raise
 * events for derived properties such as DaysToKeepEnable, DatabaseVisibility and ConfigVisibility.
 * OnDeserialized repairs fields that deserialization leaves unset or that come from older data,
 * and it records the loaded HistoryType so CheckOldHistories can later tell whether the storage
 * type changed. The Tag setter validates the name through GeneralTagEnumerator, and the result
 * drives the IDataErrorInfo indexer. Handlers registered from outside supply list indexes for
 * automation IDs (a static event) and the save-trigger check (an instance event).
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Windows;
using Internationalization = ConfigSuite.Internationalization.StringTable;
using System.Runtime.Serialization;
using Kernel.Helpers;
using ConfigSuite.ProjectSettings;
using Kernel.Tag;
using Kernel.Logic;
using Kernel.DataBaseHelper;
using System.IO;
using Kernel.Messages;
using Kernel;

namespace HistoryEditor
{
    [DataContract(Name = "HistoryItem", Namespace = "HistoryEditor")]
    public partial class HistoryItem : INotifyPropertyChanged, INotifyPropertyChanging, ICloneable, IDataErrorInfo, IReferencedObject, IDisposable, IHistoryItem
    {

        #region Fields
        /// <summary>
        /// Serialized under "TagName". The Tag setter stores the name here without its leading "@";
        /// Dispose sets it to null.
        /// </summary>
        [DataMember(Name = "TagName")] private string _tag = "";

        //History properties
        [DataMember(Name = "NeverDeleteHistory")] private bool _neverDeleteHistory = false;
        /// <summary>
        /// Defaults to true here and in the parameterless constructor, but Clone does not copy it.
        /// </summary>
        [DataMember(Name = "CheckTablesOnStart")] private bool _checkTablesOnStart = true;
        /// <summary>
        /// Both OnDeserialized and the document constructor force this back to true, so a stored
        /// false does not survive loading.
        /// </summary>
        [DataMember(Name = "SaveToDisk")] private bool _saveToDisk = true;
        /// <summary>
        /// The UI disables this value through DaysToKeepEnable while NeverDeleteHistory is true.
        /// </summary>
        [DataMember(Name = "DaysToKeep")] private int _daysToKeep = 1;

        //Type
        [DataMember(Name = "SaveMode")] private HistorySaveMode _saveMode = HistorySaveMode.Null;

        /// <summary>
        /// The stored element name is "IsOnTagChanged", not the field name, so the field can be
        /// renamed but changing Name would stop existing files from loading into it.
        /// </summary>
        [DataMember(Name = "IsOnTagChanged")] private bool _isTagChanged;

        /// <summary>
        /// IsTimeFrequency, IsOnTagChanged and IsTrigger are independent flags; their setters never
        /// clear each other, and only OnDeserialized sets two of them together.
        /// </summary>
        [DataMember(Name = "IsTimeFrequency")] private bool _isTimeFrequency = true;

        [DataMember(Name = "IsTrigger")] private bool _isTrigger;

        //Parameters for tag change
        [DataMember(Name = "TagChangeDeadBand")] private double _deadBand;

        //Parameters for trigger
        [DataMember(Name = "SaveTrigger")] private string _saveTrigger;

        //Parameters for frequency
        [DataMember(Name = "TimeFrequency")] private string _timeFrequency = "10";
        /// <summary>
        /// Not a data member, so it is not persisted; when it is null or empty, ConnectionItems
        /// falls back to the project's connection names.
        /// </summary>
        private List<string> _connections;
        /// <summary>
        /// Previous TimeFrequency value kept for the UI; not persisted, so it is null after
        /// deserialization.
        /// </summary>
        private string _lastTimeFreq = "";

        /// <summary>
        /// 0 means file storage in the project's History folder; any other value means database
        /// storage, as ExistsOldFile and DatabaseVisibility test it.
        /// </summary>
        [DataMember(Name = "HistoryType")] private int _historyType;

        [DataMember(Name = "DatabaseConnection")] private string _dbConnection;

        /// <summary>
        /// Persisted, but ChangeVState resets both visibilities to Visible on load and on several
        /// setters.
        /// </summary>
        [DataMember(Name = "VisibilityDB")] private Visibility _visDB;

        [DataMember(Name = "VisibilityTF")] private Visibility _visTF;

        /// <summary>
        /// DataContractSerializer does not run field initializers or constructors, so a file
        /// without HistoryID gives Guid.Empty here; OnDeserialized replaces that with a new Guid.
        /// </summary>
        [DataMember(Name = "HistoryID")] private Guid _historyID = Guid.NewGuid();

        [DataMember(Name = "DefaultConfig")] private bool _defaultConfig = true;

        /// <summary>
        /// Static lists shared by all items; the string-table values are read once, when the type
        /// is initialized.
        /// </summary>
        private static List<string> _tsFormatComboBoxItems = new List<string>
        {
            Internationalization.HistoryItem_TsType_None,
            Internationalization.HistoryItem_TsType_TsGmt0,
            Internationalization.HistoryItem_TsType_TsLocal
        };

        private static List<string> _tsComboBoxItems = new List<string>
        {
            Internationalization.HistoryView_TsFormatComboBox_24HourFormat,
            Internationalization.HistoryView_TsFormatComboBox_12HourFormat
        };

        //Save Ts Formatted property
        [DataMember(Name = "SaveTsFormatted")] private bool _saveTsFormatted = false;
        [DataMember(Name = "TsFormatIndex")] private int _tsFormatIndex = 0;
        /// <summary>
        /// Nullable so that data lacking this member can be detected; OnDeserialized and the getter
        /// derive it from _saveTsFormatted when it is null.
        /// </summary>
        [DataMember(Name = "TsFormatTypeIndex")] private int? _tsFormatTypeIndex = 0;

        /// <summary>
        /// Runtime-only state with no data member; after deserialization these fields hold CLR
        /// defaults (false, 0, null).
        /// </summary>
        private bool _isDefaultItem;
        private int _historyTypeSaved;
        private bool _isValid;
        private bool? _deleteOldHistory;
        private bool _isNew;

        private string _lastValue;
        /// <summary>
        /// Starts at 192 only through the initializer and the constructor; a deserialized item
        /// keeps 0 here because neither runs.
        /// </summary>
        private int _lastQuality = 192;
        private object _lastEngItem;
        private int _timeCounter;

        #endregion

        #region Constructor

        /// <summary>
        /// Repeats the field initializers and initializes _error. Deserialization bypasses this
        /// constructor, so OnDeserialized must repair the same fields.
        /// </summary>
        public HistoryItem()
        {
            _tag = "";
            _checkTablesOnStart = true;
            _saveToDisk = true;
            _daysToKeep = 1;

            _saveMode = HistorySaveMode.Null;
            _isTimeFrequency = true;
            _timeFrequency = "10";
            _historyID = Guid.NewGuid();
            _defaultConfig = true;
             _tsFormatTypeIndex = 0;
            _lastTimeFreq = "";
            _error = string.Empty;

            _lastQuality = 192;
        }

        /// <summary>
        /// When the document has no default item, the new item keeps its field initializers and
        /// IsNew stays false. Otherwise settings come from the default item, except that SaveToDisk
        /// is always true and TagChangeDeadBand and SaveMode are not copied.
        /// HistoryID stays the fresh Guid from the initializer.
        /// </summary>
        public HistoryItem(HistoryDocument doc)
        {
            // Throws NullReferenceException if doc itself is null; only a missing DefaultItem is
            // treated as "no defaults".
            if (doc.DefaultItem == null) return;
            // The values are assigned through the setters, so events fire, but a new object has no
            // subscribers yet.
            IsNew = true;
            NeverDeleteHistory = doc.DefaultItem.NeverDeleteHistory;
            CheckTablesOnStart = doc.DefaultItem.CheckTablesOnStart;
            SaveToDisk = true;
            DaysToKeep = doc.DefaultItem.DaysToKeep;
            IsOnTagChanged = doc.DefaultItem.IsOnTagChanged;
            IsTimeFrequency = doc.DefaultItem.IsTimeFrequency;
            IsTrigger = doc.DefaultItem.IsTrigger;
            SaveTrigger = doc.DefaultItem.SaveTrigger;
            // The setter normalizes here as well: a default of "abc" or "0" becomes "1", and
            // LastTimeFrequency takes the previous "10".
            TimeFrequency = doc.DefaultItem.TimeFrequency;
            HistoryType = doc.DefaultItem.HistoryType;
            DatabaseConnection = doc.DefaultItem.DatabaseConnection;
            SaveTsFormatted = doc.DefaultItem.SaveTsFormatted;
            TsFormatTypeIndex = doc.DefaultItem.TsFormatTypeIndex;
            TsFormatIndex = doc.DefaultItem.TsFormatIndex;
        }

        #endregion

        #region OnDeserialized - Changes for old serialized items
        /// <summary>
        /// Runs after DataContractSerializer has filled the data members. Because no initializer
        /// ran, non-member fields such as _error, _lastTimeFreq and _lastQuality start as null or
        /// 0.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext c)
        {
            // Overrides the stored VisibilityDB and VisibilityTF with Visible; the PropertyChanged
            // calls reach no one because nothing has subscribed yet.
            ChangeVState(); 

            // Initialize all null values

            if (_tag == null)
            { _tag = ""; }

            if (!_saveToDisk)
                _saveToDisk = true;

            // A stored frequency of "0" is turned into tag-change mode. _timeFrequency itself
            // stays "0", because the field is read directly and the normalizing setter is not
            // called.
            if (_timeFrequency == "0")
            {
                _isTimeFrequency = false;
                _isTagChanged = true;
                SaveMode = HistorySaveMode.OnTagChange;
            }

            if (_error == null)
                _error = string.Empty;

            // Data without HistoryID, or written with an empty Guid, gets a new identity on load.
            if (HistoryID == Guid.Empty)
                HistoryID = Guid.NewGuid();

            if (!_tsFormatTypeIndex.HasValue)
            {
                // Example: older data with SaveTsFormatted=true and no TsFormatTypeIndex loads
                // with index 1; with false it loads with 0.
                _tsFormatTypeIndex = _saveTsFormatted ? 1 : 0;
            }

            // Snapshot of the loaded storage type; CheckOldHistories compares the current
            // HistoryType against it.
            _historyTypeSaved = _historyType;
        }
        #endregion

        #region Public Properties
        public string TagName
        {
            get
            {
                return _tag;
            }
            set
            {
                // Equal strings return early. When the old value is null (after Dispose), only
                // PropertyChanged is raised and not PropertyChanging.
                if (_tag != value)
                {
                    if (_tag != null)
                        OnPropertyChanging("TagName");
                    _tag = value;
                    // Resets both visibilities to Visible on every real rename.
                    ChangeVState();
                    OnPropertyChanged("TagName");
                }
            }
        }

        public bool NeverDeleteHistory
        {
            get
            {
                return _neverDeleteHistory;
            }
            set
            {
                if (_neverDeleteHistory != value)
                {
                    OnPropertyChanging("NeverDeleteHistory");
                    _neverDeleteHistory = value;
                    OnPropertyChanged("NeverDeleteHistory");
                    // DaysToKeepEnable is derived from this flag, so bound controls need their own
                    // notification.
                    OnPropertyChanged("DaysToKeepEnable");
                }
            }
        }

        public bool CheckTablesOnStart
        {
            get { return _checkTablesOnStart; }
            // There is no equality check, so both events fire even when the value does not change.
            set
            {
                OnPropertyChanging("CheckTablesOnStart");
                _checkTablesOnStart = value;
                OnPropertyChanged("CheckTablesOnStart");
            }
        }

        public bool SaveToDisk
        {
            get { return _saveToDisk; }
            set
            {
                if (_saveToDisk != value)
                {
                    OnPropertyChanging("SaveToDisk");
                    _saveToDisk = value;
                    OnPropertyChanged("SaveToDisk");
                    OnPropertyChanged("DaysToKeepEnable");
                }
            }
        }

        public int DaysToKeep
        {
            get { return _daysToKeep; }
            set
            {
                if (_daysToKeep != value)
                {
                    OnPropertyChanging("DaysToKeep");
                    _daysToKeep = value;
                    OnPropertyChanged("DaysToKeep");
                }
            }
        }

        //Mode
        public HistorySaveMode SaveMode
        {
            get
            {
                return _saveMode;
            }
            // There is no equality check and no PropertyChanging event, unlike most other setters.
            set
            {
                _saveMode = value;
                OnPropertyChanged("SaveMode");
            }
        }

        /// <summary>
        /// Sets both visibilities to Visible with no condition and raises two PropertyChanged
        /// events per call; TagName, IsNew and OnDeserialized call it.
        /// </summary>
        public void ChangeVState()
        {
            VisibilityDB = Visibility.Visible;
            VisibilityTF = Visibility.Visible;
        }

        public bool IsOnTagChanged
        {
            get { return _isTagChanged; }
            set
            {
                if (_isTagChanged != value)
                {
                    OnPropertyChanging("IsOnTagChanged");
                    _isTagChanged = value;
                    OnPropertyChanged("IsOnTagChanged");
                }
            }
        }

        public bool IsTimeFrequency
        {
            get { return _isTimeFrequency; }
            set
            {
                if (_isTimeFrequency != value)
                {
                    OnPropertyChanging("IsTimeFrequency");
                    _isTimeFrequency = value;
                    OnPropertyChanged("IsTimeFrequency");
                }
            }
        }

        public bool IsTrigger
        {
            get { return _isTrigger; }
            set
            {
                if (_isTrigger != value)
                {
                    OnPropertyChanging("IsTrigger");
                    _isTrigger = value;
                    OnPropertyChanged("IsTrigger");
                }
            }
        }

        //Tag change
        public double TagChangeDeadBand
        {
            get { return _deadBand; }
            set
            {
                // Exact double comparison; any different value, however small the difference,
                // raises the events.
                if(_deadBand != value)
                {
                    OnPropertyChanging("TagChangeDeadBand");
                _deadBand = value;
                    OnPropertyChanged("TagChangeDeadBand");
                }
            }
        }

        //Trigger
        public string SaveTrigger
        {
            get { return _saveTrigger; }
            set
            {
                if (_saveTrigger != value)
                {
                    // Like TagName, it skips PropertyChanging when the previous value is null,
                    // which is the case on first assignment and after Dispose.
                    if (_saveTrigger != null)
                        OnPropertyChanging("SaveTrigger");
                    _saveTrigger = value;
                    OnPropertyChanged("SaveTrigger");
                }
            }
        }

        //Frequency
        public List<String> ConnectionItems
        {
            get
            {
                // A null or empty stored list makes each get build a new list from
                // ProjectSettingsHandler.DataBaseConnections keys. That list is not stored, so
                // changes made to it are lost.
                if (this._connections == null || _connections.Count == 0)
                {
                    List<string> _tmpS = new List<string>();
                    foreach (string connection in ProjectSettingsHandler.DataBaseConnections.Keys)
                    {
                        _tmpS.Add(connection);
                    }
                    return _tmpS;
                }
                return _connections;
            }
            set
            {
                _connections = value;
                OnPropertyChanged("ConnectionItems");
                // Also raises DatabaseConnection, so a control bound to the selected connection
                // refreshes against the new list.
                OnPropertyChanged("DatabaseConnection");
            }
        }

        public string LastTimeFrequency
        {
            get { return _lastTimeFreq; }
            set
            {
                if (_lastTimeFreq != value)
                {
                    _lastTimeFreq = value;
                    OnPropertyChanged("LastTimeFrequency");
                }
            }
        }

        public string TimeFrequency
        {
            get { return _timeFrequency; }
            // value must not be null, because StartsWith is called on it. Strings starting with
            // "@" are kept as given. Other strings must parse to a positive int or become "1": "5"
            // stays "5", while "abc", "0" and "-3" all give "1".
            set
            {
                if (_timeFrequency != value)
                {
                    OnPropertyChanging("TimeFrequency");

                    // Saved before normalization and even when the result does not change: with a
                    // current "1", setting "abc" stores "1" again but still moves "1" into
                    // LastTimeFrequency and raises both events.
                    _lastTimeFreq = _timeFrequency;

                    int _tmpTF = 0;
                    int.TryParse(value, out _tmpTF);

                    if (value.StartsWith("@"))
                        _timeFrequency = value;
                    else
                        _timeFrequency = _tmpTF > 0 ? value : "1";
                    OnPropertyChanged("LastTimeFrequency");
                    OnPropertyChanged("TimeFrequency");
                }
            }
        }

        public int HistoryType
        {
            get { return _historyType; }
            set
            {
                if (_historyType != value)
                {
                    OnPropertyChanging("HistoryType");
                    _historyType = value;
                    OnPropertyChanged("HistoryType");
                    // DatabaseVisibility is computed from this field, so it is notified with it.
                    OnPropertyChanged("DatabaseVisibility");
                }
            }
        }

        public string DatabaseConnection
        {
            get { return _dbConnection; }
            set
            {
                if(_dbConnection != value)
                {
                    OnPropertyChanging("DatabaseConnection");
                    _dbConnection = value;
                    OnPropertyChanged("DatabaseConnection");
                }
            }
        }

        public bool SaveTsFormatted
        {
            get { return _saveTsFormatted; }
            set
            {
                if (_saveTsFormatted == value) return;
                OnPropertyChanging("SaveTsFormatted");
                _saveTsFormatted = value;
                OnPropertyChanged("SaveTsFormatted");
            }
        }

        public static List<string> TsFormatComboBoxItems
        {
            get { return _tsFormatComboBoxItems; }
            set { _tsFormatComboBoxItems = value; }
        }

        public static List<string> TsComboBoxItems
        {
            get { return _tsComboBoxItems; }
            set { _tsComboBoxItems = value; }
        }

        public int TsFormatTypeIndex
        {
            get
            {
                // The getter never returns null; a missing index falls back to 1 when
                // SaveTsFormatted is true and 0 otherwise.
                if (_tsFormatTypeIndex == null)
                    return (SaveTsFormatted) ? 1 : 0;
                return (int) _tsFormatTypeIndex;
            }
            set
            {
                // Compares the stored int? with the int, so a null field set to 0 counts as a
                // change and raises events.
                if (_tsFormatTypeIndex == value) return;
                OnPropertyChanging("TsFormatTypeIndex");
                _tsFormatTypeIndex = value;
                OnPropertyChanged("TsFormatTypeIndex");
            }
        }

        public int TsFormatIndex
        {
            get { return _tsFormatIndex; }
            set
            {
                if (_tsFormatIndex == value) return;
                OnPropertyChanging("TsFormatIndex");
                _tsFormatIndex = value;
                OnPropertyChanged("TsFormatIndex");
            }
        }

        /// <summary>
        /// Reports whether stored history already exists for this tag. Files are checked for
        /// HistoryType 0 and database tables otherwise. An empty TagName, or an empty
        /// DatabaseConnection for the database case, gives false.
        /// </summary>
        public bool ExistsOldFile()
        {
            if (string.IsNullOrEmpty(TagName))
                return false;

            bool _return = false;
            if (HistoryType == 0)
            {
                //get history files inside directory
                string[] _folderFile = Directory.GetFiles(Paths.AppendProjectPath("History"));

                //check to see if any file contains the tag name inside the directory
                for (int i = 0; i < _folderFile.Length; i++)
                {
                    string fName = Path.GetFileName(_folderFile[i]);
                    // The extension test is case-sensitive (".hf" does not match), and the name
                    // test is a case-insensitive prefix match, so tag "Tank" also matches
                    // "Tank2.HF".
                    if (fName.EndsWith(".HF"))
                        if (fName.ToUpper().StartsWith(Tag.ToUpper()))
                            return true;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(DatabaseConnection))
                {
                    DatabaseManager dm = new DatabaseManager(DatabaseConnection);
                    try
                    {

                    string tagName;

                    // Names that pass validation are used as the table name directly; others are
                    // converted by DatabaseManager first.
                    if (DatabaseManager.ValidateTableName(Tag))
                        tagName = Tag;
                    else
                        tagName = DatabaseManager.TagNameToTableName(Tag);

                    // The table name is "hist_" plus the table-safe tag name plus "_" plus the
                    // connection's suffix.
                    string tableName = "hist_" + tagName + "_" + dm.GetSuffix(DatabaseConnection);

                    if (dm.CheckTableExists(tableName))
                        _return = dm.GetMaxId(tableName) >= 0;
                    }
                    finally
                    {
                        // The connection is closed even when the name conversion or a query
                        // throws; the exception still reaches the caller.
                        dm.Close();
                    }
                }
            }

            return _return;
        }

        public Visibility DatabaseVisibility
        {
            get 
            {
                // Hides the database controls when file storage (0) is selected.
                if (_historyType == 0)
                    return System.Windows.Visibility.Collapsed;
                return System.Windows.Visibility.Visible;
            }
        }

        public Visibility VisibilityDB 
        {
            get { return _visDB; }
            // There is no equality check; every assignment raises PropertyChanged.
            set
            {
                _visDB = value;
                OnPropertyChanged("VisibilityDB");
            }
        }

        public Visibility VisibilityTF 
        {
            get { return _visTF; }
            set
            {
                _visTF = value;
                OnPropertyChanged("VisibilityTF");
            }
        }

        public Guid HistoryID
        {
            get { return _historyID; }
            // Raises no notification; OnDeserialized, Clone and Dispose change the identity
            // without events.
            set
            {
                if (_historyID != value)
                {
                    _historyID = value;
                }
            }
        }

        public bool DefaultConfig
        {
            get { return _defaultConfig; }

            // Always raises its events, including the two derived properties ConfigEnable and
            // ConfigVisibility.
            set
            {
                OnPropertyChanging("DefaultConfig");
                _defaultConfig = value;
                OnPropertyChanged("DefaultConfig");
                OnPropertyChanged("ConfigEnable");
                OnPropertyChanged("ConfigVisibility");
            }
        }

        public bool IsDefaultItem
        {
            get { return _isDefaultItem; }
            // Raises no notification, so bindings do not see changes made after they first read
            // the value.
            set
            {
                if (_isDefaultItem != value)
                {
                    _isDefaultItem = value;
                }
            }
        }

        public bool DaysToKeepEnable
        {
            get
            {
                return !NeverDeleteHistory;
                
            }
        }

        /// <summary>
        /// Tri-state answer that CheckOldHistories returns when the storage type has changed since
        /// load; nothing in this class sets it.
        /// </summary>
        public bool? DeleteOldHistory
        {
            get
            {
                return _deleteOldHistory;
            }

            set
            {
                _deleteOldHistory = value;
            }
        }

        public string Tag
        {
            get
            {
                return TagName;
            }
            // Accepts the name with or without "@". The enumerator always gets the "@" form, and
            // TagName gets the bare form: "@Tank.Level" and "Tank.Level" both store "Tank.Level".
            set
            {
                string name;
                if (value.StartsWith("@"))
                {
                    name = value;
                    value = value.Substring(1);
                }
                else
                {
                    name = "@" + value;
                }

                GeneralTagEnumerator tag = new GeneralTagEnumerator(name, null);

                // Only the first enumerated tag is checked. If the enumerator yields nothing,
                // IsValid becomes false and TagName is left unchanged.
                if (tag.MoveNext())
                {
                    // Updated even when the name is unchanged, so assigning the same Tag again
                    // re-validates it.
                    IsValid = tag.Current.IsValid;

                    if (TagName != value)
                    {
                        TagName = value;

                        object re = new object();
                        re = tag.FindTag(tag.Current);

                        //History doc doesn't accept external tags
                        if (re is AbstractVector || re is TagManager)
                        {
                            Logger.Log(LogLevel.MessageSeverity.Warning, Internationalization.HistoryWarning);
                        }

                        // Raised in addition to the "TagName" event that the TagName setter has
                        // already raised.
                        OnPropertyChanged("Tag");
                    }
                }
                else
                {
                    IsValid = false;
                }
            }
        }
        public bool IsValid
        {
            get { return _isValid; }
            // Only the Tag setter assigns it, and it is not persisted. A loaded or cloned item
            // therefore reports the "Tag" validation error until Tag is set again.
            private set
            {
                if (_isValid != value)
                {
                    _isValid = value;
                    OnPropertyChanged("IsValid");
                }
            }
        }


        public bool IsNew
        {
            get { return _isNew; }
            set
            {
                // Any real change also resets both visibilities through ChangeVState.
                if (_isNew != value)
                {
                    _isNew = value;
                    ChangeVState();
                    OnPropertyChanged("IsNew");
                }
            }
        }

        public Visibility ConfigVisibility
        {
            get
            {
                // Custom configuration controls are shown only when the item does not use the
                // default configuration.
                if (DefaultConfig)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }

        public bool ConfigEnable
        {
            get
            {
                return !DefaultConfig;
            }
        }


        /// <summary>
        /// Delegate
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public delegate int GetItemIndexHandler(HistoryItem item);

        /// <summary>
        /// A static event, so one registered handler serves every HistoryItem; it maps an item to
        /// its list position for the automation IDs below.
        /// </summary>
        public static event GetItemIndexHandler GetItemIndex;

        public string ExpHistoryAutomationID
        {
            get
            {
                if (GetItemIndex == null)
                    return "";
                // With several handlers the multicast call returns the last one's result. Example:
                // an index of 3 gives "3ExpHistory".
                return GetItemIndex(this).ToString() + "ExpHistory";
            }
        }

        public string HistoryTagPickerAutomationID
        {
            get
            {
                if (GetItemIndex == null)
                    return "";
                return GetItemIndex(this).ToString() + "History";
            }
        }

        public string SaveToDiskAutomationID
        {
            get
            {
                if (GetItemIndex == null)
                    return "";
                return GetItemIndex(this).ToString() + "SaveToDisk";
            }
        }

        public string NeverDeleteHistoryAutomationID
        {
            get
            {
                if (GetItemIndex == null)
                    return "";
                return GetItemIndex(this).ToString() + "NeverDeleteHistory";
            }
        }

        public string DaysToKeepAutomationID
        {
            get
            {
                if (GetItemIndex == null)
                    return "";
                return GetItemIndex(this).ToString() + "DaysToKeep";
            }
        }

        public string IsOnTagChangedAutomationID
        {
            get
            {
                if (GetItemIndex == null)
                    return "";
                return GetItemIndex(this).ToString() + "IsOnTagChanged";
            }
        }

        public string IsTimeFrequencyAutomationID
        {
            get
            {
                if (GetItemIndex == null)
                    return "";
                return GetItemIndex(this).ToString() + "IsTimeFrequency";
            }
        }

        public string IsTriggerAutomationID
        {
            get
            {
                if (GetItemIndex == null)
                    return "";
                return GetItemIndex(this).ToString() + "IsTrigger";
            }
        }

        public string DeadBandAutomationID
        {
            get
            {
                if (GetItemIndex == null)
                    return "";
                return GetItemIndex(this).ToString() + "DeadBand";
            }
        }

        public string TimeFreqAutomationID
        {
            get
            {
                if (GetItemIndex == null)
                    return "";
                return GetItemIndex(this).ToString() + "TimeFreq";
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// The duplicate check compares handler methods and ignores targets, so registering the
        /// same method from a second object replaces the first registration instead of adding to
        /// it.
        /// </summary>
        public static void RegisterGetItemIndex(GetItemIndexHandler handler)
        {
            // nothing is registered while the application is being validated
            if (LogicalCompiler.ValidatingApplication)
                return;

            // make sure the same handler is not registered twice
            if (GetItemIndex != null)
                UnregisterGetItemIndex(handler);
            GetItemIndex += handler;
        }

        public static void UnregisterGetItemIndex(GetItemIndexHandler handler)
        {
            if (GetItemIndex != null)
            {
                // GetInvocationList returns an array copy, so removing entries inside the loop is
                // allowed; every entry whose method matches is removed, whatever its target.
                foreach (Delegate d in GetItemIndex.GetInvocationList())
                {
                    if (d.Method == handler.Method)
                        GetItemIndex -= (GetItemIndexHandler)d;
                }
            }
        }

        #endregion


        #region INotifyPropertyChanged members

        public event PropertyChangedEventHandler PropertyChanged;

        void OnPropertyChanged(string propertyName)
        {
            // Copies the delegate to a local first, so an unsubscribe on another thread between
            // the null check and the call cannot cause a null call.
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// PropertyChanged is also a public event, so a plain += bypasses both the validation check
        /// and the duplicate removal here.
        /// </summary>
        public void RegisterOnPropertyChanged(System.ComponentModel.PropertyChangedEventHandler handler)
        {
            // nothing is registered while the application is being validated
            if (LogicalCompiler.ValidatingApplication)
                return;

            // make sure the same handler is not registered twice
            if (PropertyChanged != null)
                UnregisterOnPropertyChanged(handler);
            PropertyChanged += handler;
        }

        public void UnregisterOnPropertyChanged(System.ComponentModel.PropertyChangedEventHandler handler)
        {
            if (PropertyChanged != null)
            {
                foreach (Delegate d in PropertyChanged.GetInvocationList())
                {
                    if (d.Method == handler.Method)
                        PropertyChanged -= (PropertyChangedEventHandler)d;
                }
            }
        }

        #endregion

        #region INotifyPropertyChanging members
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Same local-copy pattern as OnPropertyChanged; every setter that raises it calls it
        /// before assigning the field.
        /// </summary>
        void OnPropertyChanging(string propertyName)
        {
            System.ComponentModel.PropertyChangingEventHandler handler = PropertyChanging;
            if (handler != null)
                handler(this, new PropertyChangingEventArgs(propertyName));
        }

        public void RegisterOnPropertyChanging(System.ComponentModel.PropertyChangingEventHandler handler)
        {
            // nothing is registered while the application is being validated
            if (LogicalCompiler.ValidatingApplication)
                return;

            // make sure the same handler is not registered twice
            if (PropertyChanging != null)
                UnregisterOnPropertyChanging(handler);
            PropertyChanging += handler;
        }

        public void UnregisterOnPropertyChanging(System.ComponentModel.PropertyChangingEventHandler handler)
        {
            if (PropertyChanging != null)
            {
                foreach (Delegate d in PropertyChanging.GetInvocationList())
                {
                    if (d.Method == handler.Method)
                        PropertyChanging -= (PropertyChangingEventHandler)d;
                }
            }
        }
        #endregion

        /// <summary>
        /// Copies through the property setters, so TimeFrequency is normalized again and
        /// notifications fire on the new object. HistoryID is copied, so the clone refers to the
        /// same history. CheckTablesOnStart, the last-value fields, IsNew,
        /// IsValid and event subscribers are not copied and keep constructor defaults.
        /// </summary>
        public object Clone()
        {
            // The object initializer runs the setters after the parameterless constructor, so
            // values are normalized again. Example: a deserialized item that still holds "0"
            // produces a clone with TimeFrequency "1" and LastTimeFrequency "10".
            HistoryItem h_i = new HistoryItem()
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
                HistoryType = this.HistoryType,
                DatabaseConnection = this.DatabaseConnection,
                TimeFrequency = this.TimeFrequency,
                HistoryID = this.HistoryID,
                DefaultConfig = this.DefaultConfig,
                SaveTsFormatted = this.SaveTsFormatted,
                TsFormatTypeIndex = (_tsFormatTypeIndex != null) ? (int) _tsFormatTypeIndex : ((SaveTsFormatted) ? 1 : 0),
                TsFormatIndex = this.TsFormatIndex
            };

            return h_i;
        }

        #region IDataErrorInfo Members

        string _error = string.Empty;
        /// <summary>
        /// Nothing in this class assigns it besides initialization, so it stays empty unless set
        /// from outside; only per-column errors come from the indexer.
        /// </summary>
        public string Error
        {
            set
            {
                if (value != _error)
                {
                    _error = value;
                    OnPropertyChanged("Error");
                }
            }
            get { return _error; }
        }

        public string this[string columnName]
        {
            get
            {
                string error = null;
                // Only "Tag" is validated; every other column name returns null, which binding
                // treats as no error.
                switch (columnName)
                {
                    case "Tag":
                        if (!IsValid)
                            error = Internationalization.HistoryView_TagError;
                        break;
                }
                return error;
            }
        }
        #endregion

        #region Last Values

        /// <summary>
        /// Runtime values kept per item between saves; they have no data member and raise no
        /// notifications.
        /// </summary>
        public string LastValue
        {
            get { return _lastValue; }
            set
            {
                if (_lastValue != value)
                {
                    _lastValue = value;
                }
            }
        }

        public int LastQuality
        {
            get { return _lastQuality; }
            set
            {
                if (_lastQuality != value)
                {
                    _lastQuality = value;
                }
            }
        }

        public object LastEngItem
        {
            get { return _lastEngItem; }
            set
            {

                if (_lastEngItem != value)
                {
                    _lastEngItem = value;
                }
            }
        }

        public int TimeCounter
        {
            get { return _timeCounter; }
            set
            {
                if (_timeCounter != value)
                {
                    _timeCounter = value;
                }
            }
        }

        /// <summary>
        /// Captured in OnDeserialized. For items built by a constructor it stays 0 unless set, so
        /// such an item with HistoryType 1 counts as changed.
        /// </summary>
        public int HistoryTypeSaved
        {
            get
            {
                return _historyTypeSaved;
            }
            set
            {
                if (_historyTypeSaved != value)
                {
                    _historyTypeSaved = value;
                }
            }
        }

        #endregion

        #region IHistoryItem Members

        public bool? CheckOldHistories()
        {
            // Returns null when the storage type is unchanged since load. Otherwise it returns
            // DeleteOldHistory, which can itself be null: loaded with 0 and switched to 1 returns
            // whatever DeleteOldHistory holds.
            if (_historyType == _historyTypeSaved)
            {
                return null;
            }
            return _deleteOldHistory;
        }


        public bool EvaluateSaveTrigger()
        {
            // With no handler the trigger never fires. With several handlers, only the last
            // handler's result is returned.
            if (OnCheckDocumentStatus == null)
            {
                return false;
            }
            return OnCheckDocumentStatus();
        }

        /// <summary>
        /// Delegate
        /// </summary>
        /// <returns></returns>
        public delegate bool CheckDocumentStatusHandler();

        /// <summary>
        /// Unlike the other Register methods, it does not check
        /// LogicalCompiler.ValidatingApplication, so it registers during validation as well.
        /// </summary>
        public void RegisterOnCheckDocumentStatus(CheckDocumentStatusHandler handler)
        {
            // make sure the same handler is not registered twice
            if (OnCheckDocumentStatus != null)
                UnregisterOnCheckDocumentStatus(handler);
            OnCheckDocumentStatus += handler;
        }


        public void UnregisterOnCheckDocumentStatus(CheckDocumentStatusHandler handler)
        {
            if (OnCheckDocumentStatus != null)
            {
                foreach (Delegate d in OnCheckDocumentStatus.GetInvocationList())
                {
                    if (d.Method == handler.Method)
                        OnCheckDocumentStatus -= (CheckDocumentStatusHandler)d;
                }
            }
        }

        /// <summary>
        /// Instance event holding the save-trigger check that EvaluateSaveTrigger calls.
        /// </summary>
        public event CheckDocumentStatusHandler OnCheckDocumentStatus;

        #endregion

        #region IReferencedObject Members

        /// <summary>
        /// Makes Dispose idempotent; a second call does nothing.
        /// </summary>
        private bool disposed = false;

        public EditorReference GetEditorReference()
        {
            // After Dispose, HistoryID is Guid.Empty, so the reference no longer points at this
            // item's history.
            return new HistoryEditorReference(HistoryID);
        }

        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            // Calls SuppressFinalize after managed cleanup, following the standard dispose
            // pattern.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                #region DisposingManaged
                // Only the managed path clears state; Dispose(false) just sets the flag.
                if (disposing)
                {
                    // Event subscribers are not removed, and the object stays usable: TagName and
                    // SaveTrigger become null, and ExistsOldFile returns false through its
                    // IsNullOrEmpty check.
                    _historyID = Guid.Empty;
                    _lastEngItem = null;
                    _saveTrigger = null;
                    _tag = null;
                }
                #endregion

                disposed = true;
            }
        }
        #endregion
    }
}
