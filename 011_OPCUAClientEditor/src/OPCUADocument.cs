/*
 * Holds the settings of one OPC UA client channel or device document: connection target, security,
 * credentials, read mode, subscription tuning and an Enable expression, along with the status
 * texts. Channel and device documents share this class, and IsDriverDevice tells them apart. When
 * a channel saves, it pushes its connection values into every device file beneath its folder and
 * into device editors that are open. When a device saves, it first pulls the same values back from
 * its channel file. The Enable text compiles into a logic expression through BuildDll, and
 * EvaluateEnable reads its result. Reflection helpers and tag search serve table import/export and
 * find-and-replace.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Editors;
using Kernel.Helpers;
using System.Text.Json.Nodes;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;
using Kernel.Exceptions;
using Kernel.Engine;
using ConfigSuite.Internationalization;
using WPFHelpers;
using ConfigSuite.ProjectSettings;
using System.Linq;
using WPFHelpers.Dialogs;
using Newtonsoft.Json;
using OPCUAClientEditor.Objects.Properties;
using System.ComponentModel;


namespace OPCUAClientEditor
{
    /// <summary>
    /// Only fields marked DataMember are persisted. DataContract deserialization does not run the
    /// constructor, so OnDocumentDeserialized fills in the defaults. KnownType lets the
    /// interface-typed m_EnableLogic member be read back as a LogicalExpr.
    /// </summary>
    [DataContract(Name = "OPCUADocument", Namespace = "OPCUAEditor")]
    [KnownType(typeof(LogicalExpr))]
    public class OPCUADocument : AbstractDocument, IDriverAsDeviceDocument
    {
        #region IEditorDocument Members

        #region Input Properties
        /// <summary>
        /// When a document is read back, a non-empty value is treated as "target:port".
        /// OnDocumentDeserialized splits it into m_Target and m_Port and then sets it to null.
        /// </summary>
        [DataMember(Name = "OpcServer")]
        private string m_Server;

        [DataMember(Name = "Target")]
        private string m_Target;

        [DataMember(Name = "Port")]
        private int m_Port;

        [DataMember(Name = "SyncWrite")]
        private string m_SyncWrite;

        /// <summary>
        /// Holds either a literal TRUE/FALSE or expression text. LoadSaveExpression, EvaluateEnable
        /// and Validate treat the two cases differently.
        /// </summary>
        [DataMember(Name = "Enable")]
        private string m_Enable;

        [DataMember(Name = "SecurityMode")]
        private string m_SecurityMode;

        [DataMember(Name = "SecurityPolicy")]
        private string m_SecurityPolicy;

        /// <summary>
        /// Compiled form of the Enable text. UpdateEnableLogic creates it lazily and refreshes its
        /// source, and BuildDll adds it as the only unit of the compiler.
        /// </summary>
        [DataMember(Name = "EnableLogic")]
        private ILogicalExpr m_EnableLogic;

        [DataMember(Name = "IsAnonymous")]
        private bool m_IsAnonymous;

        [DataMember(Name = "Username")]
        private string m_Username;

        [DataMember(Name = "Password")]
        private string m_Password;

        [DataMember(Name = "ServerName")]
        private string m_ServerName;

        /// <summary>
        /// 0 means "Subscription" and 1 means "Force Read", as mapped by ReadTypeString. Any other
        /// number shows as an empty string.
        /// </summary>
        [DataMember(Name = "ReadType")]
        private int m_ReadType;

        /// <summary>
        /// Nullable so that a document that never stored it reads as 1000 through ReadInterval.
        /// </summary>
        [DataMember(Name = "ReadInterval")]
        private int? m_ReadInterval;

        #endregion

        #region Ouput Properties
        /// <summary>
        /// The status members hold text that may contain tag references. Validate runs each one
        /// through TagEnumerator.
        /// </summary>
        [DataMember(Name = "Status")]
        private string m_Status;

        [DataMember(Name = "StatusRead")]
        private string m_StatusRead;

        [DataMember(Name = "StatusWrite")]
        private string m_StatusWrite;

        /// <summary>
        /// Shared object behind the PublishingInterval, SamplingInterval, QueueSize and related
        /// wrappers. The constructor and OnDocumentDeserialized make sure it is never null after
        /// creation or load.
        /// </summary>
        [DataMember(Name = "SubscriptionProperties")]
        private OPCUASubscriptionProperties m_SubscriptionProperties;

        /// <summary>
        /// True for the channel document that owns the connection values. Save uses it to choose
        /// between pushing values to devices and pulling them from the channel.
        /// </summary>
        [DataMember(Name = "IsDriverDevice")]
        private bool m_IsDriverDevice;

        /// <summary>
        /// Nullable, and the ArrayBrowseMode getter and GetDeviceInfo read null as 1. New documents
        /// start at 0 in the constructor.
        /// </summary>
        [DataMember(Name = "ArrayBrowseMode")]
        private int? m_ArrayBrowseMode;

        #endregion
        #endregion

        /// <summary>
        /// While true, property setters skip SetChanging, so replayed values are not recorded as
        /// new undo steps. SetChanged still fires.
        /// </summary>
        private bool m_InUndoRedo;

        #region Export Header Properties

        public enum HeaderEnum { Enable, Target, Port, ServerName, Action, WriteType, IsAnonymous, Username, Password, SecurityMode, SecurityPolicy, Valid }

        /// <summary>
        /// Maps import/export column names, case-insensitively, to the names of public properties.
        /// Every mapped property is a string, so UpdateDocProperty can assign text through
        /// reflection and let each setter parse it.
        /// </summary>
        private static readonly Dictionary<string, string> headerDictionary = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
        {
            { "enable", "Enable" },
            { "target", "Target" },
            { "port", "PortString" },
            { "servername", "ServerName" },
            { "action", "ActionString" },
            { "write", "Write" },
            { "isanonymous", "IsAnonymousString" },
            { "username", "Username" },
            { "password", "Password" },
            { "securitymode", "SecurityMode" },
            { "securitypolicy", "SecurityPolicy" },
            { "readtype", "ReadTypeString" },
            { "readinterval", "ReadIntervalString" },
            { "publishinginterval", "PublishingIntervalString" },
            { "maxnotificationsperpublish", "MaxNotificationsPerPublishString" },
            { "subscriptionpriority", "SubscriptionPriorityString" },
            { "samplinginterval", "SamplingIntervalString" },
            { "queuesize", "QueueSizeString" },
            { "discardoldest", "DiscardOldestString" }
        };

        /// <summary>
        /// Set by CopyDeviceValueTo around the Save of a device it has just filled. This stops that
        /// Save from reloading values out of the channel file, which still holds the old values at
        /// that point.
        /// </summary>
        public bool IsUpdateingDeviceInfo { get; set; }

        /// <summary>
        /// Every change also refreshes the source of the Enable expression through
        /// UpdateEnableLogic. A null field reads as "".
        /// </summary>
        public string Enable
        {
            get => m_Enable ?? "";
            set
            {
                // Compares with the raw field, so the same value does nothing: no undo entry and
                // no change notice.
                if (m_Enable == value)
                    return;

                if (!InUndoRedo)
                    SetChanging("Enable");

                m_Enable = value;

                UpdateEnableLogic();

                SetChanged("Enable");
            }
        }

        /// <summary>
        /// The getter trims, but the setter stores the value untrimmed and compares it with the
        /// untrimmed field.
        /// </summary>
        public string Target
        {
            get => m_Target == null ? "" : m_Target.Trim();
            set
            {
                if (m_Target == value)
                    return;

                if (!InUndoRedo)
                    SetChanging("Target");

                m_Target = value;

                SetChanged("Target");
            }
        }

        public int Port
        {
            get => m_Port;
            set
            {
                if (m_Port == value)
                    return;

                if (!InUndoRedo)
                    SetChanging("Port");

                m_Port = value;

                SetChanged("Port");
            }
        }

        /// <summary>
        /// Text form used by table import/export. Text that does not parse as an int, such as
        /// "abc", leaves Port as it was.
        /// </summary>
        public string PortString
        {
            get => Port.ToString();
            set
            {
                int port;
                if (int.TryParse(value, out port))
                {
                    Port = port;
                }
            }
        }

        public string ServerName
        {
            get => m_ServerName ?? "";
            set
            {
                if (m_ServerName == value)
                    return;

                if (!InUndoRedo)
                    SetChanging("ServerName");

                m_ServerName = value;

                SetChanged("ServerName");
            }
        }

        /// <summary>
        /// Maps the base-class Action to localized option text: Read gives the read option, None
        /// gives the write option, and any other action gives the read/write option.
        /// </summary>
        public string ActionString
        {
            get
            {
                string retVal;
                var act = Action;
                if (act == Actions.Read)
                {
                    retVal = StringTable.VXL_OPCDA_DB_ReadOption;
                }
                else if (act == Actions.None)
                {
                    retVal = StringTable.VXL_OPCDA_DB_WriteOption;
                }
                else
                {
                    retVal = StringTable.VXL_OPCDA_DB_ReadWriteOption;
                }

                return retVal;
            }
            set
            {
                // The comparison ignores case, so "READ" and "read" both match a read option whose
                // text is "Read". Text that matches no option leaves Action unchanged.
                value = value.ToLower();

                if (value == StringTable.VXL_OPCDA_DB_ReadOption.ToLower())
                {
                    Action = Actions.Read;
                }
                else if (value == StringTable.VXL_OPCDA_DB_WriteOption.ToLower())
                {
                    Action = Actions.None;
                }
                else if (value == StringTable.VXL_OPCDA_DB_ReadWriteOption.ToLower())
                {
                    Action = Actions.ReadWrite;
                }
            }
        }

        /// <summary>
        /// Index form of m_SyncWrite. Only "TRUE" in any letter case gives 1, and null or anything
        /// else gives 0.
        /// </summary>
        public int WriteTypeIndex
        {
            get
            {
                if (m_SyncWrite == null || m_SyncWrite.ToUpper() != "TRUE")
                    return 0;

                return 1;
            }
            // Writes the uppercase "FALSE" or "TRUE", and ignores indexes other than 0 and 1. It
            // raises the change only for "SyncWrite", whereas the SyncWrite property raises
            // "WriteTypeIndex" as well.
            set
            {
                if (value == 0 && m_SyncWrite != "FALSE")
                {
                    if (!InUndoRedo)
                        SetChanging("SyncWrite");

                    m_SyncWrite = "FALSE";

                    SetChanged("SyncWrite");
                }
                else if (value == 1 && m_SyncWrite != "TRUE")
                {
                    if (!InUndoRedo)
                        SetChanging("SyncWrite");

                    m_SyncWrite = "TRUE";
                    
                    SetChanged("SyncWrite");
                }
            }
        }

        /// <summary>
        /// Localized text for the write mode: index 0 is the async option and index 1 the sync
        /// option. Setting text that matches neither leaves the mode unchanged.
        /// </summary>
        public string Write
        {
            get
            {
                string retVal;
                if (WriteTypeIndex == 0)
                {
                    retVal = StringTable.OPCUA_Async;
                }
                else
                {
                    retVal = StringTable.OPCUA_Sync;
                }
                return retVal;
            }
            set
            {
                value = value.ToLower();

                if (value == StringTable.OPCUA_Async.ToLower())
                {
                    WriteTypeIndex = 0;
                    return;
                }
                
                if (value == StringTable.OPCUA_Sync.ToLower())
                {
                    WriteTypeIndex = 1;
                    return;
                }
            }
        }

        public bool IsAnonymous
        {
            get => m_IsAnonymous;
            set
            {
                if (m_IsAnonymous == value)
                    return;

                if (!InUndoRedo)
                    SetChanging("IsAnonymous");

                m_IsAnonymous = value;

                SetChanged("IsAnonymous");
            }
        }

        /// <summary>
        /// bool.TryParse ignores case, so "True" and "FALSE" are accepted. The getter always
        /// returns lowercase, for example "true". Text that does not parse is ignored.
        /// </summary>
        public string IsAnonymousString
        {
            get => IsAnonymous.ToString().ToLower();
            set
            {
                bool val;

                if (!bool.TryParse(value, out val))
                    return;

                IsAnonymous = val;
            }
        }

        public string Username
        {
            get => m_Username ?? "";
            set
            {
                if (m_Username == value)
                    return;

                if (!InUndoRedo)
                    SetChanging("Username");

                m_Username = value;

                SetChanged("Username");
            }
        }

        /// <summary>
        /// Stored and copied as plain text. GetHeaderDataList shows it only as asterisks, and
        /// GetDeviceInfo leaves it out.
        /// </summary>
        public string Password
        {
            get => m_Password ?? "";
            set
            {
                if (m_Password == value)
                    return;

                if (!InUndoRedo)
                    SetChanging("Password");

                m_Password = value;

                SetChanged("Password");
            }
        }

        /// <summary>
        /// Null reads as "None", and assigning null is ignored, so the property can never be set
        /// back to null after holding a value.
        /// </summary>
        public string SecurityMode
        {
            get => m_SecurityMode ?? "None";
            set
            {
                if (m_SecurityMode == value)
                    return;

                if (value == null)
                    return;

                if (!InUndoRedo)
                    SetChanging("SecurityMode");

                m_SecurityMode = value;

                SetChanged("SecurityMode");
            }
        }

        /// <summary>
        /// Same null rules as SecurityMode: a missing value reads as "None" and a null assignment
        /// is dropped.
        /// </summary>
        public string SecurityPolicy
        {
            get => m_SecurityPolicy ?? "None";
            set
            {
                if (m_SecurityPolicy == value)
                    return;

                if (value == null)
                    return;

                if (!InUndoRedo)
                    SetChanging("SecurityPolicy");

                m_SecurityPolicy = value;

                SetChanged("SecurityPolicy");
            }
        }

        public int ReadType
        {
            get => m_ReadType;
            set
            {
                if (m_ReadType == value)
                    return;

                if (!InUndoRedo)
                    SetChanging("ReadType");

                m_ReadType = value;

                SetChanged("ReadType");
            }
        }

        /// <summary>
        /// Only the exact texts "subscription" and "force read" are accepted, in any letter case.
        /// Other text leaves ReadType unchanged.
        /// </summary>
        public string ReadTypeString
        {
            get
            {
                switch (ReadType)
                {
                    case 0:
                        return "Subscription";
                    case 1:
                        return "Force Read";
                }

                return "";
            }
            set
            {
                value = value.ToLower();

                if (value == "force read")
                {
                    ReadType = 1;
                }
                else if (value == "subscription")
                {
                    ReadType = 0;
                }
            }
        }

        /// <summary>
        /// Reads 1000 when unset. Because the setter compares the nullable field, setting 1000 on
        /// an unset field still counts as a change: null is not equal to 1000, so SetChanging and
        /// SetChanged both run.
        /// </summary>
        public int ReadInterval
        {
            get => m_ReadInterval ?? 1000;
            set
            {
                int? oldVal = m_ReadInterval;
                int newValue = value;

                if (oldVal == newValue)
                    return;

                if (!InUndoRedo)
                    SetChanging("ReadInterval");

                m_ReadInterval = value;

                SetChanged("ReadInterval");
            }
        }
        public string ReadIntervalString
        {
            get => ReadInterval.ToString();
            set
            {
                int val;

                if (!int.TryParse(value, out val))
                    return;

                ReadInterval = val;
            }
        }

        /// <summary>
        /// This wrapper and the other subscription wrappers below write straight into
        /// m_SubscriptionProperties without SetChanging or SetChanged. They therefore raise no undo
        /// entry and no change notice of their own.
        /// </summary>
        public int PublishingInterval
        {
            get => m_SubscriptionProperties.PublishingInterval;
            set
            {
                if (m_SubscriptionProperties.PublishingInterval == value)
                {
                    return;
                }
                m_SubscriptionProperties.PublishingInterval = value;
            }
        }
        public string PublishingIntervalString
        {
            get => PublishingInterval.ToString();
            set
            {
                int val;
                if (int.TryParse(value, out val))
                {
                    PublishingInterval = val;
                }
            }
        }

        public uint MaxNotificationsPerPublish
        {
            get => m_SubscriptionProperties.MaxNotificationPerPublish;
            set
            {
                if (m_SubscriptionProperties.MaxNotificationPerPublish == value)
                {
                    return;
                }
                m_SubscriptionProperties.MaxNotificationPerPublish = value;
            }
        }

        public string MaxNotificationsPerPublishString
        {
            get => MaxNotificationsPerPublish.ToString();
            set
            {
                uint val;
                if (uint.TryParse(value, out val))
                {
                    MaxNotificationsPerPublish = val;
                }
            }
        }

        /// <summary>
        /// The field is a byte, so only 0 to 255 can be stored.
        /// </summary>
        public byte SubscriptionPriority
        {
            get => m_SubscriptionProperties.Priority;
            set
            {
                if (m_SubscriptionProperties.Priority == value)
                {
                    return;
                }
                m_SubscriptionProperties.Priority = value;
            }
        }

        /// <summary>
        /// byte.TryParse rejects values outside 0 to 255 and text that is not a number, for example
        /// "300" or "-1". In those cases the priority stays as it was.
        /// </summary>
        public string SubscriptionPriorityString
        {
            get => SubscriptionPriority.ToString();
            set
            {
                byte val;
                if (!byte.TryParse(value, out val))
                    return;
                SubscriptionPriority = val;
            }
        }

        public int SamplingInterval
        {
            get => m_SubscriptionProperties.SamplingInterval;
            set
            {
                if (m_SubscriptionProperties.SamplingInterval == value)
                {
                    return;
                }
                m_SubscriptionProperties.SamplingInterval = value;
            }
        }
        public string SamplingIntervalString
        {
            get => SamplingInterval.ToString();
            set
            {
                int val;
                if (int.TryParse(value, out val))
                {
                    SamplingInterval = val;
                }
            }
        }

        public uint QueueSize
        {
            get => m_SubscriptionProperties.QueueSize;
            set
            {
                if (m_SubscriptionProperties.QueueSize == value)
                {
                    return;
                }
                m_SubscriptionProperties.QueueSize = value;
            }
        }
        public string QueueSizeString
        {
            get => QueueSize.ToString();
            set
            {
                uint val;
                if (uint.TryParse(value, out val))
                {
                    QueueSize = val;
                }
            }
        }

        public bool DiscardOldest
        {
            get => m_SubscriptionProperties.DiscardOldest;
            set
            {
                if (m_SubscriptionProperties.DiscardOldest == value)
                {
                    return;
                }
                m_SubscriptionProperties.DiscardOldest = value;
            }
        }
        public string DiscardOldestString
        {
            get => DiscardOldest.ToString().ToLower();
            set
            {
                bool val;
                if (!bool.TryParse(value, out val))
                    return;
                DiscardOldest = val;
            }
        }

        /// <summary>
        /// A missing value reads as 1. The setter always records a change while the field is still
        /// null, even when the new value is 1.
        /// </summary>
        public int ArrayBrowseMode
        {
            get
            {
                if (!m_ArrayBrowseMode.HasValue)
                {
                    return 1;
                }
                return m_ArrayBrowseMode.Value;
            }
            set
            {
                if (m_ArrayBrowseMode.HasValue && m_ArrayBrowseMode.Value == value)
                    return;

                if (!InUndoRedo)
                    SetChanging("ArrayBrowseMode");

                m_ArrayBrowseMode = value;

                SetChanged("ArrayBrowseMode");
            }
        }

        /// <summary>
        /// Assignments here raise neither SetChanging nor SetChanged, so switching the role is not
        /// an undoable edit.
        /// </summary>
        public bool IsDriverDevice
        {
            get => m_IsDriverDevice;
            set
            {
                if (m_IsDriverDevice == value)
                    return;

                m_IsDriverDevice = value;
            }
        }

        #region Output Properties
        /// <summary>
        /// Null reads as "". After deserialization this field is normally null, because
        /// OnDocumentDeserialized moves its contents into Target and Port.
        /// </summary>
        public string Server
        {
            get => m_Server == null ? "" : m_Server;
            set
            {
                if (m_Server == value)
                    return;

                if (!InUndoRedo)
                    SetChanging("Server");

                m_Server = value;
                SetChanged("Server");
            }
        }

        /// <summary>
        /// Exposes Server unchanged.
        /// </summary>
        public string ServerUri => Server;

        public string Status
        {
            get => m_Status == null ? "" : m_Status.Trim();
            set
            {
                if (m_Status == value)
                    return;

                if (!InUndoRedo)
                    SetChanging("Status");

                m_Status = value;

                SetChanged("Status");
            }
        }

        public string StatusRead
        {
            get => m_StatusRead == null ? "" : m_StatusRead.Trim();
            set
            {
                if (m_StatusRead == value)
                    return;

                if (!InUndoRedo)
                    SetChanging("StatusRead");

                m_StatusRead = value;

                SetChanged("StatusRead");
            }
        }

        public string StatusWrite
        {
            get => m_StatusWrite == null ? "" : m_StatusWrite.Trim();
            set
            {
                if (m_StatusWrite == value)
                    return;

                if (!InUndoRedo)
                    SetChanging("StatusWrite");

                m_StatusWrite = value;

                SetChanged("StatusWrite");
            }
        }

        /// <summary>
        /// Raises both "SyncWrite" and "WriteTypeIndex", so views bound to either form refresh.
        /// </summary>
        public string SyncWrite
        {
            get => m_SyncWrite == null ? "" : m_SyncWrite;
            set
            {
                if (m_SyncWrite == value)
                    return;

                if (!InUndoRedo)
                    SetChanging("SyncWrite");

                m_SyncWrite = value;

                SetChanged("SyncWrite");
                SetChanged("WriteTypeIndex");
            }
        }

        /// <summary>
        /// Returns the live object rather than a copy. Changes made through it affect this document
        /// directly and raise no change notice.
        /// </summary>
        public OPCUASubscriptionProperties SubscriptionProperties => m_SubscriptionProperties;

        #endregion
        #endregion

        #region IUndo Members
        public bool InUndoRedo
        {
            get => m_InUndoRedo; 

            set
            {
                m_InUndoRedo = value;
            }
        }
        #endregion

        #region IEditorDocument Members

        public ILogicalExpr EnableLogic => m_EnableLogic;

        /// <summary>
        /// One factory, static and shared by all documents, builds both the Enable expressions and
        /// the compilers.
        /// </summary>
        [NonSerialized]
        private static LogicalFactory m_LogicalFactory = new LogicalFactory();
        /// <summary>
        /// Current compiler for this document. BuildDll disposes and replaces it, and Dispose
        /// releases it.
        /// </summary>
        private ILogicalCompiler m_DllCompiler;
        /// <summary>
        /// Holds the constant Enable result when the text is a literal TRUE or FALSE, and null when
        /// the expression must be evaluated.
        /// </summary>
        private bool? m_EnableValue_LastValue;

        /// <summary>
        /// Gets Enable ready for a run. A literal "true" or "false", in any letter case, is cached
        /// as a constant and the expression is dropped. Any other text is compiled with
        /// BuildDll(true), which may load an existing library, and is then subscribed to the engine
        /// with the given activate flag.
        /// </summary>
        public void LoadSaveExpression(IEngine eng, bool activate)
        {
            switch (Enable.ToUpper())
            {
                case "TRUE":
                    m_EnableValue_LastValue = true;
                    m_EnableLogic = null;
                    return;
                case "FALSE":
                    m_EnableValue_LastValue = false;
                    m_EnableLogic = null;
                    return;
                default:
                    m_EnableValue_LastValue = null;
                    // In this branch EvaluateEnable falls through to the expression result,
                    // because the cached constant is cleared here.
                    BuildDll(true);
                    if (m_EnableLogic != null)
                    {
                        m_EnableLogic.Subscribe(eng, this, 2, activate);
                    }
                    return;
            }
        }

        /// <summary>
        /// Returns the cached constant if there is one, otherwise the last result of the
        /// expression, otherwise false. When the expression has not run yet, its LastResultBool
        /// throws ExprNotExecutedExpection, which the catch below handles.
        /// </summary>
        public bool EvaluateEnable()
        {
            bool result;

            try
            {
                if (m_EnableValue_LastValue.HasValue)
                {
                    result = m_EnableValue_LastValue.Value;
                }
                else if (m_EnableLogic != null)
                {
                    result = m_EnableLogic.LastResultBool;
                }
                else
                {
                    result = false;
                }
            }
            catch (ExprNotExecutedExpection) // To catch Enable outside _RUNTIME case, in case user didn't use Enable inside Calc
            {
                // Runs the expression once with no arguments and reads its result. Any failure
                // there is logged as an Enable expression error for this document and gives false.
                try
                {
                    m_EnableLogic.Execute((object[])null);
                    result = m_EnableLogic.LastResultBool;
                }
                catch (Exception ex)
                {
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, new MessageData(StringTable.History_EnableExpr_Error, FullNameDocument, ex,
                        this.GetEditorReference()));
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Re-executes the expression only while it is subscribed. With a literal Enable,
        /// m_EnableLogic is null after LoadSaveExpression, so this does nothing.
        /// </summary>
        public void EnableChanged()
        {
            if (m_EnableLogic == null)
                return;

            if (!m_EnableLogic.IsSubscribed)
                return;

            m_EnableLogic.Execute<bool>((object[])null);
        }

        /// <summary>
        /// Creates the target folder if needed, syncs device values, rebuilds the Enable library,
        /// and then writes the file through base.Save.
        /// </summary>
        public override void Save()
        {
            if (!Directory.Exists(System.IO.Path.GetDirectoryName(this.Path)))
            {
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(this.Path));
            }

            // A channel pushes its values to its devices only when it has unsaved changes. A
            // device reloads the channel values before every save, unless it is itself being saved
            // during a channel push.
            if (IsDriverDevice)
            {
                if (IsDirty)
                {
                    SendDeviceValue();
                }
            }
            else if (!IsUpdateingDeviceInfo)
            {
                CopyDeviceValue();
            }

            // Runs on every Save. A failed compile returns false and does not stop the file from
            // being written.
            BuildDll();
            base.Save();
        }

        /// <summary>
        /// A channel goes through SaveAsDevice, while devices use the standard Save As.
        /// </summary>
        public override void SaveAs()
        {
            if (IsDriverDevice)
            {
                this.SaveAsDevice();
            }
            else
            {
                base.SaveAs();
            }
        }

        /// <summary>
        /// Writes the file through base.Save directly. It skips the directory check, the device
        /// value sync and BuildDll that Save performs.
        /// </summary>
        public void SaveForced()
        {
            if (!HasFile)
            {
                HasFile = true;
            }
            base.Save();
        }

        /// <summary>
        /// Runs the base checks first, then only accepts a file inside a subfolder of the editor
        /// folder. A file placed directly in that folder triggers the error box, and e.Cancel keeps
        /// the dialog open.
        /// </summary>
        public override void SaveFileDialog_FileOk(object sender, CancelEventArgs e)
        {
            SaveFileDialog dialog = sender as SaveFileDialog;

            if (dialog == null)
            {
                return;
            }

            base.SaveFileDialog_FileOk(sender, e);

            if (e.Cancel)
            {
                return;
            }

            // For example, with an editor path 10 characters long, the relative part starts at
            // index 11. "Chan1\dev.opcuacl" splits into 2 parts and is accepted, while
            // "dev.opcuacl" splits into 1 part and is rejected.
            int relativeStart = Editor.Path.Length + 1;

            if (dialog.FileName.Length < relativeStart)
            {
                return;
            }

            if (dialog.FileName.Substring(relativeStart).Split('\\').Length >= 2)
            {
                return;
            }

            CustomMessageBox.Show(Application.Current.MainWindow,
                string.Format(StringTable.SaveFile_ChannelNotFound, Editor.Path),
                StringTable.SaveFile_InvalidDirectory_Caption,
                MessageBoxButton.OK,
                MessageBoxImage.Error);

            e.Cancel = true;
        }

        /// <summary>
        /// Serializes the connection fields as a JSON object, writing raw fields so that nulls stay
        /// null. The password and the read/write status texts are not included.
        /// </summary>
        public string GetDeviceInfo()
        {
            var json = new JsonObject
            {
                { "OpcServer", m_Server },
                { "Target", m_Target },
                { "Port", m_Port },
                { "SyncWrite", m_SyncWrite },
                { "SecurityMode", m_SecurityMode },
                { "SecurityPolicy", m_SecurityPolicy },
                { "IsAnonymous", m_IsAnonymous },
                { "Username", m_Username },
                { "ServerName", m_ServerName },
                { "ReadType", m_ReadType },
                { "ReadInterval", m_ReadInterval },
                { "Status", m_Status }
            };

            json.Add("ArrayBrowseMode", m_ArrayBrowseMode ?? 1);
            // SubscriptionProperties is stored as a JSON string inside the object, not as a nested
            // object. SetDeviceInfo reads it back from that string form.
            json.Add("SubscriptionProperties", JsonConvert.SerializeObject(m_SubscriptionProperties));

            return json.ToString();
        }

        /// <summary>
        /// Reverse of GetDeviceInfo. It assigns fields directly, so it raises no change notices or
        /// undo entries. Any exception during parsing is swallowed, which leaves the fields
        /// assigned before the failure in place.
        /// </summary>
        public void SetDeviceInfo(JsonObject json)
        {
            try
            {
                if (json == null)
                {
                    return;
                }

                m_Server = json["OpcServer"]?.ToString();
                m_Target = json["Target"]?.ToString();
                // int.TryParse sets its out argument to 0 on failure, so a missing or bad "Port"
                // stores 0 rather than keeping the old port. The same holds for ReadType, and
                // bool.TryParse stores false for IsAnonymous.
                int.TryParse(json["Port"]?.ToString(), out m_Port);
                m_SyncWrite = json["SyncWrite"]?.ToString();
                m_SecurityMode = json["SecurityMode"]?.ToString();
                m_SecurityPolicy = json["SecurityPolicy"]?.ToString();
                bool.TryParse(json["IsAnonymous"]?.ToString(), out m_IsAnonymous);
                m_Username = json["Username"]?.ToString();
                // The password is replaced only when the key is present, since GetDeviceInfo never
                // writes one.
                if (json.ContainsKey("Password"))
                {
                    m_Password = json["Password"]?.ToString();
                }
                m_ServerName = json["ServerName"]?.ToString();
                int.TryParse(json["ReadType"]?.ToString(), out m_ReadType);

                int readInterval;
                if (int.TryParse(json["ReadInterval"]?.ToString(), out readInterval))
                {
                    m_ReadInterval = readInterval;
                }

                // A missing or unparsable value becomes 1, matching the default of the getter.
                int arrayBrowseMode;
                if (int.TryParse(json["ArrayBrowseMode"]?.ToString(), out arrayBrowseMode))
                {
                    m_ArrayBrowseMode = arrayBrowseMode;
                }
                else
                {
                    m_ArrayBrowseMode = 1;
                }

                // A missing or empty entry, or one that deserializes to null, is replaced by a
                // fresh default object so the wrappers can rely on it.
                string subscriptionJson = json["SubscriptionProperties"]?.ToString();
                OPCUASubscriptionProperties subscription = string.IsNullOrEmpty(subscriptionJson)
                    ? null
                    : JsonConvert.DeserializeObject<OPCUASubscriptionProperties>(subscriptionJson);

                m_SubscriptionProperties = subscription ?? new OPCUASubscriptionProperties();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Channel-side push. Each device file under Folder, at any depth, is opened through the
        /// editor, filled, and saved. Then every open editor for this channel's devices is updated
        /// in memory without saving.
        /// </summary>
        public void SendDeviceValue()
        {
            string[] childChannelPath = Directory.GetFiles(Folder, "*.opcuacl", SearchOption.AllDirectories);

            for (int i = 0; i < childChannelPath.Length; i++)
            {
                string tempPath = childChannelPath[i];

                if (Editor == null)
                {
                    continue;
                }

                OPCUADocument d = Editor.CreateDocument(tempPath) as OPCUADocument;
                if (d != null)
                {
                    CopyDeviceValueTo(d, true);
                }
            }

            if (Editor?.Container == null)
            {
                return;
            }

            string tempFilePath = GetChannelName(true);

            // The open views are looked up by the channel file path that GetChannelName(true)
            // builds.
            IList<IView> list = Editor?.Container.GetChannelDriversOpened(tempFilePath);

            if (list == null)
            {
                return;
            }

            foreach (IView v in list)
            {
                if (v == null)
                {
                    continue;
                }

                OPCUADocument d = v.Document as OPCUADocument;

                if (d == null)
                {
                    continue;
                }

                // The values are copied through setters that raise change notices. Restoring the
                // earlier IsDirty keeps an open device that had no edits from looking modified.
                bool previousIsDirty = d.IsDirty;
                CopyDeviceValueTo(d, false);
                d.IsDirty = previousIsDirty;
            }
        }

        /// <summary>
        /// Copy all the device values from this instance to another instance. Do not copy all object reference.
        /// </summary>
        /// <param name="target">Document receiving the values</param>
        /// <param name="save">Save the target document after copying</param>
        private void CopyDeviceValueTo(OPCUADocument target, bool save)
        {
            if (target == null)
            {
                return;
            }

            // Target setters are used, so the target raises change notices and undo entries unless
            // it is itself in undo/redo. Target, Port and the other fields go out as raw values,
            // but ReadInterval and ArrayBrowseMode go out with their getter defaults applied.
            target.Server = m_Server;
            target.Target = m_Target;
            target.Port = m_Port;
            target.SyncWrite = m_SyncWrite;
            target.SecurityMode = m_SecurityMode;
            target.SecurityPolicy = m_SecurityPolicy;
            target.IsAnonymous = m_IsAnonymous;
            target.Username = m_Username;
            target.Password = m_Password;
            target.ServerName = m_ServerName;
            target.ReadType = m_ReadType;
            target.ReadInterval = m_ReadInterval ?? 1000;
            target.ArrayBrowseMode = m_ArrayBrowseMode ?? 1;

            target.Status = m_Status;

            // The target gets the result of Clone, or a new default object, rather than this
            // document's own instance.
            target.m_SubscriptionProperties = m_SubscriptionProperties == null ? new OPCUASubscriptionProperties() : m_SubscriptionProperties.Clone();

            // The flag stays set only for the duration of the Save, so the target's Save skips
            // CopyDeviceValue and keeps the values just written.
            if (save)
            {
                target.IsUpdateingDeviceInfo = true;
                target.Save();
                target.IsUpdateingDeviceInfo = false;
            }
        }


        /// <summary>
        /// Check if configuration impacts the channel.
        /// </summary>
        /// <returns></returns>
        public bool IsSameChannelConfig(Dictionary<string, string> configuration)
        {
            //return false if param is null
            if (configuration == null)
            {
                return false;
            }

            // Default values, which act as an accepted alternative to the current value. Only
            // these keys are checked, so subscription columns in the row are ignored.
            var newValues = new Dictionary<string, object>
            {
                { "OpcServer"         , ""      },
                { "Target"            , ""      },
                { "Port"              , 9001    },
                { "SyncWrite"         , "FALSE" },
                { "SecurityMode"      , ""      },
                { "SecurityPolicy"    , ""      },
                { "IsAnonymous"       , false   },
                { "Username"          , ""      },
                { "ServerName"        , ""      },
                { "ReadType"          , 0       },
                { "ReadInterval"      , 1000    }
            };
            // Current raw fields. Null fields, such as an unset ReadInterval, become a null string
            // in the comparison.
            var oldValues = new Dictionary<string, object>
            {
                { "OpcServer"         , m_Server          },
                { "Target"            , m_Target          },
                { "Port"              , m_Port            },
                { "SyncWrite"         , m_SyncWrite       },
                { "SecurityMode"      , m_SecurityMode    },
                { "SecurityPolicy"    , m_SecurityPolicy  },
                { "IsAnonymous"       , m_IsAnonymous     },
                { "Username"          , m_Username        },
                { "ServerName"        , m_ServerName      },
                { "ReadType"          , m_ReadType        },
                { "ReadInterval"      , m_ReadInterval    },
            };

            // Copied with lowercased keys into dictionaries that ignore case, so row columns like
            // "Port" or "PORT" match the key "port".
            var config = configuration.ToDictionary(
                kvp => kvp.Key.ToLowerInvariant(),
                kvp => kvp.Value,
                StringComparer.OrdinalIgnoreCase);

            var oldVals = oldValues.ToDictionary(
                kvp => kvp.Key.ToLowerInvariant(),
                kvp => kvp.Value,
                StringComparer.OrdinalIgnoreCase);

            // Example: a row has "port"="4840". If m_Port is 9001, "4840" differs from both the
            // default "9001" and the current "9001", so the result is false. If m_Port is already
            // 4840, the current value matches and the check passes.
            foreach (var col in newValues)
            {
                var key = col.Key.ToLowerInvariant();

                var newVal = col.Value?.ToString();

                if (config.TryGetValue(key, out var csvVal))
                {
                    oldVals.TryGetValue(key, out var oldValObj);
                    var oldVal = oldValObj?.ToString();

                    if (!string.Equals(csvVal, newVal, StringComparison.OrdinalIgnoreCase) &&
                        !string.Equals(csvVal, oldVal, StringComparison.OrdinalIgnoreCase))
                    {
                        // A difference still passes when both the row value and the default are
                        // empty.
                        if (!string.IsNullOrEmpty(csvVal) || !string.IsNullOrEmpty(newVal))
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Creates the Enable expression on first use, named after the compiled group name of the
        /// document plus "_Enable", and sets its source. bool.TryParse ignores case, so "True"
        /// becomes the source "true".
        /// </summary>
        public void UpdateEnableLogic()
        {
            bool enable;

            if (m_EnableLogic == null)
            {
                //Create the Kernel.Logic for the Enable
                m_EnableLogic = m_LogicalFactory.CreateExpr(Kernel.Helpers.Paths.ReturnCompiledGroupName(FullName, Editor?.DocDirectory) + "_Enable", false);
            }

            //The convention for the enable is as follows:
            // - if the enable is true or false, it will be stored as lowercase "true" or lowercase "false"
            // - else if the enable is anything else, it will be stored in m_Enable property but recalculated in EvaluateEnable
            if (bool.TryParse(Enable, out enable))
            {
                m_EnableLogic.SourceCode = Enable.ToLower();
            }
            else
            {
                m_EnableLogic.SourceCode = Enable;
            }
        }

        #region Device
        /// <summary>
        /// Builds one row of cell texts for export in a fixed column order. Enable, Target, Port,
        /// ServerName, Action, Write, IsAnonymous, Username, the masked Password, SecurityMode,
        /// SecurityPolicy and ReadType always come first. They are followed by the six subscription
        /// values or by the read interval.
        /// </summary>
        public List<string> GetHeaderDataList()
        {
            var list = new List<string>();

            string newEnable = Enable;
            string newSecurityMode = SecurityMode;
            string newReadType = ReadTypeString;

            // user checking similar values enable to true
            list.Add((newEnable == "TRUE" || newEnable == "FALSE") ? (newEnable).ToLower() : (newEnable));
            list.Add(Target);
            list.Add(PortString);
            list.Add(ServerName);
            list.Add(ActionString);
            list.Add(Write);
            list.Add(IsAnonymousString);
            list.Add(Username);
            // Writes as many '*' characters as the password is long, so "abc" becomes "***". An
            // empty password gives an empty cell.
            list.Add(string.Empty.PadLeft(Password.Length, '*'));
            // Only the exact stored value "SignEncrypt" is swapped for its localized text. Other
            // modes are written as stored.
            list.Add(newSecurityMode == "SignEncrypt" ? StringTable.OPCUA_Sign_Encrypt : newSecurityMode);
            list.Add(SecurityPolicy);
            list.Add(newReadType);

            // The column count depends on the read mode. Subscription adds six cells, Force Read
            // adds one, and any other ReadType adds none.
            if (newReadType == "Subscription")
            {
                list.Add(PublishingIntervalString);
                list.Add(MaxNotificationsPerPublishString);
                list.Add(SubscriptionPriorityString);
                list.Add(SamplingIntervalString);
                list.Add(QueueSizeString);
                list.Add(DiscardOldestString);
            }
            else if (newReadType == "Force Read")
            {
                list.Add(ReadIntervalString);
            }

            return list;
        }


        /// <summary>
        /// Find and returns the PropertyInfo of a given column name
        /// </summary>
        /// <param name="name">Column name to find PropertyInfo</param>
        /// <returns>PropertyInfo of a given column name, null otherwise</returns>
        public PropertyInfo GetHeaderPropertyInfo(string name)
        {
            // Lookup ignores case, so "PORT" finds the PortString property. Unknown column names
            // give null.
            if (headerDictionary.TryGetValue(name, out var mappedName))
            {
                return GetType().GetProperty(mappedName);
            }

            return null;
        }

        /// <summary>
        /// Update property object value
        /// </summary>
        /// <param name="key">Property name</param>
        /// <param name="value">Field value</param>
        public override bool UpdateDocProperty(string key, string value)
        {
            // Returns true only when the displayed value actually changed. A key that is not
            // mapped returns false without any change.
            var info = GetHeaderPropertyInfo(key);

            if (info == null)
                return false;

            var propType = info.PropertyType;

            // All mapped properties are strings, so this conversion passes the text through.
            // Parsing, and ignoring bad input, is left to the string setter.
            var convertedValue = Convert.ChangeType(value, propType);

            if (convertedValue == null)
                return false;

            // Compares the getter text before and after the assignment. Input that a setter
            // rejects, such as "abc" for the port, leaves both texts equal and returns false.
            string oldValue = info.GetValue(this).ToString();
            info.SetValue(this, convertedValue);

            string newValue = info.GetValue(this).ToString();

            return oldValue != newValue;
        }
        #endregion

        /// <summary>
        /// Uses the first segment of the document name as the channel folder. For example,
        /// "Chan1\Dev1.opcuacl" gives "Chan1\Chan1.chnl", which is placed under
        /// Paths.OPCUAClientPath when isFullPath is true.
        /// </summary>
        public string GetChannelName(bool isFullPath)
        {
            var tempFilePath = FullNameDocument;

            string tempFilePathNameTemp;

            var directories = tempFilePath.Split(System.IO.Path.DirectorySeparatorChar);
            if (directories.Length == 0)
            {
                return tempFilePath;
            }

            tempFilePathNameTemp = isFullPath ? Paths.OPCUAClientPath : "";

            tempFilePathNameTemp = System.IO.Path.Combine(tempFilePathNameTemp, System.IO.Path.Combine(directories[0], directories[0] + ".chnl"));

            return tempFilePathNameTemp;
        }

        /// <summary>
        /// Device-side pull. It opens the channel file named by GetChannelName(true) through the
        /// editor and copies its connection values into this document. If the editor is missing or
        /// the channel cannot be opened as this type, nothing changes.
        /// </summary>
        public void CopyDeviceValue()
        {
            string channelFullName = GetChannelName(true);
            OPCUADocument channel = Editor?.CreateDocument(channelFullName) as OPCUADocument;

            if (channel == null)
            {
                return;
            }

            {
                // Fields are written directly, so no change notices or undo entries are raised.
                // The values are read through the channel's getters, so nulls arrive as "", "None"
                // or default numbers. Enable, StatusRead and StatusWrite are not copied.
                m_Server = channel.Server;
                m_Target = channel.Target;
                m_Port = channel.Port;
                m_SyncWrite = channel.SyncWrite;
                m_SecurityMode = channel.SecurityMode;
                m_SecurityPolicy = channel.SecurityPolicy;

                m_IsAnonymous = channel.IsAnonymous;

                m_Username = channel.Username;
                m_Password = channel.Password;
                m_ServerName = channel.ServerName;
                m_ReadType = channel.ReadType;
                m_ReadInterval = channel.ReadInterval;
                m_ArrayBrowseMode = channel.ArrayBrowseMode;

                m_SubscriptionProperties = channel.SubscriptionProperties == null ? new OPCUASubscriptionProperties() : channel.SubscriptionProperties.Clone();


                m_Status = channel.Status;
            }
        }
        #endregion

        #region Search

        /// <summary>
        /// Adds a tag reference to the list for each tag in property that matches searchEntry. The
        /// text is split on '\n' and each line is enumerated separately. The last constructor
        /// argument of each reference is false only when the reference info of ed is "Enable" or
        /// "Sync Write".
        /// </summary>
        public override void SearchTags(string searchEntry, string property, List<MessageData> list, EditorReference ed,
            bool isCaseSensitive, bool isMatchWholeWord, int line = -1, int column = -1, int rowGroup = -1,
            int tableLine = -1, int tableColumn = -1, int Inline = -1, int TableCellInline = -1)
        {

            //Check if the references is an empty or white string.
            if(string.IsNullOrEmpty(property))
            {
                //Exit if it is.
                return;
            }
            else
            {
                //Else, do the nomral process and check if there is a tag available.
                var rgEnables = property.Split('\n').ToList();

                foreach (string enable in rgEnables)
                {
                    Kernel.Tag.TagEnumerator te = new Kernel.Tag.TagEnumerator(enable,null);

                    while (te.MoveNext())
                    {
                        string tagFull, sEntry;

                        // A search that ignores case uppercases both sides before comparing.
                        if (isCaseSensitive)
                        {
                            tagFull = te.Current.TagFull;
                            sEntry = searchEntry;
                        }
                        else
                        {
                            tagFull = te.Current.TagFull.ToUpper();
                            sEntry = searchEntry.ToUpper();
                        }

                        // A leading '@' is removed from both sides, so "@Tag1" and "Tag1" compare
                        // equal.
                        if (tagFull.StartsWith('@'.ToString()))
                            tagFull = tagFull.Substring(1);

                        if (sEntry.StartsWith('@'.ToString()))
                            sEntry = sEntry.Substring(1);

                        // Whole-word mode needs an exact match, or the literal entry "*", which
                        // matches every tag. The reference length is the full tag length.
                        if(isMatchWholeWord)
                        {
                            if (tagFull.Equals(sEntry) || searchEntry == "*")
                            {
                                list.Add(CreateTagReference(te.Current.TagFull, new OPCUAEditorReference(
                                    ed.GetReferenceInfo(),
                                    te.Current.Position,
                                    te.Current.TagFull.Length,
                                    tagFull,
                                    ed.GetReferenceInfo() != "Enable" && ed.GetReferenceInfo() != "Sync Write")));
                            }
                        }
                        else
                        {
                            if (sEntry.StartsWith('@'.ToString()))
                            {
                                sEntry = sEntry.Substring(1);

                                if (tagFull.StartsWith(sEntry) || searchEntry == "@*")
                                {
                                    list.Add(CreateTagReference(te.Current.TagFull, new OPCUAEditorReference(
                                        ed.GetReferenceInfo(),
                                        te.Current.Position,
                                        searchEntry.Length + 1,
                                        tagFull,
                                        ed.GetReferenceInfo() != "Enable" && ed.GetReferenceInfo() != "Sync Write")));
                                }
                            }
                            else
                            {
                                // Wildcards: "*abc*" matches tags containing "abc", "*abc" matches
                                // the ending, "abc*" matches the start, and plain text matches any
                                // tag that contains it. These references use searchEntry.Length +
                                // 1 as their length.
                                var sEntryCopy = sEntry;
                                if (sEntry.StartsWith("*") && sEntry.EndsWith("*"))
                                {
                                    sEntryCopy = sEntryCopy.Replace("*", "");

                                    if (tagFull.Contains(sEntryCopy))
                                    {
                                        list.Add(CreateTagReference(te.Current.TagFull, new OPCUAEditorReference(
                                            ed.GetReferenceInfo(),
                                            te.Current.Position,
                                            searchEntry.Length + 1,
                                            tagFull,
                                            ed.GetReferenceInfo() != "Enable" && ed.GetReferenceInfo() != "Sync Write")));
                                    }
                                }
                                else if (sEntry.StartsWith("*") && !sEntry.EndsWith("*"))
                                {
                                    sEntryCopy = sEntryCopy.Substring(1);

                                    if (tagFull.EndsWith(sEntryCopy))
                                    {
                                        list.Add(CreateTagReference(te.Current.TagFull, new OPCUAEditorReference(
                                            ed.GetReferenceInfo(),
                                            te.Current.Position,
                                            searchEntry.Length + 1,
                                            tagFull,
                                            ed.GetReferenceInfo() != "Enable" && ed.GetReferenceInfo() != "Sync Write")));
                                    }
                                }
                                else if (sEntry.EndsWith("*") && !sEntry.StartsWith("*"))
                                {
                                    sEntryCopy = sEntryCopy.Replace("*", "");

                                    if (tagFull.StartsWith(sEntryCopy))
                                    {
                                        list.Add(CreateTagReference(te.Current.TagFull, new OPCUAEditorReference(
                                            ed.GetReferenceInfo(),
                                            te.Current.Position,
                                            searchEntry.Length + 1,
                                            tagFull,
                                            ed.GetReferenceInfo() != "Enable" && ed.GetReferenceInfo() != "Sync Write")));
                                    }
                                }
                                else if (tagFull.Contains(sEntry) || searchEntry == "*")
                                {
                                    list.Add(CreateTagReference(te.Current.TagFull, new OPCUAEditorReference(
                                        ed.GetReferenceInfo(),
                                        te.Current.Position,
                                        searchEntry.Length + 1,
                                        tagFull,
                                        ed.GetReferenceInfo() != "Enable" && ed.GetReferenceInfo() != "Sync Write")));
                                }
                            }
                        }
                    }
                    // Each enumerator is disposed before the next line is scanned.
                    te.Dispose();
                    te = null;
                }
            }            
        }

        /// <summary>
        /// Searches the tag list shown in the grid for this document's OPC UA tags. Each entry is
        /// given a leading '@' before it goes to SearchTags, which strips it again when comparing.
        /// All hits are labelled "Tags List".
        /// </summary>
        private void SearchInTagHeader(List<MessageData> lstMessages, string searchEntry, bool isCaseSensitive, bool isMatchWholeWord)
        {
            string path = FullNameDocument;
            string type = ServerType.OpcUA.ToString();

            IEnumerable<string> currentList = Editors.Controls.TagsGrid.SearchTagsGrid(type, path);

            Func<string, string> addAt = (s) => s.StartsWith('@'.ToString()) ? s : "@" + s;

            foreach (var field in currentList)
            {
                SearchTags(searchEntry, addAt(field), lstMessages, GetEditorReference("Tags List"), isCaseSensitive, isMatchWholeWord);
            }
        }

        public override EditorReference GetEditorReference()
        {
            return new OPCUAEditorReference();
        }

        public EditorReference GetEditorReference(string info)
        {
            return new OPCUAEditorReference(info);
        }

        /// <summary>
        /// Search and Returns the found searchEntry
        /// </summary>
        /// <param name="searchEntry">To be search value</param>
        /// <param name="isCaseSensitive"></param>
        /// <param name="isMatchWholeWord"></param>
        /// <returns>Found search value</returns>
        public override List<MessageData> GetTagReferences(string searchEntry, bool isCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
        {
            // Collects matches from the Enable text and from the tag grid. When replace is set and
            // the Enable text has a match, only the last such match in Enable is rewritten with
            // newName, and the document is then saved.
            var lstMessages = new List<MessageData>();

            // to know if enable has reference.
            bool hasReference = false;

            int count = 0;
            // Enable is searched only when it contains '@'. A literal such as "TRUE" is never
            // scanned.
            if (Enable.Contains('@'))
            {
                count = lstMessages.Count;

                SearchTags(searchEntry, Enable, lstMessages, GetEditorReference("Enable"), isCaseSensitive, isMatchWholeWord);

                if(replace && lstMessages.Count > count)
                {
                    hasReference = true;

                    // Removes Length - 1 characters after the one at Column, then inserts newName
                    // there. For Column 0 and Length 5 on "@Tag1", "Tag1" is removed, leaving "@",
                    // and the result is "@" followed by newName.
                    var editRef = (OPCUAEditorReference)lstMessages[lstMessages.Count - 1].m_Reference;

                    this.Enable = this.Enable.Remove(editRef.Column + 1 , editRef.Length - 1);

                    Enable = Enable.Insert(editRef.Column + 1, newName);
                }
            }
            SearchInTagHeader(lstMessages, searchEntry, isCaseSensitive, isMatchWholeWord);

            // to be able to save the replaced tag in the view.
            if (hasReference == true)
            {
                // Dispatcher.Invoke runs SaveDocument synchronously on the dispatcher of the
                // current thread, so the file is saved before the list is returned.
                Dispatcher dispatcher = Dispatcher.CurrentDispatcher;
                dispatcher.Invoke(new System.Action(SaveDocument));
            }

            return lstMessages;
        }
        #endregion

        #region Logical Objects and Expressions

        /// <summary>
        /// Scans every tag manager and keeps tags that belong to this editor's server and whose
        /// group ends with this document's full name. Any exception is swallowed, which returns the
        /// tags collected up to that point.
        /// </summary>
        public override IList<object> getLogicalObjects()
        {
            List<object> tagList = new List<object>();
            try
            {
                Dictionary<string, TagManager> tagMans = TagManager.Managers;
                foreach (TagManager tMan in tagMans.Values)
                {
                    IList<object> tags = tMan.Tags;

                    for (int i = 0; i < tags.Count; i++)
                    {
                        ITag t = tags[i] as ITag;
                        if (t != null && t.CommUri.Server == Editor.Server && t.CommUri.Group.EndsWith(this.FullNameDocument))
                        {
                            tagList.Add(t);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return tagList;
        }

        /// <summary>
        /// Tags are described by their name value, and any other object by ToString.
        /// </summary>
        public override string getLogicalObjectDescription(object logicalObject)
        {
            ITag tag = logicalObject as ITag;
            if (tag != null)
            {
                return tag.Name.ValueString;
            }
            else
            {
                return logicalObject.ToString();
            }
        }

        /// <summary>
        /// Every logical object gets the same communication icon, whatever it is.
        /// </summary>
        public override BitmapImage getLogicalObjectIcon(object logicalObject)
        {
            return Res.LoadBmpPackedImage("/Icons/Comm.ico", "OPCUAClientEditor");
        }

        public override Uri getLogicalObjectIconUri(object logicalObject)
        {
            return Res.GetBmpPackedImageUri("/Icons/Comm.ico", "OPCUAClientEditor");
        }

        #endregion

        #region IValidatable Members

        /// <summary>
        /// Adds to the base result by checking tag syntax in Enable, Status, StatusRead and
        /// StatusWrite. Each tag reference with an error code adds one message, tagged with the
        /// name of the field it came from, and marks the result invalid.
        /// </summary>
        public override bool Validate(ref List<MessageData> errors, bool detailedValition)
        {
            // Evaluate validation from base
            bool isValid = base.Validate(ref errors, detailedValition);

            // Validate 'Enable' and Device 'Status', 'StatusRead' and 'StatusWrite'
            foreach (var entry in new string[] { "Enable", "Status", "StatusRead", "StatusWrite" })
            {
                string enableStatusText;

                switch (entry)
                {
                    case "Status":
                        enableStatusText = m_Status;
                        break;
                    case "StatusWrite":
                        enableStatusText = m_StatusWrite;
                        break;
                    case "StatusRead":
                        enableStatusText = m_StatusRead;
                        break;
                    // A literal TRUE or FALSE, in any letter case, holds no tags, so it is
                    // skipped. Any other Enable text is checked as an expression.
                    default:
                        enableStatusText = m_Enable;
                        if (!string.IsNullOrEmpty(enableStatusText) &&
                            (enableStatusText.ToUpper().Equals("TRUE") || enableStatusText.ToUpper().Equals("FALSE")))
                        {
                            enableStatusText = null;
                        }
                        break;
                }

                if (!string.IsNullOrEmpty(enableStatusText))
                {
                    TagEnumerator trEnumerator = null;

                    trEnumerator = new TagEnumerator(enableStatusText, null);

                    if (trEnumerator != null)
                    {
                        while (trEnumerator.MoveNext())
                        {
                            var tagRef = trEnumerator.Current;
                            if (tagRef == null)
                                continue;

                            // The error key and text are joined as "key - text" inside the
                            // localized message, together with the document name and the field.
                            KeyValuePair<EnumTagStringErrors, string> error = tagRef.ErrorCode;

                            if (error.Key != EnumTagStringErrors.NoError)
                            {
                                errors.Add(new MessageData(
                                    string.Format(StringTable.GeneralValidation_Error,
                                        string.Format("{0} - {1}", error.Key, error.Value), Name, entry),(this as IDocument).FullNameDocument,GetEditorReference(entry)));
                                isValid = false;
                            }
                        }

                        trEnumerator.Dispose();
                        trEnumerator = null;
                    }
                }
            }
            return isValid;
        }

        #endregion

        #region IDeviceAsDriverDocument
        /// <summary>
        /// Compiles the enable logic of this document
        /// </summary>
        /// <param name="isRuntime">If project is in runtime</param>
        /// <returns>True if successful, false otherwise.</returns>
        public override bool BuildDll(bool isRuntime = false)
        {
            // Each call replaces the compiler. The old one is disposed only after the shared
            // Enable expression has been removed from it, so the new compiler can take over the
            // same expression object.
            if (m_DllCompiler != null)
            {
                // The Enable expression is reused by the new compiler, so it is taken out before
                // the old compiler disposes its units.
                m_DllCompiler.Units.Remove(m_EnableLogic);
                ((IDisposable)m_DllCompiler).Dispose();
            }
            m_DllCompiler = m_LogicalFactory.CreateCompiler(true);
            m_DllCompiler.GenerateDll = true;

            UpdateEnableLogic();
            m_DllCompiler.Units.Add(m_EnableLogic);

            // The library name comes from the document Name and the editor DocDirectory, and its
            // output goes to the document Folder.
            m_DllCompiler.Name = Paths.ReturnCompiledGroupName(Name, (this as IDocument).Editor.DocDirectory);
            m_DllCompiler.Path = Folder;

            // At runtime, if a compiled library for this Name already exists in Folder, it is
            // loaded instead of compiled. Otherwise, and always at design time, Compile(true)
            // runs.
            if (isRuntime)
            {
                if (File.Exists(System.IO.Path.Combine(Folder, "SmartView.CustomLogic." + Name) + ".dll"))
                {
                    return m_DllCompiler.Load();
                }
            }

            return m_DllCompiler.Compile(true);
        }

        #endregion

        #region DataMemberProperties

        /// <summary>
        /// Fills in defaults after loading, since the constructor is skipped by DataContract
        /// deserialization.
        /// </summary>
        [OnDeserialized]
        private void OnDocumentDeserialized(StreamingContext e)
        {
            // A document that stored neither username nor password is treated as anonymous, with
            // empty credentials.
            if (m_Username == null && m_Password == null)
            {
                m_IsAnonymous = true;
                m_Username = "";
                m_Password = "";
            }

            if (m_ServerName == null)
            {
                m_ServerName = "";
            }

            if (m_ReadInterval == null)
            {
                m_ReadInterval = 1000;
            }

            if (m_Status == null)
            {
                m_Status = "";
            }

            if (m_StatusRead == null)
            {
                m_StatusRead = "";
            }

            if (m_StatusWrite == null)
            {
                m_StatusWrite = "";
            }

            // Older documents kept target and port together in the server field.
            if (!string.IsNullOrEmpty(m_Server))
            {
                // Example: "host:4840" gives target "host" and port 4840, and "host" alone gives
                // port 9001. A port part that does not parse sets the port to 0. Server is then
                // cleared so the split happens only once.
                var tempURI = m_Server.Split(':');
                m_Target = tempURI[0];
                if (tempURI.Length > 1)
                {
                    int.TryParse(tempURI[1], out m_Port);
                }
                else
                {
                    m_Port = 9001;
                }
                m_Server = null;
            }

            // Guarantees the subscription wrappers always have an object to read and write.
            if (m_SubscriptionProperties == null)
            {
                m_SubscriptionProperties = new OPCUASubscriptionProperties();
            }
        }


        #endregion

        #region Constructor

        /// <summary>
        /// Defaults for a new document: always enabled, anonymous, async writes, port 9001, read
        /// interval 1000, and ArrayBrowseMode 0.
        /// </summary>
        public OPCUADocument()
        {
            m_Server = "";
            m_Target = "";
            m_Port = 9001;
            m_SyncWrite = "FALSE";
            m_Enable = "TRUE";
            m_IsAnonymous = true;
            m_ReadInterval = 1000;
            m_SubscriptionProperties = new OPCUASubscriptionProperties();
            m_ArrayBrowseMode = 0;

        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Runs once. The m_Disposed guard makes repeat calls return immediately. Managed cleanup
        /// disposes the Enable expression and the compiler, then drops the string fields before the
        /// base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_Disposed)
            {
                return;
            }


            if (disposing)
            {
                if (m_EnableLogic != null)
                {
                    ((IDisposable)m_EnableLogic).Dispose();
                    m_EnableLogic = null;
                }
                if (m_DllCompiler != null)
                {
                    ((IDisposable)m_DllCompiler).Dispose();
                    m_DllCompiler = null;
                }

                // After this, the getters that default null return "" or "None" rather than the
                // old values.
                m_Enable = null;
                m_Server = null;
                m_SyncWrite = null;
                m_SecurityMode = null;
                m_SecurityPolicy = null;

                m_Username = null;
                m_Password = null;
                m_ServerName = null;
                m_Target = null;

                m_Status = null;
                m_StatusRead = null;
                m_StatusWrite = null;
            }
            base.Dispose(disposing);
            m_Disposed = true;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Set at the end of Dispose so a second call returns at once.
        /// </summary>
        bool m_Disposed = false;

        #endregion

        #region Private Methods

        /// <summary>
        /// Wraps Save so it can be passed as a System.Action to the dispatcher in GetTagReferences.
        /// </summary>
        private void SaveDocument()
        {
            this.Save();
        }

        #endregion
    }
}
