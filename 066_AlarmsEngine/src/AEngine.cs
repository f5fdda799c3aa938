/*
 * Runs the alarm engine: on start it loads every alarm document into AlarmManager, registers
 * history retention with TimedTagRemover, and walks all runtime tags, including those inside tag
 * managers and vectors, subscribing each enabled alarm's state so changes reach OnEvent and then
 * AlarmManager. Later edits arrive through callbacks registered in Starting and flow through
 * registerAlarmConf, which reads .alm documents through the ConfiguredDocument cache. History
 * queries from the gRPC service and web controller are answered by getAlarmHistoryItems and
 * GetEvents from per-day files or a database. ProcessTasks starts redundancy merges in the
 * background, and Stopping unsubscribes every stored alarm property.
 */
using AlarmsEditor;
using AlarmsEditor.Util;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using GrpcService.Services;
using Kernel;
using Kernel.Alarm;
using Kernel.DataBaseHelper;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TagsGroupEditor.Util;
using WebAppServerApi.Controllers;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace AlarmsEngine
{
    /// <summary>
    /// Engine whose lifecycle hooks (Starting, Reloading, Stopping, ProcessTasks, OnEvent) are
    /// driven by AbstractEngine; all alarm state itself is kept in AlarmManager and EventsManager.
    /// </summary>
    public class AEngine : AbstractEngine
    {
        /// <summary>
        /// Holds the configured alarm items; it receives alarm events from OnEvent and manageAlarms
        /// and answers the history lookups.
        /// </summary>
        AlarmManager m_oAlarmManager;
        /// <summary>
        /// Owns the event log: writing new events, reading them back per day or from a database,
        /// and the event redundancy merge.
        /// </summary>
        EventsManager m_oEventsManager;
        /// <summary>
        /// Retention scheduler for history files and tables; started in Starting, restarted in
        /// Reloading and stopped in Stopping.
        /// </summary>
        TimedTagRemover m_oTimedTagRemover;
        /// <summary>
        /// Maps each subscribed alarm-state property to the event object it was subscribed with, so
        /// registerTagsAlarmEvent can skip a property that is still subscribed and Stopping can
        /// unsubscribe each one with the same object.
        /// </summary>
        Dictionary<ITagProperty, ITagEvent> m_dicTagsEvent;
        /// <summary>
        /// Set once in the constructor to the local time at construction.
        /// </summary>
        DateTime? m_RuntInitTs;
        /// <summary>
        /// Cache of alarm documents keyed by path or document name, filled on demand by
        /// registerAlarmConf and getAlarmHistoryItems so one document is read once per pass; it is
        /// cleared after the startup tag walk and after each history query, and set to null in
        /// Stopping.
        /// </summary>
        ConcurrentDictionary<string, ADocument> ConfiguredDocument;
        /// <summary>
        /// Single slot shared by both redundancy merges started from ProcessTasks.
        /// </summary>
        Task m_checkHistFileTask;
        
        public AlarmManager AlarmManager { get { return m_oAlarmManager; } }
        public EventsManager EventsManager { get { return m_oEventsManager; } }

        /// <summary>
        /// Startup load: alarm items first, then history retention, then tag-group notifications,
        /// then the walk over every runtime tag that subscribes its alarms.
        /// </summary>
        private void loadTags()
        {
            // Loads every alarm document; they are kept only until their items and settings have
            // been handed to the managers, then disposed below.
            IList<IDocument> aDocs = (new AlarmsEditor.AEditor()).LoadAllDocuments();

            foreach (IDocument doc in aDocs)
            {
                ADocument ADoc = doc as ADocument;
                foreach (AlarmItem alarm in ADoc.Alarms)
                {
                    if (alarm == null) continue;

                    // LoadConfig with activate true removes any earlier copy of the item before
                    // adding it, so running this again does not duplicate items.
                    LoadConfig(ADoc, alarm, true);
                    // Alarms of type 2 are registered but get no retention entry, since
                    // UpdateSavingConf is skipped for them.
                    if (alarm.AlarmType == 2) continue;

                    UpdateSavingConf(alarm);
                }
            }

            // Event retention is configured only when events are saved to disk; with SaveType 1
            // the events database manager must be loaded before LoadDatabaseManager reads its
            // TableName and DatabaseManager.
            if (ProjectSettingsHandler.SaveEventsToDisk)
            {
                if (ProjectSettingsHandler.SaveType == 1)
                {
                    m_oEventsManager.LoadDatabaseManager();
                    m_oEventsManager.ScheduleCheckTable();
                }
                LoadDatabaseManager();
            }

            // Adds the notification items of every tags group document for each tag that group
            // lists.
            loadTagsGroups();

            foreach (IDocument doc in aDocs)
            {
                ((IDisposable)doc).Dispose();
            }
            // The document list is emptied after disposal so no disposed document is reachable
            // through it.
            aDocs.Clear();

            // ToList takes a snapshot of the tag map's values, so the walk below is not affected
            // if the map changes while alarms are being applied.
            List<Object> oTags = TagManager.TagsMap.Values.ToList();
            // Tag groups are read once here and passed down every recursive call, which use them
            // to fill each alarm's GroupString.
            Dictionary<String, List<String>> groups = TagsGroupUtil.GetAllTagsGroup(false);

            // The cache starts empty for the walk; registerTagsAlarmEvent calls registerAlarmConf
            // for each subscribed alarm, and the cache lets every tag under the same root manager
            // reuse one loaded .alm document.
            if (ConfiguredDocument != null)
                ConfiguredDocument.Clear();
            else
                ConfiguredDocument = new ConcurrentDictionary<string, ADocument>();

            foreach (object tag in oTags)
            {
                // Null entries in the tag map are skipped.
                if (tag == null) continue;

                if (tag is DynamicVector)
                {
                    // A dynamic vector is guarded by a named system mutex, which can be shared
                    // across processes; if initial ownership is not granted, WaitOne blocks until
                    // the mutex is acquired, and it is released only after the vector's alarms are
                    // applied.
                    bool bAcquire = false;
                    ((DynamicVector)tag).mutex = new System.Threading.Mutex(true, ((DynamicVector)tag).AtomicName, out bAcquire);
                    if (!bAcquire)
                        bAcquire = ((DynamicVector)tag).mutex.WaitOne();
                }
                applyAlarmCfgForTag(tag, groups);
                if (tag is DynamicVector)
                    ((DynamicVector)tag).mutex.ReleaseMutex();
            }

            // Emptied after the walk so documents read during startup are not served to later
            // calls.
            ConfiguredDocument.Clear();
            oTags.Clear();
        }

        /// <summary>
        /// Replaces the manager's copy of one alarm item; with activate false the removal is the
        /// whole effect, which is how registerAlarmConf takes an item out when its field list is
        /// empty.
        /// </summary>
        public void LoadConfig(ADocument doc, AlarmItem item, bool activate)
        {
            if (doc == null) return;
            if (item == null) return;

            // Removing first keeps a repeated call from leaving two copies of the same item in the
            // manager.
            m_oAlarmManager.RemoveAlarmItem(item);

            if (!activate)
                return;

            // The item takes its group, storage type, database connection and timestamp format
            // from the document that holds it, so every alarm in one document shares these values.
            item.Group = Paths.GetDocumentFullNameFromPath(doc.Path, doc.Editor.Path, doc.Editor.Extention);
            item.AlarmType = doc.AlarmType;
            item.DatabaseConnection = doc.DatabaseConnection;
            item.FormattedTs = doc.FormattedTs;

            m_oAlarmManager.AddAlarmItem(item);

            // Storage type 1 keeps alarm history in a database table, so a table check is
            // scheduled for that item.
            if (item.AlarmType == 1)
                m_oAlarmManager.ScheduleCheckTable(item);
        }

        /// <summary>
        /// Registers or removes the retention entry for the event log, as a database table when
        /// SaveType is 1 and as a file otherwise.
        /// </summary>
        private void LoadDatabaseManager()
        {
            int? filter = ProjectSettingsHandler.DaysToKeepEvents;
            // Days to keep falls back to 1 both when the setting is missing and when it is 0: null
            // gives 1, 0 gives 1, 30 stays 30.
            int sDays = filter.GetValueOrDefault(1);
            if (sDays == 0)
                sDays = 1;

            if (ProjectSettingsHandler.SaveType == 1)
            {
                // When history must never be deleted, any existing retention entry is removed
                // instead of added.
                if (ProjectSettingsHandler.NeverDeleteEventsHistory)
                    m_oTimedTagRemover.RemoveDatabaseItem(m_oEventsManager.TableName);
                else
                    m_oTimedTagRemover.AddDatabaseItem(m_oEventsManager.TableName, sDays, m_oEventsManager.DatabaseManager, null);
                return;
            }

            if (ProjectSettingsHandler.NeverDeleteEventsHistory)
                m_oTimedTagRemover.RemoveProprietaryFile(EventsManager.AssembleFilename());
            else
                m_oTimedTagRemover.AddProprietaryFile(EventsManager.AssembleFilename(), sDays);
        }

        /// <summary>
        /// Registers or removes the retention entry for one alarm item's history, using its own
        /// Days and NeverDeleteHistory settings.
        /// </summary>
        private void UpdateSavingConf(AlarmItem e)
        {
            if (e == null) return;
            if (string.IsNullOrWhiteSpace(e.Tag)) return;

            // Days of 0 are treated as 1, so Days 0 keeps one day and Days 7 keeps seven.
            int nDaysToKeep = e.Days != 0 ? e.Days : 1;

            if (e.AlarmType == 1)
            {
                // A database alarm without a connection string gets no retention entry at all.
                if (string.IsNullOrEmpty(e.DatabaseConnection)) return;

                String sTableName = m_oAlarmManager.GetItemTableName(e);
                if (e.NeverDeleteHistory)
                {
                    m_oTimedTagRemover.RemoveDatabaseItem(sTableName);
                    return;
                }

                // The alarm manager's shared database manager is preferred; a new one is built
                // from this item's connection only when the manager has none.
                DatabaseManager dm = m_oAlarmManager.DatabaseManager;
                if (dm == null)
                    dm = new DatabaseManager(e.DatabaseConnection);

                m_oTimedTagRemover.AddDatabaseItem(sTableName, nDaysToKeep, dm, null);
                return;
            }

            // Any other storage type keeps history in a file whose path is derived from the tag
            // name.
            String sFileName = AlarmsEngine.AlarmManager.ProprietaryFilePath(e.Tag);
            if (e.NeverDeleteHistory)
                m_oTimedTagRemover.RemoveProprietaryFile(sFileName);
            else
                m_oTimedTagRemover.AddProprietaryFile(sFileName, nDaysToKeep);
        }

        /// <summary>
        /// Applies the notification settings of every tags group document; documents of another
        /// type are skipped.
        /// </summary>
        private void loadTagsGroups()
        {
            foreach (IDocument doc in (new TagsGroupEditor.TGroupEditor()).LoadAllDocuments())
            {
                TagsGroupEditor.TagsGroupDocument oGroupDoc = doc as TagsGroupEditor.TagsGroupDocument;
                if (oGroupDoc != null)
                    applyAlarmCfg(oGroupDoc);
            }
        }

        /// <summary>
        /// Every notification item of the group is added for every tag in the group, so a group of
        /// 3 tags with 2 items makes 6 AddAlarmNotification calls.
        /// </summary>
        private void applyAlarmCfg(TagsGroupEditor.TagsGroupDocument cfg)
        {
            if (cfg == null) return;

            foreach (TagsGroupEditor.TagsGroupItem oTag in cfg.Tags)
            {
                // Entries without a tag name are skipped.
                if (string.IsNullOrEmpty(oTag.TagName)) continue;

                foreach (TagsGroupEditor.AlarmNotificationItem oItem in cfg.AlarmNotification.AlarmNotificationItems)
                {
                    m_oAlarmManager.AddAlarmNotification(oTag.TagName, oItem);
                }
            }
        }

        /// <summary>
        /// Subscribes and evaluates one alarm of a numeric tag; a block runs only when p names that
        /// field and the tag has that alarm enabled, so a disabled alarm is never subscribed.
        /// </summary>
        private void applyNumericAlarmField(ITagNumeric e, AlarmFields p, Dictionary<String, List<String>> s)
        {
            if ((p == AlarmFields.DEVIATION) &&
                (e.IsDeviationAlarmEnabled))
            {
                // Alarm properties are initialised from the tag when the tag itself has not done
                // so, before the state property is subscribed.
                if (!((ITag)e).IsPropertiesInitialized)
                    e.DeviationAlarm.initProperties((ITag)e);
                // The alarm field value becomes the event Id, which OnEvent turns back into
                // AlarmFields; true also writes the field into the root manager's .alm document.
                registerTagsAlarmEvent(e, e.DeviationAlarm.AlarmState, e.DeviationAlarm, (int)AlarmFields.DEVIATION, s, true);
                // Check is called only after the state property has been subscribed.
                e.DeviationAlarm.Check();
            }

            if ((p == AlarmFields.FREEZE) &&
                (e.IsFreezeAlarmEnabled))
            {
                if (!((ITag)e).IsPropertiesInitialized)
                    e.FreezeAlarm.initProperties((ITag)e);
                registerTagsAlarmEvent(e, e.FreezeAlarm.AlarmState, e.FreezeAlarm, (int)AlarmFields.FREEZE, s, true);
                e.FreezeAlarm.Check();
            }

            if ((p == AlarmFields.LIMIT_HI_ENABLED) &&
                (e.IsLimitAlarmHiEnabled))
            {
                if (!((ITag)e).IsPropertiesInitialized)
                    e.LimitAlarmHi.initProperties((ITag)e);
                registerTagsAlarmEvent(e, e.LimitAlarmHi.AlarmState, e.LimitAlarmHi, (int)AlarmFields.LIMIT_HI_ENABLED, s, true);
                e.LimitAlarmHi.Check();
            }

            if ((p == AlarmFields.LIMIT_HI_DISABLED) &&
                (e.IsLimitAlarmHiHiEnabled))
            {
                // The HiHi alarm is keyed by LIMIT_HI_DISABLED here and in applyAlarmConfig, so
                // both places must keep this pairing.
                if (!((ITag)e).IsPropertiesInitialized)
                    e.LimitAlarmHiHi.initProperties((ITag)e);
                registerTagsAlarmEvent(e, e.LimitAlarmHiHi.AlarmState, e.LimitAlarmHiHi, (int)AlarmFields.LIMIT_HI_DISABLED, s, true);
                e.LimitAlarmHiHi.Check();
            }

            if ((p == AlarmFields.LIMIT_LO_ENABLED) &&
                (e.IsLimitAlarmLoEnabled))
            {
                if (!((ITag)e).IsPropertiesInitialized)
                    e.LimitAlarmLo.initProperties((ITag)e);
                registerTagsAlarmEvent(e, e.LimitAlarmLo.AlarmState, e.LimitAlarmLo, (int)AlarmFields.LIMIT_LO_ENABLED, s, true);
                e.LimitAlarmLo.Check();
            }

            if ((p == AlarmFields.LIMIT_LO_DISABLED) &&
                (e.IsLimitAlarmLoLoEnabled))
            {
                // The LoLo alarm is keyed by LIMIT_LO_DISABLED, matching index 0 in
                // applyAlarmConfig.
                if (!((ITag)e).IsPropertiesInitialized)
                    e.LimitAlarmLoLo.initProperties((ITag)e);
                registerTagsAlarmEvent(e, e.LimitAlarmLoLo.AlarmState, e.LimitAlarmLoLo, (int)AlarmFields.LIMIT_LO_DISABLED, s, true);
                e.LimitAlarmLoLo.Check();
            }

            if ((p == AlarmFields.WATCHDAG) &&
                (e.IsWatchDogAlarmEnabled))
            {
                if (!((ITag)e).IsPropertiesInitialized)
                    e.WatchDogAlarm.initProperties((ITag)e);
                registerTagsAlarmEvent(e, e.WatchDogAlarm.AlarmState, e.WatchDogAlarm, (int)AlarmFields.WATCHDAG, s, true);
                e.WatchDogAlarm.Check();
            }

            if ((p == AlarmFields.ENUMERATION) &&
                (e.IsEnumerationAlarmEnabled))
            {
                if (!((ITag)e).IsPropertiesInitialized)
                    e.EnumerationAlarm.initProperties((ITag)e);
                registerTagsAlarmEvent(e, e.EnumerationAlarm.AlarmState, e.EnumerationAlarm, (int)AlarmFields.ENUMERATION, s, true);
                e.EnumerationAlarm.Check();
            }
        }

        /// <summary>
        /// Boolean counterpart of applyNumericAlarmField for the alarm on true and the alarm on
        /// false.
        /// </summary>
        private void applyBoolAlarmField(ITagBool e, AlarmFields p, Dictionary<String, List<String>> s)
        {
            if ((p == AlarmFields.BOOL_ALARM_TRUE) &&
                (e.IsBooleanAlarmTrueEnabled))
            {
                if (!((ITag)e).IsPropertiesInitialized)
                    e.BooleanAlarm.initProperties((ITag)e);
                registerTagsAlarmEvent(e, e.BooleanAlarm.AlarmState, e.BooleanAlarm, (int)AlarmFields.BOOL_ALARM_TRUE, s, true);
                e.BooleanAlarm.Check();
            }

            if ((p == AlarmFields.BOOL_ALARM_FALSE) &&
                (e.IsBooleanAlarmFalseEnabled))
            {
                if (!((ITag)e).IsPropertiesInitialized)
                    e.BooleanAlarmFalse.initProperties((ITag)e);
                registerTagsAlarmEvent(e, e.BooleanAlarmFalse.AlarmState, e.BooleanAlarmFalse, (int)AlarmFields.BOOL_ALARM_FALSE, s, true);
                e.BooleanAlarmFalse.Check();
            }
        }

        /// <summary>
        /// Walks the elements of a vector and applies alarm configuration to each, recursing
        /// through applyAlarmCfgForTag for nested managers and vectors.
        /// </summary>
        private void applyAlarmCfgForVector(AbstractVector e, Dictionary<String, List<String>> p)
        {
            if (e is DynamicVector)
            {
                // Same named-mutex guard as in loadTags, held for the whole enumeration and
                // released after it.
                bool bAcquire = false;
                ((DynamicVector)e).mutex = new System.Threading.Mutex(true, ((DynamicVector)e).AtomicName, out bAcquire);
                if (!bAcquire)
                    bAcquire = ((DynamicVector)e).mutex.WaitOne();
            }
            // Reset puts the enumerator before the first element so every element is visited even
            // if the vector was enumerated before.
            e.Reset();

            while (e.MoveNext())
            {
                Object element = e.Current;
                if (element is ITagNumeric)
                {
                    TagManager parent = ((ITagNumeric)element).GetParent();
                    // Only elements whose parent manager itself has a parent get a parent tag
                    // name; elements of a top-level manager keep theirs.
                    if ((parent != null) &&
                        (((AbstractTypeString)parent).GetParent() != null))
                    {
                        // The parent tag name is the last path segment of the parent manager's
                        // name, so "Plant/Line1/Pump" gives "Pump".
                        String name = parent.Name.Split('/')[parent.Name.Split('/').Length - 1];
                        ((AbstractAlarm)((ITagNumeric)element).LimitAlarmHi).SetParentTag(name);
                        ((AbstractAlarm)((ITagNumeric)element).LimitAlarmHiHi).SetParentTag(name);
                        ((AbstractAlarm)((ITagNumeric)element).LimitAlarmLo).SetParentTag(name);
                        ((AbstractAlarm)((ITagNumeric)element).LimitAlarmLoLo).SetParentTag(name);
                        ((AbstractAlarm)((ITagNumeric)element).DeviationAlarm).SetParentTag(name);
                        ((AbstractAlarm)((ITagNumeric)element).FreezeAlarm).SetParentTag(name);
                        ((AbstractAlarm)((ITagNumeric)element).WatchDogAlarm).SetParentTag(name);
                        ((AbstractAlarm)((ITagNumeric)element).EnumerationAlarm).SetParentTag(name);
                    }
                }
                else if (element is ITagBool)
                {
                    TagManager parent = ((ITagBool)element).GetParent();
                    if ((parent != null) &&
                        (((AbstractTypeString)parent).GetParent() != null))
                    {
                        String name = parent.Name.Split('/')[parent.Name.Split('/').Length - 1];
                        ((AbstractAlarm)((ITagBool)element).BooleanAlarm).SetParentTag(name);
                        ((AbstractAlarm)((ITagBool)element).BooleanAlarmFalse).SetParentTag(name);
                    }
                }

                // The element is configured after its parent tag names are set.
                applyAlarmCfgForTag(element, p);
            }

            if (e is DynamicVector)
                ((DynamicVector)e).mutex.ReleaseMutex();
        }

        /// <summary>
        /// Sets the manager's short name as parent tag of each alarm of its tags, then configures
        /// each tag, recursing into nested managers and vectors.
        /// </summary>
        private void applyAlarmCfgForManager(TagManager e, Dictionary<String, List<String>> p)
        {
            foreach (Object element in e.Tags)
            {
                if (element is ITagNumeric)
                {
                    // Same last-segment rule as for vectors; a name without '/' is used whole.
                    String name = e.Name.Split('/')[e.Name.Split('/').Length - 1];
                    // Numeric alarms are null-checked one by one, so a tag lacking some alarm
                    // objects is still handled.
                    if (((ITagNumeric)element).LimitAlarmHi != null)
                        ((AbstractAlarm)((ITagNumeric)element).LimitAlarmHi).SetParentTag(name);
                    if (((ITagNumeric)element).LimitAlarmHiHi != null)
                        ((AbstractAlarm)((ITagNumeric)element).LimitAlarmHiHi).SetParentTag(name);
                    if (((ITagNumeric)element).LimitAlarmLo != null)
                        ((AbstractAlarm)((ITagNumeric)element).LimitAlarmLo).SetParentTag(name);
                    if (((ITagNumeric)element).LimitAlarmLoLo != null)
                        ((AbstractAlarm)((ITagNumeric)element).LimitAlarmLoLo).SetParentTag(name);
                    if (((ITagNumeric)element).DeviationAlarm != null)
                        ((AbstractAlarm)((ITagNumeric)element).DeviationAlarm).SetParentTag(name);
                    if (((ITagNumeric)element).FreezeAlarm != null)
                        ((AbstractAlarm)((ITagNumeric)element).FreezeAlarm).SetParentTag(name);
                    if (((ITagNumeric)element).WatchDogAlarm != null)
                        ((AbstractAlarm)((ITagNumeric)element).WatchDogAlarm).SetParentTag(name);
                    if (((ITagNumeric)element).EnumerationAlarm != null)
                        ((AbstractAlarm)((ITagNumeric)element).EnumerationAlarm).SetParentTag(name);
                }
                else if (element is ITagBool)
                {
                    String name = e.Name.Split('/')[e.Name.Split('/').Length - 1]; 
                    ((AbstractAlarm)((ITagBool)element).BooleanAlarm).SetParentTag(name);
                    ((AbstractAlarm)((ITagBool)element).BooleanAlarmFalse).SetParentTag(name);
                }

                applyAlarmCfgForTag(element, p);
            }
        }

        /// <summary>
        /// Dispatches by runtime type in the order shown, so an object that is an ITag goes to
        /// tagAlarmCfgParse even if it also matches a later case; objects of any other type are
        /// ignored.
        /// </summary>
        private void applyAlarmCfgForTag(object e, Dictionary<String, List<String>> p)
        {
            switch (e)
            {
                case ITag:
                    tagAlarmCfgParse((ITag)e, p);
                    break;

                case TagManager:
                    applyAlarmCfgForManager((TagManager)e, p);
                    break;

                case AbstractVector:
                    applyAlarmCfgForVector((AbstractVector)e, p);
                    break;
            }
        }

        /// <summary>
        /// Tries every numeric field, then every boolean field, and lets the tag recompute its
        /// overall alarm-active flag afterwards; a tag implementing both interfaces goes through
        /// both blocks.
        /// </summary>
        private void tagAlarmCfgParse(ITag e, Dictionary<String, List<String>> p)
        {
            ITagNumeric n = e as ITagNumeric;
            ITagBool b = e as ITagBool;

            if (n != null)
            {
                applyNumericAlarmField(n, AlarmFields.LIMIT_LO_DISABLED, p);
                applyNumericAlarmField(n, AlarmFields.LIMIT_LO_ENABLED, p);
                applyNumericAlarmField(n, AlarmFields.LIMIT_HI_ENABLED, p);
                applyNumericAlarmField(n, AlarmFields.LIMIT_HI_DISABLED, p);
                applyNumericAlarmField(n, AlarmFields.DEVIATION, p);
                applyNumericAlarmField(n, AlarmFields.FREEZE, p);
                applyNumericAlarmField(n, AlarmFields.WATCHDAG, p);
                applyNumericAlarmField(n, AlarmFields.ENUMERATION, p);
                n.UpdateAlarmActive();
            }

            if (b != null)
            {
                applyBoolAlarmField(b, AlarmFields.BOOL_ALARM_TRUE, p);
                applyBoolAlarmField(b, AlarmFields.BOOL_ALARM_FALSE, p);
                b.UpdateAlarmActive();
            }
        }

        /// <summary>
        /// Subscribes alarm s's state property p with an event carrying tag e and field id t,
        /// records it in m_dicTagsEvent, and when y is true adds the alarm type to the tag's
        /// monitored fields in the root manager's .alm document.
        /// </summary>
        private void registerTagsAlarmEvent(ITag e, ITagProperty p, IAlarm s, int t, Dictionary<String, List<String>> x, bool y)
        {
            // Stays true when p has never been recorded, so the new event is added; it becomes
            // false when p is recorded but no longer subscribed, so the stored event is replaced.
            Boolean bAlreadyRegistered = true;
            if (m_dicTagsEvent.ContainsKey(p))
            {
                // A property still subscribed with its recorded event is left alone, which makes
                // repeated calls for the same alarm do nothing.
                if (p.IsSubscribed(m_dicTagsEvent[p]))
                    return;

                bAlreadyRegistered = false;
            }

            // The group string is refreshed from the current tag groups before the event object is
            // built.
            s.GroupString = m_oAlarmManager.GetTagGroup(s.TagName, x);

            ITagEvent oEngEvent = (ITagEvent)CreateEvent(EngEventType.Tag, TagEventType.Alarm);
            oEngEvent.Tag = e;
            oEngEvent.Info = s;
            oEngEvent.Id = t;

            // Stopping calls Subscribe with false and the same event object to undo this.
            p.Subscribe(oEngEvent, true, false);

            if (bAlreadyRegistered)
                m_dicTagsEvent.Add(p, oEngEvent);
            else
                m_dicTagsEvent[p] = oEngEvent;

            if (y)
            {
                // Climbs to the top-level manager, whose name with ".alm" names the alarm
                // document; a tag with no parent manager writes nothing.
                TagManager t1 = e?.GetParent();
                while (t1 != null && t1.GetParent() != null)
                {
                    t1 = t1.GetParent();
                }

                if (t1 != null)
                {
                    Dictionary<String, List<int>> d = new Dictionary<String, List<int>>();
                    // The monitored-field key is the last path segment of the tag name.
                    String sTagName = System.Linq.Enumerable.Last(e.Name.ValueString.Split('/'));
                    List<int> l = m_oAlarmManager.GetTagMonitoredFields(sTagName);
                    // The alarm type is appended once, and 0 is dropped as soon as another value
                    // is present, the reverse of onTagAlarmChanged, which puts 0 into a list that
                    // would otherwise be empty; for example [0] with type 3 becomes [3].
                    if (!l.Contains((int)s.AlarmType))
                    {
                        l.Add((int)s.AlarmType);
                        if (l.Contains(0))
                        {
                            l.Remove(0);
                        }
                    }
                    d.Add(sTagName, l);
                    // activate false means registerAlarmConf only updates and reloads the document
                    // items here, without calling back into applyAlarmConfig.
                    registerAlarmConf(t1.Name + ".alm", false, d, true, false);
                }
            }
        }

        /// <summary>
        /// Creates the managers and registers the history and event callbacks with both the gRPC
        /// service and the web controller, so both answer from the same methods.
        /// </summary>
        public AEngine()
        {
            m_oAlarmManager = new AlarmManager();
            m_oEventsManager = new EventsManager();
            m_oTimedTagRemover = new TimedTagRemover();
            m_dicTagsEvent = new Dictionary<Kernel.Tag.ITagProperty, ITagEvent>();

            AlarmsService.RegisterOnGetAlarmHistoryItems(getAlarmHistoryItems);
            AlarmsService.RegisterOnGetOldestEvent(this.onGetOldestEvent);
            AlarmsService.RegisterOnGetEvents(this.GetEvents);
            AlarmsService.RegisterOnSetEvent(this.onSetEvent);

            TagController.RegisterOnGetAlarmHistoryEventItems(getAlarmHistoryItems);
            TagController.RegisterOnGetOldestEvent(this.onGetOldestEvent);
            TagController.RegisterOnGetEvents(this.GetEvents);

            if (m_RuntInitTs == null)
            {
                m_RuntInitTs = DateTime.Now;
            }
        }

        /// <summary>
        /// Forwards a change of a tag's alarm-enabled flag to the alarm manager.
        /// </summary>
        private void updateTagAlarmConf(String e, Int32 t, Boolean p)
        {
            m_oAlarmManager.UpdateTagsAlarmEnabledChanged(e, t, p);
        }

        /// <summary>
        /// Reacts to a tag alarm being switched on or off at runtime: updates the tag's monitored
        /// fields in the root manager's .alm document and, when switching on, subscribes and checks
        /// that alarm.
        /// </summary>
        private void onTagAlarmChanged(ITag tag, AlarmFields field, Boolean active)
        {
            if (tag == null)
                return;

            TagManager oParent = tag.GetParent();
            // Climbs to the top-level manager; a tag without a parent manager is ignored.
            while (oParent != null && oParent.GetParent() != null)
            {
                oParent = oParent.GetParent();
            }

            if (oParent == null)
                return;

            Dictionary<String, List<String>> groups = TagsGroupUtil.GetAllTagsGroup(false);
            Dictionary<String, List<int>> dConfigured = new Dictionary<string, List<int>>();
            // Keeps the text after the last '/', so "Area/Tank1/Level" gives "Level"; with no '/',
            // LastIndexOf returns -1 and nothing is removed.
            String sName = tag.Name.ValueString.Remove(0, tag.Name.ValueString.LastIndexOf('/') + 1);
            List<int> oFields = m_oAlarmManager.GetTagMonitoredFields(sName);

            if (active)
            {
                // Activating adds the field and drops 0; deactivating removes it and puts 0 back
                // when the list would be empty, so [2] becomes [0] when field 2 is switched off.
                if (!oFields.Contains((int)field))
                {
                    oFields.Add((int)field);
                    if (oFields.Contains(0))
                        oFields.Remove(0);
                }
            }
            else
            {
                if (oFields.Contains((int)field))
                {
                    oFields.Remove((int)field);
                    if (oFields.Count == 0)
                        oFields.Add(0);
                }
            }

            dConfigured.Add(sName, oFields);
            // The document is updated for both directions; with active true registerAlarmConf also
            // pushes any alarm that is already raised.
            registerAlarmConf(oParent.Name + ".alm", active, dConfigured, true, false);

            if (!active)
                return;

            // The numeric path returns, so a tag implementing both interfaces is treated as
            // numeric here.
            ITagNumeric oNumeric = tag as ITagNumeric;
            if (oNumeric != null)
            {
                applyNumericAlarmField(oNumeric, field, groups);
                return;
            }

            ITagBool oBool = tag as ITagBool;
            if (oBool != null)
                applyBoolAlarmField(oBool, field, groups);
        }

        /// <summary>
        /// Forwards an alarm configuration change to the alarm manager, ignored while no manager
        /// exists.
        /// </summary>
        private void onConfigChanged(String arg1, Int32 arg2, String arg3, Int32 arg4)
        {
            if (m_oAlarmManager == null)
                return;

            m_oAlarmManager.AlarmConfigChanged(arg1, arg2, arg3, arg4);
        }

        /// <summary>
        /// Entry point for configuration edits: document fields are not rewritten (updateFields
        /// false), and removeMonitored is passed through.
        /// </summary>
        private void onConfigTagAlarmChanged(String sPath, bool activate, Dictionary<String, List<int>> l, bool removeMonitored)
        {
            registerAlarmConf(sPath, activate, l, false, removeMonitored);
        }

        /// <summary>
        /// Applies per-tag field lists l to the alarm items of the document at sPath: optionally
        /// ORs the fields into each matching item, reloads or removes the item, and when activating
        /// pushes alarms that are already raised.
        /// </summary>
        private void registerAlarmConf(String sPath, bool activate, Dictionary<String, List<int>> l, bool updateFields, bool removeMonitored)
        {
            if (ConfiguredDocument == null)
            {
                ConfiguredDocument = new ConcurrentDictionary<string, ADocument>();
            }

            ADocument doc = null;
            // Each path is read at most once while the cache holds it; a path that cannot be
            // loaded is not cached and makes the call do nothing.
            if (!ConfiguredDocument.TryGetValue(sPath, out doc))
            {
                doc = AlarmsUtil.GetAlarmDocument(sPath);
                if (doc != null)
                    ConfiguredDocument.TryAdd(sPath, doc);
            }

            if (doc == null)
                return;

            Dictionary<String, List<String>> groups = TagsGroupUtil.GetAllTagsGroup(false);
            foreach (AlarmItem alarm in doc.Alarms)
            {
                // Only alarms whose tag matches a key of l, ignoring case, are touched; the others
                // in the document are left as they are.
                String groupToConf = findTag(l, alarm);
                if (groupToConf == null) continue;

                List<int> d;
                // TryGetValue runs before the updateFields test, so d is filled even when fields
                // are not updated and is still used for LoadConfig below.
                if (l.TryGetValue(groupToConf, out d) && updateFields)
                {
                    // Fields are only ever added by OR here, never cleared, so a field stays set
                    // in the item once written.
                    foreach (int i in d)
                        alarm.Fields = alarm.Fields | ((AlarmFields)i);
                }

                if (d != null)
                    LoadConfig(doc, alarm, d.Count > 0);
                if (activate)
                    applyAlarmConfig(alarm.Tag, l[groupToConf], groups);
            }

            // Monitored tags are dropped only on deactivation and only when the caller asks for
            // it.
            if (removeMonitored && !activate && l != null && l.Keys != null)
            {
                foreach (String monitoredTags in l.Keys)
                {
                    m_oAlarmManager.RemoveMonitoredTag(monitoredTags);
                }
            }
        }

        /// <summary>
        /// Resolves a runtime tag by name and pushes each listed alarm that is enabled on it; dummy
        /// tags and non-ITag objects are skipped.
        /// </summary>
        private void applyAlarmConfig(string tagName, List<int> e, Dictionary<String, List<String>> p)
        {
            if (string.IsNullOrEmpty(tagName)) return;

            ITypeString pTag = TagManager.GetRuntimeTagFromTagName(tagName);
            if (pTag == null) return;
            if (TagManager.IsDummyTag(pTag)) return;

            ITag oTag = pTag as ITag;
            if (oTag == null) return;

            ITagNumeric oNumeric = oTag as ITagNumeric;
            if (oNumeric != null)
            {
                // Numeric index mapping: 0 LoLo, 1 Lo, 2 Hi, 3 HiHi, 4 deviation, 5 freeze, 6
                // watchdog, 7 enumeration; for example [1, 4] on a tag with Lo enabled and
                // deviation disabled pushes only Lo.
                if (e.Contains(0) && oNumeric.IsLimitAlarmLoLoEnabled)
                    manageAlarms(oNumeric.LimitAlarmLoLo, AlarmFields.LIMIT_LO_DISABLED, p);
                if (e.Contains(1) && oNumeric.IsLimitAlarmLoEnabled)
                    manageAlarms(oNumeric.LimitAlarmLo, AlarmFields.LIMIT_LO_ENABLED, p);
                if (e.Contains(2) && oNumeric.IsLimitAlarmHiEnabled)
                    manageAlarms(oNumeric.LimitAlarmHi, AlarmFields.LIMIT_HI_ENABLED, p);
                if (e.Contains(3) && oNumeric.IsLimitAlarmHiHiEnabled)
                    manageAlarms(oNumeric.LimitAlarmHiHi, AlarmFields.LIMIT_HI_DISABLED, p);
                if (e.Contains(4) && oNumeric.IsDeviationAlarmEnabled)
                    manageAlarms(oNumeric.DeviationAlarm, AlarmFields.DEVIATION, p);
                if (e.Contains(5) && oNumeric.IsFreezeAlarmEnabled)
                    manageAlarms(oNumeric.FreezeAlarm, AlarmFields.FREEZE, p);
                if (e.Contains(6) && oNumeric.IsWatchDogAlarmEnabled)
                    manageAlarms(oNumeric.WatchDogAlarm, AlarmFields.WATCHDAG, p);
                if (e.Contains(7) && oNumeric.IsEnumerationAlarmEnabled)
                    manageAlarms(oNumeric.EnumerationAlarm, AlarmFields.ENUMERATION, p);
                return;
            }

            ITagBool oBool = oTag as ITagBool;
            if (oBool != null)
            {
                // Boolean index mapping: 0 is the alarm on true and 1 the alarm on false.
                if (e.Contains(0) && oBool.IsBooleanAlarmTrueEnabled)
                    manageAlarms(oBool.BooleanAlarm, AlarmFields.BOOL_ALARM_TRUE, p);
                if (e.Contains(1) && oBool.IsBooleanAlarmFalseEnabled)
                    manageAlarms(oBool.BooleanAlarmFalse, AlarmFields.BOOL_ALARM_FALSE, p);
            }
        }

        /// <summary>
        /// Returns the first key of d equal to the alarm's tag ignoring case, compared through
        /// ToUpper, or null when none matches.
        /// </summary>
        private String? findTag(Dictionary<String, List<int>> d, AlarmItem i)
        {
            return d.Keys.FirstOrDefault(t => t.ToUpper() == i.Tag.ToUpper());
        }

        /// <summary>
        /// Refreshes the alarm's group string and, when its state is above zero, passes it to the
        /// alarm manager at once, so an alarm already raised is reported when its configuration is
        /// applied.
        /// </summary>
        private void manageAlarms(IAlarm eAlarm, AlarmFields field, Dictionary<String, List<String>> e)
        {
            eAlarm.GroupString = m_oAlarmManager.GetTagGroup(eAlarm.TagName, e);
            if (eAlarm.AlarmState.ValueInt > 0)
            {
                m_oAlarmManager.onAlarmEvent(eAlarm, field);
            }
        }

        /// <summary>
        /// Forwards an externally supplied event to the events manager; null is ignored.
        /// </summary>
        private void onSetEvent(EventItem evItem)
        {
            if (evItem == null)
                return;

            m_oEventsManager.OnEvent(evItem);
        }

        /// <summary>
        /// Returns events in [start, end], both ends included, from per-day files when SaveType is
        /// 0 and from the database otherwise.
        /// </summary>
        public Kernel.Alarm.EventItem[] GetEvents(System.DateTime start, System.DateTime end, AlarmHistFilter eventHistFilter)
        {
            List<EventItem> oEvents = new List<EventItem>();
            Kernel.Alarm.EventItem[] aEvents = null;

            try
            {
                if (ProjectSettingsHandler.SaveType == 0)
                {
                    // Files are read by whole days, so the time range is applied afterwards: by
                    // the filter when one is given, else here with newest OrderTime first.
                    getEventsFromFile(start, end, oEvents);

                    if (eventHistFilter != null)
                        aEvents = eventHistFilter.ApplyToEvents(oEvents, start, end);
                    else
                        aEvents = oEvents.Where(oItem => oItem.EventTime >= start && oItem.EventTime <= end).OrderByDescending(oItem => oItem.OrderTime).ToArray();
                }
                else
                {
                    getEventsFromDB(start, end, oEvents, eventHistFilter);

                    // With a sort property the database order is kept as returned; without one the
                    // same range filter and newest-first order as the file path are applied.
                    if (eventHistFilter == null || string.IsNullOrEmpty(eventHistFilter.SortProperty))
                        aEvents = oEvents.Where(oItem => oItem.EventTime >= start && oItem.EventTime <= end).OrderByDescending(oItem => oItem.OrderTime).ToArray();
                    else
                        aEvents = oEvents.ToArray();
                }
            }
            finally
            {
                // Clearing the list does not affect the result, which ToArray has already copied.
                oEvents.Clear();
                oEvents = null;
            }

            return aEvents;
        }

        /// <summary>
        /// Directory watched by the base engine, paired with the "*.alm" extension set in Starting.
        /// </summary>
        protected override String WatchedDirectory
        {
            get { return "Alarms"; }
        }

        /// <summary>
        /// Settings are copied to the events manager before loadTags, which depends on them, and
        /// change callbacks are registered only after the initial load has finished.
        /// </summary>
        protected override void Starting()
        {
            m_oEventsManager.DaysToKeep = ProjectSettingsHandler.DaysToKeepEvents;
            m_oEventsManager.NeverDeleteHistory = ProjectSettingsHandler.NeverDeleteEventsHistory;
            m_oEventsManager.SaveToFile = ProjectSettingsHandler.SaveEventsToDisk;

            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.SERVER, string.Format(StringTable.StartingEngine, StringTable.AEditor_Name));

            loadTags();

            // Set after the load and before base.Starting.
            m_sWatchedExtension = "*.alm";
            m_oTimedTagRemover.Start();
            base.Starting();

            AlarmsUtil.RegisterUpdateTagsAlarmEvent(this.onConfigTagAlarmChanged);
            AlarmsUtil.RegisterUpdateAlarmConfigEvent(this.onConfigChanged);
            TagManager.RegisterUpdateTagsAlarmEvent(this.onTagAlarmChanged);
            TagManager.RegisterUpdateTagsAlarmEnabled(this.updateTagAlarmConf);

            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.SERVER, string.Format(StringTable.StartedEngine, StringTable.AEditor_Name));
        }

        /// <summary>
        /// Restarts the retention scheduler before the base engine reloads.
        /// </summary>
        protected override void Reloading()
        {
            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.SERVER, string.Format(StringTable.ReloadingEngine, StringTable.AEditor_Name));

            m_oTimedTagRemover.Restart();
            base.Reloading();

            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.SERVER, string.Format(StringTable.ReloadedEngine, StringTable.AEditor_Name));
        }

        /// <summary>
        /// Unsubscribes every recorded alarm property with the event it was subscribed with, drops
        /// the document cache and unregisters the callbacks registered in Starting.
        /// </summary>
        protected override void Stopping()
        {
            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.SERVER, string.Format(StringTable.StoppingEngine, StringTable.AEditor_Name));

            // Passing false undoes the Subscribe(event, true, false) call made in
            // registerTagsAlarmEvent.
            foreach (var item in m_dicTagsEvent)
            {
                item.Key.Subscribe(item.Value, false, false);
            }

            if (ConfiguredDocument != null)
            {
                ConfiguredDocument.Clear();
                ConfiguredDocument = null;
            }

            TagController.UnregisterOnGetOldestEvent(this.onGetOldestEvent);
            TagController.UnregisterOnGetEvents(this.GetEvents);
            AlarmsUtil.UnregisterUpdateTagsAlarmEvent(this.onConfigTagAlarmChanged);
            AlarmsUtil.UnregisterUpdateAlarmConfigEvent(this.onConfigChanged);
            TagManager.UnregisterUpdateTagsAlarmEvent(this.onTagAlarmChanged);
            TagManager.UnregisterUpdateTagsAlarmEnabled(this.updateTagAlarmConf);

            m_oTimedTagRemover.Stop();
            base.Stopping();

            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.SERVER, string.Format(StringTable.StoppedEngine, StringTable.AEditor_Name));
        }

        public override void ProcessTasks()
        {
            // Base processing runs before the redundancy checks.
            base.ProcessTasks();

            // Both merges share one task slot, so at most one runs at a time. A merge starts only
            // when no task exists yet or the last one has finished, in any final state; a task
            // still running keeps both from starting. The alarm merge is checked first. If it has just started, the
            // events check sees that task and waits until it has completed.
            if (RedundancyHelper.HasALRFileToProcess &&
                (m_checkHistFileTask == null || m_checkHistFileTask.IsCompleted))
            {
                // Task.Run puts the merge on the thread pool, so ProcessTasks returns without
                // waiting for it.
                m_checkHistFileTask = Task.Run(this.processEventHistRedundancy);
            }

            if (RedundancyHelper.HasEVFileToProcess &&
                (m_checkHistFileTask == null || m_checkHistFileTask.IsCompleted))
            {
                m_checkHistFileTask = Task.Run(this.processEventsRedundancy);
            }
        }

        /// <summary>
        /// Receives the events created in registerTagsAlarmEvent; only enabled alarms with a
        /// non-blank tag name reach the alarm manager.
        /// </summary>
        override public void OnEvent(IEvent ev)
        {
            IAlarm oAlarm = ev.Info as IAlarm;
            if (oAlarm == null)
            {
                return;
            }

            IAlarmEnabled e = oAlarm as IAlarmEnabled;
            if (e == null)
            {
                return;
            }

            if (!e.IsEnabled.ValueBool)
            {
                return;
            }

            if (string.IsNullOrEmpty(oAlarm.TagName.Trim()))
            {
                return;
            }

            // ev.Id carries the AlarmFields value given at subscription, so the manager learns
            // which alarm of the tag changed.
            m_oAlarmManager.onAlarmEvent(oAlarm, (AlarmFields)Enum.ToObject(typeof(AlarmFields), ev.Id));
        }

        /// <summary>
        /// Splits the requested (tag, field) pairs by storage type, queries database documents
        /// first and file documents second, and returns all results as one array, unsorted across
        /// sources.
        /// </summary>
        public Kernel.Alarm.AlarmHistItem[] getAlarmHistoryItems(List<Tuple<String, AlarmFields>> itemsName, DateTime start, DateTime end, AlarmHistFilter alarmHistFilter)
        {
            List<AlarmHistItem> list = new List<AlarmHistItem>();
            Dictionary<String, List<Tuple<string, AlarmFields>>> dMergeDocs = new Dictionary<String, List<Tuple<string, AlarmFields>>>();
            try
            {
                if (ConfiguredDocument == null)
                {
                    ConfiguredDocument = new ConcurrentDictionary<string, ADocument>();
                }
                else
                {
                    ConfiguredDocument.Clear();
                }

                Dictionary<String, Dictionary<String, List<AlarmFields>>> ft = new Dictionary<String, Dictionary<String, List<AlarmFields>>>();

                foreach (Tuple<String, AlarmFields> name in itemsName)
                {
                    // Names starting with '#' are skipped.
                    if (name.Item1.StartsWith('#')) continue;

                    String sDocName = m_oAlarmManager.GetTagAlarmDocument(name.Item1, name.Item2);
                    int nSaveOption = m_oAlarmManager.GetTagSaveType(name.Item1, name.Item2);
                    ADocument doc = null;

                    switch (nSaveOption)
                    {
                        // File storage groups requests as document, then upper-cased tag, then
                        // fields, so each document and day is read once.
                        case 0:
                            Dictionary<String, List<AlarmFields>> dTagsName;
                            if (!ft.TryGetValue(sDocName, out dTagsName))
                            {
                                dTagsName = new Dictionary<String, List<AlarmFields>>(); 
                                ft.Add(sDocName, dTagsName);
                            }

                            List<AlarmFields> lFields;
                            if (!dTagsName.TryGetValue(name.Item1.ToUpper(), out lFields))
                            {
                                lFields = new List<AlarmFields>();
                                dTagsName.Add(name.Item1.ToUpper(), lFields);
                            }

                            lFields.Add(name.Item2);
                            break;

                        case 1:
                            // doc is still null when this case is entered directly, so the
                            // looked-up name is used; after goto it is the document name just set,
                            // which is the same value.
                            String sMDocName = doc == null ? sDocName : doc.Name;

                            if (!dMergeDocs.ContainsKey(sMDocName))
                            {
                                dMergeDocs.Add(sMDocName, new List<Tuple<string, AlarmFields>>());
                            }

                            dMergeDocs[sMDocName].Add(new Tuple<string, AlarmFields>(name.Item1, name.Item2));
                            break;

                        // Unknown storage type: the tag's document is looked up and its own
                        // AlarmType decides between file and database; any other type drops the
                        // request.
                        default:
                            String sTagDocName = AlarmsUtil.GetAlarmDocumentNameByTagName(name.Item1);
                            if (sTagDocName != null)
                            {
                                if (!ConfiguredDocument.TryGetValue(sTagDocName, out doc))
                                {
                                    doc = AlarmsUtil.GetAlarmDocument(sTagDocName);
                                    if (doc != null)
                                        ConfiguredDocument.TryAdd(sTagDocName, doc);
                                }

                                if (doc != null)
                                {
                                    nSaveOption = doc.AlarmType;
                                    sDocName = doc.Name;
                                    if (nSaveOption == 0)
                                        goto case 0;
                                    if (nSaveOption == 1)
                                        goto case 1;
                                }
                            }
                            break;
                    }
                }

                // Documents read for this query are not kept for later calls.
                if (ConfiguredDocument != null)
                {
                    ConfiguredDocument.Clear();
                }

                // When results come from more than one database document, the filter's Limit is
                // set to -1 before any query runs; this changes the caller's filter object.
                if (dMergeDocs.Count > 1 && alarmHistFilter != null)
                {
                    alarmHistFilter.Limit = -1;
                }

                foreach (KeyValuePair<String, List<Tuple<String, AlarmFields>>> kvp in dMergeDocs)
                {
                    getAlarmDataFromDB(kvp.Key, kvp.Value, start, end, list, alarmHistFilter);
                }

                foreach (KeyValuePair<String, Dictionary<String, List<AlarmFields>>> kvp in ft)
                {
                    getAlarmDataFromFile(kvp.Key, kvp.Value, start, end, list, alarmHistFilter);
                }

                return list.ToArray();
            }
            finally
            {
                list.Clear();
            }
        }

        /// <summary>
        /// Reads alarm history day by day and keeps items with OrderTime in [start, end), end
        /// excluded, appending them to alarms.
        /// </summary>
        public List<AlarmHistItem> getAlarmDataFromFile(String alarmDoc, Dictionary<String, List<AlarmFields>> dicItems, DateTime start, DateTime end, List<AlarmHistItem> alarms, AlarmHistFilter alarmHistFilter)
        {
            if (start >= end)
                return alarms;

            // Each day starts at start's time of day; for start 10:00 on day 1 and end 09:00 on
            // day 3 the days are day 1, 2 and 3, and the range test below drops items before 10:00
            // on day 1.
            foreach (DateTime dt in generateListOfDays(start, end))
            {
                IList<AlarmHistItem> result = m_oAlarmManager.getAlarmDataFromFile(alarmDoc, dicItems, dt, alarmHistFilter);
                for (int i = 0; i < result.Count; i++)
                {
                    if (result[i].OrderTime >= start && result[i].OrderTime < end)
                    {
                        alarms.Add(result[i]);
                    }
                    else
                    {
                        // Items outside the range are disposed and their slots in the returned
                        // list set to null.
                        result[i].Dispose();
                        result[i] = null;
                    }
                }
            }

            return alarms;
        }

        /// <summary>
        /// Appends database history for one alarm document; empty or inverted ranges and an empty
        /// document name leave alarms unchanged.
        /// </summary>
        private List<AlarmHistItem> getAlarmDataFromDB(String alarmDoc, List<Tuple<String, AlarmFields>> dNames, DateTime start, DateTime end, List<AlarmHistItem> alarms, AlarmHistFilter alarmHistFilter)
        {
            if (start >= end)
                return alarms;

            if (string.IsNullOrEmpty(alarmDoc))
                return alarms;

            // A "Group" filter is turned into TagsGroup, mapping each group name to its tags; null
            // entries are skipped and each distinct name is looked up once.
            if (alarmHistFilter != null && alarmHistFilter.Filters != null && alarmHistFilter.Filters.TryGetValue("Group", out List<object> groupFilter))
            {
                if (alarmHistFilter.TagsGroup == null)
                    alarmHistFilter.TagsGroup = new Dictionary<String, List<String>>();
                else
                    alarmHistFilter.TagsGroup.Clear();

                foreach (object filter in groupFilter)
                {
                    if (filter == null) continue;

                    if (!alarmHistFilter.TagsGroup.ContainsKey(filter.ToString()))
                    {
                        List<string> lTagsInGroup = TagsGroupUtil.GetTagsFromGroup(filter.ToString(), false);
                        alarmHistFilter.TagsGroup.Add(filter.ToString(), lTagsInGroup);
                    }
                }
            }

            alarms.AddRange(m_oAlarmManager.getAlarmDataFromDB(alarmDoc, dNames, start, end, alarmHistFilter));
            return alarms;
        }

        /// <summary>
        /// Returns one entry per calendar day from start's date to end's date, each keeping start's
        /// time of day, or null when start is not before end.
        /// </summary>
        private List<DateTime>? generateListOfDays(DateTime start, DateTime end)
        {
            if (start >= end)
                return null;

            List<DateTime> days = new List<DateTime>();
            for (DateTime dt = start; dt.Date <= end.Date; dt = dt.AddDays(1))
                days.Add(new DateTime(dt.Ticks));
            return days;
        }

        /// <summary>
        /// Answers the oldest-event query registered with both front ends.
        /// </summary>
        private DateTime onGetOldestEvent()
        {
            return m_oEventsManager.GetOldestEvent();
        }

        /// <summary>
        /// Adds every event of each touched day with no time filtering; GetEvents trims to the
        /// range.
        /// </summary>
        private void getEventsFromFile(DateTime start, DateTime end, List<EventItem> events)
        {
            if (start >= end)
                return;

            foreach (DateTime dt in generateListOfDays(start, end))
            {
                events.AddRange(m_oEventsManager.getEventDataFromFile(dt));
            }
        }

        /// <summary>
        /// The filter goes to the database query, so filtering and sorting can happen there.
        /// </summary>
        private void getEventsFromDB(DateTime start, DateTime end, List<EventItem> events, AlarmHistFilter filter)
        {
            if (start >= end)
                return;

            events.AddRange(m_oEventsManager.getEventDataFromDB(start, end, filter));
        }

        public override String EngineName
        {
            get { return "Alarms"; }
        }

        public override Boolean IsSyncUpdate
        {
            get { return true; }
        }

        /// <summary>
        /// Runs on the thread pool from ProcessTasks, in the shared task slot.
        /// </summary>
        private void processEventHistRedundancy()
        {
            m_oAlarmManager.ProcessAlarmHistoryRedundancyFileMerge();
        }

        /// <summary>
        /// Runs on the thread pool from ProcessTasks, only once any earlier merge in the shared
        /// slot has completed.
        /// </summary>
        private void processEventsRedundancy()
        {
            m_oEventsManager.ProcessEventHistoryRedundancyFileMerge();
        }
    }
}
