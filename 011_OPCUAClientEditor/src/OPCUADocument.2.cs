/*
 * Holds the settings of one OPC UA client connection as a data-contract document: endpoint,
 * credentials, security, write mode, read mode, subscription tuning and an enable condition. Most
 * property setters report edits through SetChanging and SetChanged from the base document, and
 * skip the field write while InUndoRedo is set. The enable condition is either a literal
 * TRUE/FALSE, which is cached, or expression text that BuildDll compiles into a logical
 * expression. LoadSaveExpression fills the cache or builds and subscribes the expression, and
 * EvaluateEnable reads whichever was set. A case-insensitive header map links text keys to
 * string-facing properties, so header rows and UpdateDocProperty can read and write by name.
 * SearchTags, GetTagReferences and Validate scan the tag text held in Enable, the status fields
 * and the tag grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel.Exceptions;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using OPCUAClientEditor.Objects.Properties;
using ConfigSuite.Internationalization;
using Kernel.Tag;
using ConfigSuite;
using Editors.Controls;
using Memento;
using System.Windows.Media.Imaging;
using WPFHelpers;



namespace OPCUAClientEditor
{
    /// <summary>
    /// The OPC UA Document.
    /// </summary>
    [DataContract(Name = "OPCUADocument", Namespace = "OPCUAEditor")]
    [KnownType(typeof(LogicalExpr))]
    public class OPCUADocument : AbstractDocument
    {
        /// <summary>
        /// Column positions of the header grid; GetHeaderDataList emits its first eleven values in
        /// this same order, Enable through SecurityPolicy.
        /// </summary>
        public enum HeaderEnum
        {
            Enable = 0,
            Target = 1,
            Port = 2,
            ServerName = 3,
            Action = 4,
            WriteType=5,
            IsAnonymous=6,
            Username=7,
            Password =8,
            SecurityMode=9,
            SecurityPolicy=10,
            Valid = 11,
        }

        #region ~MCD

        /// <summary>
        /// Combined endpoint text read from stored documents; OnDeserialized splits it into _target
        /// and _port and then clears it.
        /// </summary>
        [DataMember(Name = "OpcServer")]
        private string _server;
        [DataMember(Name = "Target")]
        private string _target;
        [DataMember(Name = "Port")]
        private int _port;
        /// <summary>
        /// Holds the text "TRUE" or "FALSE"; WriteTypeIndex maps it to 1 or 0, compared without
        /// regard to case.
        /// </summary>
        [DataMember(Name = "SyncWrite")]
        private string _syncWrite;
        /// <summary>
        /// Either a literal TRUE/FALSE or enable-expression source text; the constructor starts it
        /// at "TRUE".
        /// </summary>
        [DataMember(Name = "Enable")]
        private string _enable;
        [DataMember(Name = "SecurityMode")]
        private string _securityMode;
        [DataMember(Name = "SecurityPolicy")]
        private string _securityPolicy;
        [DataMember(Name = "EnableLogic")]
        private ILogicalExpr _enableLogic;
        [DataMember(Name = "IsAnonymous")]
        private bool _isAnonymous;
        [DataMember(Name = "Username")]
        private string _username;
        [DataMember(Name = "Password")]
        private string _password;
        [DataMember(Name = "ServerName")]
        private string _serverName;
        [DataMember(Name = "ReadType")]
        private int _readType;
        /// <summary>
        /// Nullable so a stored document without this member can be detected and given 1000 in
        /// OnDeserialized.
        /// </summary>
        [DataMember(Name = "ReadInterval")]
        private int? _readInterval;
        [DataMember(Name = "Status")]
        private string _status;
        [DataMember(Name = "StatusRead")]
        private string _statusRead;
        [DataMember(Name = "StatusWrite")]
        private string _statusWrite;
        /// <summary>
        /// Backs the subscription tuning properties below; set by both the constructor and
        /// OnDeserialized, so it is not null after either.
        /// </summary>
        [DataMember(Name = "SubscriptionProperties")]
        private OPCUASubscriptionProperties _subscriptionProperties;
        /// <summary>
        /// While true, most property setters skip SetChanging and the field write and only raise
        /// SetChanged.
        /// </summary>
        private bool _inUndoRedo;
        /// <summary>
        /// Shared by all documents to create enable expressions and compilers; set once in the
        /// static constructor.
        /// </summary>
        private static LogicalFactory _logicalFactory;
        /// <summary>
        /// Compiler that owns the enable expression as its unit; replaced on each BuildDll and
        /// disposed in Dispose.
        /// </summary>
        private ILogicalCompiler _compiler;
        private bool? _enableCache; // evaluated and cached enable logic expression
        /// <summary>
        /// Case-insensitive map from header key to property name, built in the static constructor
        /// and read by GetHeaderPropertyInfo.
        /// </summary>
        private static readonly Dictionary<string, string> _headerProperties;
        private bool _disposed;

        #endregion ~MCD
        /// <summary>
        /// Returns "" when unset. A change also refreshes the expression source through
        /// UpdateEnableLogic, so the compiled unit follows the text; during undo/redo that call
        /// runs with whatever _enable already holds, since the setter skips the write.
        /// </summary>
        public string Enable
        {
            get { return _enable ?? "";  }
            set 
            {
                if (_enable != value)
                {
                    if (!_inUndoRedo)
                    {
                        SetChanging("Enable");
                        _enable = value;
                    }
                    SetChanged("Enable");
                    UpdateEnableLogic();
                }
            }
        }

        /// <summary>
        /// Trims surrounding spaces on read only; the stored field keeps the text as set, so the
        /// setter compares untrimmed values.
        /// </summary>
        public string Target
        {
            get { return _target?.Trim() ?? ""; }
            set { if (_target != value) { if (!_inUndoRedo) { SetChanging("Target"); _target = value; } SetChanged("Target"); } }
        }

        public int Port
        {
            get { return _port; }
            set { if (_port != value) { if (!_inUndoRedo) { SetChanging("Port"); _port = value; } SetChanged("Port"); } }
        }

        /// <summary>
        /// Text view of Port for header editing; text that does not parse as an int, such as
        /// "48a0", is ignored and Port stays unchanged.
        /// </summary>
        public string PortString
        {
            get { return Port.ToString(); }
            set { int nValue; if (Int32.TryParse(value, out nValue)) Port = nValue; }
        }

        public string ServerName
        {
            get { return _serverName ?? ""; }
            set { if (_serverName != value) { if (!_inUndoRedo) { SetChanging("ServerName"); _serverName = value; } SetChanged("ServerName"); } }
        }

        /// <summary>
        /// Shows Action as localized text: Read and Write map to their own options, and any other
        /// value falls to the read/write option.
        /// </summary>
        public string ActionString
        {
            get
            {
                return Action switch
                {
                    Actions.Read => StringTable.VXL_OPCDA_DB_ReadOption,
                    Actions.Write => StringTable.VXL_OPCDA_DB_WriteOption,
                    _ => StringTable.VXL_OPCDA_DB_ReadWriteOption,
                };
            }
            set
            {
                // Both the input and each localized option are lowered before comparing, so the
                // casing of the typed text does not matter; text matching none of the three leaves
                // Action unchanged.
                value = value.ToLower();
                if (value == StringTable.VXL_OPCDA_DB_WriteOption.ToLower())
                {
                    Action = Actions.Write;
                }
                else if (value == StringTable.VXL_OPCDA_DB_ReadOption.ToLower())
                {
                    Action = Actions.Read;
                }
                else if (value == StringTable.VXL_OPCDA_DB_ReadWriteOption.ToLower())
                {
                    Action = Actions.ReadWrite;
                }
            }
        }


        /// <summary>
        /// 0 means asynchronous and 1 synchronous writes; any _syncWrite other than "TRUE" in some
        /// casing, including null, reads as 0.
        /// </summary>
        public int WriteTypeIndex
        {
            get { return _syncWrite != null && _syncWrite.ToUpper() == "TRUE" ? 1 : 0; }
            set
            {
                // Only 0 and 1 are acted on; other values are ignored. Here the field is written
                // even during undo/redo, and only SetChanging is skipped.
                if (value == 0)
                {
                    if (_syncWrite != "FALSE")
                    {
                        if (!_inUndoRedo) SetChanging("SyncWrite");
                        _syncWrite = "FALSE";
                        SetChanged("SyncWrite");
                    }
                }
                else if (value == 1)
                {
                    if (_syncWrite != "TRUE")
                    {
                        if (!_inUndoRedo) SetChanging("SyncWrite");
                        _syncWrite = "TRUE";
                        SetChanged("SyncWrite");
                    }
                }
            }
        }

        /// <summary>
        /// Localized text view of WriteTypeIndex used by the header grid; text matching neither
        /// option is ignored.
        /// </summary>
        public string Write
        {
            get{ return WriteTypeIndex == 0 ? StringTable.OPCUA_Async : StringTable.OPCUA_Sync; }
            set
            {
                value = value.ToLower();
                if (value == StringTable.OPCUA_Async.ToLower()) { WriteTypeIndex = 0; }
                else if (value == StringTable.OPCUA_Sync.ToLower()) { WriteTypeIndex = 1; }
            }
        }




        public bool IsAnonymous
        {
            get { return _isAnonymous; }
            set { if (_isAnonymous != value) { if (!_inUndoRedo) { SetChanging("IsAnonymous"); _isAnonymous = value; } SetChanged("IsAnonymous"); } }
        }


        /// <summary>
        /// Emits lower-case "true" or "false"; bool.TryParse accepts either casing on set, and
        /// other text is ignored.
        /// </summary>
        public string IsAnonymousString
        {
            get { return IsAnonymous.ToString().ToLower(); }
            set { bool bValue; if (bool.TryParse(value, out bValue)) IsAnonymous = bValue; }
        }


        public string Username
        {
            get { return _username ?? ""; }
            set { if (_username != value) { if (!_inUndoRedo) { SetChanging("Username"); _username = value; } SetChanged("Username"); } }
        }

        public string Password
        {
            get { return _password ?? ""; }
            set { if (_password != value) { if (!_inUndoRedo) { SetChanging("Password"); _password = value; } SetChanged("Password"); } }
        }

        /// <summary>
        /// Reads "None" when the field is null; SecurityPolicy below uses the same fallback.
        /// </summary>
        public string SecurityMode
        {
            get { return _securityMode ?? "None"; }
            set { if (_securityMode != value) { if (!_inUndoRedo) { SetChanging("SecurityMode"); _securityMode = value; } SetChanged("SecurityMode"); } }
        }


        public string SecurityPolicy
        {
            get { return _securityPolicy ?? "None"; }
            set { if (_securityPolicy != value) { if (!_inUndoRedo) { SetChanging("SecurityPolicy"); _securityPolicy = value; } SetChanged("SecurityPolicy"); } }
        }

        public int ReadType
        {
            get { return _readType; }
            set { if (_readType != value) { if (!_inUndoRedo) { SetChanging("ReadType"); _readType = value; } SetChanged("ReadType"); } }
        }

        /// <summary>
        /// Maps ReadType 0 to "Subscription" and 1 to "Force Read"; any other number shows as empty
        /// text. The setter lowers its input, so "FORCE READ" sets 1, and unknown text is ignored.
        /// </summary>
        public string ReadTypeString
        {
            get
            {
                switch (ReadType)
                {
                    case 1:
                        return "Force Read";
                    case 0:
                        return "Subscription";
                    default:
                        return "";
                }
            }
            set { value = value.ToLower(); if (value == "subscription") ReadType = 0; else if (value == "force read") ReadType = 1; }
        }

        /// <summary>
        /// Falls back to 1000 when the nullable field is empty. Assigning 1000 to an empty field
        /// still counts as a change, because null differs from 1000.
        /// </summary>
        public int ReadInterval
        {
            get { return _readInterval ?? 1000; }
            set
            {
                if (_readInterval != value)
                {
                    if (!_inUndoRedo)
                    {
                        SetChanging("ReadInterval");
                        _readInterval = value;
                    }
                    SetChanged("ReadInterval");
                }
            }
        }

        public string ReadIntervalString
        {
            get { return ReadInterval.ToString(); }
            set { int nValue; if (int.TryParse(value, out nValue)) ReadInterval = nValue; }
        }

        /// <summary>
        /// This and the following subscription properties read and write _subscriptionProperties
        /// directly, without SetChanging or SetChanged, so this class raises no change notification
        /// for them.
        /// </summary>
        public int PublishingInterval
        {
            get { return _subscriptionProperties.PublishingInterval; }
            set { _subscriptionProperties.PublishingInterval = value; }
        }

        /// <summary>
        /// Each String variant below parses with the TryParse of its own numeric type; out-of-range
        /// text, such as "300" for the byte priority or "-1" for a uint, fails to parse and leaves
        /// the value unchanged.
        /// </summary>
        public string PublishingIntervalString
        {
            get { return PublishingInterval.ToString(); }
            set { int nValue; if (int.TryParse(value, out nValue)) PublishingInterval = nValue; }
        }

        public uint MaxNotificationsPerPublish
        {
            get { return _subscriptionProperties.MaxNotificationPerPublish; }
            set { _subscriptionProperties.MaxNotificationPerPublish = value; }
        }

        public string MaxNotificationsPerPublishString
        {
            get { return MaxNotificationsPerPublish.ToString(); }
            set { uint nValue; if (uint.TryParse(value, out nValue)) MaxNotificationsPerPublish = nValue; }
        }

        public byte SubscriptionPriority
        {
            get { return _subscriptionProperties.Priority; }
            set { _subscriptionProperties.Priority = value; }
        }

        public string SubscriptionPriorityString
        {
            get { return SubscriptionPriority.ToString(); }
            set { byte nValue; if (byte.TryParse(value, out nValue)) SubscriptionPriority = nValue; }
        }


        public int SamplingInterval
        {
            get { return _subscriptionProperties.SamplingInterval; }
            set { _subscriptionProperties.SamplingInterval = value; }
        }

        public string SamplingIntervalString
        {
            get { return SamplingInterval.ToString(); }
            set { int nValue; if (int.TryParse(value, out nValue)) SamplingInterval = nValue; }
        }

        public uint QueueSize
        {
            get { return _subscriptionProperties.QueueSize; }
            set { _subscriptionProperties.QueueSize = value; }
        }

        public string QueueSizeString
        {
            get { return QueueSize.ToString(); }
            set { uint nValue; if (uint.TryParse(value, out nValue)) QueueSize = nValue; }
        }


        public bool DiscardOldest
        {
            get { return _subscriptionProperties.DiscardOldest; }
            set { _subscriptionProperties.DiscardOldest = value; }
        }

        /// <summary>
        /// Returns lower-case "true" or "false", the same form as IsAnonymousString.
        /// </summary>
        public string DiscardOldestString
        {
            get { return DiscardOldest.ToString().ToLower(); }
            set { bool nValue; if (bool.TryParse(value, out nValue)) DiscardOldest = nValue; }
        }

        /// <summary>
        /// Combined endpoint text; after deserialization it is cleared to null and reads as "",
        /// with Target and Port holding the split values.
        /// </summary>
        public string Server
        {
            get { return _server ?? ""; }
            set { if (_server != value) { if (!_inUndoRedo) { SetChanging("Server"); _server = value; } SetChanged("Server"); } }
        }

        /// <summary>
        /// Alias of Server, returning the same text.
        /// </summary>
        public string ServerUri { get { return Server; } }

        /// <summary>
        /// The three status fields hold tag text checked by Validate; reads trim surrounding spaces
        /// and return "" for null.
        /// </summary>
        public string Status
        {
            get { return _status?.Trim() ?? ""; }
            set { if (_status != value) { if (!_inUndoRedo) { SetChanging("Status"); _status = value; } SetChanged("Status"); } }
        }

        public string StatusRead
        {
            get { return _statusRead?.Trim() ?? ""; }
            set { if (_statusRead != value) { if (!_inUndoRedo) { SetChanging("StatusRead"); _statusRead = value; } SetChanged("StatusRead"); } }
        }

        public string StatusWrite
        {
            get { return _statusWrite?.Trim() ?? ""; }
            set { if (_statusWrite != value) { if (!_inUndoRedo) { SetChanging("StatusWrite"); _statusWrite = value; } SetChanged("StatusWrite"); } }
        }

        /// <summary>
        /// Raw text view of _syncWrite; a change also notifies WriteTypeIndex, which is derived
        /// from the same field.
        /// </summary>
        public string SyncWrite
        {
            get { return _syncWrite ?? ""; }
            set { if (_syncWrite != value) { if (!_inUndoRedo) { SetChanging("SyncWrite"); _syncWrite = value; } SetChanged("SyncWrite"); SetChanged("WriteTypeIndex"); } }
        }


        /// <summary>
        /// The same instance the pass-through properties edit, so changes made through it raise no
        /// notification here either.
        /// </summary>
        public OPCUASubscriptionProperties SubscriptionProperties
        {
            get
            {
                return _subscriptionProperties;
            }
        }
        

        /// <summary>
        /// Gets or sets InUndoRedo.
        /// </summary>
        public bool InUndoRedo { get { return _inUndoRedo; } set { _inUndoRedo = value; } }

        /// <summary>
        /// Null until UpdateEnableLogic creates it; LoadSaveExpression sets it back to null when
        /// Enable is a literal TRUE or FALSE, and Dispose clears it.
        /// </summary>
        public ILogicalExpr EnableLogic { get { return _enableLogic; } }

        /// <summary>
        /// Prepares enable evaluation for a run. A literal goes into _enableCache and drops the
        /// expression, so EvaluateEnable never touches a compiler. Other text clears the cache,
        /// builds in runtime mode, which loads an existing DLL or compiles, then subscribes the
        /// expression to the engine, passing this document, a fixed flag value and activate.
        /// </summary>
        public void LoadSaveExpression(Kernel.Engine.IEngine eng, bool activate)
        {
            // Comparing in upper case lets "true", "True" and "TRUE" all take the literal path.
            var str = (_enable).ToUpper();
            if (str == "TRUE")
            {
                _enableCache = true;
                _enableLogic = null;
            }
            else if (str == "FALSE")
            {
                _enableCache = false;
                _enableLogic = null;
            }
            else
            {
                _enableCache = null;
                // _enableLogic exists after this call because BuildDll runs UpdateEnableLogic,
                // which creates it when missing.
                BuildDll(true);
                ILogicalExpr ddz;
                if ((ddz = _enableLogic) != null)
                {
                    ddz.Subscribe(eng, this, 0x0002, activate);
                }
            }
        }

        /// <summary>
        /// Result order: the literal cache first, then false when no expression exists, then the
        /// expression's last result. If the expression has not run yet, LastResultBool throws
        /// ExprNotExecutedExpection; the catch runs it once and reads the result again.
        /// </summary>
        public bool EvaluateEnable()
        {
            try
            {
                if (_enableCache != null)
                    return _enableCache == true;
                if (_enableLogic == null) return false;
                return _enableLogic.LastResultBool;
            }
            catch (ExprNotExecutedExpection)
            {
                try
                {
                    // Execute with null runs the expression once so LastResultBool has a value;
                    // any failure here lands in the catch below.
                    _enableLogic.Execute(null);
                    return _enableLogic.LastResultBool;
                }
                catch (Exception ex)
                {
                    // The failure is logged against this document's full name and editor
                    // reference, and the enable counts as false.
                    Logger.Log(LogLevel.MessageSeverity.Error, new MessageData(StringTable.History_EnableExpr_Error, FullNameDocument, ex, GetEditorReference()));
                    return false;
                }
            }
        }

        /// <summary>
        /// Re-executes the enable expression only when it reports being subscribed; with a literal
        /// Enable, LoadSaveExpression leaves _enableLogic null and this returns at once.
        /// </summary>
        public void EnableChanged()
        {
            if (_enableLogic is null) return;
            if (!_enableLogic.IsSubscribed) return;
            _enableLogic.Execute<bool>(null);
        }

        /// <summary>
        /// Salva o documento no caminho apontado por Path.
        /// </summary>
        public override void Save()
        {
            // Creates the target folder first so base.Save can write into a directory that does
            // not exist yet.
            if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(Path)))
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));

            // BuildDll without isRuntime always compiles rather than loading an existing DLL, so
            // the compiled logic follows the text being saved.
            BuildDll();
            base.Save();
        }

        /// <summary>
        /// Creates the expression on first use and keeps that same object afterwards, so BuildDll
        /// can move it between compilers. Text that parses as a bool, such as "TRUE", becomes
        /// lower-case "true" as source; any other text is used unchanged.
        /// </summary>
        public void UpdateEnableLogic()
        {
            if ((object)_enableLogic == null)
            {
                // The name is the compiled group name of FullName in the editor's document folder
                // plus "_Enable"; with no Editor, null is passed as the folder.
                _enableLogic = _logicalFactory.CreateExpr(Paths.ReturnCompiledGroupName(FullName, Editor?.DocDirectory) + "_Enable", false);
            }

            if (bool.TryParse(Enable, out bool bEnable))
            {
                _enableLogic.SourceCode = Enable.ToLower();
                return;
            }

            _enableLogic.SourceCode = Enable;
        }

    
        /// <summary>
        /// Looks up the key without regard to case, so "Port" and "PORT" both resolve to
        /// PortString; unknown keys return null, and the PropertyInfo comes from this document's
        /// runtime type.
        /// </summary>
        public PropertyInfo GetHeaderPropertyInfo(string name)
        {
            if (!_headerProperties.TryGetValue(name, out string propName))
                return null;
            else
                return GetType().GetProperty(propName);

        }

        /// <summary>
        /// Builds the display text for one header row in a fixed order; the first eleven entries
        /// line up with HeaderEnum, and the read and subscription settings follow.
        /// </summary>
        public List<string> GetHeaderDataList()
        {
            List<string> lstr = new List<string>();

            string enable = Enable, securityMode = SecurityMode;

            // Only upper-case "TRUE" or "FALSE" is lowered here; expression text, and literals
            // already in other casing, pass through as typed.
            lstr.Add(enable == "TRUE" || enable == "FALSE" ? enable.ToLower() : enable);
            lstr.Add(Target);
            lstr.Add(PortString);
            lstr.Add(ServerName);
            lstr.Add(ActionString);
            lstr.Add(Write);
            lstr.Add(IsAnonymousString);
            lstr.Add(Username);
            // The password is never shown; it becomes as many asterisks as it has characters, so
            // "abc" shows as "***" and an empty password as "".
            lstr.Add(string.Empty.PadLeft(Password.Length, '*'));
            // The stored value "SignEncrypt" is shown as its localized label; other modes are
            // shown as stored.
            lstr.Add(securityMode == "SignEncrypt" ? StringTable.OPCUA_Sign_Encrypt : securityMode);
            lstr.Add(SecurityPolicy);
            lstr.Add(ReadTypeString);
            lstr.Add(ReadIntervalString);
            lstr.Add(PublishingIntervalString);
            lstr.Add(MaxNotificationsPerPublishString);
            lstr.Add(SubscriptionPriorityString);
            lstr.Add(SamplingIntervalString);
            lstr.Add(QueueSizeString);
            lstr.Add(DiscardOldestString);
            return lstr;
        }


        /// <summary>
        /// Finds tags in property text that match searchEntry and appends one MessageData per hit
        /// to list. The text is split on newlines and each line is scanned by a TagEnumerator. When
        /// case-insensitive, both sides are upper-cased; a leading '@' is then stripped from both.
        /// Whole-word mode needs exact equality; otherwise the entry may carry '*' wildcards at its
        /// start, end or both.
        /// </summary>
        public override void SearchTags(string searchEntry, string property, List<MessageData> list, EditorReference ed, bool isCaseSensitive, bool isMatchWholeWord, int line = -1, int column = -1, int rowGroup = -1, int tableLine = -1, int tableColumn = -1, int Inline = -1, int TableCellInline = -1)
        {
            if (string.IsNullOrEmpty(property)) return;
            
            IList<string> expressionStrings = property.Split('\n').ToList();

            foreach (string expressionString in expressionStrings)
            {
                TagEnumerator namesEnum = new TagEnumerator(expressionString);
                while (namesEnum.MoveNext())
                {
                    string tagString, compareString;
                    if (isCaseSensitive)
                    {
                        tagString = namesEnum.Current.TagFull;
                        compareString = searchEntry;
                    }
                    else
                    {
                        tagString = namesEnum.Current.TagFull.ToUpper();
                        compareString = searchEntry.ToUpper();
                    }

                    // Example: in a case-insensitive search, tag "@Tank1" and entry "tank1" both
                    // become "TANK1" after upper-casing and stripping, so they compare equal.
                    if (tagString.StartsWith('@'.ToString()))
                        tagString = tagString[1..];

                    if (compareString.StartsWith('@'.ToString()))
                        compareString = compareString[1..];

                    if (isMatchWholeWord) // full match
                    {

                        // A bare "*" matches every tag. The reported span here is the tag's full
                        // length, while the other branches report searchEntry.Length + 1.
                        if (tagString.Equals(compareString) || searchEntry == "*")
                        {
                            // The last argument is false for hits under the Enable or Sync Write
                            // references and true for all others.
                            list.Add(CreateTagReference(namesEnum.Current.TagFull, new OPCUAEditorReference(ed.GetReferenceInfo(), namesEnum.Current.Position, namesEnum.Current.TagFull.Length, tagString, ed.GetReferenceInfo() == "Enable" || ed.GetReferenceInfo() == "Sync Write" ? false : true)));
                        }
                    }
                    else // contains
                    {
                        // One '@' was already stripped above, so this branch is taken only when
                        // the entry began with "@@"; the second is removed next and the rest is
                        // matched as a prefix.
                        if (compareString.StartsWith('@'.ToString()))
                        {
                            compareString = compareString[1..];
                            if (tagString.StartsWith(compareString) || searchEntry == "@*")
                                list.Add(CreateTagReference(namesEnum.Current.TagFull, new OPCUAEditorReference(ed.GetReferenceInfo(), namesEnum.Current.Position, searchEntry.Length + 1, tagString, ed.GetReferenceInfo() == "Enable" || ed.GetReferenceInfo() == "Sync Write" ? false : true)));
                        }
                        else if (compareString.StartsWith("*") && compareString.EndsWith("*"))
                        {
                            // Example: "*MOTOR*" loses every '*' and matches any tag containing
                            // "MOTOR"; Replace also removes asterisks inside the text, so "*A*B*"
                            // searches for "AB".
                            compareString = compareString.Replace("*", "");
                            if (tagString.Contains(compareString))
                                list.Add(CreateTagReference(namesEnum.Current.TagFull, new OPCUAEditorReference(ed.GetReferenceInfo(), namesEnum.Current.Position, searchEntry.Length + 1, tagString, ed.GetReferenceInfo() == "Enable" || ed.GetReferenceInfo() == "Sync Write" ? false : true)));
                        }
                        else if (compareString.StartsWith("*"))
                        {
                            // Example: "*_TEMP" drops its first character and matches tags ending
                            // in "_TEMP".
                            compareString = compareString[1..];
                            if (tagString.EndsWith(compareString))
                                list.Add(CreateTagReference(namesEnum.Current.TagFull, new OPCUAEditorReference(ed.GetReferenceInfo(), namesEnum.Current.Position, searchEntry.Length + 1, tagString, ed.GetReferenceInfo() == "Enable" || ed.GetReferenceInfo() == "Sync Write" ? false : true)));
                        }
                        else if (compareString.EndsWith("*"))
                        {
                            // Example: "PUMP*" matches tags starting with "PUMP"; every '*' is
                            // removed, not only the trailing one.
                            compareString = compareString.Replace("*", "");
                            if (tagString.StartsWith(compareString))
                                list.Add(CreateTagReference(namesEnum.Current.TagFull, new OPCUAEditorReference(ed.GetReferenceInfo(), namesEnum.Current.Position, searchEntry.Length + 1, tagString, ed.GetReferenceInfo() == "Enable" || ed.GetReferenceInfo() == "Sync Write" ? false : true)));
                        }
                        else
                        {
                            // No wildcard at either end: a plain substring test, so "PUMP" also
                            // matches "PUMP10".
                            if (tagString.Contains(compareString) || searchEntry == "*")
                                list.Add(CreateTagReference(namesEnum.Current.TagFull, new OPCUAEditorReference(ed.GetReferenceInfo(), namesEnum.Current.Position, searchEntry.Length + 1, tagString, ed.GetReferenceInfo() == "Enable" || ed.GetReferenceInfo() == "Sync Write" ? false : true)));
                        }
                    }
                }
                // The enumerator is disposed after each line, before the next line gets a new one.
                namesEnum.Dispose();
                namesEnum = null;
            }
        }

        /// <summary>
        /// Searches the tag rows the tag grid holds for the OPC UA branch and this document's path.
        /// Each row gets a leading '@' when it lacks one and is searched as its own text, with hits
        /// referenced as "Tags List".
        /// </summary>
        private void SearchTagsGrid(List<MessageData> list, string searchEntry, bool isCaseSensitive, bool isMatchWholeWord)
        {
            var filePath = FullNameDocument;
            var treeBranch = ServerType.OPCUA.ToString();
            var tagRows = TagsGrid.SearchTagsGrid(treeBranch, filePath); // get the tag rows

            foreach (var tagRow in tagRows)
            {
                SearchTags(searchEntry, tagRow.StartsWith('@'.ToString())?tagRow : "@" + tagRow, list, GetEditorReference("Tags List"), isCaseSensitive, isMatchWholeWord);
            }
        }

        /// <summary>
        /// Reference with no field info; the overload below carries a field name such as "Enable",
        /// which SearchTags reads to set its flag.
        /// </summary>
        public override EditorReference GetEditorReference()
        {
            return new OPCUAEditorReference();
        }

        public EditorReference GetEditorReference(string info)
        {
            return new OPCUAEditorReference(info);
        }

        /// <summary>
        /// Collects tag hits from Enable and the tag grid. Enable is searched only when it contains
        /// '@'. With replace set, only the last hit in Enable is renamed, and the document is then
        /// saved; grid hits are reported but not renamed here.
        /// </summary>
        public override List<MessageData> GetTagReferences(string searchEntry, bool isCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
        {
            List<MessageData> lstLocations = new List<MessageData>();
            bool replaceInPathnames = false;
            int listOldCount;
            if (Enable.Contains('@'))
            {
                // Remembering the count tells whether the Enable search added any hit.
                listOldCount = lstLocations.Count;
                SearchTags(searchEntry, Enable, lstLocations, GetEditorReference("Enable"), isCaseSensitive, isMatchWholeWord);
                if (replace && lstLocations.Count > listOldCount)
                {
                    replaceInPathnames = true;
                    var ed = (OPCUAEditorReference)lstLocations[lstLocations.Count - 1].m_Reference;
                    // The character at Column is kept and the next Length - 1 characters are
                    // replaced. Example: Column 4, Length 6 removes indices 5 to 9 and inserts
                    // newName at index 5. Both assignments go through the Enable setter, so
                    // notification and UpdateEnableLogic run twice.
                    Enable = Enable.Remove(ed.Column+1, ed.Length-1);
                    Enable = Enable.Insert(ed.Column+1, newName);
                }
            }

            SearchTagsGrid(lstLocations, searchEntry, isCaseSensitive, isMatchWholeWord);

            if (replaceInPathnames)
            {
                // Invoke runs SaveDocument synchronously on the calling thread's dispatcher before
                // the list is returned.
                System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(new System.Action(SaveDocument));
            }

            return lstLocations;
        }

        /// <summary>
        /// Gathers, across every TagManager, the tags whose communication server equals the
        /// editor's server and whose group ends with this document's full name. Any exception ends
        /// the scan, and the tags collected so far are returned.
        /// </summary>
        public override IList<object> getLogicalObjects()
        {
            List<object> list = new List<object>();
            Dictionary<string, TagManager> dictionary = TagManager.Managers;
            try
            {
                foreach (TagManager tagManager in dictionary.Values)
                {
                    IList<object> tags = tagManager.Tags;
                    for (int i = 0; i < tags.Count; i++)
                    {
                        if (tags[i] is ITag tag && tag.CommUri.Server == Editor.Server && tag.CommUri.Group.EndsWith(FullNameDocument))
                        {
                            list.Add(tag);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return list;
        }

        public override string getLogicalObjectDescription(object logicalObject)
        {
            // Tags are described by their name text; any other object by its ToString.
            if (logicalObject is ITag tag)
            {
                return tag.Name.ValueString;
            }
            return logicalObject.ToString();
        }

        public override BitmapImage getLogicalObjectIcon(object logicalObject)
        {
            // Every logical object gets the same communication icon, loaded from the
            // OPCUAClientEditor resources.
            return Res.LoadBmpPackedImage("/Icons/Comm.ico", "OPCUAClientEditor");
        }

        public override Uri getLogicalObjectIconUri(object logicalObject)
        {
            return Res.GetBmpPackedImageUri("/Icons/Comm.ico", "OPCUAClientEditor");
        }

        /// <summary>
        /// Can the document be saved
        /// </summary>
        public override bool Validate(ref List<MessageData> errors, bool detailedValition)
        {
            // Starts true and is only ever cleared, so base validation and each field check can
            // fail the result while all errors are still collected.
            bool bSucess = true;

            // Base validation runs first; its errors are kept and the local checks still run.
            bSucess = base.Validate(ref errors, detailedValition) && bSucess;

            //tags validation
            if (!string.IsNullOrEmpty(_enable) &&
                !((_enable.ToUpper().Equals("TRUE") || _enable.ToUpper().Equals("FALSE"))))
            {
                // Enable literals TRUE/FALSE in any casing skip this check; other text is scanned,
                // and each tag with a nonzero error code adds one message naming the field
                // "Enable".
                using (TagEnumerator te = new TagEnumerator(_enable))
                {
                    while (te.MoveNext())
                    {
                        if (te.Current == null) continue;
                        KeyValuePair<EnumTagStringErrors, string> tagErrKeyPair = te.Current.ErrorCode;
                        if (tagErrKeyPair.Key != 0)
                        {
                            bSucess = false;
                            errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, string.Format("{0} - {1}", tagErrKeyPair.Key, tagErrKeyPair.Value), Name, "Enable"), FullNameDocument, GetEditorReference("Enable")));
                        }
                    }
                }
            }


            // The three status fields get the same scan, each reported under its own field name;
            // null or empty text is skipped.
            if (!string.IsNullOrEmpty(_status))
            {
                using (TagEnumerator te = new TagEnumerator(_status))
                {
                    while (te.MoveNext())
                    {
                        if (te.Current == null) continue;
                        KeyValuePair<EnumTagStringErrors, string> tagErrKeyPair = te.Current.ErrorCode;
                        if (tagErrKeyPair.Key != 0)
                        {
                            bSucess = false;
                            errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, string.Format("{0} - {1}", tagErrKeyPair.Key, tagErrKeyPair.Value), Name, "Status"), FullNameDocument, GetEditorReference("Status")));
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(_statusRead))
            {
                using (TagEnumerator te = new TagEnumerator(_statusRead))
                {
                    while (te.MoveNext())
                    {
                        if (te.Current == null) continue;
                        KeyValuePair<EnumTagStringErrors, string> tagErrKeyPair = te.Current.ErrorCode;
                        if (tagErrKeyPair.Key != 0)
                        {
                            bSucess = false;
                            errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, string.Format("{0} - {1}", tagErrKeyPair.Key, tagErrKeyPair.Value), Name, "StatusRead"), FullNameDocument, GetEditorReference("StatusRead")));
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(_statusWrite))
            {
                using (TagEnumerator te = new TagEnumerator(_statusWrite))
                {
                    while (te.MoveNext())
                    {
                        if (te.Current == null) continue;
                        KeyValuePair<EnumTagStringErrors, string> tagErrKeyPair = te.Current.ErrorCode;
                        if (tagErrKeyPair.Key != 0)
                        {
                            bSucess = false;
                            errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, string.Format("{0} - {1}", tagErrKeyPair.Key, tagErrKeyPair.Value), Name, "StatusWrite"), FullNameDocument, GetEditorReference("StatusWrite")));
                        }
                    }
                }
            }

            return bSucess;
        }

        /// <summary>
        /// Compiles the DLL for the current database loading it into the Engine
        /// </summary>
        public override bool BuildDll(bool isRuntime = false)
        {
            // A new compiler is created on every call, and the enable expression is its only unit.
            // The old one is disposed after the reused enable expression is taken out of it.
            _compiler?.Units.Remove(_enableLogic);
            _compiler?.Dispose();
            _compiler = _logicalFactory.CreateCompiler(true);
            _compiler.GenerateDll = true;
            UpdateEnableLogic();
            _compiler.Units.Add(_enableLogic);
            _compiler.Name = Paths.ReturnCompiledGroupName(Name, Editor.DocDirectory);
            _compiler.Path = Folder;

            // In runtime mode an existing DLL named "SmartView.CustomLogic." plus Name inside
            // Folder is loaded instead of compiled; otherwise a fresh compile runs.
            if (isRuntime && System.IO.File.Exists(System.IO.Path.Combine(Folder, "SmartView.CustomLogic." + Name) + ".dll"))
                return _compiler.Load();

            return _compiler.Compile(true);
        }

        /// <summary>
        /// DataContract deserialization does not run the constructor, so this fills defaults for
        /// members the stored data may lack.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext e)
        {
            // The connection becomes anonymous only when both credentials are absent; if either is
            // present, _isAnonymous keeps its stored value.
            if (_username == null && _password == null)
            {
                _isAnonymous = true;
                _username = "";
                _password = "";
            }
            if (_serverName == null)
                _serverName = "";
            if (!_readInterval.HasValue)
                _readInterval = 1000;
            if (_status == null)
                _status = "";
            if (_statusRead == null)
                _statusRead = "";
            if (_statusWrite == null)
                _statusWrite = "";

            // Splits a stored "host:port" endpoint. Example: "plc1:4840" gives Target "plc1" and
            // Port 4840, and "plc1" alone gives Port 9001. A non-numeric port leaves Port at 0
            // because TryParse writes 0 on failure, and text after a second colon is ignored.
            // _server is then cleared, so the split happens once.
            if (!string.IsNullOrEmpty(_server))
            {
                string[] Servers = _server.Split(':');
                if (Servers.Length > 1)
                {
                    _target = Servers[0];
                    int.TryParse(Servers[1], out _port);
                }
                else
                {
                    _target = Servers[0];
                    _port = 9001;
                }
                _server = null;
            }

            // Data without subscription settings gets a default instance, so the pass-through
            // properties never meet null.
            if (_subscriptionProperties == null)
                _subscriptionProperties = new OPCUASubscriptionProperties();
        }

        /// <summary>
        /// Sets a header property by key. Every mapped property has type string, so ChangeType only
        /// passes the text through and parsing happens in the setter: key "port" with "4840" sets
        /// Port to 4840, while "abc" is ignored yet still returns true. Unknown keys and a null
        /// value return false.
        /// </summary>
        public override bool UpdateDocProperty(string key, string value)
        {
            object oVal;
            PropertyInfo pif;
            Type ty;
            pif = GetHeaderPropertyInfo(key);
            if (pif == null)
                return false;

            ty = pif.PropertyType;
            oVal = Convert.ChangeType(value, ty);

            if (oVal == null)
                return false;
            else
            {
                pif.SetValue(this, oVal);
                return true;
            }
        }

        

        /// <summary>
        /// Runs once for the type: creates the shared factory and the header map, whose keys are
        /// lower-case names matched without case, mostly pointing at the text-facing String
        /// properties.
        /// </summary>
        static OPCUADocument()
        {
            _logicalFactory = new LogicalFactory();
            _headerProperties = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
            {
                {"enable", nameof(Enable)},
                {"target", nameof(Target)},
                {"port", nameof(PortString)},
                {"servername", nameof(ServerName)},
                {"action", nameof(ActionString)},
                {"write", nameof(Write)},
                {"isanonymous", nameof(IsAnonymousString)},
                {"username", nameof(Username)},
                {"password", nameof(Password)},
                {"securitymode", nameof(SecurityMode)},
                {"securitypolicy", nameof(SecurityPolicy)},
                {"readtype", nameof(ReadTypeString)},
                {"readinterval", nameof(ReadIntervalString)},
                {"publishinginterval", nameof(PublishingIntervalString)},
                {"maxnotificationsperpublish", nameof(MaxNotificationsPerPublishString)},
                {"subscriptionpriority", nameof(SubscriptionPriorityString)},
                {"samplinginterval", nameof(SamplingIntervalString)},
                {"queuesize", nameof(QueueSizeString)},
                {"discardoldest", nameof(DiscardOldestString)}
            };
        }

        /// <summary>
        /// Initializes a new instance of the OPCUAClientEditor.OPCUADocument class.
        /// </summary>
        public OPCUADocument()
        {
            // New documents start enabled with literal TRUE, asynchronous writes, anonymous login,
            // port 9001 and a read interval of 1000; _enableLogic stays null until Enable changes
            // or a build runs.
            _server = "";
            _target = "";
            _port = 9001;
            _syncWrite = "FALSE";
            _enable = "TRUE";
            _isAnonymous = true;
            _readInterval = 1000;
            _subscriptionProperties = new OPCUASubscriptionProperties();
        }

        /// <summary>
        /// Parameterless wrapper so Save can be handed to the dispatcher as an Action.
        /// </summary>
        private void SaveDocument()
        {
            Save();
        }

        protected override void Dispose(bool disposing)
        {
            // Runs once. The expression is disposed before the compiler that may still list it as
            // a unit, and the string fields are cleared, so getters then return their fallbacks
            // such as "" or "None".
            if (_disposed) return;
            if (disposing)
            {
                if (_enableLogic != null)
                {
                    _enableLogic.Dispose();
                    _enableLogic = null;
                }
                if (_compiler != null)
                {
                    _compiler.Dispose();
                    _compiler = null;
                }
                _enable = null;
                _server = null;
                _syncWrite = null;
                _securityMode = null;
                _securityPolicy = null;
                _username = null;
                _password = null;
                _serverName = null;
                _target = null;
                _status = null;
                _statusRead = null;
                _statusWrite = null;
            }
            base.Dispose(disposing);
            _disposed = true;
        }
    }
}
