/*
 * Holds one project's settings as a DataContract object whose marked members are read from and
 * written to XML, with runtime-only members excluded by IgnoreDataMember. Defaults come from one
 * routine that runs both in the constructor and before each deserialization, so anything a stored
 * file lacks keeps its default rather than being left null or zero. The remaining methods act on
 * the loaded object: they add and remove users and raise the Changed flag, stamp the suite
 * version, and pass a send request to ProjectSettingsHandler when the project is redundant. They
 * also build per-profile global permission lists through one shared helper that takes the right to
 * read as a delegate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using ConfigSuite.Notifications;
using ConfigSuite.ProjectSettings.Classes;
using ConfigSuite.ProjectSettings.LogLevel;
using ConfigSuite.Security;

namespace ConfigSuite.ProjectSettings
{
    /// <summary>
    /// The settings of one project, stored as DataContract XML in the project's &lt;Name&gt;.prj
    /// file (see ProjectSettingsHandler.initProjectSettings / saveProjectSettings). Members that a
    /// file does not contain keep the defaults set by SetDefaults.
    /// </summary>
    [DataContract]
    public class ProjectSettings
    {
        /// <summary>
        /// A new instance gets its defaults and then a fresh Guid; a deserialized instance never
        /// runs this constructor, so its Guid is whatever the file holds.
        /// </summary>
        public ProjectSettings()
        {
            SetDefaults();
            // Assigned after SetDefaults because SetDefaults does not touch Guid, which keeps the
            // deserialization path from replacing a stored identifier with a new one.
            Guid = System.Guid.NewGuid().ToString();
        }

        /// <summary>
        /// The serializer does not run constructors, so the defaults are set before each read too.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            SetDefaults();
        }

        /// <summary>
        /// Only members whose default differs from the CLR default are set here; members not
        /// listed, such as AuditEnabled, Port or the DataExchange MQTT sizes, start as false, zero
        /// or null. Every collection is created empty, so on both the construction and the read
        /// path code can add to them without a null check whenever the file omits them.
        /// </summary>
        private void SetDefaults()
        {
            // LocalTimeZone is ignored by the serializer, so this assignment is what gives it a
            // value on the read path until the handler sets it again.
            LocalTimeZone = TimeZoneInfo.Local;
            AlarmEnumerationConfig = new List<string>();
            AuditDatabase = "";
            CustomColors = new List<int>();
            CustomGradients = new List<string>();
            DataBaseConnections = new Dictionary<string, List<string>>();
            // Adaptive polling is on by default, and its ceiling below is 5000 ms, ten times the
            // 500 ms base poll interval.
            DataExchangeAdaptivePollingEnabled = true;
            DataExchangeApplicationName = "";
            // The six DataExchange naming fields default to plain words, one per level, so each
            // holds a non-empty name even when the file leaves it out.
            DataExchangeBellatro95Area = "Area";
            DataExchangeBellatro95Asset = "Asset";
            DataExchangeBellatro95Cell = "Cell";
            DataExchangeBellatro95Enterprise = "Enterprise";
            DataExchangeBellatro95Line = "Line";
            DataExchangeBellatro95Site = "Site";
            DataExchangeConnections = new List<DataExchangeConnection>();
            // These three interval defaults are in milliseconds, as their names state; the write
            // poll at 250 ms runs twice as often as the 500 ms read poll.
            DataExchangeMaxAdaptivePollIntervalMs = 5000;
            DataExchangeMaxWriteBatchSize = 500;
            DataExchangePollIntervalMs = 500;
            DataExchangeWriteAclRules = new List<DataExchangeWriteAclRule>();
            DataExchangeWritePollIntervalMs = 250;
            // A .NET custom format: day and month are always two digits and the year four,
            // separated by slashes, which matches DateSeparator set on the next line.
            DateFormat = "dd/MM/yyyy";
            DateSeparator = "/";
            DicCacheWindows = new Dictionary<string, string>();
            DriverStructureConfig = new List<string>();
            Emails = new List<EmailSetting>();
            EngineeringAccessPassword = "";
            ImportedNetControl = new List<string>();
            IntRGBList = new List<int>();
            IsDefaultModResolution = true;
            IsDefaultResolution = true;
            IsFullScreen = true;
            KioskLanguage = "";
            // Info is the default severity for logging when the file stores no LogLevel.
            LogLevel = MessageSeverity.Info;
            // The redundancy port defaults to 90 even for projects that are not redundant.
            RedundancyPort = 90;
            RemoteToolsSetting = new RemoteToolsSetting();
            SaveRuntimeLogFiles = true;
            ScriptReferences = new Dictionary<string, string>();
            SearchHelper = new Dictionary<string, List<string>>();
            SecuritySettings = new SecuritySettings();
            SetTagsOnReadAsync = true;
            ShowLanguagesInTrayIcon = true;
            ShowLocalTime = true;
            ShowScreensInTrayIcon = true;
            StartupScreen = "";
            // HH gives a 24-hour clock with two-digit hours, minutes and seconds.
            TimeFormat = "HH:mm:ss";
            TimeoutWebViewer = 60;
            TraceDriversConfigured = new Dictionary<string, List<string>>();
            TraceMlsConfigured = new List<string>();
            TraceRbsConfigured = new Dictionary<string, List<string>>();
            TraceTagsConfigured = new List<string>();
            // Stored as a string, not a number, so the default multiplier is the text "1".
            TrendPointsMultipliers = "1";
            UserLogin = "";
            UserProfiles = new List<Profile>();
            // The referring login defaults to "Guest" while UserLogin defaults to an empty string.
            UserReferingLogin = "Guest";
            Users = new List<User>();
            UsersDomain = "";
            WhatsApps = new List<WhatsAppSetting>();
        }

        /// <summary>
        /// With no Name given, each DataMember is written under its property name, so renaming a
        /// property changes the XML element, and files that use the old element name would no
        /// longer fill it.
        /// </summary>
        [DataMember]
        public List<string> AlarmEnumerationConfig { get; set; }

        [DataMember]
        public string AuditDatabase { get; set; }

        [DataMember]
        public bool AuditEnabled { get; set; }

        [DataMember]
        public bool AutomaticOPCServerInit { get; set; }

        [DataMember]
        public string Background { get; set; }

        [DataMember]
        public int CertType { get; set; }

        [DataMember]
        public List<int> CustomColors { get; set; }

        [DataMember]
        public List<string> CustomGradients { get; set; }

        [DataMember]
        public string DatabaseConnection { get; set; }

        [DataMember]
        public Dictionary<string, List<string>> DataBaseConnections { get; set; }

        [DataMember]
        public bool DataExchangeAdaptivePollingEnabled { get; set; }

        [DataMember]
        public string DataExchangeApplicationName { get; set; }

        [DataMember]
        public string DataExchangeBellatro95Area { get; set; }

        [DataMember]
        public string DataExchangeBellatro95Asset { get; set; }

        [DataMember]
        public string DataExchangeBellatro95Cell { get; set; }

        [DataMember]
        public string DataExchangeBellatro95Enterprise { get; set; }

        [DataMember]
        public string DataExchangeBellatro95Line { get; set; }

        [DataMember]
        public string DataExchangeBellatro95Site { get; set; }

        [DataMember]
        public bool DataExchangeBrokerEnabled { get; set; }

        [DataMember]
        public List<DataExchangeConnection> DataExchangeConnections { get; set; }

        [DataMember]
        public int DataExchangeDefaultRemoteTimeoutMs { get; set; }

        [DataMember]
        public int DataExchangeMaxAdaptivePollIntervalMs { get; set; }

        [DataMember]
        public int DataExchangeMaxPendingWritesPerSession { get; set; }

        [DataMember]
        public int DataExchangeMaxWriteBatchSize { get; set; }

        [DataMember]
        public int DataExchangeMqttCommandDrainIntervalMs { get; set; }

        [DataMember]
        public int DataExchangeMqttCommandPublishTimeoutMs { get; set; }

        [DataMember]
        public int DataExchangeMqttDataPublishBatchSize { get; set; }

        [DataMember]
        public int DataExchangeMqttDataPublishMaxPayloadBytes { get; set; }

        [DataMember]
        public int DataExchangeMqttMaxPendingDataValues { get; set; }

        [DataMember]
        public int DataExchangePollIntervalMs { get; set; }

        [DataMember]
        public string DataExchangeSecurityProfile { get; set; }

        [DataMember]
        public List<DataExchangeWriteAclRule> DataExchangeWriteAclRules { get; set; }

        [DataMember]
        public int DataExchangeWritePollIntervalMs { get; set; }

        [DataMember]
        public string DateFormat { get; set; }

        [DataMember]
        public string DateSeparator { get; set; }

        [DataMember]
        public int DaysToKeepDumpFiles { get; set; }

        /// <summary>
        /// The nullable members (DaysToKeepEvents, IsLocalTagServer, IsLocalViewerEnabled, Port,
        /// RefreshRate, RefreshRateWeb, ServerDisableWeb, ServerType) get no default, so they stay
        /// null when absent and can be told apart from an explicit 0 or false.
        /// </summary>
        [DataMember]
        public int? DaysToKeepEvents { get; set; }

        [DataMember]
        public int Decimals { get; set; }

        [DataMember]
        public string DefaultMainServer { get; set; }

        [DataMember]
        public string DefaultWebFolder { get; set; }

        [DataMember]
        public Dictionary<string, string> DicCacheWindows { get; set; }

        [DataMember]
        public List<string> DriverStructureConfig { get; set; }

        [DataMember]
        public List<EmailSetting> Emails { get; set; }

        [DataMember]
        public string EngineeringAccessPassword { get; set; }

        [DataMember]
        public string EngineeringNumberOfTags { get; set; }

        [DataMember]
        public string EPHC { get; set; }

        [DataMember]
        public bool EventFallThroughObjects { get; set; }

        [DataMember]
        public string ExportSeparator { get; set; }

        [DataMember]
        public int FormattedEventsTs { get; set; }

        /// <summary>
        /// Filled only by the constructor or by the file; nothing else in this class changes it.
        /// </summary>
        [DataMember]
        public string Guid { get; set; }

        [DataMember]
        public bool HasEngineeringAccess { get; set; }

        [DataMember]
        public List<string> ImportedNetControl { get; set; }

        [DataMember]
        public List<int> IntRGBList { get; set; }

        [DataMember]
        public bool IsAppRedundant { get; set; }

        [DataMember]
        public bool IsCustomModResolution { get; set; }

        [DataMember]
        public bool IsCustomResolution { get; set; }

        [DataMember]
        public bool IsDefaultModResolution { get; set; }

        [DataMember]
        public bool IsDefaultResolution { get; set; }

        [DataMember]
        public bool IsFullScreen { get; set; }

        [DataMember]
        public bool IsHttps { get; set; }

        [DataMember]
        public bool? IsLocalTagServer { get; set; }

        [DataMember]
        public bool? IsLocalViewerEnabled { get; set; }

        [DataMember]
        public bool KeepAspectRatio { get; set; }

        [DataMember]
        public string KernelMinVerion { get; set; }

        [DataMember]
        public string KioskLanguage { get; set; }

        [DataMember]
        public bool KioskMode { get; set; }

        /// <summary>
        /// DataContract serialization writes enum values by member name, so the file holds the
        /// MessageSeverity name rather than a number.
        /// </summary>
        [DataMember]
        public MessageSeverity LogLevel { get; set; }

        [DataMember]
        public bool NeverDeleteEvents { get; set; }

        [DataMember]
        public int NumberOfEngineeringLogFilesToKeep { get; set; }

        [DataMember]
        public int NumberOfRuntimeLogFilesToKeep { get; set; }

        [DataMember]
        public bool OpcUaAnonymous { get; set; }

        [DataMember]
        public string OpcUaSecurityModes { get; set; }

        [DataMember]
        public string OpcUaSecurityPolicies { get; set; }

        [DataMember]
        public int OpcUaServerPort { get; set; }

        [DataMember]
        public bool OpcUaUsernamePassword { get; set; }

        [DataMember]
        public string PathCrt { get; set; }

        [DataMember]
        public string PathKey { get; set; }

        [DataMember]
        public string PathPfx { get; set; }

        [DataMember]
        public string PathPfxPassword { get; set; }

        [DataMember]
        public string PHISuiteVersion { get; set; }

        [DataMember]
        public int? Port { get; set; }

        [DataMember]
        public string RedundancyLoggerPath { get; set; }

        [DataMember]
        public int RedundancyPort { get; set; }

        [DataMember]
        public string RedundancyProjectPath { get; set; }

        [DataMember]
        public bool RedundancyWrongIps { get; set; }

        [DataMember]
        public int? RefreshRate { get; set; }

        [DataMember]
        public int? RefreshRateWeb { get; set; }

        [DataMember]
        public RemoteToolsSetting RemoteToolsSetting { get; set; }

        [DataMember]
        public double ResolutionHeight { get; set; }

        [DataMember]
        public double ResolutionWidth { get; set; }

        [DataMember]
        public bool RuntimeLoggerEnableOPC { get; set; }

        [DataMember]
        public bool RuntimeLoggerSourceAlarm { get; set; }

        [DataMember]
        public bool RuntimeLoggerSourceDatabase { get; set; }

        [DataMember]
        public bool RuntimeLoggerSourceDataExchange { get; set; }

        [DataMember]
        public bool RuntimeLoggerSourceDriver { get; set; }

        [DataMember]
        public bool RuntimeLoggerSourceDriverProtocolAnalyzer { get; set; }

        [DataMember]
        public bool RuntimeLoggerSourceDriverRead { get; set; }

        [DataMember]
        public bool RuntimeLoggerSourceDriverWrite { get; set; }

        [DataMember]
        public bool RuntimeLoggerSourceGraphics { get; set; }

        [DataMember]
        public bool RuntimeLoggerSourceHistory { get; set; }

        [DataMember]
        public bool RuntimeLoggerSourceMachineLearning { get; set; }

        [DataMember]
        public bool RuntimeLoggerSourceOPC { get; set; }

        [DataMember]
        public bool RuntimeLoggerSourceOPCHDA { get; set; }

        [DataMember]
        public bool RuntimeLoggerSourceOPCRead { get; set; }

        [DataMember]
        public bool RuntimeLoggerSourceOPCWrite { get; set; }

        [DataMember]
        public bool RuntimeLoggerSourcePI { get; set; }

        [DataMember]
        public bool RuntimeLoggerSourcePIRead { get; set; }

        [DataMember]
        public bool RuntimeLoggerSourcePIWrite { get; set; }

        [DataMember]
        public bool RuntimeLoggerSourceRecipe { get; set; }

        [DataMember]
        public bool RuntimeLoggerSourceReport { get; set; }

        [DataMember]
        public bool RuntimeLoggerSourceRuleBasedSystem { get; set; }

        [DataMember]
        public bool RuntimeLoggerSourceRuleBasedSystemAdvanced { get; set; }

        [DataMember]
        public bool RuntimeLoggerSourceSecurity { get; set; }

        [DataMember]
        public bool RuntimeLoggerSourceService { get; set; }

        [DataMember]
        public bool RuntimeLoggerSourceSystem { get; set; }

        [DataMember]
        public bool RuntimeLoggerSourceTunneling { get; set; }

        [DataMember]
        public bool RuntimeLoggerSourceVXL { get; set; }

        [DataMember]
        public string RuntimeSplashColor { get; set; }

        [DataMember]
        public string RuntimeSplashImage { get; set; }

        [DataMember]
        public bool SaveDumpFiles { get; set; }

        [DataMember]
        public bool SaveEngineeringLogFiles { get; set; }

        [DataMember]
        public bool SaveEventsToDisk { get; set; }

        [DataMember]
        public bool SaveHTMLWithDocument { get; set; }

        [DataMember]
        public bool SaveRuntimeLogFiles { get; set; }

        [DataMember]
        public int SaveType { get; set; }

        [DataMember]
        public double ScalingModifierHeight { get; set; }

        [DataMember]
        public double ScalingModifierWidth { get; set; }

        [DataMember]
        public Dictionary<string, string> ScriptReferences { get; set; }

        [DataMember]
        public Dictionary<string, List<string>> SearchHelper { get; set; }

        [DataMember]
        public string SecurityOff { get; set; }

        [DataMember]
        public string SecurityOffState { get; set; }

        [DataMember]
        public SecuritySettings SecuritySettings { get; set; }

        [DataMember]
        public string Server1 { get; set; }

        [DataMember]
        public string Server2 { get; set; }

        [DataMember]
        public bool? ServerDisableWeb { get; set; }

        [DataMember]
        public int? ServerType { get; set; }

        [DataMember]
        public bool SetTagsOnReadAsync { get; set; }

        [DataMember]
        public bool ShowGrid { get; set; }

        [DataMember]
        public bool ShowLanguagesInTrayIcon { get; set; }

        [DataMember]
        public bool ShowLocalTime { get; set; }

        [DataMember]
        public bool ShowScreensInTrayIcon { get; set; }

        [DataMember]
        public bool ShowTooltip { get; set; }

        [DataMember]
        public string StartupScreen { get; set; }

        [DataMember]
        public string TimeFormat { get; set; }

        [DataMember]
        public int TimeoutWebViewer { get; set; }

        [DataMember]
        public bool TraceAudit { get; set; }

        [DataMember]
        public Dictionary<string, List<string>> TraceDriversConfigured { get; set; }

        [DataMember]
        public List<string> TraceMlsConfigured { get; set; }

        [DataMember]
        public bool TraceOpcUaClient { get; set; }

        [DataMember]
        public bool TraceOpcUaServer { get; set; }

        [DataMember]
        public Dictionary<string, List<string>> TraceRbsConfigured { get; set; }

        [DataMember]
        public bool TraceTags { get; set; }

        [DataMember]
        public List<string> TraceTagsConfigured { get; set; }

        [DataMember]
        public bool TraceTrigger { get; set; }

        [DataMember]
        public bool TraceUserMessage { get; set; }

        [DataMember]
        public bool TraceViewer { get; set; }

        [DataMember]
        public bool TraceWeb { get; set; }

        [DataMember]
        public string TrendPointsMultipliers { get; set; }

        [DataMember]
        public bool UseNumericDll { get; set; }

        [DataMember]
        public bool UseOPCUA { get; set; }

        [DataMember]
        public string UserLogin { get; set; }

        [DataMember]
        public List<Profile> UserProfiles { get; set; }

        [DataMember]
        public string UserReferingLogin { get; set; }

        [DataMember]
        public List<User> Users { get; set; }

        [DataMember]
        public string UsersDomain { get; set; }

        [DataMember]
        public bool UsingScalingModifier { get; set; }

        [DataMember]
        public int WebPort { get; set; }

        [DataMember]
        public List<WhatsAppSetting> WhatsApps { get; set; }

        /// <summary>
        /// A private field still takes part in DataContract serialization when it carries
        /// DataMember; the explicit Name fixes its element as SystemIntegrityEnabled whatever the
        /// field is called.
        /// </summary>
        [DataMember(Name = "SystemIntegrityEnabled")]
        private bool systemIntegrityEnabled;

        /// <summary>
        /// Plain accessor pair for the serialized field; neither method sets Changed.
        /// </summary>
        public bool getSystemIntegrityEnabled()
        {
            return systemIntegrityEnabled;
        }

        public void setSystemIntegrityEnabled(bool value)
        {
            systemIntegrityEnabled = value;
        }

        /// <summary>
        /// Set by initProjectSettings on every load; not stored in the file.
        /// </summary>
        [IgnoreDataMember]
        public TimeZoneInfo LocalTimeZone { get; set; }

        /// <summary>
        /// True while there are changes not yet saved; saveProjectSettings clears it.
        /// </summary>
        [IgnoreDataMember]
        public bool Changed { get; set; }

        /// <summary>
        /// Stamps the version of the suite that writes the settings.
        /// </summary>
        public void SetSuiteVersion(string version)
        {
            // Both version members receive the same string, so after this call the stored suite
            // version and minimum kernel version are equal.
            PHISuiteVersion = version;
            KernelMinVerion = version;
        }

        /// <summary>
        /// Asks the redundant partner to take these settings, when the project is redundant.
        /// </summary>
        public void SendToRedundant(object sender)
        {
            // When IsAppRedundant is false nothing is sent and the call does nothing.
            if (IsAppRedundant)
            {
                ProjectSettingsHandler.InvokeSendToRedundant();
            }
        }

        /// <summary>
        /// Adds the user unless one with the same login exists. Slot 0 holds the login, slot 1
        /// whether it was already there.
        /// </summary>
        public object[] AddNewUser(User user)
        {
            // The comparison is ordinal and ignores case, so "Admin" and "admin" count as the same
            // login; two null logins also compare equal.
            bool repeated = Users.Any(u => string.Equals(u.Login, user.Login, StringComparison.OrdinalIgnoreCase));
            if (!repeated)
            {
                // Changed is raised only when a user is actually appended, so a rejected duplicate
                // leaves the unsaved flag as it was.
                Users.Add(user);
                Changed = true;
            }
            // Callers read slot 1 as a bool: true means the login already existed and the list was
            // not changed.
            return new object[] { user.Login, repeated };
        }

        public void RemoveUser(User user)
        {
            // List.Remove removes only the first element equal to the argument and returns false
            // when none matches, in which case Changed stays untouched.
            if (Users.Remove(user))
            {
                Changed = true;
            }
        }

        /// <summary>
        /// The four public getters share GetGlobalPermissions and differ only in which Profile
        /// method supplies the right.
        /// </summary>
        public List<PermissionConfig> getCanOpenGraphicsPermissions()
        {
            return GetGlobalPermissions(p => p.GetDependentCanOpenGraphics());
        }

        public List<PermissionConfig> getCanCloseGraphicsPermissions()
        {
            return GetGlobalPermissions(p => p.GetDependentCanCloseGraphics());
        }

        public List<PermissionConfig> getCanEditDoActionPermissions()
        {
            return GetGlobalPermissions(p => p.GetDependentCanEditDoAction());
        }

        public List<PermissionConfig> getCanEsignPermissions()
        {
            return GetGlobalPermissions(p => p.GetDependentCanEsign());
        }

        /// <summary>
        /// One entry per profile with the profile's own right as the global (default) value; screen
        /// and object settings are applied on top by their LocalSecurityConfig.
        /// </summary>
        private List<PermissionConfig> GetGlobalPermissions(Func<Profile, bool> permission)
        {
            // The result follows the order of UserProfiles, with one entry per profile; an empty
            // profile list yields an empty list.
            List<PermissionConfig> permissions = new List<PermissionConfig>();
            foreach (Profile profile in UserProfiles)
            {
                // The delegate is called once per profile, and its result fills both the default
                // and the effective permission.
                bool value = permission(profile);
                // UseDefault is true with Permission equal to DefaultPermission, so each entry
                // starts out as the plain global value until a local configuration changes it.
                PermissionConfig config = new PermissionConfig
                {
                    ProfileId = profile.Id,
                    ProfileName = profile.Name,
                    Location = EPermissionLocation.Global,
                    DefaultPermission = value,
                    Permission = value,
                    UseDefault = true
                };
                permissions.Add(config);
            }
            return permissions;
        }
    }
}
