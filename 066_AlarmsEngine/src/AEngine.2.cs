/*
 * Runs the alarms engine: it loads alarm documents into an alarm manager, registers history
 * retention with a timed remover, and subscribes to value changes on every enabled alarm of the
 * runtime tags. The subscription walk starts in LoadAlarms and goes through SubscribeAlarms, which
 * recurses into tag managers and vectors until SubscribeAlarm creates a ValueChanged event
 * carrying the alarm in Info and the alarm field in Id. OnEvent turns those events back into alarm
 * manager calls. Callbacks registered in Starting (LoadAlarmConfig, OnAlarmFieldChanged,
 * OnAlarmLogicVectorChanged, OnAlarmConfigEnabledChanged) apply runtime changes and are
 * unregistered in Stopping. History queries registered in the constructor read events and alarm
 * history from per-day files or the database, depending on save type. m_oDocumentsMap is a
 * document cache shared by LoadAlarms, LoadAlarmConfig, getAlarmHistoryItems and Stopping.
 */
using GrpcService.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Kernel.Alarm;
using Kernel.Engine;
using Kernel.Messages;
using System.Threading;
using AlarmsEditor;
using TagsGroupEditor.Util;
using Kernel.Tag;
using AlarmsEditor.Util;
using Kernel.Helpers;
using System.Threading.Tasks;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace AlarmsEngine
{
    public class AEngine : AbstractEngine
    {
        /// <summary>
        /// Created in the constructor and never replaced; it holds the registered alarm items, the
        /// monitored fields per tag and the notifications, and it receives every alarm event.
        /// </summary>
        private AlarmManager m_oAlarmManager;

        public AlarmManager AlarmManager
        {
            get
            {
                return m_oAlarmManager;
            }
        }

        /// <summary>
        /// Created in the constructor; Starting copies the event retention settings into it before
        /// LoadAlarms uses its table and database manager.
        /// </summary>
        private EventsManager m_oEventManager;

        public EventsManager EventsManager
        {
            get
            {
                return m_oEventManager;
            }
        }

        /// <summary>
        /// Called once from Starting. It registers every non-null alarm item with the alarm manager
        /// and sets up retention for alarms and events. It then attaches tag group notifications,
        /// disposes the documents, and walks all runtime tags to subscribe their enabled alarms.
        /// </summary>
        private void LoadAlarms()
        {
            // The documents are used only inside this method; they are disposed once their items
            // and retention settings have been read.
            IList<IDocument> oDocuments = new AEditor().LoadAllDocuments();

            foreach (IDocument document in oDocuments)
            {
                ADocument oDocument = document as ADocument;

                foreach (AlarmItem item in oDocument.Alarms)
                {
                    if (item == null)
                    {
                        continue;
                    }

                    // With activate true, LoadConfig re-registers the item and stamps AlarmType
                    // from its document, so the test below sees the document's save type.
                    LoadConfig(oDocument, item, true);

                    // Items of type 2 get no retention entry; type 1 uses a database table and any
                    // other type uses a proprietary file in UpdateAlarmsSaveWithDb.
                    if (item.AlarmType != 2)
                    {
                        UpdateAlarmsSaveWithDb(item);
                    }
                }
            }

            if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.SaveEventsToDisk)
            {
                // SaveType 1 means database storage; the database manager must be loaded and its
                // table checked before UpdateEventsSaveWithDb reads TableName and DatabaseManager.
                if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.SaveType == 1)
                {
                    m_oEventManager.LoadDatabaseManager();
                    m_oEventManager.CheckTable();
                }

                UpdateEventsSaveWithDb();
            }

            // Notifications are attached after all alarm items are in the manager.
            LoadTagsGroupsAlarmNotifications();

            foreach (IDocument document in oDocuments)
            {
                ((IDisposable)document).Dispose();
            }

            oDocuments.Clear();

            // ToList copies the map values, so the subscription loop walks a fixed snapshot of the
            // top-level tags.
            List<object> oAllTags = TagManager.TagsMap.Values.ToList();

            // Computed once here and passed down through every subscription, so group strings are
            // resolved without rebuilding the map per alarm.
            Dictionary<string, List<string>> tagsGroup = TagsGroupUtil.GetAllTagsGroup(false);

            // The cache starts empty for the walk, so each .alm document reached through
            // SubscribeAlarm and LoadAlarmConfig is loaded at most once; it is emptied again at
            // the end.
            if (m_oDocumentsMap == null)
            {
                m_oDocumentsMap = new Dictionary<string, ADocument>();
            }
            else
            {
                m_oDocumentsMap.Clear();
            }

            foreach (object oObj in oAllTags)
            {
                if (oObj is DynamicVector)
                {
                    // The named mutex is created as owned; when another holder already has that
                    // name, createdNew is false and the thread does not own it, so it waits
                    // without timeout (-1) before subscribing.
                    bool bMutex;
                    ((DynamicVector)oObj).mutex = new Mutex(true, ((DynamicVector)oObj).AtomicName, out bMutex);

                    if (!bMutex)
                    {
                        bMutex = ((DynamicVector)oObj).mutex.WaitOne(-1);
                    }
                }

                // Dispatches by runtime type: a tag, a tag manager or a vector; anything else is
                // skipped.
                SubscribeAlarms(oObj, tagsGroup);

                if (oObj is DynamicVector)
                {
                    ((DynamicVector)oObj).mutex.ReleaseMutex();
                }
            }

            // Cached documents loaded during the walk are dropped so they do not outlive the
            // start-up.
            m_oDocumentsMap.Clear();
            oAllTags.Clear();
        }

        /// <summary>
        /// Returns without change on a null document or item. The item is removed first, so
        /// activate false only unregisters it, while activate true registers it again with group,
        /// save type and connection taken from its document.
        /// </summary>
        public void LoadConfig(ADocument doc, AlarmItem item, bool activate)
        {
            if(doc == null)
            {
                return;
            }

            if(item == null)
            {
                return;
            }

            m_oAlarmManager.RemoveAlarmItem(item);

            if (activate)
            {
                // The group name is built from the document path relative to the editor folder and
                // extension.
                item.Group = Paths.GetDocumentFullNameFromPath(doc.Path, doc.Editor.Path, doc.Editor.Extention);
                item.AlarmType = doc.AlarmType;
                item.DatabaseConnection = doc.DatabaseConnection;

                m_oAlarmManager.AddAlarmItem(item);

                // Type 1 items store history in a database table, so the table for this item is
                // checked right after it is added.
                if (item.AlarmType == 1)
                {
                    m_oAlarmManager.CheckTable(item);
                }
            }
        }

        /// <summary>
        /// Retention days come from project settings: null becomes 1 through GetValueOrDefault, 0
        /// becomes 1, and 30 stays 30. The events table or event file is then added to or removed
        /// from the timed remover depending on NeverDeleteEventsHistory.
        /// </summary>
        private void UpdateEventsSaveWithDb()
        {
            int? oValue = ConfigSuite.ProjectSettings.ProjectSettingsHandler.DaysToKeepEvents;
            int iDays = oValue.GetValueOrDefault(1);

            if (iDays == 0)
            {
                iDays = 1;
            }

            // SaveType 1 stores events in the database; any other value uses the file built by
            // AssembleFilename.
            if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.SaveType == 1)
            {
                if (!ConfigSuite.ProjectSettings.ProjectSettingsHandler.NeverDeleteEventsHistory)
                {
                    m_oGarbageCollector.AddDatabaseItem(m_oEventManager.TableName, iDays, m_oEventManager.DatabaseManager, null);
                }
                else
                {
                    m_oGarbageCollector.RemoveDatabaseItem(m_oEventManager.TableName);
                }
            }
            else
            {
                if (!ConfigSuite.ProjectSettings.ProjectSettingsHandler.NeverDeleteEventsHistory)
                {
                    m_oGarbageCollector.AddProprietaryFile(EventsManager.AssembleFilename(), iDays);
                }
                else
                {
                    m_oGarbageCollector.RemoveProprietaryFile(EventsManager.AssembleFilename());
                }
            }
        }

        /// <summary>
        /// Items with a blank tag get no retention entry. Days 0 is treated as 1 day, e.g. Days 0
        /// gives 1 and Days 7 gives 7. Type 1 works with the item's table name from the alarm
        /// manager, and any other type works with the proprietary file path of the tag.
        /// </summary>
        private void UpdateAlarmsSaveWithDb(AlarmItem e)
        {
            string sTableName;
            int iDays;
            if (e == null)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(e.Tag))
            {
                return;
            }

            if (e.Days == 0)
            {
                iDays = 1;
            }
            else
            {
                iDays = e.Days;
            }

            if (e.AlarmType == 1)
            {
                sTableName = m_oAlarmManager.GetItemTableName(e);

                // NeverDeleteHistory removes any earlier registration, so a table stops being
                // purged once the setting is on.
                if (e.NeverDeleteHistory)
                {
                    m_oGarbageCollector.RemoveDatabaseItem(sTableName);
                }
                else
                {
                    m_oGarbageCollector.AddDatabaseItem(sTableName, iDays, m_oAlarmManager.DatabaseManager, null);
                }
            }
            else
            {
                // Holds the file path returned by ProprietaryFilePath, which the remover tracks
                // like a table name.
                string tablename = AlarmManager.ProprietaryFilePath(e.Tag);

                if (e.NeverDeleteHistory)
                {
                    m_oGarbageCollector.RemoveProprietaryFile(tablename);
                }
                else
                {
                    m_oGarbageCollector.AddProprietaryFile(tablename, iDays);
                }
            }
        }

        /// <summary>
        /// Only documents that are TagsGroupDocument are used; any other document from the editor
        /// is ignored.
        /// </summary>
        private void LoadTagsGroupsAlarmNotifications()
        {
            foreach (IDocument item in new TagsGroupEditor.TGroupEditor().LoadAllDocuments())
            {
                TagsGroupEditor.TagsGroupDocument oDocument = item as TagsGroupEditor.TagsGroupDocument;

                if (oDocument != null)
                {
                    LoadAlarmNotifications(oDocument);
                }
            }
        }

        /// <summary>
        /// Every notification item of the group is attached to each tag with a non-empty name, so a
        /// group with 3 named tags and 2 notification items makes 6 AddAlarmNotification calls.
        /// </summary>
        private void LoadAlarmNotifications(TagsGroupEditor.TagsGroupDocument e)
        {
            string oTag;
            TagsGroupEditor.AlarmNotificationItem item;
            if (e == null)
            {
                return;
            }

            foreach(TagsGroupEditor.TagsGroupItem oItem in e.Tags)
            {
                oTag = oItem.TagName;

                if (!string.IsNullOrEmpty(oTag))
                {
                    foreach (TagsGroupEditor.AlarmNotificationItem alarmItem in e.AlarmNotification.AlarmNotificationItems)
                    {
                        item = alarmItem;
                        m_oAlarmManager.AddAlarmNotification(oTag, item);
                    }
                }
            }
        }

        /// <summary>
        /// The numeric and boolean checks are independent, so an object implementing both
        /// interfaces gets both sets of subscriptions. UpdateAlarmActive runs after all its alarms
        /// are subscribed.
        /// </summary>
        private void SubscribeTagAlarms(ITag oTag, Dictionary<string, List<string>> tagsGroup)
        {
            ITagNumeric oTagNumeric = oTag as ITagNumeric;
            ITagBool oTagBool = oTag as ITagBool;

            if (oTagNumeric != null)
            {
                SubscribeNumericAlarm(oTagNumeric, AlarmFields.LIMIT_LOLO, tagsGroup);
                SubscribeNumericAlarm(oTagNumeric, AlarmFields.LIMIT_LO, tagsGroup);
                SubscribeNumericAlarm(oTagNumeric, AlarmFields.LIMIT_HI, tagsGroup);
                SubscribeNumericAlarm(oTagNumeric, AlarmFields.LIMIT_HIHI, tagsGroup);
                SubscribeNumericAlarm(oTagNumeric, AlarmFields.DEVIATION, tagsGroup);
                SubscribeNumericAlarm(oTagNumeric, AlarmFields.FREEZE, tagsGroup);
                SubscribeNumericAlarm(oTagNumeric, AlarmFields.WATCH_DOG, tagsGroup);
                oTagNumeric.UpdateAlarmActive();
            }

            if (oTagBool != null)
            {
                SubscribeBoolAlarm(oTagBool, AlarmFields.BOOLEAN_TRUE, tagsGroup);
                SubscribeBoolAlarm(oTagBool, AlarmFields.BOOLEAN_FALSE, tagsGroup);
                oTagBool.UpdateAlarmActive();
            }
        }

        /// <summary>
        /// Only the branch for alarmField can match, and it subscribes only if that alarm kind is
        /// enabled on the tag. SubscribeTagAlarms calls it once for each kind, and
        /// OnAlarmLogicVectorChanged calls it for the single changed kind.
        /// </summary>
        private void SubscribeNumericAlarm(ITagNumeric oTag, AlarmFields alarmField, Dictionary<string, List<string>> tagsGroup)
        {
            if (alarmField == AlarmFields.DEVIATION && oTag.IsDeviationAlarmEnabled)
            {
                SubscribeTagAlarm(oTag, oTag.DeviationAlarm, alarmField, tagsGroup);
            }

            if (alarmField == AlarmFields.FREEZE && oTag.IsFreezeAlarmEnabled)
            {
                SubscribeTagAlarm(oTag, oTag.FreezeAlarm, alarmField, tagsGroup);
            }

            if (alarmField == AlarmFields.LIMIT_HI && oTag.IsLimitAlarmHiEnabled)
            {
                SubscribeTagAlarm(oTag, oTag.LimitAlarmHi, alarmField, tagsGroup);
            }

            if (alarmField == AlarmFields.LIMIT_HIHI && oTag.IsLimitAlarmHiHiEnabled)
            {
                SubscribeTagAlarm(oTag, oTag.LimitAlarmHiHi, alarmField, tagsGroup);
            }

            if (alarmField == AlarmFields.LIMIT_LO && oTag.IsLimitAlarmLoEnabled)
            {
                SubscribeTagAlarm(oTag, oTag.LimitAlarmLo, alarmField, tagsGroup);
            }

            if (alarmField == AlarmFields.LIMIT_LOLO && oTag.IsLimitAlarmLoLoEnabled)
            {
                SubscribeTagAlarm(oTag, oTag.LimitAlarmLoLo, alarmField, tagsGroup);
            }

            if (alarmField == AlarmFields.WATCH_DOG && oTag.IsWatchDogAlarmEnabled)
            {
                SubscribeTagAlarm(oTag, oTag.WatchDogAlarm, alarmField, tagsGroup);
            }
        }

        /// <summary>
        /// Boolean counterpart of SubscribeNumericAlarm: BOOLEAN_TRUE maps to BooleanAlarm and
        /// BOOLEAN_FALSE to BooleanAlarmFalse, each only when enabled.
        /// </summary>
        private void SubscribeBoolAlarm(ITagBool oTag, AlarmFields alarmField, Dictionary<string, List<string>> tagsGroup)
        {
            if (alarmField == AlarmFields.BOOLEAN_TRUE && oTag.IsBooleanAlarmTrueEnabled)
            {
                SubscribeTagAlarm(oTag, oTag.BooleanAlarm, alarmField, tagsGroup);
            }

            if (alarmField == AlarmFields.BOOLEAN_FALSE && oTag.IsBooleanAlarmFalseEnabled)
            {
                SubscribeTagAlarm(oTag, oTag.BooleanAlarmFalse, alarmField, tagsGroup);
            }
        }

        /// <summary>
        /// Alarm properties are initialised from the tag when the tag has not done so yet. The
        /// AlarmState property is then subscribed with the field number as event Id, so OnEvent can
        /// cast it back, and Check is called right after subscribing.
        /// </summary>
        private void SubscribeTagAlarm(ITag oTag, IAlarm oAlarm, AlarmFields alarmField, Dictionary<string, List<string>> tagsGroup)
        {
            if (!oTag.IsPropertiesInitialized)
            {
                oAlarm.initProperties(oTag);
            }

            SubscribeAlarm(oTag, oAlarm.AlarmState, oAlarm, (int)alarmField, tagsGroup, true);
            oAlarm.Check();
        }

        /// <summary>
        /// Walks a vector element by element under the same named mutex as LoadAlarms. For elements
        /// whose parent is itself nested, every alarm is given the parent's short name. For
        /// example, a parent named "Plant/Line/Motors[3]" gives "Motors[3]" after the last '/' and
        /// "Motors" after cutting at '['.
        /// </summary>
        private void SubscribeVectorAlarms(AbstractVector oVector, Dictionary<string, List<string>> tagsGroup)
        {
            if (oVector is DynamicVector)
            {
                bool bMutex;
                ((DynamicVector)oVector).mutex = new Mutex(true, ((AbstractTypeString)oVector).AtomicName, out bMutex);

                if (!bMutex)
                {
                    // WaitOne without arguments waits without a timeout, as WaitOne(-1) does in
                    // LoadAlarms.
                    bMutex = ((DynamicVector)oVector).mutex.WaitOne();
                }
            }

            oVector.Reset();

            while (oVector.MoveNext())
            {
                object oItem = oVector.Current;

                if (oItem is ITagNumeric)
                {
                    ITagNumeric oTagNumeric = (ITagNumeric)oItem;
                    TagManager oParentTag = ((ITypeString)oTagNumeric).GetParent();

                    // A parent with no parent of its own is a top-level manager, and its elements
                    // keep their alarms' existing parent tag.
                    if (oParentTag != null && ((AbstractTypeString)oParentTag).GetParent() != null)
                    {
                        string sParentTag = oParentTag.Name.Split('/').Last();
                        sParentTag = sParentTag.Split('[')[0];

                        ((AbstractAlarm)oTagNumeric.LimitAlarmHi).SetParentTag(sParentTag);
                        ((AbstractAlarm)oTagNumeric.LimitAlarmHiHi).SetParentTag(sParentTag);
                        ((AbstractAlarm)oTagNumeric.LimitAlarmLo).SetParentTag(sParentTag);
                        ((AbstractAlarm)oTagNumeric.LimitAlarmLoLo).SetParentTag(sParentTag);
                        ((AbstractAlarm)oTagNumeric.DeviationAlarm).SetParentTag(sParentTag);
                        ((AbstractAlarm)oTagNumeric.FreezeAlarm).SetParentTag(sParentTag);
                        ((AbstractAlarm)oTagNumeric.WatchDogAlarm).SetParentTag(sParentTag);
                    }
                }
                else if (oItem is ITagBool)
                {
                    ITagBool oTagBool = (ITagBool)oItem;
                    TagManager oParentTag = ((ITypeString)oTagBool).GetParent();

                    if (oParentTag != null && ((AbstractTypeString)oParentTag).GetParent() != null)
                    {
                        string sParentTag = oParentTag.Name.Split('/').Last();
                        sParentTag = sParentTag.Split('[')[0];

                        ((AbstractAlarm)oTagBool.BooleanAlarm).SetParentTag(sParentTag);
                        ((AbstractAlarm)oTagBool.BooleanAlarmFalse).SetParentTag(sParentTag);
                    }
                }

                // Each element goes back through SubscribeAlarms, so nested vectors and managers
                // are walked recursively.
                SubscribeAlarms(oItem, tagsGroup);
            }

            if (oVector is DynamicVector)
            {
                ((DynamicVector)oVector).mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Sets the parent tag of every alarm of each child to the last '/' segment of the
        /// manager's name, then recurses into the child. Unlike the vector case, '[' is not cut
        /// off, and numeric alarms are null-checked one by one while the two boolean alarms are
        /// used directly.
        /// </summary>
        private void SubscribeTagManagerAlarms(TagManager oTagManager, Dictionary<string, List<string>> tagsGroup)
        {
            foreach (object oItem in (IList<object>)oTagManager.Tags)
            {
                if (oItem is ITagNumeric)
                {
                    ITagNumeric oTagNumeric = (ITagNumeric)oItem;
                    string sParentTag = oTagManager.Name.Split('/').Last();

                    if (oTagNumeric.LimitAlarmHi != null)
                    {
                        ((AbstractAlarm)oTagNumeric.LimitAlarmHi).SetParentTag(sParentTag);
                    }
                    if (oTagNumeric.LimitAlarmHiHi != null)
                    {
                        ((AbstractAlarm)oTagNumeric.LimitAlarmHiHi).SetParentTag(sParentTag);
                    }
                    if (oTagNumeric.LimitAlarmLo != null)
                    {
                        ((AbstractAlarm)oTagNumeric.LimitAlarmLo).SetParentTag(sParentTag);
                    }
                    if (oTagNumeric.LimitAlarmLoLo != null)
                    {
                        ((AbstractAlarm)oTagNumeric.LimitAlarmLoLo).SetParentTag(sParentTag);
                    }
                    if (oTagNumeric.DeviationAlarm != null)
                    {
                        ((AbstractAlarm)oTagNumeric.DeviationAlarm).SetParentTag(sParentTag);
                    }
                    if (oTagNumeric.FreezeAlarm != null)
                    {
                        ((AbstractAlarm)oTagNumeric.FreezeAlarm).SetParentTag(sParentTag);
                    }
                    if (oTagNumeric.WatchDogAlarm != null)
                    {
                        ((AbstractAlarm)oTagNumeric.WatchDogAlarm).SetParentTag(sParentTag);
                    }
                }
                else if (oItem is ITagBool)
                {
                    ITagBool oTagBool = (ITagBool)oItem;
                    string sParentTag = oTagManager.Name.Split('/').Last();

                    ((AbstractAlarm)oTagBool.BooleanAlarm).SetParentTag(sParentTag);
                    ((AbstractAlarm)oTagBool.BooleanAlarmFalse).SetParentTag(sParentTag);
                }

                SubscribeAlarms(oItem, tagsGroup);
            }
        }

        /// <summary>
        /// Entry point of the recursive walk; the type tests run in this order and at most one
        /// branch is taken.
        /// </summary>
        private void SubscribeAlarms(object oObj, Dictionary<string, List<string>> tagsGroup)
        {
            if (oObj is ITag)
            {
                SubscribeTagAlarms((ITag)oObj, tagsGroup);
                return;
            }

            if (oObj is TagManager)
            {
                SubscribeTagManagerAlarms((TagManager)oObj, tagsGroup);
                return;
            }

            if (oObj is AbstractVector)
            {
                SubscribeVectorAlarms((AbstractVector)oObj, tagsGroup);
            }
        }

        /// <summary>
        /// m_oSubscribedProperties maps each alarm state property to its event. A property already
        /// present and still subscribed with its stored event returns at once, with no new event
        /// and no configuration update. A property present but no longer subscribed gets a fresh
        /// event that replaces the stored one.
        /// </summary>
        private void SubscribeAlarm(ITag oTag, ITagProperty oProperty, IAlarm oAlarm, int iId, Dictionary<string, List<string>> tagsGroup, bool bUpdateAlarmConfig)
        {
            bool bAdd = true;

            if (m_oSubscribedProperties.ContainsKey(oProperty))
            {
                if (oProperty.IsSubscribed(m_oSubscribedProperties[oProperty]))
                {
                    return;
                }

                bAdd = false;
            }

            // The group string is refreshed on every subscription from the tag group map passed
            // down by the caller.
            oAlarm.GroupString = m_oAlarmManager.GetTagGroup(oAlarm.TagName, tagsGroup);

            ITagEvent oEvent = (ITagEvent)CreateEvent(EngEventType.Tag, TagEventType.ValueChanged);
            oEvent.Tag = oTag;
            ((IEvent)oEvent).Info = oAlarm;
            ((IEvent)oEvent).Id = iId;

            // The event is stored only after Subscribe, so Stopping can later unsubscribe it with
            // the same object.
            oProperty.Subscribe(oEvent, true, false);

            if (bAdd)
            {
                m_oSubscribedProperties.Add(oProperty, oEvent);
            }
            else
            {
                m_oSubscribedProperties[oProperty] = oEvent;
            }

            if (bUpdateAlarmConfig)
            {
                // Climbs to the root tag manager, whose name names the .alm document for this tag.
                TagManager oParentTag = oTag != null ? ((ITypeString)oTag).GetParent() : null;

                while (oParentTag != null && ((AbstractTypeString)oParentTag).GetParent() != null)
                {
                    oParentTag = ((AbstractTypeString)oParentTag).GetParent();
                }

                if (oParentTag != null)
                {
                    Dictionary<string, List<int>> alarmConfigList = new Dictionary<string, List<int>>();

                    string tagName = oTag.Name.ValueString.Split('/').Last();
                    List<int> oTagsMonitoredFields = m_oAlarmManager.GetTagMonitoredFields(tagName);

                    // The alarm's type is added to the tag's monitored fields, and after an
                    // addition a 0 in the list is removed. For example, [0] with type 3 becomes
                    // [0, 3] and then [3]; [2] with type 3 becomes [2, 3].
                    if (!oTagsMonitoredFields.Contains((int)oAlarm.AlarmType))
                    {
                        oTagsMonitoredFields.Add((int)oAlarm.AlarmType);

                        if (oTagsMonitoredFields.Contains(0))
                        {
                            oTagsMonitoredFields.Remove(0);
                        }
                    }

                    alarmConfigList.Add(tagName, oTagsMonitoredFields);
                    // Activate false with bUpdateAlarmConfigList true means the fields are ORed
                    // into the matching item and the item is re-registered, while
                    // PassTagsToMonitoredList and monitored-tag removal are skipped.
                    LoadAlarmConfig(oParentTag.Name + ".alm", false, alarmConfigList, true, false);
                }
            }
        }

        /// <summary>
        /// Builds the managers, the timed remover and the subscription map, then registers the
        /// history query callbacks with the gRPC alarms service and the web tag controller.
        /// </summary>
        public AEngine() : base()
        {
            m_oAlarmManager = new AlarmManager();
            m_oEventManager = new EventsManager();

            m_oGarbageCollector = new TimedTagRemover();

            m_oSubscribedProperties = new Dictionary<ITagProperty, ITagEvent>();

            GrpcService.Services.AlarmsService.RegisterOnGetOldestEvent(GetOldestEvent);
            WebAppServerApi.Controllers.TagController.RegisterOnGetOldestEvent(GetOldestEvent);

            // Sets lastEventDate to the construction time when it has no value yet.
            if (lastEventDate == null)
            {
                lastEventDate = DateTime.Now;
            }

            GrpcService.Services.AlarmsService.RegisterOnGetAlarmHistoryItems(getAlarmHistoryItems);
            WebAppServerApi.Controllers.TagController.RegisterOnGetAlarmHistoryEventItems(getAlarmHistoryItems);

            GrpcService.Services.AlarmsService.RegisterOnGetEvents(GetEvents);
            WebAppServerApi.Controllers.TagController.RegisterOnGetEvents(GetEvents);

            // Events posted through the gRPC service reach the events manager via OnEngineEvent.
            GrpcService.Services.AlarmsService.RegisterOnSetEvent(OnEngineEvent);
        }

        /// <summary>
        /// Forwards a change of an alarm configuration's enabled flag, identified by file name and
        /// view type, to the alarm manager.
        /// </summary>
        private void OnAlarmConfigEnabledChanged(string strFileName, int viewType, bool bIsEnabled)
        {
            m_oAlarmManager.UpdateTagsAlarmEnabledChanged(strFileName, viewType, bIsEnabled);
        }

        /// <summary>
        /// Registered with TagManager in Starting. A null tag or a tag with no parent manager
        /// changes nothing. The root manager names the .alm document, and the tag's monitored field
        /// list is updated before LoadAlarmConfig runs. When activating, only the changed alarm
        /// kind is then subscribed.
        /// </summary>
        private void OnAlarmLogicVectorChanged(ITag oTag, AlarmFields m_eChanged, bool activate)
        {
            TagManager oParentTag;
            Dictionary<string, List<string>> tagsGroup;
            Dictionary<String, List<int>> alarmConfigList;

            if (oTag == null)
            {
                return;
            }

            oParentTag = ((ITypeString)oTag).GetParent();

            while (oParentTag != null && ((AbstractTypeString)oParentTag).GetParent() != null)
            {
                oParentTag = ((AbstractTypeString)oParentTag).GetParent();
            }

            if (oParentTag != null)
            {
                tagsGroup = TagsGroupUtil.GetAllTagsGroup(false);

                alarmConfigList = new Dictionary<string, List<int>>();

                // Keeps the text after the last '/'; with no '/' LastIndexOf is -1, so Remove(0,
                // 0) keeps the whole name. For example, "A/B/Temp" gives "Temp".
                string tagName = oTag.Name.ValueString.Remove(0, oTag.Name.ValueString.LastIndexOf('/') + 1);
                List<int> oTagsMonitoredFields = m_oAlarmManager.GetTagMonitoredFields(tagName);
                if (activate)
                {
                    // Activating adds the field and drops 0; deactivating removes it and puts 0
                    // back when the list becomes empty. For example, [2, 3] minus 3 gives [2], and
                    // [2] minus 2 gives [] and then [0].
                    if (!oTagsMonitoredFields.Contains((int)m_eChanged))
                    {
                        oTagsMonitoredFields.Add((int)m_eChanged);

                        if (oTagsMonitoredFields.Contains(0))
                        {
                            oTagsMonitoredFields.Remove(0);
                        }
                    }
                }
                else
                {
                    if (oTagsMonitoredFields.Contains((int)m_eChanged))
                    {
                        oTagsMonitoredFields.Remove((int)m_eChanged);

                        if (oTagsMonitoredFields.Count == 0)
                        {
                            oTagsMonitoredFields.Add(0);
                        }
                    }
                }

                alarmConfigList.Add(tagName, oTagsMonitoredFields);
                // The document is re-read with bUpdateAlarmConfigList true, so the fields are ORed
                // into the item. With activate true, already active alarms of the tag are also
                // reported through PassTagsToMonitoredList.
                LoadAlarmConfig(oParentTag.Name + ".alm", activate, alarmConfigList, true, false);

                if (activate)
                {
                    ITagNumeric oTagNumeric = oTag as ITagNumeric;
                    if (oTagNumeric != null)
                    {
                        SubscribeNumericAlarm(oTagNumeric, m_eChanged, tagsGroup);
                    }
                    else
                    {
                        ITagBool oTagBool = oTag as ITagBool;
                        if (oTagBool != null)
                        {
                            SubscribeBoolAlarm(oTagBool, m_eChanged, tagsGroup);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Passes a changed field of an alarm configuration to the alarm manager; nothing happens
        /// before the manager exists.
        /// </summary>
        private void OnAlarmFieldChanged(string strFileName, int viewType, string strField)
        {
            if (m_oAlarmManager != null)
            {
                m_oAlarmManager.AlarmConfigChanged(strFileName, viewType, strField);
            }
        }

        /// <summary>
        /// Overload that never ORs fields into the items; it passes bUpdateAlarmConfigList false to
        /// the full version.
        /// </summary>
        private void LoadAlarmConfig(string strFilePath, bool activate, Dictionary<String, List<int>> alarmConfigList, bool bEliminateInvalidEntries)
        {
            LoadAlarmConfig(strFilePath, activate, alarmConfigList, false, bEliminateInvalidEntries);
        }

        /// <summary>
        /// The document is looked up in the shared cache under its lock and loaded on a miss; only
        /// non-null documents are cached. Each alarm item whose tag matches a key, compared
        /// case-insensitively with ToUpper, is re-registered through LoadConfig. The item is
        /// activated only when its field list is non-empty, so an empty list unregisters it. A
        /// missing document makes the call do nothing.
        /// </summary>
        private void LoadAlarmConfig(string strFilePath, bool activate, Dictionary<String, List<int>> alarmConfigList, bool bUpdateAlarmConfigList, bool bEliminateInvalidEntries)
        {
            if (m_oDocumentsMap == null)
            {
                m_oDocumentsMap = new Dictionary<string, ADocument>();
            }

            ADocument oDocument;
            lock (m_oDocumentsMap)
            {
                if (!m_oDocumentsMap.TryGetValue(strFilePath, out oDocument))
                {
                    oDocument = AlarmsUtil.GetAlarmDocument(strFilePath);
                    if (oDocument != null)
                    {
                        m_oDocumentsMap.Add(strFilePath, oDocument);
                    }
                }
            }

            if (oDocument != null)
            {
                Dictionary<string, List<string>> tagsGroup = TagsGroupUtil.GetAllTagsGroup(false);

                foreach (AlarmItem item in oDocument.Alarms)
                {
                    // FirstOrDefault on a dictionary returns a default pair with a null Key when
                    // no key matches, which is why Key is tested next.
                    KeyValuePair<string, List<int>> key = alarmConfigList.FirstOrDefault(t => t.Key.ToUpper() == item.Tag.ToUpper());

                    if (key.Key != null)
                    {
                        // special treatment for just adding fields to an existing tag document
                        if (bUpdateAlarmConfigList)
                        {
                            foreach (int i in key.Value)
                            {
                                // Field numbers are ORed as integers into the flags value, e.g. 1
                                // and 4 give 5, and 2 and 3 give 3.
                                item.Fields |= (AlarmFields)i;
                            }
                        }

                        if (key.Value != null)
                        {
                            LoadConfig(oDocument, item, key.Value.Count > 0);
                        }

                        if (activate)
                        {
                            // alarmConfigList[key.Key] is the same list as key.Value; active
                            // alarms of the tag are reported to the alarm manager.
                            PassTagsToMonitoredList(item.Tag, alarmConfigList[key.Key], tagsGroup);
                        }
                    }
                }

                // When deactivating with elimination on, every key in the list is removed from the
                // monitored tags, including keys that matched no item in the document.
                if (bEliminateInvalidEntries && !activate)
                {
                    if (alarmConfigList != null && alarmConfigList.Keys != null)
                    {
                        foreach (string tagName in alarmConfigList.Keys)
                        {
                            m_oAlarmManager.RemoveMonitoredTag(tagName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the runtime tag by name, skipping unknown and dummy tags, and reports each
        /// enabled alarm whose number is in the list. Numeric numbers 0 to 6 stand for LOLO, LO,
        /// HI, HIHI, DEVIATION, FREEZE and WATCH_DOG in that order. Boolean 0 and 1 stand for TRUE
        /// and FALSE.
        /// </summary>
        private void PassTagsToMonitoredList(string strTagName, List<int> alarmConfigList, Dictionary<string, List<string>> tagsGroup)
        {
            if (!String.IsNullOrEmpty(strTagName))
            {
                ITypeString oITypeString = TagManager.GetRuntimeTagFromTagName(strTagName);
                if ((oITypeString != null) && (TagManager.IsDummyTag(oITypeString) == false))
                {
                    ITag oITag = oITypeString as ITag;
                    if (oITag != null)
                    {
                        ITagNumeric oITagNumeric = oITag as ITagNumeric;
                        if (oITagNumeric != null)
                        {
                            // Scan all alarm possibilities...
                            if (alarmConfigList.Contains(0) && oITagNumeric.IsLimitAlarmLoLoEnabled)
                                FillTagAlarmList(oITagNumeric.LimitAlarmLoLo, AlarmFields.LIMIT_LOLO, tagsGroup);

                            if (alarmConfigList.Contains(1) && oITagNumeric.IsLimitAlarmLoEnabled)
                                FillTagAlarmList(oITagNumeric.LimitAlarmLo, AlarmFields.LIMIT_LO, tagsGroup);

                            if (alarmConfigList.Contains(2) && oITagNumeric.IsLimitAlarmHiEnabled)
                                FillTagAlarmList(oITagNumeric.LimitAlarmHi, AlarmFields.LIMIT_HI, tagsGroup);

                            if (alarmConfigList.Contains(3) && oITagNumeric.IsLimitAlarmHiHiEnabled)
                                FillTagAlarmList(oITagNumeric.LimitAlarmHiHi, AlarmFields.LIMIT_HIHI, tagsGroup);

                            if (alarmConfigList.Contains(4) && oITagNumeric.IsDeviationAlarmEnabled)
                                FillTagAlarmList(oITagNumeric.DeviationAlarm, AlarmFields.DEVIATION, tagsGroup);

                            if (alarmConfigList.Contains(5) && oITagNumeric.IsFreezeAlarmEnabled)
                                FillTagAlarmList(oITagNumeric.FreezeAlarm, AlarmFields.FREEZE, tagsGroup);

                            if (alarmConfigList.Contains(6) && oITagNumeric.IsWatchDogAlarmEnabled)
                                FillTagAlarmList(oITagNumeric.WatchDogAlarm, AlarmFields.WATCH_DOG, tagsGroup);
                        }
                        else
                        {
                            ITagBool oITagBool = oITag as ITagBool;
                            if (oITagBool != null)
                            {
                                if (alarmConfigList.Contains(0) && oITagBool.IsBooleanAlarmTrueEnabled)
                                    FillTagAlarmList(oITagBool.BooleanAlarm, AlarmFields.BOOLEAN_TRUE, tagsGroup);

                                if (alarmConfigList.Contains(1) && oITagBool.IsBooleanAlarmFalseEnabled)
                                    FillTagAlarmList(oITagBool.BooleanAlarmFalse, AlarmFields.BOOLEAN_FALSE, tagsGroup);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the alarm's group string. An alarm whose state value is above 0 is reported to
        /// the alarm manager at once, so it is listed without waiting for a new value change.
        /// </summary>
        private void FillTagAlarmList(IAlarm oAlarm, AlarmFields alarmField, Dictionary<string, List<string>> tagsGroup)
        {
            oAlarm.GroupString = m_oAlarmManager.GetTagGroup(oAlarm.TagName, tagsGroup);

            if (oAlarm.AlarmState.ValueInt > 0)
            {
                m_oAlarmManager.onAlarmEvent(oAlarm, alarmField);
            }
        }

        /// <summary>
        /// Null events are ignored; others go to the events manager.
        /// </summary>
        private void OnEngineEvent(EventItem ev)
        {
            if (ev == null)
            {
                return;
            }

            m_oEventManager.OnEvent(ev);
        }

        /// <summary>
        /// SaveType 0 reads per-day event files, and any other value reads the database. Both
        /// loaders return whole days, so the result is trimmed to start to end inclusive and sorted
        /// by OrderTime, newest first. When start is not before end the loaders add nothing and the
        /// array is empty.
        /// </summary>
        public EventItem[] GetEvents(DateTime start, DateTime end)
        {
            DateTime start_query = start;
            DateTime end_query = end;

            List<EventItem> oEvents = new List<EventItem>();

            try
            {
                if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.SaveType == 0)
                {
                    getEventData(start_query, end_query, oEvents);
                }
                else
                {
                    getEventDataFromDB(start_query, end_query, oEvents);
                }

                var query = oEvents.Where(evt => evt.EventTime >= start_query && evt.EventTime <= end_query).OrderByDescending(oTime => oTime.OrderTime);
                EventItem[] result = query.ToArray();

                return result;
            }
            finally
            {
                oEvents.Clear();
                oEvents = null;
            }
        }

        /// <summary>
        /// For each requested (tag, field) pair, the save type and document come from the alarm
        /// manager. A save type of -1 falls back to loading the document found by tag name through
        /// the cache. Type 1 pairs are grouped by document name for one database query per
        /// document. Type 0 pairs are grouped by document and upper-cased tag for one file read per
        /// document. Pairs of any other type produce no history.
        /// </summary>
        public AlarmHistItem[] getAlarmHistoryItems(List<Tuple<string, AlarmFields>> itemsName, DateTime start, DateTime end)
        {
            List<AlarmHistItem> oAlarms = new List<AlarmHistItem>();
            Dictionary<string, List<Tuple<string, AlarmFields>>> dicItems = new Dictionary<string, List<Tuple<string, AlarmFields>>>();
            try
            {
                // The shared document cache is reset, so lookups below start from disk; it is
                // emptied again once grouping is done.
                if (this.m_oDocumentsMap == null)
                {
                    this.m_oDocumentsMap = new Dictionary<string, ADocument>();
                }
                else
                {
                    this.m_oDocumentsMap.Clear();
                }

                Dictionary<string, Dictionary<string, List<AlarmFields>>> alarmsInFilesMap = new Dictionary<string, Dictionary<string, List<AlarmFields>>>();

                foreach (Tuple<string, AlarmFields> a in itemsName)
                {
                    string alarmDocumentFromTagName = m_oAlarmManager.GetTagAlarmDocument(a.Item1, a.Item2);
                    int iSaveType = m_oAlarmManager.GetTagSaveType(a.Item1, a.Item2);
                    ADocument doc = null;

                    if (iSaveType == -1)
                    {
                        string sAlarmDocName = AlarmsUtil.GetAlarmDocumentNameByTagName(a.Item1);

                        lock (this.m_oDocumentsMap)
                        {
                            if (!this.m_oDocumentsMap.TryGetValue(sAlarmDocName, out doc))
                            {
                                doc = AlarmsUtil.GetAlarmDocument(sAlarmDocName);
                                if (doc != null)
                                {
                                    this.m_oDocumentsMap.Add(sAlarmDocName, doc);
                                }
                            }
                        }
                        if(doc != null)
                        {
                            iSaveType = doc.AlarmType;
                            alarmDocumentFromTagName = doc.Name;
                        }
                    }

                    if (iSaveType == 1)
                    {
                        // When doc is null the save type came from the alarm manager, so its
                        // document name is used.
                        string alarmDocName = doc == null ? alarmDocumentFromTagName : doc.Name;

                        if (!dicItems.ContainsKey(alarmDocName))
                        {
                            dicItems.Add(alarmDocName, new List<Tuple<string, AlarmFields>>());
                        }

                        dicItems[alarmDocName].Add(new Tuple<string, AlarmFields>(a.Item1, a.Item2));
                    }
                    else if (iSaveType == 0)
                    {
                        Dictionary<String, List<AlarmFields>> tagsMap;

                        if (!alarmsInFilesMap.TryGetValue(alarmDocumentFromTagName, out tagsMap))
                        {
                            tagsMap = new Dictionary<string, List<AlarmFields>>();
                            alarmsInFilesMap.Add(alarmDocumentFromTagName, tagsMap);
                        }

                        List<AlarmFields> fields;
                        // Upper-cased keys merge requests such as "temp" and "TEMP" into one field
                        // list.
                        if (!tagsMap.TryGetValue(a.Item1.ToUpper(), out fields))
                        {
                            fields = new List<AlarmFields>();

                            tagsMap.Add(a.Item1.ToUpper(), fields);
                        }

                        fields.Add(a.Item2);
                    }
                }

                if (this.m_oDocumentsMap != null)
                {
                    lock (this.m_oDocumentsMap)
                    {
                        this.m_oDocumentsMap.Clear();
                    }
                }

                foreach (KeyValuePair<string, List<Tuple<string, AlarmFields>>> item in dicItems)
                {
                    getAlarmDataFromDB(item.Key, item.Value, start, end, oAlarms);
                }

                foreach (KeyValuePair<string, Dictionary<string, List<AlarmFields>>> alarmDoc in alarmsInFilesMap)
                {
                    getAlarmDataFromFile(alarmDoc.Key, alarmDoc.Value, start, end, oAlarms);
                }

                return oAlarms.ToArray();
            }
            finally
            {
                oAlarms.Clear();
                oAlarms = null;
            }
        }

        /// <summary>
        /// Reads the alarm file of each day touched by the range and keeps items with OrderTime in
        /// [start, end), so an item exactly at end is left out, unlike the inclusive filter in
        /// GetEvents. Items outside the range are disposed and their slot set to null. Nothing is
        /// read when start is not before end.
        /// </summary>
        public List<AlarmHistItem> getAlarmDataFromFile(string alarmDoc, Dictionary<string, List<AlarmFields>> dicItems, DateTime start, DateTime end, List<AlarmHistItem> alarms)
        {
            if (start >= end)
            {
                return alarms;
            }

            IEnumerable<DateTime> oDays = FilterEventDates(start, end);

            foreach (DateTime oDayTime in oDays)
            {
                IList<AlarmHistItem> items = m_oAlarmManager.getAlarmDataFromFile(alarmDoc, dicItems, oDayTime);

                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i].OrderTime >= start && items[i].OrderTime < end)
                    {
                        alarms.Add(items[i]);
                    }
                    else
                    {
                        items[i].Dispose();
                        items[i] = null;
                    }
                }
            }
            return alarms;
        }

        /// <summary>
        /// Returns the list unchanged for an empty range or an empty document name; otherwise the
        /// alarm manager queries the whole range and its results are appended.
        /// </summary>
        private List<AlarmHistItem> getAlarmDataFromDB(string alarmDoc, List<Tuple<string, AlarmFields>> dicItems, DateTime start, DateTime end, List<AlarmHistItem> alarms)
        {
            if (start >= end)
            {
                return alarms;
            }

            if (string.IsNullOrEmpty(alarmDoc))
            {
                return alarms;
            }

            alarms.AddRange(m_oAlarmManager.getAlarmDataFromDB(alarmDoc, dicItems, start, end));

            return alarms;
        }

        /// <summary>
        /// Yields one value per calendar day from start's date through end's date, each with
        /// start's time of day. For example, a start at 22:00 and an end at 01:00 two days later
        /// give three values, each at 22:00. Returns null when start is not before end, which every
        /// caller checks first.
        /// </summary>
        private IEnumerable<DateTime> FilterEventDates(DateTime start, DateTime end)
        {
            if (start >= end)
            {
                return null;
            }

            List<DateTime> list = new List<DateTime>();

            for (DateTime oCurrentTime = start; oCurrentTime.Date <= end.Date; oCurrentTime = oCurrentTime.AddDays(1))
            {
                // Constructing from Ticks gives a value with the same ticks and an Unspecified
                // Kind.
                list.Add(new DateTime(oCurrentTime.Ticks));
            }

            return list;
        }

        /// <summary>
        /// Callback registered in the constructor; it answers with the events manager's oldest
        /// event time.
        /// </summary>
        private DateTime GetOldestEvent()
        {
            return m_oEventManager.GetOldestEvent();
        }

        /// <summary>
        /// Appends the whole file content of each day in the range; GetEvents trims the result to
        /// the exact range.
        /// </summary>
        private void getEventData(DateTime start,DateTime end, List<EventItem> oEvents)
        {
            if (start >= end)
            {
                return;
            }

            IEnumerable<DateTime> oDays = FilterEventDates(start, end);

            foreach (DateTime oDayTime in oDays)
            {
                oEvents.AddRange(m_oEventManager.getEventDataFromFile(oDayTime));
            }
        }

        /// <summary>
        /// Database counterpart of getEventData: each day in the range is queried separately and
        /// appended.
        /// </summary>
        private void getEventDataFromDB(DateTime start, DateTime end, List<EventItem> oEvents)
        {

            if (start >= end)
            {
                return;
            }

            IEnumerable<DateTime> oDays = FilterEventDates(start, end);

            foreach (DateTime oDayTime in oDays)
            {
                oEvents.AddRange(m_oEventManager.getEventDataFromDB(oDayTime));
            }
        }       

        /// <summary>
        /// Folder name the base engine uses for watching; Starting sets the watched extension to
        /// "*.alm".
        /// </summary>
        protected override string WatchedDirectory
        {
            get { return "Alarms"; }
        }

        /// <summary>
        /// Order matters: retention settings reach the events manager before LoadAlarms reads them,
        /// and the timed remover starts after LoadAlarms has registered tables and files. The
        /// change callbacks are registered only after the initial load and base start.
        /// </summary>
        protected override void Starting()
        {
            m_oEventManager.DaysToKeep = ConfigSuite.ProjectSettings.ProjectSettingsHandler.DaysToKeepEvents;
            m_oEventManager.NeverDeleteHistory = ConfigSuite.ProjectSettings.ProjectSettingsHandler.NeverDeleteEventsHistory;
            m_oEventManager.SaveToFile = ConfigSuite.ProjectSettings.ProjectSettingsHandler.SaveEventsToDisk;

            RuntimeLogger.Log(MessageSeverity.Notification, RuntimeSource.ENGINE, string.Format(StringTable.StartingEngine, StringTable.AEditor_Name));

            LoadAlarms();

            m_sWatchedExtension = "*.alm";

            m_oGarbageCollector.Start();

            base.Starting();

            AlarmsEditor.Util.AlarmsUtil.RegisterUpdateTagsAlarmEvent(LoadAlarmConfig);
            AlarmsEditor.Util.AlarmsUtil.RegisterUpdateAlarmConfigEvent(OnAlarmFieldChanged);

            Kernel.Tag.TagManager.RegisterUpdateTagsAlarmEvent(OnAlarmLogicVectorChanged);
            Kernel.Tag.TagManager.RegisterUpdateTagsAlarmEnabled(OnAlarmConfigEnabledChanged);

            RuntimeLogger.Log(MessageSeverity.Notification, RuntimeSource.ENGINE, string.Format(StringTable.StartedEngine, StringTable.AEditor_Name));
        }

        /// <summary>
        /// The timed remover is restarted before the base engine reloads.
        /// </summary>
        protected override void Reloading()
        {
            RuntimeLogger.Log(MessageSeverity.Notification, RuntimeSource.ENGINE, string.Format(StringTable.ReloadingEngine, StringTable.AEditor_Name));
            m_oGarbageCollector.Restart();
            base.Reloading();
            RuntimeLogger.Log(MessageSeverity.Notification, RuntimeSource.ENGINE, string.Format(StringTable.ReloadedEngine, StringTable.AEditor_Name));
        }

        /// <summary>
        /// Each stored event is unsubscribed from its property. The entries stay in
        /// m_oSubscribedProperties, and a later SubscribeAlarm replaces any whose IsSubscribed
        /// check fails. The document cache is dropped, callbacks are unregistered, and the remover
        /// stops before the base engine.
        /// </summary>
        protected override void Stopping()
        {
            RuntimeLogger.Log(MessageSeverity.Notification, RuntimeSource.ENGINE, string.Format(StringTable.StoppingEngine, StringTable.AEditor_Name));

            foreach (KeyValuePair<ITagProperty, ITagEvent> item in m_oSubscribedProperties)
            {
                item.Key.Subscribe(item.Value, false, false);
            }

            // delete all documents
            if (m_oDocumentsMap != null)
            {
                m_oDocumentsMap.Clear();
                m_oDocumentsMap = null;
            }

            WebAppServerApi.Controllers.TagController.UnregisterOnGetOldestEvent(GetOldestEvent);
            WebAppServerApi.Controllers.TagController.UnregisterOnGetEvents(GetEvents);

            AlarmsEditor.Util.AlarmsUtil.UnregisterUpdateTagsAlarmEvent(LoadAlarmConfig);
            AlarmsEditor.Util.AlarmsUtil.UnregisterUpdateAlarmConfigEvent(OnAlarmFieldChanged);

            Kernel.Tag.TagManager.UnregisterUpdateTagsAlarmEvent(OnAlarmLogicVectorChanged);
            Kernel.Tag.TagManager.UnregisterUpdateTagsAlarmEnabled(OnAlarmConfigEnabledChanged);

            m_oGarbageCollector.Stop();

            base.Stopping();

            RuntimeLogger.Log(MessageSeverity.Notification, RuntimeSource.ENGINE, string.Format(StringTable.StoppedEngine, StringTable.AEditor_Name));
        }

        /// <summary>
        /// A single task field serves both alarm and event merges. A merge starts only when no task
        /// exists yet or the previous one has RanToCompletion; any other status leaves the field
        /// unchanged until a later call. When both file kinds are pending, the event merge starts
        /// in the same call only if the alarm task has already completed.
        /// </summary>
        public override void ProcessTasks()
        {

            base.ProcessTasks();

            // Insert Alarm Redundancy Files
            if(Kernel.Helpers.RedundancyHelper.HasALRFileToProcess)
            {
                if (m_oProcessRedundancyFileMergeTask != null)
                {
                    if (m_oProcessRedundancyFileMergeTask.Status == TaskStatus.RanToCompletion)
                    {
                        m_oProcessRedundancyFileMergeTask = Task.Run(ProcessAlarmHistoryRedundancyFileMerge);
                    }
                }
                else
                {
                    m_oProcessRedundancyFileMergeTask = Task.Run(ProcessAlarmHistoryRedundancyFileMerge);
                }
            }

            // Insert Event Redundancy Files
            if (Kernel.Helpers.RedundancyHelper.HasEVFileToProcess)
            {
                if (m_oProcessRedundancyFileMergeTask != null)
                {
                    if (m_oProcessRedundancyFileMergeTask.Status == TaskStatus.RanToCompletion)
                    {
                        m_oProcessRedundancyFileMergeTask = Task.Run(ProcessEventHistoryRedundancyFileMerge);
                    }
                }
                else
                {
                    m_oProcessRedundancyFileMergeTask = Task.Run(ProcessEventHistoryRedundancyFileMerge);
                }
            }
        }

        /// <summary>
        /// Runs on a pool thread via Task.Run and merges alarm history files through the alarm
        /// manager.
        /// </summary>
        private void ProcessAlarmHistoryRedundancyFileMerge()
        {
            m_oAlarmManager.ProcessAlarmHistoryRedundancyFileMerge();
        }
        /// <summary>
        /// Runs on a pool thread via Task.Run and merges event history files through the events
        /// manager.
        /// </summary>
        private void ProcessEventHistoryRedundancyFileMerge()
        {
            m_oEventManager.ProcessEventHistoryRedundancyFileMerge();
        }

        /// <summary>
        /// Handles the events created in SubscribeAlarm: Info carries the alarm and Id carries the
        /// AlarmFields value. Events without an alarm, alarms not implementing IAlarmEnabled or
        /// currently disabled, and alarms with a blank tag name are dropped.
        /// </summary>
        public override void OnEvent(IEvent ev)
        {
            // Alarms Events

            IAlarm oAlarm = ev.Info as IAlarm;
            if (oAlarm == null)
            {
                return;
            }

            if (!(oAlarm is IAlarmEnabled) || !((IAlarmEnabled)oAlarm).IsEnabled.ValueBool
                 || String.IsNullOrEmpty(oAlarm.TagName.Trim()))
            {
                return;
            }

            m_oAlarmManager.onAlarmEvent(oAlarm, (AlarmFields)ev.Id);
        }

        /// <summary>
        /// Name reported by this engine.
        /// </summary>
        public override string EngineName
        {
            get { return "Alarms"; }
        }

        /// <summary>
        /// Retention registry fed by the UpdateEventsSaveWithDb and UpdateAlarmsSaveWithDb methods;
        /// started in Starting, restarted in Reloading, stopped in Stopping.
        /// </summary>
        private TimedTagRemover m_oGarbageCollector;

        /// <summary>
        /// One entry per subscribed alarm state property, holding the event passed to Subscribe, so
        /// Stopping can unsubscribe with the same object.
        /// </summary>
        private Dictionary<ITagProperty, ITagEvent> m_oSubscribedProperties;

        /// <summary>
        /// Set only in the constructor when it has no value.
        /// </summary>
        private DateTime? lastEventDate;

        /// <summary>
        /// Document cache keyed by file path or document name; null after Stopping and recreated on
        /// demand by LoadAlarmConfig and getAlarmHistoryItems.
        /// </summary>
        private Dictionary<string, ADocument> m_oDocumentsMap;

        /// <summary>
        /// Last redundancy merge task started by ProcessTasks; null until the first merge.
        /// </summary>
        private Task m_oProcessRedundancyFileMergeTask;
    }
}
