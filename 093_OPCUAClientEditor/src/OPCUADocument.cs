/*
 * Holds the settings of one OPC UA client channel or device document in the editor: the connection
 * endpoint, security mode and policy, credentials, write mode, read mode with subscription tuning,
 * an enable condition and status tag texts. Most setters ignore equal values and wrap the
 * assignment in the base SetChanging and SetChanged calls, except during undo/redo, when only
 * SetChanged is raised. The enable text is either a TRUE/FALSE literal or an expression that
 * BuildDll compiles into a library; at runtime LoadSaveExpression subscribes it to the engine and
 * EvaluateEnable reads its last result. On Save, a device that is not a driver device first pulls
 * its connection settings from the channel document named by the first segment of its path.
 * GetDeviceInfo and SetDeviceInfo carry the same settings as JSON, and string-typed header
 * properties, found by column key through headerPropertyMap, let a table read and write every
 * setting as text.
 */
using Editors;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Tag;
using Microsoft.CSharp;
using OPCUAClientEditor.Objects;
using OPCUAClientEditor.Objects.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json.Nodes;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;
using System.Text.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Kernel.Messages;
using Kernel.Exceptions;
namespace OPCUAClientEditor
{
    /// <summary>
    /// Serialized as a data contract, so the stored member names are the DataMember Name values
    /// rather than the field names. KnownType lets the serializer write and read enableLogic, which
    /// is declared as an interface, when it holds a LogicalExpr.
    /// </summary>
    [DataContract(Namespace = "OPCUAEditor", Name = "OPCUADocument")]
    [KnownType(typeof(LogicalExpr))]
    public class OPCUADocument : AbstractDocument, IDriverAsDeviceDocument
    {
        /// <summary>
        /// Combined endpoint text. When stored data holds a "host:port" value here, OnDeserialized
        /// splits it into target and port and then sets this field to null, so after loading Server
        /// usually reads as "".
        /// </summary>
        [DataMember(Name = "OpcServer")]
        private string opcServer;

        [DataMember(Name = "Target")]
        private string target;

        [DataMember(Name = "Port")]
        private int port;

        [DataMember(Name = "SyncWrite")]
        private string syncWrite;

        /// <summary>
        /// Either "TRUE" or "FALSE" in any case, or expression text containing tags.
        /// LoadSaveExpression turns it into enableConstant or enableLogic, and UpdateEnableLogic
        /// copies it into the expression source.
        /// </summary>
        [DataMember(Name = "Enable")]
        private string enable;

        [DataMember(Name = "SecurityMode")]
        private string securityMode;

        [DataMember(Name = "SecurityPolicy")]
        private string securityPolicy;

        [DataMember(Name = "EnableLogic")]
        private ILogicalExpr enableLogic;

        [DataMember(Name = "IsAnonymous")]
        private bool isAnonymous;

        [DataMember(Name = "Username")]
        private string username;

        [DataMember(Name = "Password")]
        private string password;

        [DataMember(Name = "ServerName")]
        private string serverName;

        [DataMember(Name = "ReadType")]
        private int readType;

        /// <summary>
        /// Nullable, so a stored document without this member reads back as null; the ReadInterval
        /// getter then reports 1000.
        /// </summary>
        [DataMember(Name = "ReadInterval")]
        private int? readInterval;

        [DataMember(Name = "Status")]
        private string status;

        [DataMember(Name = "StatusRead")]
        private string statusRead;

        [DataMember(Name = "StatusWrite")]
        private string statusWrite;

        /// <summary>
        /// Tuning values used when ReadType is 0 (subscription). The wrapper properties further
        /// down write straight into this instance without change notifications.
        /// </summary>
        [DataMember(Name = "SubscriptionProperties")]
        private OPCUASubscriptionProperties subscriptionProperties;

        /// <summary>
        /// Chooses the branches taken by Save and SaveAs; its setter raises no change notification.
        /// </summary>
        [DataMember(Name = "IsDriverDevice")]
        private bool isDriverDevice;

        /// <summary>
        /// Nullable; the constructor sets 0, but a null value reads as 1 in ArrayBrowseMode,
        /// GetDeviceInfo and CopyDeviceValue.
        /// </summary>
        [DataMember(Name = "ArrayBrowseMode")]
        private int? arrayBrowseMode;

        /// <summary>
        /// Switched through InUndoRedo. While true, setters assign and raise SetChanged but skip
        /// SetChanging.
        /// </summary>
        private bool inUndoRedo = false;

        /// <summary>
        /// Static, so one factory makes the enable expressions and compilers for every document of
        /// this type.
        /// </summary>
        private static LogicalFactory logicalFactory = new LogicalFactory();

        /// <summary>
        /// Compiler holding the enable expression as its only unit; BuildDll replaces it on every
        /// call and Dispose releases it.
        /// </summary>
        private ILogicalCompiler compiler;

        /// <summary>
        /// Set by LoadSaveExpression: true or false when enable is a literal, null when the
        /// expression must be evaluated. EvaluateEnable checks it first.
        /// </summary>
        private bool? enableConstant;

        /// <summary>
        /// While true, Save does not pull settings from the channel document, so values written
        /// into this document are not overwritten by the channel's.
        /// </summary>
        private bool isUpdatingDeviceInfo = false;

        /// <summary>
        /// Maps header column keys, compared case-insensitively, to names of properties of this
        /// class. Every target property is string-typed, so UpdateDocProperty only ever converts
        /// the incoming text to string.
        /// </summary>
        private readonly static Dictionary<string, string> headerPropertyMap = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
        {
            ["enable"] = "Enable",
            ["target"] = "Target",
            ["port"] = "PortString",
            ["servername"] = "ServerName",
            ["action"] = "ActionString",
            ["write"] = "Write",
            ["isanonymous"] = "IsAnonymousString",
            ["username"] = "Username",
            ["password"] = "Password",
            ["securitymode"] = "SecurityMode",
            ["securitypolicy"] = "SecurityPolicy",
            ["readtype"] = "ReadTypeString",
            ["readinterval"] = "ReadIntervalString",
            ["publishinginterval"] = "PublishingIntervalString",
            ["maxnotificationsperpublish"] = "MaxNotificationsPerPublishString",
            ["subscriptionpriority"] = "SubscriptionPriorityString",
            ["samplinginterval"] = "SamplingIntervalString",
            ["queuesize"] = "QueueSizeString",
            ["discardoldest"] = "DiscardOldestString"
        };

        /// <summary>
        /// Makes Dispose run its cleanup once; a second call only returns.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Defaults for a new document: port 9001, asynchronous write, enabled, anonymous login,
        /// read interval 1000 and array browse mode 0. Documents read from stored data get missing
        /// values filled in OnDeserialized.
        /// </summary>
        public OPCUADocument()
        {
            this.opcServer = "";
            this.target = "";
            this.port = 9001;
            this.syncWrite = "FALSE";
            this.enable = "TRUE";
            this.isAnonymous = true;
            this.readInterval = new int?(1000);
            this.subscriptionProperties = new OPCUASubscriptionProperties();
            this.arrayBrowseMode = new int?(0);
        }

        /// <summary>
        /// Plain flag with no change notification; Save reads it to decide whether to copy the
        /// channel settings.
        /// </summary>
        public bool IsUpdateingDeviceInfo
        {
            get
            {
                return this.isUpdatingDeviceInfo;
            }
            set
            {
                this.isUpdatingDeviceInfo = value;
            }
        }

        /// <summary>
        /// Returns "" for a null field. The setter rebuilds the source text of enableLogic through
        /// UpdateEnableLogic before SetChanged, so listeners see an expression that already matches
        /// the new text.
        /// </summary>
        public string Enable
        {
            get
            {
                return this.enable ?? "";
            }
            set
            {
                if (this.enable == value)
                {
                    return;
                }
                if (this.inUndoRedo)
                {
                    this.enable = value;
                    this.UpdateEnableLogic();
                    base.SetChanged("Enable");
                    return;
                }
                base.SetChanging("Enable");
                this.enable = value;
                this.UpdateEnableLogic();
                base.SetChanged("Enable");
            }
        }

        /// <summary>
        /// The getter trims, but the setter compares against the untrimmed field, so setting "plc1"
        /// over " plc1 " still counts as a change and raises notifications.
        /// </summary>
        public string Target
        {
            get
            {
                if (this.target != null)
                {
                    return this.target.Trim();
                }
                return "";
            }
            set
            {
                if (this.target == value)
                {
                    return;
                }
                if (this.inUndoRedo)
                {
                    this.target = value;
                    base.SetChanged("Target");
                    return;
                }
                base.SetChanging("Target");
                this.target = value;
                base.SetChanged("Target");
            }
        }

        /// <summary>
        /// Numeric port; OnDeserialized and SetDeviceInfo write the field directly and can leave it
        /// at 0 when the text does not parse.
        /// </summary>
        public int Port
        {
            get
            {
                return this.port;
            }
            set
            {
                if (this.port == value)
                {
                    return;
                }
                if (this.inUndoRedo)
                {
                    this.port = value;
                    base.SetChanged("Port");
                    return;
                }
                base.SetChanging("Port");
                this.port = value;
                base.SetChanged("Port");
            }
        }

        /// <summary>
        /// Text form of Port for the header table. Text that is not an integer is ignored with no
        /// notification, for example "4840" sets 4840 while "48x0" leaves Port as it is.
        /// </summary>
        public string PortString
        {
            get
            {
                return this.Port.ToString();
            }
            set
            {
                int num;
                if (int.TryParse(value, out num))
                {
                    this.Port = num;
                }
            }
        }

        public string ServerName
        {
            get
            {
                return this.serverName ?? "";
            }
            set
            {
                if (this.serverName == value)
                {
                    return;
                }
                if (this.inUndoRedo)
                {
                    this.serverName = value;
                    base.SetChanged("ServerName");
                    return;
                }
                base.SetChanging("ServerName");
                this.serverName = value;
                base.SetChanged("ServerName");
            }
        }

        /// <summary>
        /// Shows the base Action as a localized label; any Action other than Read or Write shows
        /// the read/write label. The setter compares lowercased text against the lowercased labels,
        /// and text matching none leaves Action unchanged.
        /// </summary>
        public string ActionString
        {
            get
            {
                Actions action = base.Action;
                if (action == Actions.Read)
                {
                    return StringTable.VXL_OPCDA_DB_ReadOption;
                }
                else if (action == Actions.Write)
                {
                    return StringTable.VXL_OPCDA_DB_WriteOption;
                }
                else
                {
                    return StringTable.VXL_OPCDA_DB_ReadWriteOption;
                }
            }
            set
            {
                value = value.ToLower();
                if (value == StringTable.VXL_OPCDA_DB_ReadOption.ToLower())
                {
                    base.Action = Actions.Read;
                    return;
                }
                else if (value == StringTable.VXL_OPCDA_DB_WriteOption.ToLower())
                {
                    base.Action = Actions.Write;
                    return;
                }
                else if (value == StringTable.VXL_OPCDA_DB_ReadWriteOption.ToLower())
                {
                    base.Action = Actions.ReadWrite;
                    return;
                }
            }
        }

        /// <summary>
        /// Returns 1 when syncWrite is "TRUE" in any case, otherwise 0. The setter accepts only 0
        /// and 1 and writes the uppercase literal, so setting 1 over a stored "true" rewrites it to
        /// "TRUE" and raises a change; other values are ignored.
        /// </summary>
        public int WriteTypeIndex
        {
            get
            {
                if (this.syncWrite != null && this.syncWrite.ToUpper() == "TRUE")
                {
                    return 1;
                }
                return 0;
            }
            set
            {
                if (value == 0)
                {
                    if (this.syncWrite == "FALSE")
                    {
                        return;
                    }
                    if (!this.inUndoRedo)
                    {
                        base.SetChanging("SyncWrite");
                    }
                    this.syncWrite = "FALSE";
                    base.SetChanged("SyncWrite");
                    return;
                }
                if (value == 1)
                {
                    if (this.syncWrite == "TRUE")
                    {
                        return;
                    }
                    if (!this.inUndoRedo)
                    {
                        base.SetChanging("SyncWrite");
                    }
                    this.syncWrite = "TRUE";
                    base.SetChanged("SyncWrite");
                }
            }
        }

        /// <summary>
        /// Localized synchronous/asynchronous label derived from WriteTypeIndex. The setter goes
        /// through WriteTypeIndex, so SyncWrite notifications fire; unrecognized text is ignored.
        /// </summary>
        public string Write
        {
            get
            {
                if (this.WriteTypeIndex != 0)
                {
                    return StringTable.OPCUA_Sync;
                }
                return StringTable.OPCUA_Async;
            }
            set
            {
                value = value.ToLower();
                if (value == StringTable.OPCUA_Async.ToLower())
                {
                    this.WriteTypeIndex = 0;
                    return;
                }
                if (value == StringTable.OPCUA_Sync.ToLower())
                {
                    this.WriteTypeIndex = 1;
                }
            }
        }

        public bool IsAnonymous
        {
            get
            {
                return this.isAnonymous;
            }
            set
            {
                if (this.isAnonymous == value)
                {
                    return;
                }
                else if (this.inUndoRedo)
                {
                    this.isAnonymous = value;
                    base.SetChanged("IsAnonymous");
                    return;
                }
                base.SetChanging("IsAnonymous");
                this.isAnonymous = value;
                base.SetChanged("IsAnonymous");
            }
        }

        /// <summary>
        /// Reads as lowercase "true" or "false". bool.TryParse accepts any case and surrounding
        /// white space, so "TRUE" also works; any other text leaves IsAnonymous unchanged.
        /// </summary>
        public string IsAnonymousString
        {
            get
            {
                return this.IsAnonymous.ToString().ToLower();
            }
            set
            {
                bool flag;
                if (bool.TryParse(value, out flag))
                {
                    this.IsAnonymous = flag;
                }
            }
        }

        public string Username
        {
            get
            {
                return this.username ?? "";
            }
            set
            {
                if (this.username == value)
                {
                    return;
                }
                if (this.inUndoRedo)
                {
                    this.username = value;
                    base.SetChanged("Username");
                    return;
                }
                base.SetChanging("Username");
                this.username = value;
                base.SetChanged("Username");
            }
        }

        /// <summary>
        /// Stored as plain text; GetHeaderDataList shows only asterisks of the same length, and
        /// GetDeviceInfo leaves it out of the JSON.
        /// </summary>
        public string Password
        {
            get
            {
                return this.password ?? "";
            }
            set
            {
                if (this.password == value)
                {
                    return;
                }
                if (this.inUndoRedo)
                {
                    this.password = value;
                    base.SetChanged("Password");
                    return;
                }
                base.SetChanging("Password");
                this.password = value;
                base.SetChanged("Password");
            }
        }

        /// <summary>
        /// A null field reads as "None", and null assignments are ignored, so once set the field
        /// cannot be returned to null through this property.
        /// </summary>
        public string SecurityMode
        {
            get
            {
                return this.securityMode ?? "None";
            }
            set
            {
                if (value == null)
                {
                    return;
                }
                else if (this.securityMode == value)
                {
                    return;
                }
                else if (this.inUndoRedo)
                {
                    this.securityMode = value;
                    base.SetChanged("SecurityMode");
                    return;
                }
                base.SetChanging("SecurityMode");
                this.securityMode = value;
                base.SetChanged("SecurityMode");
            }
        }

        /// <summary>
        /// Same rules as SecurityMode: null reads as "None" and null assignments are ignored.
        /// </summary>
        public string SecurityPolicy
        {
            get
            {
                return this.securityPolicy ?? "None";
            }
            set
            {
                if (value == null)
                {
                    return;
                }
                else if (this.securityPolicy == value)
                {
                    return;
                }
                else if (this.inUndoRedo)
                {
                    this.securityPolicy = value;
                    base.SetChanged("SecurityPolicy");
                    return;
                }
                base.SetChanging("SecurityPolicy");
                this.securityPolicy = value;
                base.SetChanged("SecurityPolicy");
            }
        }

        /// <summary>
        /// 0 means subscription and 1 means force read, as ReadTypeString maps them; the setter
        /// stores any integer.
        /// </summary>
        public int ReadType
        {
            get
            {
                return this.readType;
            }
            set
            {
                if (this.readType == value)
                {
                    return;
                }
                else if (this.inUndoRedo)
                {
                    this.readType = value;
                    base.SetChanged("ReadType");
                    return;
                }
                base.SetChanging("ReadType");
                this.readType = value;
                base.SetChanged("ReadType");
            }
        }

        /// <summary>
        /// Any ReadType other than 0 or 1 reads as "", and GetHeaderDataList then appends no timing
        /// columns. The setter is case-insensitive and ignores other text.
        /// </summary>
        public string ReadTypeString
        {
            get
            {
                int num = this.ReadType;
                if (num != 0)
                {
                    if (num != 1)
                    {
                        return "";
                    }
                    return "Force Read";
                }
                return "Subscription";
            }
            set
            {
                value = value.ToLower();
                if (value == "force read")
                {
                    this.ReadType = 1;
                    return;
                }
                else if (value == "subscription")
                {
                    this.ReadType = 0;
                    return;
                }
            }
        }

        /// <summary>
        /// A null field reads as 1000.
        /// </summary>
        public int ReadInterval
        {
            get
            {
                return this.readInterval ?? 1000;
            }
            set
            {
                int? current = this.readInterval;
                int? newValue = value;
                // Written-out nullable equality: values are equal only when both have the same
                // number or both are null. For example, with the field null and 1000 assigned, the
                // getter already showed 1000, but HasValue differs, so 1000 is stored and a change
                // is raised.
                if (!(current.GetValueOrDefault() == newValue.GetValueOrDefault() & current.HasValue == newValue.HasValue))
                {
                    if (this.inUndoRedo)
                    {
                        this.readInterval = new int?(value);
                        base.SetChanged("ReadInterval");
                        return;
                    }
                    base.SetChanging("ReadInterval");
                    this.readInterval = new int?(value);
                    base.SetChanged("ReadInterval");
                }
            }
        }

        public string ReadIntervalString
        {
            get
            {
                return this.ReadInterval.ToString();
            }
            set
            {
                int num;
                if (int.TryParse(value, out num))
                {
                    this.ReadInterval = num;
                }
            }
        }

        /// <summary>
        /// This and the following subscription properties write straight into
        /// subscriptionProperties and raise no SetChanging or SetChanged, so their edits bypass the
        /// notifications the other setters use.
        /// </summary>
        public int PublishingInterval
        {
            get
            {
                return this.subscriptionProperties.PublishingInterval;
            }
            set
            {
                this.subscriptionProperties.PublishingInterval = value;
            }
        }

        /// <summary>
        /// Text that is not an integer is ignored; the same parse-or-ignore rule holds for every
        /// subscription string property below.
        /// </summary>
        public string PublishingIntervalString
        {
            get
            {
                return this.PublishingInterval.ToString();
            }
            set
            {
                int num;
                if (int.TryParse(value, out num))
                {
                    this.PublishingInterval = num;
                }
            }
        }

        public uint MaxNotificationsPerPublish
        {
            get
            {
                return this.subscriptionProperties.MaxNotificationPerPublish;
            }
            set
            {
                this.subscriptionProperties.MaxNotificationPerPublish = value;
            }
        }

        /// <summary>
        /// uint parsing rejects negative text such as "-1", leaving the value unchanged.
        /// </summary>
        public string MaxNotificationsPerPublishString
        {
            get
            {
                return this.MaxNotificationsPerPublish.ToString();
            }
            set
            {
                uint num;
                if (uint.TryParse(value, out num))
                {
                    this.MaxNotificationsPerPublish = num;
                }
            }
        }

        public byte SubscriptionPriority
        {
            get
            {
                return this.subscriptionProperties.Priority;
            }
            set
            {
                this.subscriptionProperties.Priority = value;
            }
        }

        /// <summary>
        /// byte parsing limits the priority to 0..255; "300" fails to parse and leaves the priority
        /// unchanged.
        /// </summary>
        public string SubscriptionPriorityString
        {
            get
            {
                return this.SubscriptionPriority.ToString();
            }
            set
            {
                byte num;
                if (byte.TryParse(value, out num))
                {
                    this.SubscriptionPriority = num;
                }
            }
        }

        public int SamplingInterval
        {
            get
            {
                return this.subscriptionProperties.SamplingInterval;
            }
            set
            {
                this.subscriptionProperties.SamplingInterval = value;
            }
        }

        public string SamplingIntervalString
        {
            get
            {
                return this.SamplingInterval.ToString();
            }
            set
            {
                int num;
                if (int.TryParse(value, out num))
                {
                    this.SamplingInterval = num;
                    return;
                }
            }
        }


        public uint QueueSize
        {
            get
            {
                return this.subscriptionProperties.QueueSize;
            }
            set
            {
                this.subscriptionProperties.QueueSize = value;
            }
        }

        /// <summary>
        /// Like the other numeric texts, only text that parses as uint changes QueueSize.
        /// </summary>
        public string QueueSizeString
        {
            get
            {
                return this.QueueSize.ToString();
            }
            set
            {
                uint num;
                if (uint.TryParse(value, out num))
                {
                    this.QueueSize = num;
                    return;
                }
            }
        }

        public bool DiscardOldest
        {
            get
            {
                return this.subscriptionProperties.DiscardOldest;
            }
            set
            {
                this.subscriptionProperties.DiscardOldest = value;
            }
        }

        /// <summary>
        /// Reads as lowercase "true" or "false"; unparseable text is ignored.
        /// </summary>
        public string DiscardOldestString
        {
            get
            {
                return this.DiscardOldest.ToString().ToLower();
            }
            set
            {
                bool flag;
                if (bool.TryParse(value, out flag))
                {
                    this.DiscardOldest = flag;
                }
            }
        }

        /// <summary>
        /// A null field reads as 1, although the constructor starts new documents at 0.
        /// </summary>
        public int ArrayBrowseMode
        {
            get
            {
                if (this.arrayBrowseMode.HasValue)
                {
                    return this.arrayBrowseMode.Value;
                }
                return 1;
            }
            set
            {
                // A null field never counts as equal, so assigning any value, even 1, stores it
                // and raises a change.
                if (this.arrayBrowseMode.HasValue && this.arrayBrowseMode.Value == value)
                {
                    return;
                }
                if (this.inUndoRedo)
                {
                    this.arrayBrowseMode = new int?(value);
                    base.SetChanged("ArrayBrowseMode");
                    return;
                }
                base.SetChanging("ArrayBrowseMode");
                this.arrayBrowseMode = new int?(value);
                base.SetChanged("ArrayBrowseMode");
            }
        }

        public bool IsDriverDevice
        {
            get
            {
                return this.isDriverDevice;
            }
            set
            {
                this.isDriverDevice = value;
            }
        }

        /// <summary>
        /// Endpoint text kept in opcServer; ServerUri returns the same value.
        /// </summary>
        public string Server
        {
            get
            {
                return this.opcServer ?? "";
            }
            set
            {
                if (this.opcServer == value)
                {
                    return;
                }
                if (this.inUndoRedo)
                {
                    this.opcServer = value;
                    base.SetChanged("Server");
                    return;
                }
                base.SetChanging("Server");
                this.opcServer = value;
                base.SetChanged("Server");
            }
        }

        public string ServerUri
        {
            get
            {
                return this.Server;
            }
        }

        /// <summary>
        /// Status tag text; the getter trims and turns null into "". Validate checks its tags, and
        /// CopyDeviceValue takes it from the channel document.
        /// </summary>
        public string Status
        {
            get
            {
                if (this.status != null)
                {
                    return this.status.Trim();
                }
                return "";
            }
            set
            {
                if (this.status == value)
                {
                    return;
                }
                if (this.inUndoRedo)
                {
                    this.status = value;
                    base.SetChanged("Status");
                    return;
                }
                base.SetChanging("Status");
                this.status = value;
                base.SetChanged("Status");
            }
        }

        /// <summary>
        /// Same trimming and change rules as Status, for the read status tag text; it is not copied
        /// from the channel.
        /// </summary>
        public string StatusRead
        {
            get
            {
                if (this.statusRead != null)
                {
                    return this.statusRead.Trim();
                }
                return "";
            }
            set
            {
                if (this.statusRead == value)
                {
                    return;
                }
                if (this.inUndoRedo)
                {
                    this.statusRead = value;
                    base.SetChanged("StatusRead");
                    return;
                }
                base.SetChanging("StatusRead");
                this.statusRead = value;
                base.SetChanged("StatusRead");
            }
        }

        /// <summary>
        /// Same trimming and change rules as Status, for the write status tag text.
        /// </summary>
        public string StatusWrite
        {
            get
            {
                if (this.statusWrite != null)
                {
                    return this.statusWrite.Trim();
                }
                return "";
            }
            set
            {
                if (this.statusWrite == value)
                {
                    return;
                }
                if (this.inUndoRedo)
                {
                    this.statusWrite = value;
                    base.SetChanged("StatusWrite");
                    return;
                }
                base.SetChanging("StatusWrite");
                this.statusWrite = value;
                base.SetChanged("StatusWrite");
            }
        }

        /// <summary>
        /// Accepts any text, unlike WriteTypeIndex, and also raises a change for WriteTypeIndex
        /// because that value is derived from this field.
        /// </summary>
        public string SyncWrite
        {
            get
            {
                return this.syncWrite ?? "";
            }
            set
            {
                if (this.syncWrite == value)
                {
                    return;
                }
                if (!this.inUndoRedo)
                {
                    base.SetChanging("SyncWrite");
                }
                this.syncWrite = value;
                base.SetChanged("SyncWrite");
                base.SetChanged("WriteTypeIndex");
            }
        }

        /// <summary>
        /// Returns the live instance, so callers that change it edit this document's values
        /// directly with no notification.
        /// </summary>
        public OPCUASubscriptionProperties SubscriptionProperties
        {
            get
            {
                return this.subscriptionProperties;
            }
        }

        /// <summary>
        /// Set from outside around undo and redo; setters read it to skip SetChanging.
        /// </summary>
        public bool InUndoRedo
        {
            get
            {
                return this.inUndoRedo;
            }
            set
            {
                this.inUndoRedo = value;
            }
        }

        /// <summary>
        /// Null until UpdateEnableLogic creates it, and set back to null by LoadSaveExpression when
        /// enable is a literal.
        /// </summary>
        public ILogicalExpr EnableLogic
        {
            get
            {
                return this.enableLogic;
            }
        }

        /// <summary>
        /// Prepares the enable condition for a run. A TRUE or FALSE literal (any case) is cached in
        /// enableConstant and drops the expression; other text clears the constant, builds or loads
        /// the library and subscribes the expression to the engine.
        /// </summary>
        public void LoadSaveExpression(IEngine eng, bool activate)
        {
            string str = this.enable.ToUpper();
            if (str == "TRUE")
            {
                this.enableConstant = new bool?(true);
                this.enableLogic = null;
                return;
            }
            else if (!(str == "FALSE"))
            {
                // Clearing the constant makes EvaluateEnable read the expression result instead.
                this.enableConstant = null;
                // Runtime build: an existing library file is loaded and compilation happens only
                // when it is missing.
                this.BuildDll(true);
                ILogicalExpr expr = this.enableLogic;
                if (expr != null)
                {
                    // Registers the expression for the EnableChanged engine event; activate is
                    // passed through unchanged.
                    expr.Subscribe(eng, this, (int)Kernel.Helpers.EngineEventTypes.EnableChanged, activate);
                    return;
                }
            }
            else
            {
                this.enableConstant = new bool?(false);
                this.enableLogic = null;
            }
        }

        /// <summary>
        /// Returns the cached literal when there is one, false when there is no expression, and
        /// otherwise the last result of the expression.
        /// </summary>
        public bool EvaluateEnable()
        {
            bool flag;
            try
            {
                if (this.enableConstant.HasValue)
                {
                    flag = this.enableConstant.Value;
                }
                else if (this.enableLogic == null)
                {
                    flag = false;
                }
                else
                {
                    flag = this.enableLogic.LastResultBool;
                }
            }
            catch (ExprNotExecutedExpection)
            {
                // The expression has not run yet, so it is executed once here and its result read;
                // any failure in this retry is logged against this document and the document
                // counts as disabled.
                try
                {
                    this.enableLogic.Execute(null);
                    flag = this.enableLogic.LastResultBool;
                }
                catch (Exception exception)
                {
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, new MessageData(StringTable.History_EnableExpr_Error, this.FullNameDocument, exception, this.GetEditorReference()));
                    flag = false;
                }
            }
            return flag;
        }

        /// <summary>
        /// Re-runs the expression only after LoadSaveExpression has subscribed it; otherwise the
        /// call does nothing.
        /// </summary>
        public void EnableChanged()
        {
            if (this.enableLogic != null && this.enableLogic.IsSubscribed)
            {
                this.enableLogic.Execute<bool>(null);
            }
        }

        /// <summary>
        /// Saves the document after creating its folder, syncing device settings, and recompiling
        /// the enable library.
        /// </summary>
        public override void Save()
        {
            if (!Directory.Exists(System.IO.Path.GetDirectoryName(this.Path)))
            {
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(this.Path));
            }
            // Driver devices send their values only when dirty; other documents take the channel
            // settings unless IsUpdateingDeviceInfo is set.
            if (this.IsDriverDevice)
            {
                if (this.IsDirty)
                {
                    this.SendDeviceValue();
                }
            }
            else if (!this.IsUpdateingDeviceInfo)
            {
                this.CopyDeviceValue();
            }
            // A non-runtime build, so the library is always compiled on save rather than loaded.
            this.BuildDll(false);
            base.Save();
        }

        /// <summary>
        /// Driver devices go through the base SaveAsDevice; all other documents use the plain base
        /// SaveAs.
        /// </summary>
        public override void SaveAs()
        {
            if (this.IsDriverDevice)
            {
                base.SaveAsDevice();
                return;
            }
            base.SaveAs();
        }

        /// <summary>
        /// Marks the document as having a file and calls the base Save directly, so the channel
        /// copy and library build in the override are skipped.
        /// </summary>
        public void SaveForced()
        {
            if (!base.HasFile)
            {
                base.HasFile = true;
            }
            base.Save();
        }

        public override void SaveFileDialog_FileOk(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Builds a JSON text with the connection, security, read and status settings; Enable,
        /// Password, StatusRead and StatusWrite are not included. Null string fields become JSON
        /// null, and a null ArrayBrowseMode is written as 1.
        /// </summary>
        public string GetDeviceInfo()
        {
            // SubscriptionProperties is stored as a string that holds its own Newtonsoft JSON, so
            // SetDeviceInfo has to deserialize that string a second time.
            return (new JsonObject
			{
				{"OpcServer",opcServer},
				{"Target",target},
				{"Port",port},
				{"SyncWrite",syncWrite},
				{"SecurityMode",securityMode},
				{"SecurityPolicy",securityPolicy},
				{"IsAnonymous",isAnonymous},
				{"Username",username},
				{"ServerName",serverName},
				{"ReadType",readType},
				{"ReadInterval",readInterval},
				{"Status",status},
                {"ArrayBrowseMode",arrayBrowseMode.HasValue? arrayBrowseMode.Value : 1},
				{"SubscriptionProperties",JsonConvert.SerializeObject(this.subscriptionProperties)},
			}).ToString();
        }

        /// <summary>
        /// Reads back the JSON shape GetDeviceInfo writes, assigning fields directly without
        /// notifications. A null argument changes nothing, and any exception is swallowed, leaving
        /// the fields assigned before it.
        /// </summary>
        public void SetDeviceInfo(JsonObject json)
        {
            try
			{
				string value;
				
				int num;
                if (json != null)
                {
					// A missing key gives a null node, so absent string members set their fields
					// to null.
					this.opcServer = json["OpcServer"]?.ToString();
					this.target = json["Target"]?.ToString();
					// A failed parse still writes its out value: a missing or bad Port becomes 0,
					// as do ReadType, and IsAnonymous becomes false.
					int.TryParse((json["Port"]?.ToString()), out  this.port);
					this.syncWrite = json["SyncWrite"]?.ToString();
					this.securityMode = json["SecurityMode"]?.ToString();
					this.securityPolicy = json["SecurityPolicy"]?.ToString();
					bool.TryParse((json["IsAnonymous"]?.ToString()),out  this.isAnonymous);
					this.username = json["Username"]?.ToString();
					// The password is kept when the key is absent, which is the case for text from
					// GetDeviceInfo.
					if (json.ContainsKey("Password"))
					{
						this.password = json["Password"]?.ToString();
					}
					this.serverName = json["ServerName"]?.ToString();
					int.TryParse((json["ReadType"]?.ToString()),out  this.readType);
					// An unparseable ReadInterval leaves the current value in place.
					value = json["ReadInterval"]?.ToString();
					if (int.TryParse(value, out num))
					{
						this.readInterval = new int?(num);
					}
					// Reads the key "ArrayBrowseMode" that GetDeviceInfo writes.
					// Any value that does not parse sets the mode to 1.
					var v = json["ArrayBrowseMode"]; 
					int k;
					if (int.TryParse(v?.ToString(), out k))
					{
						this.arrayBrowseMode = k; 
					}
					else
					{
						this.arrayBrowseMode = 1;
					}
					// The nested string is deserialized with Newtonsoft; when the key is absent or
					// the result is null, a fresh default instance is used.
					this.subscriptionProperties = json["SubscriptionProperties"]!= null ? JsonConvert.DeserializeObject<OPCUASubscriptionProperties>(json["SubscriptionProperties"]?.ToString()) : null;
					this.subscriptionProperties = this.subscriptionProperties ?? new OPCUASubscriptionProperties();
				}
				
            }
            catch
            {
            }
        }

        /// <summary>
        /// Derives the channel file from the first path segment of FullNameDocument. For example,
        /// with "Chan1" followed by a separator and "Dev1", it returns Chan1/Chan1.chnl, placed
        /// under Paths.OPCUAClientPath when isFullPath is true.
        /// </summary>
        public string GetChannelName(bool isFullPath)
        {
            string str = this.FullNameDocument;
            string[] strArrays = str.Split(System.IO.Path.DirectorySeparatorChar);
            if (strArrays.Length == 0)
            {
                return str;
            }
            string root = isFullPath ? Paths.OPCUAClientPath : "";
            return System.IO.Path.Combine(root, System.IO.Path.Combine(strArrays[0], $"{strArrays[0]}.chnl"));
        }

        /// <summary>
        /// Copies the connection, security, read and status settings from the channel document into
        /// this document's fields. Nothing happens when there is no editor or the opened document
        /// is not an OPCUADocument.
        /// </summary>
        public void CopyDeviceValue()
        {
			{
				string channelPath = this.GetChannelName(true);
				if (base.Editor != null)
				{
					// Opens the channel document through the editor using its full path.
					OPCUADocument channelDocument = base.Editor.CreateDocument(channelPath) as OPCUADocument;
					if (channelDocument != null)
					{
						// Fields are assigned directly, so no SetChanging or SetChanged is raised
						// for the copied values.
						this.syncWrite = channelDocument.SyncWrite;
						this.port = channelDocument.Port;
						this.target = channelDocument.Target;
						this.opcServer = channelDocument.Server;
						this.securityMode = channelDocument.SecurityMode;
						this.securityPolicy = channelDocument.SecurityPolicy;
						this.isAnonymous = channelDocument.IsAnonymous;
						this.username = channelDocument.Username;
						this.password = channelDocument.Password;
						this.serverName = channelDocument.ServerName;
						this.readType = channelDocument.ReadType;
						this.readInterval = new int?(channelDocument.ReadInterval);
						this.arrayBrowseMode = new int?(channelDocument.ArrayBrowseMode);
						this.status = channelDocument.Status;
						// Cloning keeps this document from sharing one subscription object with
						// the channel, so later edits to either stay separate.
						this.subscriptionProperties = (channelDocument.SubscriptionProperties == null ? new OPCUASubscriptionProperties() : channelDocument.SubscriptionProperties.Clone());
					}
				}
			}
        }

        public void SendDeviceValue()
        {
        }

        private void CopyDeviceValueTo(OPCUADocument document, bool save)
        {
            if (document == null)
            {
                return;
            }
            document.Server = this.opcServer;
            document.Target = this.target;
            document.Port = this.port;
            document.SyncWrite = this.syncWrite;
            document.SecurityMode = this.securityMode;
            document.SecurityPolicy = this.securityPolicy;
            document.IsAnonymous = this.isAnonymous;
            document.Username = this.username;
            document.Password = this.password;
            document.ServerName = this.serverName;
            document.ReadType = this.readType;
            document.ReadInterval = this.readInterval.HasValue ? this.readInterval.Value : 1000;
            document.ArrayBrowseMode = this.arrayBrowseMode.HasValue ? this.arrayBrowseMode.Value : 1;
            document.Status = this.status;
            document.subscriptionProperties = this.subscriptionProperties == null ? new OPCUASubscriptionProperties() : this.subscriptionProperties.Clone();
            if (save)
            {
                document.IsUpdateingDeviceInfo = true;
                document.Save();
                document.IsUpdateingDeviceInfo = false;
            }
        }

        /// <summary>
        /// Decides whether a configuration matches this channel. Only keys listed in defaults are
        /// checked; other keys are ignored, a null configuration gives false and an empty one gives
        /// true.
        /// </summary>
        public bool IsSameChannelConfig(Dictionary<string, string> configuration)
        {
            if (configuration == null)
            {
                return false;
            }

            // Giá trị mặc định cần ánh xạ
            var defaults = new Dictionary<string, object>
            {
                ["OpcServer"] = ""                         ,
                ["Target"] = ""                         ,
                ["Port"] = 9001                                 ,
                ["SyncWrite"] = "FALSE"                         ,
                ["SecurityMode"] = ""             ,
                ["SecurityPolicy"] = ""        ,
                ["IsAnonymous"] = false                         ,
                ["Username"] = ""                               ,
                ["ServerName"] = ""                 ,
                ["ReadType"] = 0                 ,
                ["ReadInterval"] = 1000
            };

            // Giá trị hiện tại từ các thuộc tính của đối tượng
            var currentValues = new Dictionary<string, object>
            {
                ["OpcServer"] = this.opcServer,
                ["Target"] = this.target,
                ["Port"] = this.port,
                ["SyncWrite"] = this.syncWrite,
                ["SecurityMode"] = this.securityMode,
                ["SecurityPolicy"] = this.securityPolicy,
                ["IsAnonymous"] = this.isAnonymous,
                ["Username"] = this.username,
                ["ServerName"] = this.serverName,
                ["ReadType"] = this.readType,
                ["ReadInterval"] = this.readInterval
            };

            // Normalize keys to lowercase để so sánh
            var normalizedConfig = configuration.ToDictionary(
                k => k.Key.ToLowerInvariant(),
                v => v.Value,
                StringComparer.OrdinalIgnoreCase);

            // Normalize current values keys
            var normalizedCurrentValues = currentValues.ToDictionary(
                k => k.Key.ToLowerInvariant(),
                v => v.Value,
                StringComparer.OrdinalIgnoreCase);

            // Compare configuration with defaults and current values
            foreach (var kvp in defaults)
            {
                // Each key is matched case-insensitively, and values are compared as text ignoring
                // case.
                string key = kvp.Key.ToLowerInvariant();
                string value = kvp.Value?.ToString();

                if (normalizedConfig.TryGetValue(key, out var configValue))
                {
                    normalizedCurrentValues.TryGetValue(key, out var currentValue);
                    string currentValueString = currentValue?.ToString();
                    // A value matches when it equals either the default text or the current value.
                    // For example, with port 502, "9001" matches the default and "502" the current
                    // value, while "80" is a mismatch.
                    if (!string.Equals(configValue, value, StringComparison.OrdinalIgnoreCase) &&
                        !string.Equals(configValue, currentValueString, StringComparison.OrdinalIgnoreCase))
                    {
                        // A mismatch is ignored only when both the config value and the default
                        // are empty or null, for example a null Target value against the default
                        // "".
                        if(!string.IsNullOrEmpty(configValue) || !string.IsNullOrEmpty(value))
                        {
							return false; // Mismatch found
						}


                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Creates the enable expression on first use, named from the compiled group name of the
        /// document plus "_Enable", and sets its source to the current enable text.
        /// </summary>
        public void UpdateEnableLogic()
        {
            bool flag;
            if (this.enableLogic == null)
            {
                this.enableLogic = logicalFactory.CreateExpr($"{Paths.ReturnCompiledGroupName(this.FullName, base.Editor?.DocDirectory)}_Enable", false);
            }
            // Boolean literals are stored lowercased, so "TRUE" becomes "true", while expression
            // text such as "@Tag1 > 0" is kept as written.
            if (!bool.TryParse(this.Enable, out flag))
            {
                this.enableLogic.SourceCode = this.Enable;
                return;
            }
            this.enableLogic.SourceCode = this.Enable.ToLower();
        }

        /// <summary>
        /// Builds one display row in the column order of headerPropertyMap: twelve fixed entries,
        /// then one for Force Read or six for Subscription, giving 13 or 18 entries; any other read
        /// type gives 12.
        /// </summary>
        public List<string> GetHeaderDataList()
        {
            List<string> strs = new List<string>();
            string enable = this.Enable;
            string str = this.SecurityMode;
            string readTypeString = this.ReadTypeString;
            string lowerInvariant;
            // Only the exact uppercase literals are lowercased; "True" or expression text is shown
            // as stored.
            if (enable == "TRUE" || enable == "FALSE")
            {
                lowerInvariant = enable.ToLower();
            }
            else
            {
                lowerInvariant = enable;
            }
            strs.Add(lowerInvariant);
            strs.Add(this.Target);
            strs.Add(this.PortString);
            strs.Add(this.ServerName);
            strs.Add(this.ActionString);
            strs.Add(this.Write);
            strs.Add(this.IsAnonymousString);
            strs.Add(this.Username);
            // The password is masked with one asterisk per character, so only its length is
            // visible.
            strs.Add(string.Empty.PadLeft(this.Password.Length, '*'));
            // SignEncrypt is shown through its localized label; every other mode is shown as
            // stored.
            strs.Add((str == "SignEncrypt" ? StringTable.OPCUA_Sign_Encrypt : str));
            strs.Add(this.SecurityPolicy);
            strs.Add(readTypeString);
            if (readTypeString != "Subscription")
            {
                if (readTypeString == "Force Read")
                {
                    strs.Add(this.ReadIntervalString);
                }
            }
            else
            {
                strs.Add(this.PublishingIntervalString);
                strs.Add(this.MaxNotificationsPerPublishString);
                strs.Add(this.SubscriptionPriorityString);
                strs.Add(this.SamplingIntervalString);
                strs.Add(this.QueueSizeString);
                strs.Add(this.DiscardOldestString);
            }
            return strs;
        }

        /// <summary>
        /// Finds tags in a property text that match searchEntry and adds a tag reference for each.
        /// Each line is enumerated separately, with optional case folding, and a leading "@"
        /// removed from both tag and pattern before matching.
        /// </summary>
        public override void SearchTags(string searchEntry, string property, List<MessageData> list, EditorReference ed, bool isCaseSensitive, bool isMatchWholeWord, int line = -1, int column = -1, int rowGroup = -1, int tableLine = -1, int tableColumn = -1, int Inline = -1, int TableCellInline = -1)
        {
            string tagText;
            string pattern;
            if (String.IsNullOrEmpty(property) && (property.Contains('@')))
            {
                return;
            }
            // Tags are enumerated per line, so reported positions are relative to the line they
            // are found in.
            foreach (string propertyLine in property.Split('\n').ToList())
            {
                TagEnumerator tagEnumerator = new TagEnumerator(propertyLine, null);
                while (tagEnumerator.MoveNext())
                {
                    // Case-insensitive search uppercases both sides rather than using a comparison
                    // option.
                    if (isCaseSensitive)
                    {
                        tagText = tagEnumerator.Current.TagFull;
                        pattern = searchEntry;
                    }
                    else
                    {
                        tagText = tagEnumerator.Current.TagFull.ToUpper();
                        pattern = searchEntry.ToUpper();
                    }
                    if (tagText.StartsWith("@"))
                    {
                        tagText = tagText.Substring(1);
                    }
                    if (pattern.StartsWith("@"))
                    {
                        pattern = pattern.Substring(1);
                    }
                    bool matched;
                    // Reported length is the search text plus one for non-whole-word matches, and
                    // the full tag length for whole-word matches.
                    int length = searchEntry.Length + 1;
                    // Match modes: whole word needs equality or a "*" entry; a pattern that still
                    // starts with "@" after the first strip is a prefix match; "*x*" contains,
                    // "*x" ends with, "x*" starts with, and plain text contains. For example,
                    // "Tank*" against "@Tank1" without case matches as a prefix.
                    if (isMatchWholeWord)
                    {
                        matched = tagText.Equals(pattern) || searchEntry == "*";
                        length = tagEnumerator.Current.TagFull.Length;
                    }
                    else if (pattern.StartsWith("@"))
                    {
                        pattern = pattern.Substring(1);
                        matched = tagText.StartsWith(pattern) || searchEntry == "@*";
                    }
                    else if (pattern.StartsWith("*") && pattern.EndsWith("*"))
                    {
                        // Replace removes every asterisk, not just the two ends, so "*a*b*"
                        // searches for "ab".
                        pattern = pattern.Replace("*", "");
                        matched = tagText.Contains(pattern);
                    }
                    else if (pattern.StartsWith("*"))
                    {
                        pattern = pattern.Substring(1);
                        matched = tagText.EndsWith(pattern);
                    }
                    else if (pattern.EndsWith("*"))
                    {
                        pattern = pattern.Replace("*", "");
                        matched = tagText.StartsWith(pattern);
                    }
                    else
                    {
                        matched = tagText.Contains(pattern) || searchEntry == "*";
                    }
                    if (matched)
                    {
                        string referenceInfo = ((OPCUAEditorReference)ed).GetReferenceInfo();
                        // References found from Enable or Sync Write get false here; all others
                        // get true.
                        bool flag = ed.GetReferenceInfo() != "Enable" && ed.GetReferenceInfo() != "Sync Write";
                        list.Add(CreateTagReference(tagEnumerator.Current.TagFull, new OPCUAEditorReference(referenceInfo, tagEnumerator.Current.Position, length, tagText, flag)));
                    }
                }
                // Each enumerator is disposed after its line is scanned.
                tagEnumerator.Dispose();
                tagEnumerator = null;
            }
        }

        /// <summary>
        /// Reference with no info, used when logging enable evaluation errors.
        /// </summary>
        public override EditorReference GetEditorReference()
        {
            return new OPCUAEditorReference();
        }

        /// <summary>
        /// Reference carrying the property name, such as "Enable" or "Status", used for search and
        /// validation messages.
        /// </summary>
        public EditorReference GetEditorReference(string info)
        {
            return new OPCUAEditorReference(info);
        }

        /// <summary>
        /// Searches only the enable text, and only when it contains "@". With replace set, the last
        /// match found is cut out of Enable and newName inserted; earlier matches in the same text
        /// are not replaced.
        /// </summary>
        public override List<MessageData> GetTagReferences(string searchEntry, bool isCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
        {
            List<MessageData> messageDatas = new List<MessageData>();
            int count = 0;
            if (this.Enable.Contains('@'))
            {
                count = messageDatas.Count;
                this.SearchTags(searchEntry, this.Enable, messageDatas, this.GetEditorReference("Enable"), isCaseSensitive, isMatchWholeWord, -1, -1, -1, -1, -1, -1, -1);
                if (replace && messageDatas.Count > count)
                {
                    OPCUAEditorReference textReference = (OPCUAEditorReference)messageDatas[messageDatas.Count - 1].m_Reference;
                    // The offsets start one past the reference column and remove one less than its
                    // length, leaving the character at the column in place; setting Enable raises
                    // notifications and rebuilds the expression source.
                    this.Enable = this.Enable.Remove(textReference.Column + 1, textReference.Length - 1);
                    this.Enable = this.Enable.Insert(textReference.Column + 1, newName);
                }
            }
            return messageDatas;
        }

        /// <summary>
        /// Gathers every tag from all tag managers whose communication server equals the editor's
        /// server and whose group ends with this document's full name. Any exception is swallowed,
        /// returning the tags collected so far.
        /// </summary>
        public override IList<object> getLogicalObjects()
        {
            Dictionary<string, TagManager>.ValueCollection values;
            List<object> logicalObjects = new List<object>();
            Dictionary<string, TagManager> managers = TagManager.Managers;
            try
            {
                values = managers.Values;
                foreach (TagManager tagManager in values)
                {
                    IList<object> tags = tagManager.Tags;
                    for (int i = 0; i < tags.Count; i++)
                    {
                        ITag item = tags[i] as ITag;
                        if (item == null || !(item.CommUri.Server == base.Editor.Server) || !item.CommUri.Group.EndsWith(this.FullNameDocument))
                        {
                            continue;
                        }
                        logicalObjects.Add(item);
                    }
                }
            }
            catch (Exception)
            {
            }
            return logicalObjects;
        }

        /// <summary>
        /// Tags are described by their name text; any other object by its ToString.
        /// </summary>
        public override string getLogicalObjectDescription(object logicalObject)
        {
            ITag tag = logicalObject as ITag;
            if (tag != null)
            {
                return tag.Name.ValueString;
            }
            return logicalObject.ToString();
        }

        /// <summary>
        /// Adds to the base validation one error per faulty tag found in the enable expression
        /// (skipped for TRUE/FALSE literals), Status, StatusRead and StatusWrite. Any such error
        /// makes the result false; a false base result stays false.
        /// </summary>
        public override bool Validate(ref List<MessageData> errors, bool detailedValition)
        {
            bool isValid = base.Validate(ref errors, detailedValition);
            if (!string.IsNullOrEmpty(this.enable) && !this.enable.ToUpper().Equals("TRUE") && !this.enable.ToUpper().Equals("FALSE"))
            {
                TagEnumerator enableEnumerator = new TagEnumerator(this.enable, null);
                while (enableEnumerator.MoveNext())
                {
                    if (enableEnumerator.Current == null)
                    {
                        continue;
                    }
                    KeyValuePair<EnumTagStringErrors, string> errorCode = enableEnumerator.Current.ErrorCode;
                    if (errorCode.Key == EnumTagStringErrors.NoError)
                    {
                        continue;
                    }
                    errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, string.Format("{0} - {1}", errorCode.Key, errorCode.Value), this.Name, "Enable"), this.FullNameDocument, this.GetEditorReference("Enable")));
                    isValid = false;
                }
                enableEnumerator.Dispose();
            }
            if (!string.IsNullOrEmpty(this.status))
            {
                TagEnumerator statusEnumerator = new TagEnumerator(this.status, null);
                while (statusEnumerator.MoveNext())
                {
                    if (statusEnumerator.Current == null)
                    {
                        continue;
                    }
                    KeyValuePair<EnumTagStringErrors, string> errorCode = statusEnumerator.Current.ErrorCode;
                    if (errorCode.Key == EnumTagStringErrors.NoError)
                    {
                        continue;
                    }
                    errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, string.Format("{0} - {1}", errorCode.Key, errorCode.Value), this.Name, "Status"), this.FullNameDocument, this.GetEditorReference("Status")));
                    isValid = false;
                }
                statusEnumerator.Dispose();
            }
            if (!string.IsNullOrEmpty(this.statusRead))
            {
                TagEnumerator statusReadEnumerator = new TagEnumerator(this.statusRead, null);
                while (statusReadEnumerator.MoveNext())
                {
                    if (statusReadEnumerator.Current == null)
                    {
                        continue;
                    }
                    KeyValuePair<EnumTagStringErrors, string> errorCode = statusReadEnumerator.Current.ErrorCode;
                    if (errorCode.Key == EnumTagStringErrors.NoError)
                    {
                        continue;
                    }
                    errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, string.Format("{0} - {1}", errorCode.Key, errorCode.Value), this.Name, "StatusRead"), this.FullNameDocument, this.GetEditorReference("StatusRead")));
                    isValid = false;
                }
                statusReadEnumerator.Dispose();
            }
            if (!string.IsNullOrEmpty(this.statusWrite))
            {
                TagEnumerator statusWriteEnumerator = new TagEnumerator(this.statusWrite, null);
                while (statusWriteEnumerator.MoveNext())
                {
                    if (statusWriteEnumerator.Current == null)
                    {
                        continue;
                    }
                    KeyValuePair<EnumTagStringErrors, string> errorCode = statusWriteEnumerator.Current.ErrorCode;
                    if (errorCode.Key == EnumTagStringErrors.NoError)
                    {
                        continue;
                    }
                    errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, string.Format("{0} - {1}", errorCode.Key, errorCode.Value), this.Name, "StatusWrite"), this.FullNameDocument, this.GetEditorReference("StatusWrite")));
                    isValid = false;
                }
                statusWriteEnumerator.Dispose();
            }
            return isValid;
        }

        /// <summary>
        /// Creates a fresh compiler for the enable expression, named from the document name and
        /// located in its folder. A design-time build always compiles; a runtime build loads the
        /// library file in Folder when it exists and compiles only when it is missing.
        /// </summary>
        public override bool BuildDll(bool isRuntime = false)
        {
            // The enable expression is reused by the new compiler, so it is taken out before the
            // old compiler disposes its units.
            this.compiler?.Units.Remove(this.enableLogic);
            this.compiler?.Dispose();
            // The compiler is created anew on every call, so old units never accumulate.
            this.compiler = logicalFactory.CreateCompiler(true);
            this.compiler.GenerateDll = true;
            // Refreshes the expression source from the current enable text before it is added as a
            // unit.
            this.UpdateEnableLogic();
            this.compiler.Units.Add(this.enableLogic);
            this.compiler.Name = Paths.ReturnCompiledGroupName(this.Name, base.Editor.DocDirectory);
            this.compiler.Path = this.Folder;
            if (!isRuntime)
            {
                return this.compiler.Compile(true);
            }
            if (!File.Exists($"{System.IO.Path.Combine(this.Folder, $"SmartView.CustomLogic.{this.Name}")}.dll"))
            {
                return this.compiler.Compile(true);
            }
            return this.compiler.Load();
        }

        /// <summary>
        /// Fills values that stored data may lack after reading, and converts a combined endpoint
        /// into target and port.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext e)
        {
            string[] strArrays = null;
            // Only when both credentials are missing is the document made anonymous with empty
            // credentials; one present value leaves both as stored.
            if (this.username == null && this.password == null)
            {
                this.isAnonymous = true;
                this.username = "";
                this.password = "";
            }
            this.serverName = this.serverName ?? "";
            this.readInterval = this.readInterval ?? 1000;
            this.status = this.status ?? "";
            this.statusRead = this.statusRead ?? "";
            this.statusWrite = this.statusWrite ?? "";
            // Splits "host:port"; for example "plc1:4840" gives target "plc1" and port 4840,
            // "plc1" alone gives port 9001, and a non-numeric port parses to 0.
            if (!string.IsNullOrEmpty(this.opcServer))
            {
                strArrays = this.opcServer.Split(':');
                if (strArrays.Length > 1)
                {
                    this.target = strArrays[0];
                    int.TryParse(strArrays[1], out this.port);
                }
                else
                {
                    this.target = strArrays[0];
                    this.port = 9001;
                }
                // Clearing opcServer makes the split run only once, since a later save stores the
                // null endpoint.
                this.opcServer = null;
            }
            this.subscriptionProperties = this.subscriptionProperties ?? new OPCUASubscriptionProperties();
        }

        /// <summary>
        /// Releases the enable expression and compiler and drops string fields on the first call;
        /// the disposed flag makes later calls do nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    this.enableLogic?.Dispose();
                    this.enableLogic = null;
                    this.compiler?.Dispose();
                    this.compiler = null;
                    this.enable = null;
                    this.opcServer = null;
                    this.syncWrite = null;
                    this.securityMode = null;
                    this.securityPolicy = null;
                    this.username = null;
                    this.password = null;
                    this.serverName = null;
                    this.target = null;
                    this.status = null;
                    this.statusRead = null;
                    this.statusWrite = null;
                }
                base.Dispose(disposing);
                this.disposed = true;
            }
        }

        /// <summary>
        /// Looks up a header column key case-insensitively and returns the matching property of
        /// this object, or null for an unknown key.
        /// </summary>
        public PropertyInfo GetHeaderPropertyInfo(string name)
        {
            string item;
            if (headerPropertyMap.TryGetValue(name, out item))
            {
                return base.GetType().GetProperty(item);
            }
            return null;
        }

        /// <summary>
        /// Sets a header property from text and returns true only when its displayed text changed.
        /// Unknown keys and null text return false; for example, "abc" for the port key fails to
        /// parse, leaves the text "9001" and returns false.
        /// </summary>
        public override bool UpdateDocProperty(string key, string value)
        {
            string oldValue;
            object obj;
            Type propertyType;
            PropertyInfo headerPropertyInfo = this.GetHeaderPropertyInfo(key);
            if (headerPropertyInfo == null)
            {
                return false;
            }
            propertyType = headerPropertyInfo.PropertyType;
            // Every mapped property is string-typed, so this conversion yields the text itself, or
            // null for a null value.
            obj = Convert.ChangeType(value, propertyType);
            if (obj == null)
            {
                return false;
            }
            oldValue = headerPropertyInfo.GetValue(this).ToString();
            headerPropertyInfo.SetValue(this, obj);
            return oldValue != headerPropertyInfo.GetValue(this).ToString();
        }

        /// <summary>
        /// Column identifiers for the header table; the first eleven follow the same order as the
        /// first eleven entries of GetHeaderDataList.
        /// </summary>
        public enum HeaderEnum
        {
            Enable,
            Target,
            Port,
            ServerName,
            Action,
            WriteType,
            IsAnonymous,
            Username,
            Password,
            SecurityMode,
            SecurityPolicy,
            Valid
        }
    }
}
