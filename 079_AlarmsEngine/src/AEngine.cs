/*
 * Runs the alarms engine. On start it loads every alarm document and registers each alarm item
 * with the alarm manager. It schedules history retention, then walks the runtime tag tree and
 * subscribes an event to each enabled alarm state, so OnEvent forwards state changes to the alarm
 * manager. Callbacks registered with services and controllers let tag and document edits add or
 * remove monitored fields at runtime, and let clients query alarm and event history from files or
 * a database. A per-operation document cache and a map of subscribed tag properties are shared by
 * these paths, and Stopping unsubscribes every stored event.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

using Kernel;
using Kernel.Alarm;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using TagsGroupEditor;
using TagsGroupEditor.Util;
using AlarmsEditor;
using AlarmsEditor.Util;
using Editors;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.ProjectSettings.LogLevel;
using GrpcService.Services;
using WebAppServerApi.Controllers;

namespace AlarmsEngine
{
    public class AEngine : AbstractEngine
    {
        /// <summary>
        /// Holds alarm items, notifications, monitored fields and alarm history storage; most alarm
        /// paths in this class end in a call on it.
        /// </summary>
        AlarmManager m_wAManager;
        /// <summary>
        /// Stores and queries operator events; Starting copies its retention settings from the
        /// project settings.
        /// </summary>
        EventsManager m_wAEvents;

        /// <summary>
        /// Schedules deletion of history older than a number of days, per database table or
        /// proprietary file. It is started in Starting, restarted in Reloading and stopped in
        /// Stopping.
        /// </summary>
        private TimedTagRemover m_tagsRemover;
        /// <summary>
        /// Maps each alarm-state property to the event subscribed on it. eventBindProperty uses it
        /// to avoid a second subscription, ProcessTasks to find timed alarms, and Stopping to
        /// unsubscribe them all. Entries are not removed on stop, so a later start finds them
        /// unsubscribed and replaces the stored event.
        /// </summary>
        private Dictionary<ITagProperty, ITagEvent> m_tagPropEvents;

        /// <summary>
        /// Set to the construction time in the constructor.
        /// </summary>
        private DateTime? m_previousRemoveProprietaryFile;
        /// <summary>
        /// Cache of loaded alarm documents keyed by document name, filled on demand by
        /// LoadDocumentAlarms and getAlarmHistoryItems. LoadAlarms and getAlarmHistoryItems both
        /// clear it when they finish, so it lives for one operation, and Stopping sets it to null.
        /// </summary>
        private ConcurrentDictionary<string, ADocument> m_alarmDocuments;
        /// <summary>
        /// Single slot for the background redundancy merge. Alarm and event merges share it, so a
        /// new merge is started only when the previous one has completed.
        /// </summary>
        private Task m_redundancyTask;

        public AlarmManager AlarmManager
        {
            get { return m_wAManager; }
        }

        public EventsManager EventsManager => m_wAEvents;

        public AEngine()
        {
            m_wAManager = new AlarmManager();
            m_wAEvents = new EventsManager();
            m_tagsRemover = new TimedTagRemover();
            m_tagPropEvents = new Dictionary<ITagProperty, ITagEvent>();

            // These history and event callbacks are registered here at construction and are not
            // removed in Stopping, unlike the ones Starting registers.
            AlarmsService.RegisterOnGetAlarmHistoryItems(getAlarmHistoryItems);
            AlarmsService.RegisterOnGetOldestEvent(GetOldestEvent);
            AlarmsService.RegisterOnGetEvents(GetEvents);
            AlarmsService.RegisterOnSetEvent(OnSetEvent);
            TagController.RegisterOnGetAlarmHistoryEventItems(getAlarmHistoryItems);

            // The field is still null at this point, so this records the construction time.
            if (!m_previousRemoveProprietaryFile.HasValue)
                m_previousRemoveProprietaryFile = DateTime.Now;
        }

        /// <summary>
        /// Full startup load: registers alarm items from every alarm document, sets up event and
        /// alarm history retention, attaches group notifications, then subscribes alarm events on
        /// all runtime tags. The order matters: the events database must be ready before retention
        /// is scheduled against it, and the document cache must be empty before the tag walk, which
        /// fills it through eventBindProperty.
        /// </summary>
        private void LoadAlarms()
        {
            // register alarms
            AlarmsEditor.AEditor oEditor = new AlarmsEditor.AEditor();
            // Documents are loaded only for this pass and are disposed below once their items have
            // been registered.
            IList<Editors.IDocument> lDocs = oEditor.LoadAllDocuments();

            // para cada grupo adicionado
            foreach (IDocument oDoc in lDocs)
            {
                ADocument oAlarmDoc = oDoc as ADocument;

                foreach (var oItem in oAlarmDoc.Alarms)
                {
                    if (oItem == null)
                        continue;

                    // activate is true, so each item replaces any earlier registration and takes
                    // its group, save type and connection from its document.
                    LoadConfig(oAlarmDoc, oItem, true);

                    // Save type 2 items get no retention entry. Type 1 goes to a database table
                    // and any other value to a proprietary file, as decided in addEventsData.
                    if (oItem.AlarmType != 2)
                        addEventsData(oItem);
                }
            }

            if (ProjectSettingsHandler.SaveEventsToDisk)
            {
                // The events database manager and table are set up before
                // CheckEventsSavingSettings passes that manager to the retention scheduler.
                if (ProjectSettingsHandler.SaveType == 1)
                {
                    m_wAEvents.LoadDatabaseManager();
                    m_wAEvents.CheckTable();
                }

                CheckEventsSavingSettings();
            }

            LoadTagsGroupNotifications();

            // Each document is disposed through IDisposable once its items are registered, then
            // the list is emptied.
            using (var enumerator = lDocs.GetEnumerator())
            {
                while (enumerator.MoveNext())
                    ((IDisposable)enumerator.Current).Dispose();
            }

            lDocs.Clear();

            // The walk runs over a list copy of the tag map's values rather than the live map.
            var cTag = TagManager.TagsMap.Values.ToList();
            var tagsGroupDic = TagsGroupUtil.GetAllTagsGroup(false);

            // The document cache starts empty for the walk. eventBindProperty fills it through
            // LoadDocumentAlarms, and it is cleared again after the walk.
            if (m_alarmDocuments == null)
                m_alarmDocuments = new ConcurrentDictionary<string, ADocument>();
            else
                m_alarmDocuments.Clear();

            foreach (var oTag in cTag)
            {
                // For a dynamic vector, a named system mutex keyed by its AtomicName is taken
                // before its alarms are processed. The out flag reports whether the mutex was
                // newly created, and only then does the constructor grant ownership, so an
                // existing mutex is waited on with WaitOne.
                if (oTag is DynamicVector)
                {
                    var mutex = (DynamicVector)oTag;

                    bool acquired;
                    mutex.mutex = new Mutex(true, ((DynamicVector)oTag).AtomicName, out acquired);
                    if (!acquired)
                        acquired = mutex.mutex.WaitOne();
                }

                // Dispatches on the object's kind and recurses through managers and vectors to
                // every tag below.
                getTagInitValues(oTag, tagsGroupDic);

                if (oTag is DynamicVector)
                {
                    ((DynamicVector)oTag).mutex.ReleaseMutex();
                }
            }

            m_alarmDocuments.Clear();
            cTag.Clear();
        }

        /// <summary>
        /// Load alarm configurations given an AlarmDoc Item
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="item"></param>
        /// <param name="activate"></param>
        public void LoadConfig(AlarmsEditor.ADocument doc, AlarmItem item, bool activate)
        {
            // A null document or item leaves the manager unchanged.
            if (doc == null)
                return;
            if (item == null)
                return;

            // Removal comes first so activation never leaves a duplicate registration; with
            // activate false the item simply stays removed.
            m_wAManager.RemoveAlarmItem(item);

            if (!activate)
                return;

            // The group is the document's full name, derived from its path relative to the
            // editor's folder and extension.
            item.Group = Kernel.Helpers.Paths.GetDocumentFullNameFromPath(doc.Path, doc.Editor.Path, doc.Editor.Extention);
            item.AlarmType = doc.AlarmType;
            item.DatabaseConnection = doc.DatabaseConnection;
            m_wAManager.AddAlarmItem(item);

            // Save type 1 stores history in a database, so the item's table is checked here.
            if (item.AlarmType == 1)
                m_wAManager.CheckTable(item);
        }

        private void CheckEventsSavingSettings()
        {
            // Retention defaults to one day when the setting is unset or zero: null and 0 both
            // give 1, while 7 stays 7.
            int nDays = ProjectSettingsHandler.DaysToKeepEvents.GetValueOrDefault(1);
            if (nDays == 0)
                nDays = 1;

            // Project settings
            if (ProjectSettingsHandler.SaveType == 1)
            {
                if (ProjectSettingsHandler.NeverDeleteEventsHistory)
                    m_tagsRemover.RemoveDatabaseItem(m_wAEvents.TableName);
                else
                    m_tagsRemover.AddDatabaseItem(m_wAEvents.TableName, nDays, m_wAEvents.DatabaseManager, null);
            }
            else if (ProjectSettingsHandler.NeverDeleteEventsHistory)
                m_tagsRemover.RemoveProprietaryFile(AlarmsEngine.EventsManager.AssembleFilename());
            else
                m_tagsRemover.AddProprietaryFile(AlarmsEngine.EventsManager.AssembleFilename(), nDays);
        }

        /// <summary>
        /// Schedules or cancels history retention for one alarm item's storage; items without a tag
        /// are skipped.
        /// </summary>
        private void addEventsData(AlarmItem e)
        {
            if (e == null)
                return;

            if (string.IsNullOrWhiteSpace(e.Tag))
                return;

            // A configured Days of 0 is treated as one day; 5 stays 5.
            int nDays = (e.Days == 0) ? 1 : e.Days;

            if (e.AlarmType == 1)
            {
                // A database item without a connection string gets no retention entry.
                if (string.IsNullOrEmpty(e.DatabaseConnection))
                    return;

                var str = m_wAManager.GetItemTableName(e);

                if (e.NeverDeleteHistory)
                    m_tagsRemover.RemoveDatabaseItem(str);
                else
                    m_tagsRemover.AddDatabaseItem(str, nDays, m_wAManager.DatabaseManager, null);
            }
            else
            {
                // File history is kept per tag, so the file path is derived from the tag name.
                var proprietaryFilePath = AlarmsEngine.AlarmManager.ProprietaryFilePath(e.Tag);

                if (e.NeverDeleteHistory)
                    m_tagsRemover.RemoveProprietaryFile(proprietaryFilePath);
                else
                    m_tagsRemover.AddProprietaryFile(proprietaryFilePath, nDays);
            }
        }

        /// <summary>
        /// Attaches group notifications to the tags of every tags-group document; documents of
        /// other types are skipped.
        /// </summary>
        private void LoadTagsGroupNotifications()
        {
            TagsGroupEditor.TGroupEditor oEditor = new TagsGroupEditor.TGroupEditor();

            foreach (IDocument oDoc in oEditor.LoadAllDocuments())
            {
                var groupDoc = oDoc as TagsGroupDocument;

                if (groupDoc != null)
                    LoadAlarmNotifications(groupDoc);
            }
        }

        private void LoadAlarmNotifications(TagsGroupDocument groupDoc)
        {
            if (groupDoc == null)
                return;

            foreach (var oGroupItem in groupDoc.Tags)
            {
                string tagName = oGroupItem.TagName;

                if (string.IsNullOrEmpty(tagName))
                    continue;

                // Each named tag in the group receives every notification of the group, so 3 tags
                // and 2 notifications make 6 AddAlarmNotification calls.
                foreach (AlarmNotificationItem oNotification in groupDoc.AlarmNotification.AlarmNotificationItems)
                    m_wAManager.AddAlarmNotification(tagName, oNotification);
            }
        }

        /// <summary>
        /// Dispatches by runtime type, testing in order, so an ITag is never treated as a manager
        /// or vector here; other objects are ignored.
        /// </summary>
        private void getTagInitValues(object oObj, Dictionary<string, List<string>> dictTagsGroup)
        {
            if (oObj is ITag)
            {
                getTagInitValues_Tag(oObj as ITag, dictTagsGroup);
            }
            else if (oObj is TagManager)
            {
                getTagInitValues_TagManager(oObj as TagManager, dictTagsGroup);
            }
            else if (oObj is AbstractVector)
            {
                getTagInitValues_AbstractVector(oObj as AbstractVector, dictTagsGroup);
            }
        }

        /// <summary>
        /// The two blocks are independent, so an object that is both numeric and boolean gets both
        /// alarm sets.
        /// </summary>
        private void getTagInitValues_Tag(ITag e, Dictionary<string, List<string>> dictTagsGroup)
        {
            var tagNum = e as ITagNumeric;
            var tagBool = e as ITagBool;

            // numerico
            if (tagNum != null)
            {
                // Each call handles only the alarm kind named by its field argument, so the eight
                // kinds are visited one by one.
                getTagInitValues_TagNumVal(tagNum, AlarmFields.LoLo, dictTagsGroup);
                getTagInitValues_TagNumVal(tagNum, AlarmFields.Lo, dictTagsGroup);
                getTagInitValues_TagNumVal(tagNum, AlarmFields.Hi, dictTagsGroup);
                getTagInitValues_TagNumVal(tagNum, AlarmFields.HiHi, dictTagsGroup);
                getTagInitValues_TagNumVal(tagNum, AlarmFields.Deviation, dictTagsGroup);
                getTagInitValues_TagNumVal(tagNum, AlarmFields.Freeze, dictTagsGroup);
                getTagInitValues_TagNumVal(tagNum, AlarmFields.WatchDog, dictTagsGroup);
                getTagInitValues_TagNumVal(tagNum, AlarmFields.Enumeration, dictTagsGroup);

                //Call UpdateAlarmActive method to update HMI tags if in the future IsEnumerattionAlarmEnabled is set to True by configurator
                tagNum.UpdateAlarmActive();
            }
            // boolean
            if (tagBool != null)
            {
                getTagInitValues_TagBoolVal(tagBool, AlarmFields.True, dictTagsGroup);
                getTagInitValues_TagBoolVal(tagBool, AlarmFields.False, dictTagsGroup);
                //Call UpdateAlarmActive method to update HMI tags if in the future IsEnumerattionAlarmEnabled is set to True by configurator
                tagBool.UpdateAlarmActive();
            }
        }

        /// <summary>
        /// Brings one alarm kind of a numeric tag into service if it is enabled. It initializes the
        /// alarm's properties when the tag has not yet done so, subscribes an event on the alarm
        /// state, then calls Check so a tag already in alarm raises it. Used for every kind at
        /// startup and for a single newly enabled kind from UpdateTagsAlarm.
        /// </summary>
        private void getTagInitValues_TagNumVal(ITagNumeric numericTag, AlarmFields alarmField, Dictionary<string, List<string>> dictTagsGroup)
        {
            if (alarmField == AlarmFields.Deviation && numericTag.IsDeviationAlarmEnabled)
            {
                if (!numericTag.IsPropertiesInitialized)
                    ((AbstractAlarm)numericTag.DeviationAlarm).initProperties(numericTag);

                // The event id is the alarm field's number, which OnEvent converts back to
                // AlarmFields. bUpdateFields true also adds the field to the tag's monitored list.
                eventBindProperty(numericTag, numericTag.DeviationAlarm.AlarmState, numericTag.DeviationAlarm, (int)AlarmFields.Deviation, dictTagsGroup, true);
                // Call the Check method to send an AnalogAlarm if the Tag is alson in Alarm state at the engine start up
                numericTag.DeviationAlarm.Check();
            }

            if (alarmField == AlarmFields.Freeze && numericTag.IsFreezeAlarmEnabled)
            {
                if (!numericTag.IsPropertiesInitialized)
                    ((AbstractAlarm)numericTag.FreezeAlarm).initProperties(numericTag);

                eventBindProperty(numericTag, numericTag.FreezeAlarm.AlarmState, numericTag.FreezeAlarm, (int)AlarmFields.Freeze, dictTagsGroup, true);
                // Call the Check method to send an AnalogAlarm if the Tag is alson in Alarm state at the engine start up
                numericTag.FreezeAlarm.Check();
            }
            if (alarmField == AlarmFields.Hi && numericTag.IsLimitAlarmHiEnabled)
            {
                if (!numericTag.IsPropertiesInitialized)
                    ((AbstractAlarm)numericTag.LimitAlarmHi).initProperties(numericTag);

                eventBindProperty(numericTag, numericTag.LimitAlarmHi.AlarmState, numericTag.LimitAlarmHi, (int)AlarmFields.Hi, dictTagsGroup, true);
                // Call the Check method to send an AnalogAlarm if the Tag is alson in Alarm state at the engine start up
                numericTag.LimitAlarmHi.Check();
            }
            if (alarmField == AlarmFields.HiHi && numericTag.IsLimitAlarmHiHiEnabled)
            {
                if (!numericTag.IsPropertiesInitialized)
                    ((AbstractAlarm)numericTag.LimitAlarmHiHi).initProperties(numericTag);

                eventBindProperty(numericTag, numericTag.LimitAlarmHiHi.AlarmState, numericTag.LimitAlarmHiHi, (int)AlarmFields.HiHi, dictTagsGroup, true);
                // As for the other kinds, Check after binding reports an alarm that is already
                // active.
                numericTag.LimitAlarmHiHi.Check();
            }
            if (alarmField == AlarmFields.Lo && numericTag.IsLimitAlarmLoEnabled)
            {
                if (!numericTag.IsPropertiesInitialized)
                    ((AbstractAlarm)numericTag.LimitAlarmLo).initProperties(numericTag);

                eventBindProperty(numericTag, numericTag.LimitAlarmLo.AlarmState, numericTag.LimitAlarmLo, (int)AlarmFields.Lo, dictTagsGroup, true);
                // Call the Check method to send an AnalogAlarm if the Tag is alson in Alarm state at the engine start up
                numericTag.LimitAlarmLo.Check();
            }
            if (alarmField == AlarmFields.LoLo && numericTag.IsLimitAlarmLoLoEnabled)
            {
                if (!numericTag.IsPropertiesInitialized)
                    ((AbstractAlarm)numericTag.LimitAlarmLoLo).initProperties(numericTag);

                eventBindProperty(numericTag, numericTag.LimitAlarmLoLo.AlarmState, numericTag.LimitAlarmLoLo, (int)AlarmFields.LoLo, dictTagsGroup, true);
                numericTag.LimitAlarmLoLo.Check();
            }

            if (alarmField == AlarmFields.WatchDog && numericTag.IsWatchDogAlarmEnabled)
            {
                if (!numericTag.IsPropertiesInitialized)
                    ((AbstractAlarm)numericTag.WatchDogAlarm).initProperties(numericTag);

                eventBindProperty(numericTag, numericTag.WatchDogAlarm.AlarmState, numericTag.WatchDogAlarm, (int)AlarmFields.WatchDog, dictTagsGroup, true);
                numericTag.WatchDogAlarm.Check();
            }

            if (alarmField == AlarmFields.Enumeration && numericTag.IsEnumerationAlarmEnabled)
            {
                if (!numericTag.IsPropertiesInitialized)
                    ((AbstractAlarm)numericTag.EnumerationAlarm).initProperties(numericTag);

                eventBindProperty(numericTag, numericTag.EnumerationAlarm.AlarmState, numericTag.EnumerationAlarm, (int)AlarmFields.Enumeration, dictTagsGroup, true);
                numericTag.EnumerationAlarm.Check();
            }
        }

        /// <summary>
        /// Boolean counterpart of getTagInitValues_TagNumVal for the true and false alarms, with
        /// the same initialize, bind and check sequence.
        /// </summary>
        private void getTagInitValues_TagBoolVal(ITagBool boolTag, AlarmFields alarmField, Dictionary<string, List<string>> dictTagsGroup)
        {
            if (alarmField == AlarmFields.True && boolTag.IsBooleanAlarmTrueEnabled)
            {
                if (!boolTag.IsPropertiesInitialized)
                    ((AbstractAlarm)boolTag.BooleanAlarm).initProperties(boolTag);

                eventBindProperty(boolTag, boolTag.BooleanAlarm.AlarmState, boolTag.BooleanAlarm, (int)AlarmFields.True, dictTagsGroup, true);
                // Call the Check method to send an AnalogAlarm if the Tag is alson in Alarm state at the engine start up
                boolTag.BooleanAlarm.Check();
            }

            if (alarmField == AlarmFields.False && boolTag.IsBooleanAlarmFalseEnabled)
            {
                if (!boolTag.IsPropertiesInitialized)
                    ((AbstractAlarm)boolTag.BooleanAlarmFalse).initProperties(boolTag);

                eventBindProperty(boolTag, boolTag.BooleanAlarmFalse.AlarmState, boolTag.BooleanAlarmFalse, (int)AlarmFields.False, dictTagsGroup, true);
                // Call the Check method to send an AnalogAlarm if the Tag is alson in Alarm state at the engine start up
                boolTag.BooleanAlarmFalse.Check();
            }
        }

        /// <summary>
        /// Walks a vector's items, under its named mutex when the vector is dynamic. Each numeric
        /// or boolean item's alarms get its parent's short name before the walk recurses into the
        /// item.
        /// </summary>
        private void getTagInitValues_AbstractVector(AbstractVector oVector, Dictionary<string, List<string>> dictTagsGroup)
        {
            if (oVector is DynamicVector)
            {
                var mutex = (DynamicVector)oVector;

                bool acquired;
                mutex.mutex = new Mutex(true, ((DynamicVector)oVector).AtomicName, out acquired);
                if (!acquired)
                    acquired = mutex.mutex.WaitOne();
            }

            // Reset restarts the vector's enumeration so every item is visited, even if the vector
            // was enumerated before.
            oVector.Reset();
            while (oVector.MoveNext())
            {
                object oItem = oVector.Current;

                if (oItem is ITagNumeric)
                {
                    var parent = ((ITagNumeric)oItem).GetParent();
                    // Only items whose parent itself has a parent, that is items below a top-level
                    // manager, get a parent tag name.
                    if (parent != null && parent.GetParent() != null)
                    {
                        // The short name is the last '/' segment, so a parent named "Area/Line1"
                        // yields "Line1".
                        string tagName = parent.Name.Split('/')[parent.Name.Split('/').Length - 1];

                        ((AbstractAlarm)((ITagNumeric)oItem).LimitAlarmHi).SetParentTag(tagName);
                        ((AbstractAlarm)((ITagNumeric)oItem).LimitAlarmHiHi).SetParentTag(tagName);
                        ((AbstractAlarm)((ITagNumeric)oItem).LimitAlarmLo).SetParentTag(tagName);
                        ((AbstractAlarm)((ITagNumeric)oItem).LimitAlarmLoLo).SetParentTag(tagName);
                        ((AbstractAlarm)((ITagNumeric)oItem).DeviationAlarm).SetParentTag(tagName);
                        ((AbstractAlarm)((ITagNumeric)oItem).FreezeAlarm).SetParentTag(tagName);
                        ((AbstractAlarm)((ITagNumeric)oItem).WatchDogAlarm).SetParentTag(tagName);
                        ((AbstractAlarm)((ITagNumeric)oItem).EnumerationAlarm).SetParentTag(tagName);
                    }
                }
                else if (oItem is ITagBool)
                {
                    var parent = ((ITagBool)oItem).GetParent();
                    if (parent != null && parent.GetParent() != null)
                    {
                        string tagName = parent.Name.Split('/')[parent.Name.Split('/').Length - 1];

                        ((AbstractAlarm)((ITagBool)oItem).BooleanAlarm).SetParentTag(tagName);
                        ((AbstractAlarm)((ITagBool)oItem).BooleanAlarmFalse).SetParentTag(tagName);
                    }
                }

                getTagInitValues(oItem, dictTagsGroup);
            }

            // Releases the mutex taken at the top of this method once every item is processed.
            if (oVector is DynamicVector)
                ((DynamicVector)oVector).mutex.ReleaseMutex();
        }

        /// <summary>
        /// Gives each child tag's alarms the manager's short name as parent tag, then recurses into
        /// the child; nested managers repeat this with their own names.
        /// </summary>
        private void getTagInitValues_TagManager(TagManager oManager, Dictionary<string, List<string>> dictTagsGroup)
        {
            // para cada tag filho, se for numerico adiciona valores iniciais dos alarmes.            
            foreach (var oItem in oManager.Tags)
            {
                if (oItem is ITagNumeric)
                {
                    string tagName = oManager.Name.Split('/')[oManager.Name.Split('/').Length - 1];

                    // Numeric alarms are null-checked before being given the parent name.
                    if ((AbstractAlarm)((ITagNumeric)oItem).LimitAlarmHi != null) ((AbstractAlarm)((ITagNumeric)oItem).LimitAlarmHi).SetParentTag(tagName);
                    if ((AbstractAlarm)((ITagNumeric)oItem).LimitAlarmHiHi != null) ((AbstractAlarm)((ITagNumeric)oItem).LimitAlarmHiHi).SetParentTag(tagName);
                    if ((AbstractAlarm)((ITagNumeric)oItem).LimitAlarmLo != null) ((AbstractAlarm)((ITagNumeric)oItem).LimitAlarmLo).SetParentTag(tagName);
                    if ((AbstractAlarm)((ITagNumeric)oItem).LimitAlarmLoLo != null) ((AbstractAlarm)((ITagNumeric)oItem).LimitAlarmLoLo).SetParentTag(tagName);
                    if ((AbstractAlarm)((ITagNumeric)oItem).DeviationAlarm != null) ((AbstractAlarm)((ITagNumeric)oItem).DeviationAlarm).SetParentTag(tagName);
                    if ((AbstractAlarm)((ITagNumeric)oItem).FreezeAlarm != null) ((AbstractAlarm)((ITagNumeric)oItem).FreezeAlarm).SetParentTag(tagName);
                    if ((AbstractAlarm)((ITagNumeric)oItem).WatchDogAlarm != null) ((AbstractAlarm)((ITagNumeric)oItem).WatchDogAlarm).SetParentTag(tagName);
                    if ((AbstractAlarm)((ITagNumeric)oItem).EnumerationAlarm != null) ((AbstractAlarm)((ITagNumeric)oItem).EnumerationAlarm).SetParentTag(tagName);
                }
                else if (oItem is ITagBool)
                {
                    string tagName = oManager.Name.Split('/')[oManager.Name.Split('/').Length - 1];

                    ((AbstractAlarm)((ITagBool)oItem).BooleanAlarm).SetParentTag(tagName);
                    ((AbstractAlarm)((ITagBool)oItem).BooleanAlarmFalse).SetParentTag(tagName);
                }

                getTagInitValues(oItem, dictTagsGroup);
            }
        }

        /// <summary>
        /// Subscribes an asynchronous event on an alarm's state property so that state changes
        /// reach OnEvent. If the property already has its stored event subscribed, nothing happens;
        /// otherwise a new event replaces any stored one. With bUpdateFields, the alarm's type is
        /// added to the tag's monitored fields and the tag's entry in its top-level document is
        /// refreshed.
        /// </summary>
        private void eventBindProperty(ITag oTag, ITagProperty oProperty, IAlarm oAlarm, int nId, Dictionary<string, List<string>> dictTagsGroup, bool bUpdateFields)
        {
            bool bIsNew = true;

            if (m_tagPropEvents.ContainsKey(oProperty))
            {
                if (oProperty.IsSubscribed(m_tagPropEvents[oProperty]))
                    return;

                bIsNew = false;
            }

            // The alarm's group string is resolved from the tag-group map before subscribing, so
            // events carry the current group.
            oAlarm.GroupString = m_wAManager.GetTagGroup(oAlarm.TagName, dictTagsGroup);

            // Tag, Info and Id let OnEvent recover the alarm and its field number when the
            // property changes.
            var oEvent = (ITagEvent)CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);
            oEvent.Tag = oTag;
            oEvent.Info = oAlarm;
            oEvent.Id = nId;
            oProperty.Subscribe(oEvent, true, false);

            if (bIsNew)
                m_tagPropEvents.Add(oProperty, oEvent);
            else
                m_tagPropEvents[oProperty] = oEvent;

            if (bUpdateFields)
            {
                // Climbs to the top-level TagManager, whose name plus ".alm" names the alarm
                // document for this tag; a root named "Plant" gives "Plant.alm".
                TagManager dTag = oTag?.GetParent();
                while (dTag != null && dTag.GetParent() != null)
                    dTag = dTag.GetParent();

                if (dTag != null)
                {
                    Dictionary<string, List<int>> equipments = new Dictionary<string, List<int>>();

                    string sTagName = oTag.Name.ValueString.Split('/').Last();
                    List<int> list = m_wAManager.GetTagMonitoredFields(sTagName);

                    // The alarm type is added once, and a 0 entry is dropped when a real field is
                    // added, so [0] with type 2 becomes [2]. UpdateTagsAlarm puts 0 back when the
                    // list would otherwise be empty.
                    if (!list.Contains((int)oAlarm.AlarmType))
                    {
                        list.Add((int)oAlarm.AlarmType);
                        if (list.Contains(0))
                            list.Remove(0);
                    }

                    equipments.Add(sTagName, list);
                    // With bActivate false and bAddFields true, the field is ORed into the
                    // document's alarm item and the item is re-registered without re-sending
                    // active alarms.
                    LoadDocumentAlarms(dTag.Name + ".alm", false, equipments, true, false);
                }
            }
        }

        #region Eventos de Criacao de Tags

        /// <summary>
        /// TagManager callback for a change to an alarm kind's enabled flag; it is forwarded
        /// unchanged to the manager.
        /// </summary>
        private void UpdateTagsAlarmEnabled(string tagName, int alarmId, bool bAlarmEnabled)
        {
            m_wAManager.UpdateTagsAlarmEnabledChanged(tagName, alarmId, bAlarmEnabled);
        }

        /// <summary>
        /// TagManager callback for adding (bIsFirst true) or removing (false) an alarm kind on a
        /// tag. It updates the tag's entry in its top-level .alm document and, on add, binds and
        /// checks the new alarm kind.
        /// </summary>
        private void UpdateTagsAlarm(ITag sTag, AlarmFields nTagProperty, bool bIsFirst)
        {
            // Tags with no parent manager have no alarm document and are ignored.
            TagManager dTag = sTag?.GetParent();
            while (dTag != null && dTag.GetParent() != null)
                dTag = dTag.GetParent();

            if (dTag == null)
                return;

            var tagsGroupDic = TagsGroupUtil.GetAllTagsGroup(false);

            Dictionary<string, List<int>> equipments = new Dictionary<string, List<int>>();

            // Keeps the text after the last '/', so "Plant/Line1/Temp" gives "Temp". A name
            // without '/' stays whole, because LastIndexOf returns -1 and the removal count
            // becomes 0.
            string sTagName = sTag.Name.ValueString.Remove(0, sTag.Name.ValueString.LastIndexOf('/') + 1);
            List<int> list = m_wAManager.GetTagMonitoredFields(sTagName);

            if (bIsFirst)
            {
                if (!list.Contains((int)nTagProperty))
                {
                    list.Add((int)nTagProperty);
                    if (list.Contains(0))
                        list.Remove(0);
                }
            }
            else if (list.Contains((int)nTagProperty))
            {
                // On removal the field is dropped and an emptied list becomes [0]; for example [3]
                // minus 3 gives [0].
                list.Remove((int)nTagProperty);
                if (list.Count == 0)
                    list.Add(0);
            }

            equipments.Add(sTagName, list);
            // On add, bActivate true also re-sends alarms already active for the listed fields.
            LoadDocumentAlarms(dTag.Name + ".alm", bIsFirst, equipments, true, false);

            // Removal needs no binding; the subscribed event stays in m_tagPropEvents.
            if (!bIsFirst)
                return;

            // add specific alarm 
            var nTag = sTag as ITagNumeric;

            if (nTag != null)
            {
                getTagInitValues_TagNumVal(nTag, nTagProperty, tagsGroupDic);
            }
            else
            {
                var tag = sTag as ITagBool;
                if (tag != null)
                    getTagInitValues_TagBoolVal(tag, nTagProperty, tagsGroupDic);
            }
        }

        /// <summary>
        /// AlarmsUtil callback for an alarm document's configuration change; the manager applies
        /// the action and data.
        /// </summary>
        private void AlarmConfigChanged(string docName, int action, string data)
        {
            // atualiza o alarme
            m_wAManager.AlarmConfigChanged(docName, action, data);
        }
        #endregion

        #region Alarmes
        /// <summary>
        /// AlarmsUtil callback that applies document-driven changes without ORing fields into
        /// items. bRemoveMonitored with bActivate false also drops the tags from monitoring.
        /// </summary>
        private void UpdateDocumentTagsAlarm(string docName, bool bActivate, Dictionary<string, List<int>> dictTags, bool bRemoveMonitored)
        {
            LoadDocumentAlarms(docName, bActivate, dictTags, false, bRemoveMonitored);
        }

        /// <summary>
        /// Finds the alarm document by name, first in the cache and then through AlarmsUtil. For
        /// each of its items whose tag appears in dictTags, it optionally ORs the listed fields
        /// into the item, re-registers it, and optionally re-sends active alarms. A document that
        /// cannot be found causes no change.
        /// </summary>
        private void LoadDocumentAlarms(string docName, bool bActivate, Dictionary<string, List<int>> dictTags, bool bAddFields, bool bRemoveMonitored)
        {
            if (m_alarmDocuments == null)
                m_alarmDocuments = new ConcurrentDictionary<string, ADocument>();

            var alarmDoc = default(ADocument);

            if (m_alarmDocuments.TryGetValue(docName, out alarmDoc) == false)
            {
                alarmDoc = AlarmsUtil.GetAlarmDocument(docName);

                if (alarmDoc != null)
                    m_alarmDocuments.TryAdd(docName, alarmDoc);
            }

            if (alarmDoc != null)
            {
                var tagsGroupDic = TagsGroupUtil.GetAllTagsGroup(false);

                foreach (var alarmItem in alarmDoc.Alarms)
                {
                    // Tag names match case-insensitively by upper-casing, so "temp" in dictTags
                    // matches an item tagged "Temp".
                    var tagKey = dictTags.Keys.FirstOrDefault(t => t.ToUpper() == alarmItem.Tag.ToUpper());
                    if (tagKey == null)
                        continue;

                    // The single & evaluates TryGetValue even when bAddFields is false, so fields
                    // is filled for the checks below. The numbers are treated as AlarmFields flags
                    // and ORed in.
                    if (dictTags.TryGetValue(tagKey, out var fields) & bAddFields)
                        foreach (var field in fields)
                            alarmItem.Fields |= (AlarmFields)field;

                    // An empty field list deactivates: LoadConfig removes the item and returns,
                    // while a non-empty list re-registers it as active.
                    if (fields != null)
                        LoadConfig(alarmDoc, alarmItem, fields.Count > 0);

                    if (bActivate)
                        SendActiveTagAlarms(alarmItem.Tag, dictTags[tagKey], tagsGroupDic);
                }

                // Only a deactivation with bRemoveMonitored removes the tags from the manager's
                // monitored set, after all items have been processed.
                if (bRemoveMonitored && bActivate == false && dictTags != null && dictTags.Keys != null)
                {
                    foreach (var tagName in dictTags.Keys)
                        m_wAManager.RemoveMonitoredTag(tagName);
                }
            }
        }

        /// <summary>
        /// Re-sends alarms already active on a runtime tag for the requested field numbers; empty
        /// names, unknown tags and dummy tags are ignored.
        /// </summary>
        private void SendActiveTagAlarms(string tagName, List<int> fields, Dictionary<string, List<string>> dictTagsGroup)
        {
            if (!string.IsNullOrEmpty(tagName))
            {
                var runtimeTag = TagManager.GetRuntimeTagFromTagName(tagName);

                if (runtimeTag != null && TagManager.IsDummyTag(runtimeTag) == false)
                {
                    var oTag = runtimeTag as ITag;

                    if (oTag != null)
                    {
                        var numericTag = oTag as ITagNumeric;

                        if (numericTag != null)
                        {
                            // Field numbers 0 to 7 select LoLo, Lo, Hi, HiHi, Deviation, Freeze,
                            // WatchDog and Enumeration, and each is sent only if that alarm is
                            // enabled on the tag.
                            if (fields.Contains(0) && numericTag.IsLimitAlarmLoLoEnabled)
                                SendActiveAlarm(numericTag.LimitAlarmLoLo, AlarmFields.LoLo, dictTagsGroup);

                            if (fields.Contains(1) && numericTag.IsLimitAlarmLoEnabled)
                                SendActiveAlarm(numericTag.LimitAlarmLo, AlarmFields.Lo, dictTagsGroup);

                            if (fields.Contains(2) && numericTag.IsLimitAlarmHiEnabled)
                                SendActiveAlarm(numericTag.LimitAlarmHi, AlarmFields.Hi, dictTagsGroup);

                            if (fields.Contains(3) && numericTag.IsLimitAlarmHiHiEnabled)
                                SendActiveAlarm(numericTag.LimitAlarmHiHi, AlarmFields.HiHi, dictTagsGroup);

                            if (fields.Contains(4) && numericTag.IsDeviationAlarmEnabled)
                                SendActiveAlarm(numericTag.DeviationAlarm, AlarmFields.Deviation, dictTagsGroup);

                            if (fields.Contains(5) && numericTag.IsFreezeAlarmEnabled)
                                SendActiveAlarm(numericTag.FreezeAlarm, AlarmFields.Freeze, dictTagsGroup);

                            if (fields.Contains(6) && numericTag.IsWatchDogAlarmEnabled)
                                SendActiveAlarm(numericTag.WatchDogAlarm, AlarmFields.WatchDog, dictTagsGroup);

                            if (fields.Contains(7) && numericTag.IsEnumerationAlarmEnabled)
                                SendActiveAlarm(numericTag.EnumerationAlarm, AlarmFields.Enumeration, dictTagsGroup);
                        }
                        else
                        {
                            var tag = oTag as ITagBool;

                            if (tag != null)
                            {
                                // For boolean tags, 0 selects the true alarm and 1 the false
                                // alarm.
                                if (fields.Contains(0) && tag.IsBooleanAlarmTrueEnabled)
                                    SendActiveAlarm(tag.BooleanAlarm, AlarmFields.True, dictTagsGroup);

                                if (fields.Contains(1) && tag.IsBooleanAlarmFalseEnabled)
                                    SendActiveAlarm(tag.BooleanAlarmFalse, AlarmFields.False, dictTagsGroup);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the alarm's group string, then reports the alarm to the manager only when its
        /// state value is above 0.
        /// </summary>
        private void SendActiveAlarm(IAlarm alarm, AlarmFields fields, Dictionary<string, List<string>> tagGroups)
        {
            alarm.GroupString = m_wAManager.GetTagGroup(alarm.TagName, tagGroups);

            // Check Active state!!
            if (alarm.AlarmState.ValueInt > 0)
                m_wAManager.onAlarmEvent(alarm, fields);
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Service callback that hands a client-set event to the events manager; null is ignored.
        /// </summary>
        private void OnSetEvent(EventItem e)
        {
            if (e == null)
                return;

            m_wAEvents.OnEvent(e);
        }

        /// <summary>
        /// Returns events from files or the database, according to the project save type. Unless a
        /// database query has a sort property, results are kept where start &lt;= EventTime &lt;=
        /// end and ordered by OrderTime, newest first. File reads cover whole days, so a 09:00 to
        /// 11:00 request keeps only that span of the day's file.
        /// </summary>
        public EventItem[] GetEvents(DateTime start, DateTime end, AlarmHistFilter eventHistFilter)
        {
            List<EventItem> oItems = new List<EventItem>();

            try
            {
                // 0 -> file saving ; otherwise -> database saving
                if (ProjectSettingsHandler.SaveType == 0)
                {
                    // reload events history
                    Engine_LoadEventHistory(start, end, oItems);
                }
                else
                {
                    Engine_LoadEventHistoryDB(start, end, oItems, eventHistFilter);

                    // With a sort property the database result is returned as queried, with no
                    // time filter or reordering here.
                    if (eventHistFilter != null && !string.IsNullOrEmpty(eventHistFilter.SortProperty))
                        return oItems.ToArray();
                }

                return oItems.Where(oItem => oItem.EventTime >= start && oItem.EventTime <= end).OrderByDescending(oItem => oItem.OrderTime).ToArray();
            }
            finally
            {
                // ToArray has already copied the results, so clearing the list here does not
                // affect the returned array.
                oItems.Clear();
                oItems = null;
            }
        }

        #endregion

        /// <summary>
        /// Copies event retention settings, loads all alarms and bindings, then starts the base
        /// engine watching .alm files and starts the retention scheduler. The runtime edit
        /// callbacks are registered only after that, so the initial load runs with them
        /// unregistered.
        /// </summary>
        protected override void Starting()
        {
            m_wAEvents.DaysToKeep = ProjectSettingsHandler.DaysToKeepEvents;
            m_wAEvents.NeverDeleteHistory = ProjectSettingsHandler.NeverDeleteEventsHistory;
            m_wAEvents.SaveToFile = ProjectSettingsHandler.SaveEventsToDisk;

            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Alarm, string.Format(StringTable.StartingEngine, StringTable.AEditor_Name));

            LoadAlarms();

            // register editor extension that is going to be watched
            m_sWatchedExtension = "*.alm";

            m_tagsRemover.Start();

            base.Starting();

            TagController.RegisterOnGetOldestEvent(GetOldestEvent);
            TagController.RegisterOnGetEvents(GetEvents);
            AlarmsUtil.RegisterUpdateTagsAlarmEvent(UpdateDocumentTagsAlarm);
            AlarmsUtil.RegisterUpdateAlarmConfigEvent(AlarmConfigChanged);
            TagManager.RegisterUpdateTagsAlarmEvent(UpdateTagsAlarm);
            TagManager.RegisterUpdateTagsAlarmEnabled(UpdateTagsAlarmEnabled);

            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Alarm, string.Format(StringTable.StartedEngine, StringTable.AEditor_Name));
        }

        /// <summary>
        /// Restarts the retention scheduler before the base reload; alarm bindings are not rebuilt
        /// here.
        /// </summary>
        protected override void Reloading()
        {
            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Alarm, string.Format(StringTable.ReloadingEngine, StringTable.AEditor_Name));
            m_tagsRemover.Restart();
            base.Reloading();

            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Alarm, string.Format(StringTable.ReloadedEngine, StringTable.AEditor_Name));
        }

        /// <summary>
        /// Unsubscribes every stored alarm event, drops the document cache, removes the callbacks
        /// registered in Starting and stops the retention scheduler, all before the base engine
        /// stops.
        /// </summary>
        protected override void Stopping()
        {
            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Alarm, string.Format(StringTable.StoppingEngine, StringTable.AEditor_Name));

            // reset tag actions
            foreach (KeyValuePair<ITagProperty, ITagEvent> TAG in m_tagPropEvents)
                TAG.Key.Subscribe(TAG.Value, false, false);

            // LoadDocumentAlarms and getAlarmHistoryItems recreate the cache when they find it
            // null.
            if (m_alarmDocuments != null)
            {
                m_alarmDocuments.Clear();
                m_alarmDocuments = null;
            }

            TagController.UnregisterOnGetOldestEvent(GetOldestEvent);
            TagController.UnregisterOnGetEvents(GetEvents);
            AlarmsUtil.UnregisterUpdateTagsAlarmEvent(UpdateDocumentTagsAlarm);
            AlarmsUtil.UnregisterUpdateAlarmConfigEvent(AlarmConfigChanged);
            TagManager.UnregisterUpdateTagsAlarmEvent(UpdateTagsAlarm);
            TagManager.UnregisterUpdateTagsAlarmEnabled(UpdateTagsAlarmEnabled);

            m_tagsRemover.Stop();

            base.Stopping();

            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Alarm, string.Format(StringTable.StoppedEngine, StringTable.AEditor_Name));
        }

        /// <summary>
        /// Called by the base engine to run time-based checks for subscribed alarms, then to start
        /// background merges of history files received from another node.
        /// </summary>
        public override void ProcessTasks()
        {
            base.ProcessTasks();

            // The periodic check of the subscribed watchdog, freeze and deviation alarms.
            foreach (KeyValuePair<ITagProperty, ITagEvent> TAG in m_tagPropEvents.ToArray())
                if (TAG.Value.Info is ITimeCheckedAlarm oAlarm && TAG.Key.IsSubscribed(TAG.Value))
                    oAlarm.TimeCheck();

            // verificar se existe algum arquivo ALR de outro nó
            if (RedundancyHelper.HasALRFileToProcess)
            {
                // The alarm and event merges share one task slot. If both files are pending, the
                // event merge waits for a later call unless the alarm merge has already finished.
                if (m_redundancyTask == null || m_redundancyTask.IsCompleted)
                    m_redundancyTask = Task.Run(ProcessAlarmHistoryRedundancy);
            }

            if (RedundancyHelper.HasEVFileToProcess)
            {
                if (m_redundancyTask == null || m_redundancyTask.IsCompleted)
                    m_redundancyTask = Task.Run(ProcessEventHistoryRedundancy);
            }
        }

        /// <summary>
        /// Receives events raised by subscribed alarm states. Only enabled alarms with a non-blank
        /// tag name reach the manager, and the event id set in eventBindProperty is turned back
        /// into its AlarmFields value; an id of (int)AlarmFields.Hi gives Hi.
        /// </summary>
        public override void OnEvent(IEvent ev)
        {
            var alarm = ev.Info as IAlarm;

            if (alarm is IAlarmEnabled && ((IAlarmEnabled)alarm).IsEnabled.ValueBool)
            {
                if (string.IsNullOrEmpty(alarm.TagName.Trim()))
                    return;

                // atualiza o alarme
                m_wAManager.onAlarmEvent(alarm, (AlarmFields)Enum.ToObject(typeof(AlarmFields), ev.Id));
            }
        }

        /// <summary>
        /// Groups the requested tag/field pairs by storage and document, reads each database
        /// document and file document once, and returns every item found. Pairs starting with '#'
        /// are skipped. Save type 1 pairs are grouped per database document, and save type 0 pairs
        /// per file document and then per upper-cased tag. Other save types are resolved through
        /// the tag's own alarm document and re-dispatched when that document's type is 0 or 1;
        /// otherwise the pair is dropped.
        /// </summary>
        public AlarmHistItem[] getAlarmHistoryItems(List<Tuple<string, AlarmFields>> itemsName, DateTime start, DateTime end, AlarmHistFilter alarmHistFilter)
        {
            List<AlarmHistItem> alarmItems = new List<AlarmHistItem>();
            Dictionary<string, List<Tuple<string, AlarmFields>>> dbDocuments = new Dictionary<string, List<Tuple<string, AlarmFields>>>();

            try
            {
                // The document cache is emptied so resolution loads current documents, and it is
                // cleared again once all pairs are grouped.
                if (m_alarmDocuments == null)
                    m_alarmDocuments = new ConcurrentDictionary<string, ADocument>();
                else
                    m_alarmDocuments.Clear();

                var fileDocuments = new Dictionary<string, Dictionary<string, List<AlarmFields>>>();

                foreach (var oPair in itemsName)
                {
                    // skip scripts alarm history
                    if (oPair.Item1.StartsWith('#'))
                        continue;

                    var alarmDocumentName = m_wAManager.GetTagAlarmDocument(oPair.Item1, oPair.Item2);
                    var tagSaveType = m_wAManager.GetTagSaveType(oPair.Item1, oPair.Item2);

                    ADocument doc = null;

                // Re-entered by goto after a document supplies save type 0 or 1; doc is then
                // non-null and its name is used. A pair whose manager save type is 3 and whose
                // document has type 0 ends up in fileDocuments under that document's name.
                resolved:
                    if (tagSaveType != 0)
                    {
                        string docFullName;

                        if (tagSaveType == 1)
                        {
                            // doc is set only when the save type came from the tag's document
                            // below; otherwise the document name from the alarm manager is used.
                            docFullName = (doc != null) ? doc.Name : alarmDocumentName;

                            // Pairs are collected per document so each database document is
                            // queried once with all of its pairs.
                            if (dbDocuments.ContainsKey(docFullName) == false)
                                dbDocuments.Add(docFullName, new List<Tuple<string, AlarmFields>>());

                            dbDocuments[docFullName].Add(new Tuple<string, AlarmFields>(oPair.Item1, oPair.Item2));
                        }
                        else
                        {
                            // For other non-zero save types the tag's document gives the save
                            // type and name; a file or database document queues the pair there.
                            string docName = AlarmsUtil.GetAlarmDocumentNameByTagName(oPair.Item1);
                            if (docName != null)
                            {
                                if (!m_alarmDocuments.TryGetValue(docName, out doc))
                                {
                                    doc = AlarmsUtil.GetAlarmDocument(docName);
                                    if (doc != null)
                                        m_alarmDocuments.TryAdd(docName, doc);
                                }

                                if (doc != null)
                                {
                                    tagSaveType = doc.AlarmType;
                                    alarmDocumentName = doc.Name;
                                    if (tagSaveType == 0 || tagSaveType == 1)
                                        goto resolved;
                                }
                            }
                        }
                    }
                    else
                    {
                        Dictionary<string, List<AlarmFields>> tagFields;
                        if (!fileDocuments.TryGetValue(alarmDocumentName, out tagFields))
                        {
                            tagFields = new Dictionary<string, List<AlarmFields>>();
                            fileDocuments.Add(alarmDocumentName, tagFields);
                        }

                        List<AlarmFields> alarmFieldsToDicList;
                        // Tags are keyed upper-case, so "Temp" and "TEMP" share one field list
                        // within a document.
                        if (!tagFields.TryGetValue(oPair.Item1.ToUpper(), out alarmFieldsToDicList))
                        {
                            alarmFieldsToDicList = new List<AlarmFields>();
                            tagFields.Add(oPair.Item1.ToUpper(), alarmFieldsToDicList);
                        }

                        alarmFieldsToDicList.Add(oPair.Item2);
                    }
                }

                if (m_alarmDocuments != null)
                    m_alarmDocuments.Clear();

                // When the pairs span more than one database document, the caller's filter object
                // is modified: its Limit is set to -1 for every query below.
                if (dbDocuments.Count > 1 && alarmHistFilter != null)
                    alarmHistFilter.Limit = -1;

                foreach (var kvPair in dbDocuments)
                {
                    getAlarmDataFromDB(kvPair.Key, kvPair.Value, start, end, alarmItems, alarmHistFilter);
                }

                foreach (var fileDocument in fileDocuments)
                {
                    getAlarmDataFromFile(fileDocument.Key, fileDocument.Value, start, end, alarmItems, alarmHistFilter);
                }

                // ToArray copies the items before the finally block clears the list.
                return alarmItems.ToArray();
            }
            finally
            {
                alarmItems.Clear();
            }
        }

        /// <summary>
        /// Reads a file document day by day and keeps items with start &lt;= OrderTime &lt; end, so
        /// the end bound is exclusive here. Items outside the range are disposed and their slot in
        /// the day list is nulled. An empty or reversed range returns alarms unchanged, which also
        /// keeps GetDays from returning null into the loop.
        /// </summary>
        public List<AlarmHistItem> getAlarmDataFromFile(string alarmDoc, Dictionary<string, List<AlarmFields>> dicItems, DateTime start, DateTime end, List<AlarmHistItem> alarms, AlarmHistFilter alarmHistFilter)
        {
            // Validate start time and end time -> so you're request is coherent
            if (start >= end)
                return alarms;

            // iterate from start to end one day at a time
            foreach (var oDate in GetDays(start, end))
            {
                var oHist = m_wAManager.getAlarmDataFromFile(alarmDoc, dicItems, oDate, alarmHistFilter);
                for (int i = 0; i < oHist.Count; i++)
                {
                    // Does the item date matches the requested date query?
                    if (oHist[i].OrderTime >= start && oHist[i].OrderTime < end)
                        alarms.Add(oHist[i]);
                    else
                    {
                        oHist[i].Dispose();
                        oHist[i] = null;
                    }
                }
            }
            return alarms;
        }

        /// <summary>
        /// Queries one database document and appends the results to alarms, which is also returned.
        /// When the filter has a "Group" entry, filter.TagsGroup is first rebuilt to map each named
        /// group to its tag list; null and repeated group entries are skipped.
        /// </summary>
        private List<AlarmHistItem> getAlarmDataFromDB(string docName, List<Tuple<string, AlarmFields>> items, DateTime start, DateTime end, List<AlarmHistItem> alarms, AlarmHistFilter filter)
        {
            // Validate start time and end time -> so you're request is coherent
            if (start >= end)
                return alarms;

            if (string.IsNullOrEmpty(docName))
                return alarms;

            List<object> groups;
            if (filter != null && filter.Filters != null && filter.Filters.TryGetValue("Group", out groups))
            {
                // Update the selected groups
                if (filter.TagsGroup == null)
                    filter.TagsGroup = new Dictionary<string, List<string>>();
                else
                    filter.TagsGroup.Clear();

                foreach (object oGroup in groups)
                {
                    if (oGroup != null)
                    {
                        if (!filter.TagsGroup.ContainsKey(oGroup.ToString()))
                        {
                            List<string> filterTags = TagsGroupUtil.GetTagsFromGroup(oGroup.ToString(), false);
                            filter.TagsGroup.Add(oGroup.ToString(), filterTags);
                        }
                    }
                }
            }

            var dbItems = m_wAManager.getAlarmDataFromDB(docName, items, start, end, filter);
            alarms.AddRange(dbItems);

            return alarms;
        }

        /// <summary>
        /// Returns one entry per calendar day touched by [start, end], the first keeping start's time of day.
        /// Example: start = 10 Jan 22:00, end = 12 Jan 01:00 gives 10 Jan 22:00, 11 Jan 22:00, 12 Jan
        /// 22:00. Returns null when start &gt;= end, so every caller must check that range itself before
        /// enumerating the result.
        /// </summary>
        private List<DateTime> GetDays(DateTime start, DateTime end)
        {
            // Not valid!!!
            if (start >= end)
                return null;

            List<DateTime> alarmsDates = new List<DateTime>();

            // The loop compares dates only, so the last day is included even when end falls earlier
            // in that day than start's time of day.
            for (DateTime oDate = start; oDate.Date <= end.Date; oDate = oDate.AddDays(1))
            {
                // new DateTime(Ticks) keeps the time of day but gives Kind Unspecified.
                alarmsDates.Add(new DateTime(oDate.Ticks)); // add the date, we have the alarms
            }

            return alarmsDates;
        }

        /// <summary>
        /// Service and controller callback returning the events manager's oldest event time.
        /// </summary>
        private DateTime GetOldestEvent()
        {
            return m_wAEvents.GetOldestEvent();
        }

        /// <summary>
        /// File events are read for each whole day in the range, and GetEvents trims them to the
        /// exact range. The range check here also keeps GetDays from returning null into the
        /// foreach.
        /// </summary>
        private void Engine_LoadEventHistory(DateTime start, DateTime end, List<EventItem> events)
        {
            // Not valid!!!
            if (start >= end)
                return;

            foreach (DateTime oDate in GetDays(start, end))
            {
                events.AddRange(m_wAEvents.getEventDataFromFile(oDate));
            }
        }

        /// <summary>
        /// Database events are fetched for the exact range with the caller's filter.
        /// </summary>
        private void Engine_LoadEventHistoryDB(DateTime start, DateTime end, List<EventItem> events, AlarmHistFilter filter)
        {
            // Not valid!!!
            if (start >= end)
                return;

            events.AddRange(m_wAEvents.getEventDataFromDB(start, end, filter));
        }

        /// <summary>
        /// EngineName identifies this engine, and WatchedDirectory, together with the extension set
        /// in Starting, gives the base engine the folder and file pattern it watches.
        /// </summary>
        public override string EngineName { get { return "Alarms"; } }
        protected override string WatchedDirectory { get { return "Alarms"; } }

        public override bool IsSyncUpdate
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Runs on the thread pool from ProcessTasks; the alarm manager merges alarm history files
        /// from another node.
        /// </summary>
        private void ProcessAlarmHistoryRedundancy()
        {
            m_wAManager.ProcessAlarmHistoryRedundancyFileMerge();
        }

        /// <summary>
        /// Event counterpart, also started from ProcessTasks through the shared task slot.
        /// </summary>
        void ProcessEventHistoryRedundancy()
        {
            m_wAEvents.ProcessEventHistoryRedundancyFileMerge();
        }
    }
}
