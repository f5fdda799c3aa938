/*
 * Keeps a single tags client engine and a dictionary of tag property objects, keyed by tag name
 * and property index, shared across the whole process. Init builds or resets that dictionary,
 * loads the project path, time zone, security and settings, then replaces any existing engine with
 * a fresh one and fills the viewer tags. SubscribeTag asks the engine for a tag's server item,
 * wraps it and stores it under a lock on the dictionary, then requests a server subscription.
 * Value properties of viewer tags are not subscribed; they are seeded locally from a retentive or
 * initial value. StopRemote disposes every stored property and tears down the caches, timer and
 * engine, after which the engine wrappers return false, 0 or null.
 */
namespace Kernel.Tag
{
    using System;
    using System.Collections.Generic;
    using Kernel.AppClient;
    using Kernel.Clients;
    using Kernel.Engine;
    using Kernel.Helpers;
    using Kernel.Security;
    using ConfigSuite;
    using ConfigSuite.ProjectSettings;
    using LogLevel = ConfigSuite.ProjectSettings.LogLevel;
    using System.Threading;
    using System.Timers;
    using ServiceCommonTypes.Tags;


    public partial class ViewerTagManager
    {
        #region Fields

        /// <summary>
        /// Null before Init and after StopRemote, which is why most members below check it first.
        /// </summary>
        private static TagsClientEngine m_tstRTagActions;

        /// <summary>
        /// The dictionary instance is also the lock object for its own updates, in both
        /// SubscribeTag and StopRemote.
        /// </summary>
        private static Dictionary<TagKey, ITagProperty> m_tdpDictionaryTags;

        public static bool IsConnected
        {
            get
            {
                // With no engine, the null-conditional yields null, and null == true gives false.
                return m_tstRTagActions?.IsConnected(ConfigSuite.RuntimeConfiguration.Program.ProcessGuid) == true;
            }
        }

        public static IDisposable BeginDeferredPendingSubscriptionFlush()
        {
            // Returns null when no engine exists; a using statement accepts a null resource, so
            // callers can wrap this without a check.
            return m_tstRTagActions?.BeginDeferredPendingSubscriptionFlush();
        }

        private static readonly object m_oLock = new object();

        /// <summary>
        /// Union of the two sets below: the server-event tags plus the unit-static tags.
        /// </summary>
        private static readonly HashSet<string> m_viewerTagsSuperSet = new HashSet<string>
        {
            TagDefinition.IS_PART_OF_RECIPE,
            TagDefinition.CURRENT_DATE_BASE_MODEL,
            TagDefinition.CURRENT_MILLISECOND,
            TagDefinition.UNIT_NAME,
#pragma warning disable CS0618
            TagDefinition.UNIT_NUMBER,
#pragma warning restore CS0618
            TagDefinition.UNIT_TITLE
        };

        private static readonly HashSet<string> m_serverEventViewerTags = new HashSet<string>
        {
            TagDefinition.IS_PART_OF_RECIPE,
            TagDefinition.CURRENT_DATE_BASE_MODEL,
            TagDefinition.CURRENT_MILLISECOND
        };

        private static readonly HashSet<string> m_unitStaticViewerTags = new HashSet<string>
        {
            TagDefinition.UNIT_NAME,
#pragma warning disable CS0618
            TagDefinition.UNIT_NUMBER,
#pragma warning restore CS0618
            TagDefinition.UNIT_TITLE
        };

        private static readonly object m_rValueLock = new object();
        private static Dictionary<string, string> m_unitStaticValuesCache = new Dictionary<string, string>();

        /// <summary>
        /// Appending the process GUID gives each process its own mutex name.
        /// </summary>
        public static string CLEAR_LOCK_MUTEX_NAME = "clear_lock_mutex_" + ConfigSuite.RuntimeConfiguration.Program.ProcessGuid;

        public const string m_cSystemTagsFolderName = "SystemTags";

        /// <summary>
        /// Regenerated on each Init that gets past settings loading.
        /// </summary>
        public static Guid Id;

        private static HashSet<string> m_tabViewPathTags;

        private static Dictionary<string, object> m_dLastValues;

        private static System.Timers.Timer m_tmrRemoveViewSubscription;
        private static RetentiveValue m_rmvRValue;
        private static bool m_bIsRunning;
        private static bool m_bCanRemoveViewSubscription;
        private static long m_iCount;
        private static Dictionary<long, List<ServiceCommonTypes.Tags.ChangedItemWithTypeServer>> m_log;
        public static bool CanAddSubscriptions = true;

        private static string m_cSysVarValue;
        private static string m_cPlantModelTimeZoneId;
        private static DateTime m_tPlantModelOffsetUpdatedUtc;
        private static DateTime m_tPlantModelOffsetResultCacheExpiryUtc;

        private static TagBool m_tgBoolIsPartOfRecipe;
        private static TagDateTime m_tgDateCurrentTime;
        private static TagFloat m_tgMilliSeconds;
        private static SequenceNumberTag.Counter m_tgSequenceNumber;
        private static BaseModelSequenceNumberTag.Counter m_tgBaseModelSequenceNumber;
        public static bool IsRunning
        {
            get { return m_bIsRunning; }
            set { m_bIsRunning = value; }
        }
        public static bool CanRemoveViewSubscription
        {
            get { return m_bCanRemoveViewSubscription; }
            set { m_bCanRemoveViewSubscription = value; }
        }
        #endregion


        #region Public Methods
        /// <summary>
        /// If loading the project path, time zone, security or settings throws, the error is logged
        /// and false is returned before any engine is touched. On a repeat call the existing
        /// dictionary is kept and only the viewer caches are reset.
        /// </summary>
        public static bool Init(TagEventType eventType = TagEventType.Asynchronous)
        {
            bool bResult = false;
            try
            {
                if (m_tdpDictionaryTags == null)
                {
                    m_tdpDictionaryTags = new Dictionary<TagKey, ITagProperty>();
                }
                else
                {
                    ResetViewerCaches();
                }

                Paths.Project = HelpersServiceClients.GetProjectPath();
                HelpersServiceClients.GetRTTimeZoneInfo();
                SecurityHandler.init();
                ProjectSettingsHandler.initProjectSettings(Paths.Project, new RStream(Paths.Project, null, false));
                Id = Guid.NewGuid();
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, e);
                return bResult;
            }
            if (m_tstRTagActions != null)
            {
                // The previous engine is stopped before the field is overwritten, so two engines
                // never run at once from this class.
                m_tstRTagActions.Stop();
            }
            m_tstRTagActions = new TagsClientEngine(eventType);
            // IsRunning is true while Run executes and then takes Run's result, so a failed start
            // leaves it false.
            IsRunning = true;
            bool result = m_tstRTagActions.Run(EngType.Threaded);
            IsRunning = result;
            // Runs whether or not Run succeeded.
            FillViewerTags();
            return result;
        }

        /// <summary>
        /// Waits one second before teardown. With stopServers false, only the local engine is
        /// stopped and its servers are left running.
        /// </summary>
        public static void StopRemote(bool stopServers = true)
        {
            Thread.Sleep(1000);
            IsRunning = false;

            // A local copy keeps the lock object fixed while the field itself is set to null
            // inside the lock.
            var tags = m_tdpDictionaryTags;
            if (tags != null)
            {
                lock (tags)
                {
                    foreach (KeyValuePair<TagKey, ITagProperty> item in tags)
                    {
                        // Each stored property is disposed before the dictionary is cleared.
                        item.Value.Dispose();
                    }
                    tags.Clear();
                    m_tdpDictionaryTags = null;
                }
            }

            ClearLockCleanupMutex();
            ResetViewerCaches();

            if (m_tabViewPathTags != null)
            {
                m_tabViewPathTags.Clear();
                m_tabViewPathTags = null;
            }

            if (m_dLastValues != null)
            {
                m_dLastValues.Clear();
                m_dLastValues = null;
            }

            if (m_tmrRemoveViewSubscription != null)
            {
                m_tmrRemoveViewSubscription.Dispose();
                m_tmrRemoveViewSubscription = null;
            }

            if (m_rmvRValue != null)
            {
                m_rmvRValue = null;
            }

            if (m_tstRTagActions != null)
            {
                if (stopServers)
                {
                    // StopServers must come before Stop, because the engine reference is discarded
                    // right after.
                    m_tstRTagActions.StopServers();
                }

                m_tstRTagActions.Stop();

                m_tstRTagActions = null;
            }
        }
        /// <summary>
        /// Only stops the communication check timer; the engine and tags stay in place.
        /// </summary>
        public static void Disconnecting()
        {
            if (m_tstRTagActions == null)
                return;

            m_tstRTagActions.StopCheckCommunicationTimer();
        }

        public static string GetTagNameFromScreenTagName(string screenName)
        {
            if (m_tstRTagActions == null)
                return null;

            return m_tstRTagActions.GetTagNameFromScreenTagName(screenName);
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Returns false when the engine has no item for the key or the item's Key is empty, and
        /// nothing is stored in that case. It returns true once the key is present, whether newly
        /// added or already there.
        /// </summary>
        private static bool SubscribeTag(TagKey key, bool realSubscription = false)
        {
            bool bResult = false;
            ITagProperty connection = null;
            Dictionary<TagKey, ITagProperty> tags = null;
            try
            {
                var tag = m_tstRTagActions.GetPropertyFromTag(key.Name, key.PropertyIndex);
                if (tag != null)
                {
                    if (!string.IsNullOrEmpty(tag.Key))
                    {
                        connection = CreatePropertyFromServerItem(tag, key);
                        tags = m_tdpDictionaryTags;
                        // bResult is set right after Monitor.Enter succeeds, so the finally block
                        // exits the lock only if it was actually taken.
                        System.Threading.Monitor.Enter(tags);
                        bResult = true;
                        try
                        {
                            tags.Add(key, connection);

                            // Viewer-tag value properties are kept out of server subscriptions;
                            // their value is filled in locally in the finally block.
                            if (key.PropertyIndex != (byte)PropArrayNames.value || !IsViewerTag(key.Name))
                            {
                                AddPropertyToSubscribe(key, realSubscription);
                            }
                        }
                        catch (ArgumentException)
                        {
                            // Add throws ArgumentException when the key already exists. The new
                            // wrapper is then disposed and the stored one is reused, so only one
                            // property object exists per key.
                            ITagProperty existing;
                            if (tags.TryGetValue(key, out existing) && existing != connection)
                            {
                                connection.Dispose();
                                connection = existing;
                            }
                            // A duplicate key may still lack a server subscription, so one is
                            // requested if the engine reports none.
                            if (tags.ContainsKey(key) &&
                                !m_tstRTagActions.IsPropertySubscribed(key.Name, key.PropertyIndex))
                            {
                                AddPropertyToSubscribe(key, realSubscription);
                            }
                        }
                    }
                }
            }
            finally
            {
                if (bResult)
                {
                    System.Threading.Monitor.Exit(tags);
                }

                // Seeding happens after the lock is released and also on the duplicate path.
                // Example: for key (X, value) with X a viewer tag, the retentive value of X is
                // used first; if it is null, the value of property (X, initialvalue) is used; if
                // both are null, the property keeps its current value.
                if (connection != null &&
                    key.PropertyIndex == (byte)PropArrayNames.value &&
                    IsViewerTag(key.Name))
                {
                    object oValue = LoadViewerTagRetentive(key.Name);
                    if (oValue == null)
                    {
                        ITagProperty tgTemp = GetTagProperty(new TagKey(key.Name, (byte)PropArrayNames.initialvalue), false);
                        if (tgTemp != null)
                        {
                            oValue = tgTemp.Value;
                        }
                    }

                    if (oValue != null)
                    {
                        connection.Value = oValue;
                    }
                }
            }
            return bResult;
        }

        private static void AddPropertyToSubscribe(TagKey key, bool realSubscription = false)
        {
            if (key == null) return;

            // Reading the field once means the null check and the call use the same engine
            // reference.
            var services = m_tstRTagActions;
            if (services == null) return;

            // The third argument is passed as the engine's realSubscription flag for this
            // overload, while the overloads below pass isMetaTag in that position.
            services.AddPropertyToSubscribe(key.Name, key.PropertyIndex, realSubscription);
        }

        private static void AddPropertyToSubscribe(string name, byte propertyIndex, bool isMetaTag = false)
        {
            if (m_tstRTagActions == null) return;
            m_tstRTagActions.AddPropertyToSubscribe(name, propertyIndex, isMetaTag);
        }

        private static void AddPropertyToSubscribe(ChangedItemWithTypeServer[] items, bool isMetaTag = false)
        {
            // Null or empty batches skip the engine call entirely.
            if (items == null || items.Length == 0) return;
            if (m_tstRTagActions == null) return;
            m_tstRTagActions.AddPropertyToSubscribe(items, isMetaTag);
        }
        #endregion

        /// <summary>
        /// Viewer-management wrappers: each returns false without an engine, otherwise the engine's
        /// answer.
        /// </summary>
        public static bool CheckNumberOfViewers()
        {
            if (m_tstRTagActions == null)
                return false;

            return m_tstRTagActions.CheckNumberOfViewers();
        }

        public static bool PingView(string id, string ip)
        {
            if (m_tstRTagActions == null)
                return false;

            return m_tstRTagActions.ViewPing(id, ip);
        }

        public static bool RemoveViewer(string id)
        {
            if (m_tstRTagActions == null)
                return false;

            return m_tstRTagActions.RemoveViewer(id);
        }

        /// <summary>
        /// Returns 0 when no engine exists, otherwise the engine's redundancy status.
        /// </summary>
        public static int GetRedundantStatus()
        {
            if (m_tstRTagActions == null)
                return 0;

            return m_tstRTagActions.GetRedundantStatus();
        }
    }
}
