/*
 * Provides static helpers for alarm-history documents (ADocument), each keyed by a name that
 * matches a tag document's root folder. Lookups go through AlarmsDocs and GetAlarmDocument, which
 * build a document through the shared AEditor and compare names, so every read or write starts
 * from a fresh lookup by name. Changes to a document are saved and then announced through two
 * public static delegates, which other components join through the Register/Unregister pairs.
 * History records come from .ALR files under a named mutex when AlarmType is 0, or from a database
 * table whose name is derived from the document path when AlarmType is 1. Project-wide
 * event-saving settings and cached enumeration lookups share this class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel.Alarm;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace AlarmsEditor.Util
{
    public class AlarmsUtil
    {
        /// <summary>
        /// Handlers get the alarm document name, whether tags were added or updated (true) or
        /// removed (false), and a map of tag name to field codes. In this class Delete and
        /// RemoveTags send null lists, UpdateTags sends the caller's own map, and only SetSaveHist
        /// passes true as the last argument.
        /// </summary>
        public delegate void UpdateTagsAlarm(string docName, bool appended, Dictionary<string, List<int>> tags, bool forceRemove);

        /// <summary>
        /// This is a plain public field rather than an event, so any code can assign or clear it.
        /// Each mutator here invokes it synchronously on the calling thread. Delete and RemoveTags
        /// invoke it before the file change or save, and UpdateTags and SetSaveHist invoke it after
        /// the save.
        /// </summary>
        public static UpdateTagsAlarm UpdateTagsAlarmEvent;

        /// <summary>
        /// Handlers get the document name, the new save type and the connection item, exactly as
        /// passed to SetAlarmConfig.
        /// </summary>
        public delegate void UpdateAlarmConfig(string docName, int alarmType, string connItem);

        /// <summary>
        /// Raised only by SetAlarmConfig, and only after the document has been saved.
        /// </summary>
        public static UpdateAlarmConfig UpdateAlarmConfigEvent;

        /// <summary>
        /// One editor instance is shared by every method. It lists the documents, builds document
        /// instances and supplies the file extension. Documents made by Create get it as their
        /// Editor.
        /// </summary>
        static AEditor EditorAlarm = new AEditor();
        /// <summary>
        /// Keyed by the exact, case-sensitive enumeration name. An entry is added the first time a
        /// name is found in the project settings and is never removed here. A name already cached
        /// keeps returning the same object even if AlarmEnumerationConfig changes later.
        /// </summary>
        static Dictionary<string, AlarmEnumeration> alarmEnumerationCache = new Dictionary<string, AlarmEnumeration>();

        public static void RegisterUpdateTagsAlarmEvent(UpdateTagsAlarm handler)
        {
            // While the application is being validated, registration does nothing, so no handler
            // gets attached.
            if (LogicalCompiler.ValidatingApplication)
                return;

            // Removing a matching handler first makes registration idempotent. Registering the
            // same method on the same target twice leaves one entry, so it runs once per raise.
            UnregisterUpdateTagsAlarmEvent(handler);
            UpdateTagsAlarmEvent += handler;
        }

        public static void UnregisterUpdateTagsAlarmEvent(UpdateTagsAlarm handler)
        {
            // When no handler is registered there is nothing to remove. Otherwise a null handler
            // throws when its Method is read below.
            if (UpdateTagsAlarmEvent == null)
                return;

            // GetInvocationList returns a snapshot array, so removing an entry inside the loop
            // does not disturb the iteration.
            Delegate[] delegates = UpdateTagsAlarmEvent.GetInvocationList();

            for (int i = 0; i < delegates.Length; i++)
            {
                // Handlers are matched by method and target, so each instance that registers the
                // same method keeps its own handler.
                if (delegates[i].Method == handler.Method && Equals(delegates[i].Target, handler.Target))
                {
                    // Only the first match is removed. Register never leaves more than one entry
                    // per method and target, so one removal is enough.
                    UpdateTagsAlarmEvent -= (UpdateTagsAlarm)delegates[i];
                    return;
                }
            }
        }

        public static void RegisterUpdateAlarmConfigEvent(UpdateAlarmConfig handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;

            // Removing first keeps the handler from being called twice when the same method and
            // target register again.
            UnregisterUpdateAlarmConfigEvent(handler);
            UpdateAlarmConfigEvent += handler;
        }

        public static void UnregisterUpdateAlarmConfigEvent(UpdateAlarmConfig handler)
        {
            // Same matching rule as UnregisterUpdateTagsAlarmEvent: by method and by target
            // instance, and only the first match is removed.
            if (UpdateAlarmConfigEvent == null)
                return;

            Delegate[] delegates = UpdateAlarmConfigEvent.GetInvocationList();

            for (int i = 0; i < delegates.Length; i++)
            {
                if (delegates[i].Method == handler.Method && Equals(delegates[i].Target, handler.Target))
                {
                    UpdateAlarmConfigEvent -= (UpdateAlarmConfig)delegates[i];
                    return;
                }
            }
        }

        /// <summary>
        /// Returns the project-wide event settings as strings in a fixed order: save flag,
        /// never-delete flag, days to keep, then the storage mode. A connection entry follows only
        /// when SaveType is not 0. For example, SaveType 1 with connection "Conn1" gives ["True",
        /// "False", "30", "Database", "Conn1"], while SaveType 0 gives four entries ending in
        /// "Proprietary". Any nonzero SaveType reads as "Database".
        /// </summary>
        public static List<string> GetEventProperties()
        {
            List<string> properties = new List<string>();
            properties.Add(ProjectSettingsHandler.SaveEventsToDisk.ToString());
            properties.Add(ProjectSettingsHandler.NeverDeleteEventsHistory.ToString());
            properties.Add(ProjectSettingsHandler.DaysToKeepEvents.ToString());

            if (ProjectSettingsHandler.SaveType == 0)
            {
                properties.Add("Proprietary");
            }
            else
            {
                properties.Add("Database");
                // A missing connection still adds an empty entry, so the database form always has
                // five entries.
                if (!String.IsNullOrEmpty(ProjectSettingsHandler.DatabaseConnection))
                {
                    properties.Add(ProjectSettingsHandler.DatabaseConnection);
                }
                else properties.Add("");
            }
            return properties;
        }

        /// <summary>
        /// A negative day count is rejected and logged, nothing is changed, and the method returns
        /// false. When saveEventsToDisk is false, SaveType and DatabaseConnection are left as they
        /// were. When it is true and no connection is given, SaveType becomes 0 and the old
        /// connection stays stored. An exception is swallowed and returns false, but any settings
        /// assigned before it keep their new values.
        /// </summary>
        public static bool SetEventProperties(bool saveEventsToDisk, bool neverDeleteEventsHistory, int daysToKeepEvents, string databaseConnection)
        {
            bool answer = false;
            try
            {
                // Zero passes this check, so a zero-day setting is accepted.
                if (daysToKeepEvents >= 0)
                {
                    ProjectSettingsHandler.SaveEventsToDisk = saveEventsToDisk;
                    ProjectSettingsHandler.NeverDeleteEventsHistory = neverDeleteEventsHistory;
                    ProjectSettingsHandler.DaysToKeepEvents = daysToKeepEvents;

                    /* Persist type is data base */
                    if (saveEventsToDisk)
                    {
                        /* Configure to USE Track DataBase */
                        if (!String.IsNullOrEmpty(databaseConnection))
                        {
                            ProjectSettingsHandler.SaveType = 1;
                            ProjectSettingsHandler.DatabaseConnection = databaseConnection;
                        }
                        else /* Configure to USE the OLD FIle method */
                            ProjectSettingsHandler.SaveType = 0;
                    }
                    /* NO NEED to change the DB because it will be ignore because it is configured as NOT to persist in dbg file */
                    answer = true;
                }
                else
                {
                    // There are no arguments, so the table text is used as the whole message.
                    string msg = String.Format(StringTable.SVEvent_SaveEvent_InvalidParameter);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg);
                }

            }
            catch
            {
                /* do nothing */
            }
            return answer;
        }

        /// <summary>
        /// Makes and saves a new, empty alarm document, and returns true only when SaveAs was
        /// reached. An empty name or an existing document is logged and returns false. An exception
        /// is logged and returns false. No handler is notified here.
        /// </summary>
        public static bool Create(string alarmName, string connectionItem)
        {
            ADocument document;
            string msg, msg2 = null;
            bool answer = false;

            try
            {
                if (!String.IsNullOrEmpty(alarmName))
                {
                    // Any directory part is dropped, so "Sub\\Area1" becomes "Area1", and the
                    // document is always created directly under the alarms folder.
                    alarmName = Path.GetFileName(alarmName);

                    // The existence check uses the same name matching as every other lookup:
                    // ignoring case, with or without the extension.
                    document = GetAlarmDocument(alarmName);
                    if (document == null)
                    {

                        document = new ADocument();
                        document.Editor = EditorAlarm;

                        document.Path = Path.Combine(Paths.AlarmsPath, alarmName);
                        // The extension is added only when missing. This check is case-sensitive,
                        // so a name ending in the extension in another letter case gets it added a
                        // second time.
                        if (!document.Path.EndsWith("." + EditorAlarm.Extention))
                            document.Path = document.Path + "." + EditorAlarm.Extention;
                        // A connection item selects database storage (type 1). Otherwise the
                        // proprietary file storage (type 0) is used and no connection is stored.
                        if (!String.IsNullOrEmpty(connectionItem))
                        {
                            document.AlarmType = 1;
                            document.DatabaseConnection = connectionItem;
                        }
                        else
                            document.AlarmType = 0;


                        document.SaveAs(alarmName);

                        answer = true;
                    }
                    else
                    {
                        msg2 = String.Format(StringTable.SVAlarms_Create_DocumentExits, alarmName);
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg2);
                    }

                }
                else
                {
                    msg = String.Format(StringTable.SVAlarms_InvalidParameter, "SVAlarm.Create");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg);
                }
            }
            catch (Exception ex)
            {
                msg2 = String.Format(StringTable.SVAlarms_Exception, "SVAlarms.Create", ex.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg2);
                answer = false;
            }
            return answer;
        }

        /// <summary>
        /// Removes the document file after telling handlers that every tag it held is gone. It
        /// returns true even if the file was already missing from disk. An empty name or an unknown
        /// document is logged and returns false.
        /// </summary>
        public static bool Delete(string alarmName)
        {
            Dictionary<string, List<int>> tags;
            ADocument document;
            string msg, msg2 = null;
            bool answer = false;
            try
            {
                if (!String.IsNullOrEmpty(alarmName))
                {
                    document = GetAlarmDocument(alarmName);
                    if (document != null)
                    {
                        // Each tag maps to a null field list, because a removal needs only the
                        // names. Two items with the same tag text make Add throw. The catch below
                        // then logs it and returns false before anything is deleted.
                        tags = new Dictionary<string, List<int>>();
                        foreach (AlarmItem alarmItem in document.Alarms)
                            tags.Add(alarmItem.Tag, null);

                        string msg3 = String.Format(StringTable.SVAlarms_Delete_Debug, alarmName);
                        RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Alarm, msg3);

                        // Handlers run while the document file still exists on disk, because the
                        // delete happens only after this call.
                        UpdateTagsAlarmEvent?.Invoke(alarmName, false, tags, false);

                        // File.Delete on a missing file would not fail anyway. The check just
                        // avoids the call when the document was listed but its file is gone.
                        if (File.Exists(document.Path))
                            File.Delete(document.Path);

                        answer = true;
                    }
                    else
                    {
                        msg2 = String.Format(StringTable.SVAlarms_DocumentNotFound, "SVAlarm.Delete", alarmName);
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg2);
                        answer = false;
                    }
                }
                else
                {
                    msg = String.Format(StringTable.SVAlarms_InvalidParameter, "SVAlarm.Delete");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg);
                }
            }
            catch (Exception ex)
            {
                msg2 = String.Format(StringTable.SVAlarms_Exception, "SVAlarms.Delete", ex.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg2);
                answer = false;
            }

            return answer;
        }

        /// <summary>
        /// Adds or updates one alarm item per tag in the given map and saves once at the end.
        /// Processing stops with false on the first tag that is missing, a dummy tag, not an ITag,
        /// or neither numeric nor boolean. In that case nothing is saved and no handler is called.
        /// A tag already configured in another document is logged and skipped, while the rest
        /// continue. A null map or a null field list throws, and the catch turns that into false.
        /// </summary>
        public static bool UpdateTags(string alarmName, Dictionary<string, List<int>> tags, bool neverDelete, int daysToKeep)
        {
            string msg;
            ADocument document;
            try
            {
                if (String.IsNullOrEmpty(alarmName))
                {
                    msg = String.Format(StringTable.SVAlarms_InvalidParameter, "SVAlarms.AppendTag");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg);
                    return false;
                }

                document = GetAlarmDocument(alarmName);
                if (document == null)
                {
                    msg = String.Format(StringTable.SVAlarms_DocumentNotFound, "SVAlarms.AppendTag", alarmName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg);
                    return false;
                }

                foreach (KeyValuePair<string, List<int>> keyValuePair in tags)
                {
                    string tagName = keyValuePair.Key;
                    List<int> fields = keyValuePair.Value;

                    // The tag must exist at runtime. The document's own contents are not enough to
                    // configure a tag.
                    ITypeString tag = TagManager.GetRuntimeTagFromTagName(tagName);
                    if ((tag != null) && (!TagManager.IsDummyTag(tag)))
                    {
                        if (tag is ITag atag)
                        {
                            bool itemIsNew = false;
                            // Matching ignores case, so an existing item is updated in place and
                            // keeps its stored spelling until the Tag assignment below.
                            AlarmItem alarmItem = document.Alarms.FirstOrDefault(a => a.Tag.ToUpper() == tagName.ToUpper());
                            if (alarmItem == null)
                            {
                                bool itemFound = false;
                                // A tag may belong to only one alarm document. This document is
                                // included in the scan, but it cannot match because its own lookup
                                // above just failed.
                                foreach (string alarmDoc in AlarmsDocs)
                                {
                                    ADocument currentDoc = GetAlarmDocument(alarmDoc);
                                    if (currentDoc != null)
                                    {
                                        if (currentDoc.Alarms.FirstOrDefault(h => h.Tag.ToUpper() == tagName.ToUpper()) != null)
                                        {
                                            string msg2 = String.Format(StringTable.SVAlarm_AppendTags_AlreadyConfiguredAnotherDoc, tagName, alarmName, alarmDoc);
                                            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg2);
                                            itemFound = true;
                                            break;
                                        }
                                    }
                                }
                                // Only this tag is skipped. The tags after it are still processed,
                                // and the whole map still goes to the handlers.
                                if (itemFound)
                                    continue;

                                alarmItem = new AlarmItem();
                                itemIsNew = true;
                            }

                            // Tag, description and retention are written before the type check
                            // below. On the false return they are simply left unsaved.
                            alarmItem.Tag = tagName;
                            alarmItem.TagDescription = atag.Description.ValueString;
                            alarmItem.NeverDeleteHistory = neverDelete;
                            alarmItem.Days = daysToKeep;

                            // Numeric is tested first, so a tag that is numeric never takes the
                            // boolean meanings of codes 0 and 1.
                            bool isTagNumeric = atag is ITagNumeric;
                            bool isTagBool = false;
                            if (!isTagNumeric)
                            {
                                isTagBool = atag is ITagBool;
                                if (!isTagBool)
                                {
                                    string msg2 = String.Format(StringTable.SVAlarm_UpdateTags_InvalidTagType, tagName, tag.StringType);
                                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg2);
                                    return false;
                                }
                            }

                            // Fields are rebuilt from scratch, so any flag not in the new list is
                            // cleared on an existing item.
                            alarmItem.Fields = 0;

                            foreach (int field in fields)
                            {
                                // Zero means no flag. Codes 2 to 6 on a boolean tag, and unknown
                                // codes, leave it at zero, so the OR below adds nothing.
                                AlarmFields alarmFields = 0;

                                // Code table: 0 is Enumeration for numeric or True for boolean, 1
                                // is Deviation or False, and 2 to 6 are Freeze, WatchDog, Hi, Lo
                                // and HiHi for numeric only. For example, a numeric tag with [0,
                                // 4, 6] gets Enumeration, Hi and HiHi.
                                switch (field)
                                {
                                    case 0:
                                        if (isTagNumeric)
                                            alarmFields = AlarmFields.Enumeration;
                                        else if (isTagBool)
                                            alarmFields = AlarmFields.True;
                                        break;

                                    case 1:
                                        if (isTagNumeric)
                                            alarmFields = AlarmFields.Deviation;
                                        else if (isTagBool)
                                            alarmFields = AlarmFields.False;
                                        break;

                                    case 2:
                                        if (isTagNumeric)
                                            alarmFields = AlarmFields.Freeze;
                                        break;

                                    case 3:
                                        if (isTagNumeric)
                                            alarmFields = AlarmFields.WatchDog;
                                        break;

                                    case 4:
                                        if (isTagNumeric)
                                            alarmFields = AlarmFields.Hi;
                                        break;

                                    case 5:
                                        if (isTagNumeric)
                                            alarmFields = AlarmFields.Lo;
                                        break;

                                    case 6:
                                        if (isTagNumeric)
                                            alarmFields = AlarmFields.HiHi;
                                        break;

                                    default:
                                        // An unknown code is logged but does not stop the method.
                                        // The item is still saved with the valid codes.
                                        string msg2 = String.Format(StringTable.SVAlarm_UpdateTags_InvalidType, field);
                                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg2);
                                        break;
                                }

                                alarmItem.Fields |= alarmFields;
                            }

                            // A new item is added only after its flags are built, so an early
                            // return never leaves a half-made item in the list.
                            if (itemIsNew)
                                document.Alarms.Add(alarmItem);

                            // Jumps past the error block below. That block is reached only when
                            // the tag is missing, a dummy tag, or not an ITag.
                            continue;
                        }
                    }

                    {
                        string msg2 = String.Format(StringTable.SVAlarm_UpdateTags_InvalidTag, tagName);
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg2);
                        return false;
                    }
                }

                // The save comes before the notification, so handlers see the document already on
                // disk. They get the caller's map unchanged, including any tags that were skipped.
                document.Save();
                UpdateTagsAlarmEvent?.Invoke(alarmName, true, tags, false);

                return true;
            }
            catch (Exception ex)
            {
                msg = String.Format(StringTable.SVAlarms_Exception, "SVAlarms.AppendTag", ex.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg);
                return false;
            }
        }

        /// <summary>
        /// Removes the alarm items for the given tag names, matching by name regardless of case.
        /// Names that are empty or not found are ignored, and the result is still true. When
        /// something was removed, handlers are told before the document is saved. A null or empty
        /// list, or an empty name, is logged and returns false.
        /// </summary>
        public static bool RemoveTags(string alarmName, List<string> tags)
        {
            string msg;
            ADocument document;
            Dictionary<string, List<int>> newTags;
            try
            {
                if ((tags == null) || (tags.Count == 0) || (String.IsNullOrEmpty(alarmName)))
                {
                    msg = String.Format(StringTable.SVAlarms_InvalidParameter, "SVAlarms.RemoveTags");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg);
                    return false;
                }

                document = GetAlarmDocument(alarmName);
                if (document == null)
                {
                    msg = String.Format(StringTable.SVAlarms_DocumentNotFound, "SVAlarms.RemoveTags", alarmName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg);
                    return false;
                }

                newTags = new Dictionary<string, List<int>>();

                foreach (string tagName in tags)
                {
                    if (!String.IsNullOrEmpty(tagName))
                    {
                        // Only the first item matching each name is removed.
                        AlarmItem alarmItem = document.Alarms.FirstOrDefault(t => t.Tag.ToUpper() == tagName.ToUpper());
                        if (alarmItem != null)
                        {
                            document.Alarms.Remove(alarmItem);
                            // The key is the name as the caller passed it, not the stored
                            // spelling. Two caller names that both remove an item under the same
                            // key make Add throw, and then nothing is saved.
                            newTags.Add(tagName, null);
                        }
                    }
                }

                // When no item was removed, nothing is saved and no handler is called.
                if (newTags.Count > 0)
                {
                    UpdateTagsAlarmEvent?.Invoke(alarmName, false, newTags, false);
                    document.Save();
                }

                return true;
            }
            catch (Exception ex)
            {
                msg = String.Format(StringTable.SVAlarms_Exception, "SVAlarms.RemoveTags", ex.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg);
                return false;
            }
        }

        /// <summary>
        /// Each read asks the editor to list the documents again. Loops that reach this property on
        /// every lookup get a fresh listing each time.
        /// </summary>
        public static IList<string> AlarmsDocs
        {
            get { return EditorAlarm.GetAllDocuments(); }
        }

        /// <summary>
        /// Returns twelve strings for the first document whose items hold the tag (case ignored):
        /// the document's full name, the never-delete flag, the day count, then flags in the order
        /// Enumeration, Deviation, Freeze, WatchDog, Hi, Lo, HiHi, True, False. An empty or unknown
        /// tag gives an empty list.
        /// </summary>
        public static List<string> GetAlarmHistoryInfo(string tagName)
        {
            List<string> properties = new List<string>();
            if (!String.IsNullOrEmpty(tagName))
            {
                ADocument document = GetAlarmHistoryDocumentOfTag(tagName);
                if (document != null)
                {
                    foreach (AlarmItem alarmItem in document.Alarms)
                    {
                        // The document was chosen because it holds this tag, so this loop finds
                        // the same item again and stops at the first match.
                        if (alarmItem.Tag != null && alarmItem.Tag.ToUpper() == tagName.ToUpper())
                        {
                            properties.Add(document.FullNameDocument);
                            properties.Add(alarmItem.NeverDeleteHistory.ToString());
                            properties.Add(alarmItem.Days.ToString());
                            properties.Add(AlarmUtils.IsChecked(alarmItem.Fields, AlarmFields.Enumeration).ToString());
                            properties.Add(AlarmUtils.IsChecked(alarmItem.Fields, AlarmFields.Deviation).ToString());
                            properties.Add(AlarmUtils.IsChecked(alarmItem.Fields, AlarmFields.Freeze).ToString());
                            properties.Add(AlarmUtils.IsChecked(alarmItem.Fields, AlarmFields.WatchDog).ToString());
                            properties.Add(AlarmUtils.IsChecked(alarmItem.Fields, AlarmFields.Hi).ToString());
                            properties.Add(AlarmUtils.IsChecked(alarmItem.Fields, AlarmFields.Lo).ToString());
                            properties.Add(AlarmUtils.IsChecked(alarmItem.Fields, AlarmFields.HiHi).ToString());
                            properties.Add(AlarmUtils.IsChecked(alarmItem.Fields, AlarmFields.True).ToString());
                            properties.Add(AlarmUtils.IsChecked(alarmItem.Fields, AlarmFields.False).ToString());

                            break;
                        }
                    }
                }
            }

            return properties;
        }

        /// <summary>
        /// Scans the documents in listing order and returns the first whose items include the tag,
        /// comparing case-insensitively. Documents that fail to build as ADocument are skipped. A
        /// null tag name returns null at once.
        /// </summary>
        public static ADocument GetAlarmHistoryDocumentOfTag(string tagName)
        {
            if (tagName == null)
                return null;

            foreach (string docName in AlarmsDocs)
            {
                ADocument document = EditorAlarm.CreateDocument(docName) as ADocument;
                if (document != null)
                {
                    foreach (AlarmItem alarmItem in document.Alarms)
                    {
                        if (alarmItem.Tag != null && alarmItem.Tag.ToUpper() == tagName.ToUpper())
                            return document;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Climbs from the tag's direct parent to the topmost parent and returns that parent's
        /// name, which is the alarm document name used elsewhere. For example, a tag under Pumps,
        /// where Pumps sits under the root Area1, gives "Area1". A tag with no parent, an unknown
        /// tag, or one whose AtomicName is "Invalid Tag" gives null.
        /// </summary>
        public static string GetAlarmDocumentNameByTagName(string tagName)
        {
            ITag tagObj = TagManager.GetRuntimeTagFromTagName(tagName) as ITag;
            if (tagObj != null)
            {
                if (tagObj.AtomicName != "Invalid Tag")
                {
                    TagManager tag = tagObj.GetParent();
                    while (tag != null)
                    {
                        if (tag.GetParent() == null)
                            return tag.Name;

                        tag = tag.GetParent();
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Looks up the document named after the tag's root parent. It gives null when the tag has
        /// no root name or no such document exists.
        /// </summary>
        public static ADocument GetAlarmDocumentByTagName(string tagName)
        {
            string name = GetAlarmDocumentNameByTagName(tagName);
            ADocument document = null;
            if (!String.IsNullOrEmpty(name))
                document = GetAlarmDocument(name);
            if (document != null)
                return document;

            return null;
        }

        /// <summary>
        /// Returns the first listed document whose name equals alarmFile, ignoring case under the
        /// current culture and treating "\\" and "/" as the same. A new instance is built for each
        /// listed name until one matches. A name that is empty after removing the extension matches
        /// nothing and gives null.
        /// </summary>
        public static ADocument GetAlarmDocument(string alarmFile)
        {
            // Only the editor's extension is dropped, so "Area1.alm" and "Area1" both look up
            // "Area1". A null name throws here, before the loop.
            if (alarmFile.EndsWith("." + EditorAlarm.Extention, StringComparison.OrdinalIgnoreCase))
                alarmFile = alarmFile.Substring(0, alarmFile.Length - EditorAlarm.Extention.Length - 1);
            foreach (string docName in AlarmsDocs)
            {
                if (String.IsNullOrEmpty(alarmFile))
                    continue;

                ADocument document = EditorAlarm.CreateDocument(docName) as ADocument;
                // This compares the stored name, normalised to forward slashes, against the
                // caller's text as given. It catches names the caller already wrote with forward
                // slashes.
                if (docName.Replace("\\", "/").Equals(alarmFile, StringComparison.CurrentCultureIgnoreCase))
                {
                    return document;
                }

                // This compares with both sides normalised, so "Sub\\Area1" and "Sub/Area1" find
                // the same document.
                if (docName.Replace("\\", "/").Equals(alarmFile.Replace("\\", "/"), StringComparison.CurrentCultureIgnoreCase))
                {
                    return document;
                }
            }

            return null;
        }

        /// <summary>
        /// Adds a text column to the database history table of a type-1 document. The table name
        /// follows the same rule as GetAlarmHistItems, so the two must change together. Example:
        /// FullNameDocument "Plant\\Area1\\Pumps" and Name "Pumps" give "alr_Plant_Area1_Pumps_"
        /// plus GetSuffix's result. It returns true only when CreateColumn returns -1. Proprietary
        /// documents and any exception give false. The ref document is never reassigned.
        /// </summary>
        public static bool CreateStringColumnAlarm(ref ADocument alarmDocument, string column)
        {
            try
            {
                string tableName, dbConnection = "";
                DatabaseManager db;

                string currentDoc = alarmDocument.FullNameDocument;

                // Only the folder part before the last backslash is used. It becomes an
                // underscore-joined prefix ending in "_", and a document at the top level gets no
                // prefix.
                tableName = currentDoc.Contains("\\")
                    ? currentDoc.Substring(0, currentDoc.LastIndexOf("\\")).Replace("\\", "_") + "_"
                    : "";

                dbConnection = alarmDocument.DatabaseConnection;
                db = new DatabaseManager(dbConnection);

                tableName = "alr_" + tableName + alarmDocument.Name + "_" + db.GetSuffix(dbConnection);

                // The DatabaseManager is built before this check, so a proprietary document still
                // constructs one before returning false.
                if (alarmDocument.AlarmType == 1)
                    return db.CreateColumn(tableName, column, "VARCHAR(255) NOT NULL DEFAULT ''") == -1;

            }
            catch { }
            return false;
        }

        /// <summary>
        /// Returns the tag names of the document's items in stored order and spelling. On a bad
        /// name, an unknown document or an exception, it logs and returns an empty list, never
        /// null.
        /// </summary>
        public static List<string> GetAlarmHistoryTagsList(string alarmName)
        {
            try
            {
                if (String.IsNullOrEmpty(alarmName))
                {
                    string msg = String.Format(StringTable.SVAlarms_InvalidParameter, "SVAlarms.GetAlarmHistoryTagsList");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg);
                    return new List<string>();
                }

                ADocument document = GetAlarmDocument(alarmName);
                if (document == null)
                {
                    string msg = String.Format(StringTable.SVAlarms_DocumentNotFound, "SVAlarms.GetAlarmHistoryTagsList", alarmName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg);
                    return new List<string>();
                }

                List<string> history = new List<string>();
                foreach (AlarmItem alarmItem in document.Alarms)
                {
                    history.Add(alarmItem.Tag);
                }

                return history;
            }
            catch (Exception ex)
            {
                string msg = String.Format(StringTable.SVAlarms_Exception, "SVAlarms.GetAlarmHistoryTagsList", ex.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg);
                return new List<string>();
            }
        }

        /// <summary>
        /// Returns ["Proprietary"] when AlarmType is 0. Any other type gives ["Database",
        /// connection], and the connection entry may be null here, unlike in GetEventProperties.
        /// Failures log and return an empty list.
        /// </summary>
        public static List<string> GetAlarmHistoryHeader(string alarmName)
        {
            try
            {
                if (String.IsNullOrEmpty(alarmName))
                {
                    string msg = String.Format(StringTable.SVAlarms_InvalidParameter, "SVAlarms.GetAlarmHistoryHeader");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg);
                    return new List<string>();
                }

                ADocument document = GetAlarmDocument(alarmName);
                if (document == null)
                {
                    string msg = String.Format(StringTable.SVAlarms_DocumentNotFound, "SVAlarms.GetAlarmHistoryHeader", alarmName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg);
                    return new List<string>();
                }

                List<string> history = new List<string>();
                if (document.AlarmType == 0)
                {
                    history.Add("Proprietary");
                }
                else
                {
                    history.Add("Database");
                    history.Add(document.DatabaseConnection);
                }
                return history;
            }
            catch (Exception ex)
            {
                string msg = String.Format(StringTable.SVAlarms_Exception, "SVAlarms.GetAlarmHistoryHeader", ex.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg);
                return new List<string>();
            }
        }

        /// <summary>
        /// Returns eleven strings for the matching item: never-delete flag, days, then nine field
        /// flags. Unlike GetAlarmHistoryInfo, the document name is not included. The loop does not
        /// stop at a match, so a document holding the tag twice yields twenty-two entries. A tag
        /// that is not found gives an empty list.
        /// </summary>
        public static List<string> GetAlarmHistoryTagProperties(string alarmName, string tagName)
        {
            try
            {
                if (String.IsNullOrEmpty(alarmName))
                {
                    string msg = String.Format(StringTable.SVAlarms_InvalidParameter, "SVAlarms.GetAlarmHistoryTagProperties");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg);
                    return new List<string>();
                }

                ADocument document = GetAlarmDocument(alarmName);
                if (document == null)
                {
                    string msg = String.Format(StringTable.SVAlarms_DocumentNotFound, "SVAlarms.GetAlarmHistoryTagProperties", alarmName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg);
                    return new List<string>();
                }

                List<string> history = new List<string>();
                foreach (AlarmItem alarmItem in document.Alarms)
                {
                    // This comparison ignores case. The flags come in a different
                    // order than in GetAlarmHistoryInfo, so the two lists cannot be read by the
                    // same index.
                    if (String.Equals(alarmItem.Tag, tagName, StringComparison.OrdinalIgnoreCase))
                    {

                        // There is no leading document name, so these eleven entries start
                        // straight with the retention values.
                        history.Add(alarmItem.NeverDeleteHistory.ToString());
                        history.Add(alarmItem.Days.ToString());
                        history.Add(AlarmUtils.IsChecked(alarmItem.Fields, AlarmFields.Freeze).ToString());
                        history.Add(AlarmUtils.IsChecked(alarmItem.Fields, AlarmFields.WatchDog).ToString());
                        history.Add(AlarmUtils.IsChecked(alarmItem.Fields, AlarmFields.Deviation).ToString());
                        history.Add(AlarmUtils.IsChecked(alarmItem.Fields, AlarmFields.Enumeration).ToString());
                        history.Add(AlarmUtils.IsChecked(alarmItem.Fields, AlarmFields.Hi).ToString());
                        history.Add(AlarmUtils.IsChecked(alarmItem.Fields, AlarmFields.Lo).ToString());
                        history.Add(AlarmUtils.IsChecked(alarmItem.Fields, AlarmFields.HiHi).ToString());
                        history.Add(AlarmUtils.IsChecked(alarmItem.Fields, AlarmFields.True).ToString());
                        history.Add(AlarmUtils.IsChecked(alarmItem.Fields, AlarmFields.False).ToString());
                    }
                }
                return history;
            }
            catch (Exception ex)
            {
                string msg = String.Format(StringTable.SVAlarms_Exception, "SVAlarms.GetAlarmHistoryTagProperties", ex.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg);
                return new List<string>();
            }
        }

        /// <summary>
        /// Sets the storage type from whether a connection is given and saves. It notifies no
        /// handler, unlike SetAlarmConfig. An empty connection switches to type 0 but leaves the
        /// previous DatabaseConnection stored. Errors are logged and the method returns without
        /// saving.
        /// </summary>
        public static void SetAlarmHistoryHeader(string alarmName, string connectionItem)
        {
            string msg;
            ADocument document;
            try
            {
                if (String.IsNullOrEmpty(alarmName))
                {
                    msg = String.Format(StringTable.SVAlarms_InvalidParameter, "SVAlarms.SetAlarmHistoryHeader");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg);
                    return;
                }

                document = GetAlarmDocument(alarmName);
                if (document == null)
                {
                    msg = String.Format(StringTable.SVAlarms_DocumentNotFound, "SVAlarms.SetAlarmHistoryHeader", alarmName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg);
                    return;
                }

                if (String.IsNullOrEmpty(connectionItem))
                {
                    document.AlarmType = 0;
                }
                else
                {
                    document.AlarmType = 1;
                    document.DatabaseConnection = connectionItem;
                }

                document.Save();
            }
            catch (Exception ex)
            {
                msg = String.Format(StringTable.SVAlarms_Exception, "SVAlarms.SetAlarmHistoryHeader", ex.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg);
                return;
            }
        }

        /// <summary>
        /// Loads every stored history record for a document. A null document or a type other than 0
        /// or 1 gives an empty list. For type 0, each matching .ALR file is read line by line. A
        /// file that fails to read is logged and skipped, and the records already added from it
        /// stay. For type 1, the list comes from the document's database table.
        /// </summary>
        public static List<AlarmHistItem> GetAlarmHistItems(ADocument doc)
        {
            List<AlarmHistItem> items = new List<AlarmHistItem>();

            if (doc != null)
            {
                if (doc.AlarmType == 0)
                {
                    // The document's absolute path with backslashes only. Files are matched by
                    // this prefix, so the .ALR files stored under the document's own path are
                    // picked up.
                    string docAlrFilesPath = Paths.FormPath(Paths.ProjectPath, doc.FullName).Replace("/", "\\");
                    foreach (string alrFile in Paths.GetFiles(Paths.AlarmsPath, "*.ALR", SearchOption.AllDirectories))
                    {
                        if (alrFile.StartsWith(docAlrFilesPath, StringComparison.OrdinalIgnoreCase) && File.Exists(alrFile))
                        {
                            AlarmEngItem alarmEngItem;

                            Mutex mutex = null;
                            FileStream fileStream = null;
                            StreamReader streamReader = null;
                            try
                            {
                                bool createdNew;
                                // Path separators are replaced because Windows treats a backslash
                                // in a mutex name as a namespace prefix. With initiallyOwned true,
                                // a newly created mutex is already owned by this thread. Otherwise
                                // WaitOne blocks until the other holder releases it.
                                mutex = new Mutex(true, alrFile.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out createdNew);
                                if (!createdNew)
                                    mutex.WaitOne(); // Synchronizes between Workbench and Runtime

                                fileStream = new FileStream(alrFile, FileMode.Open, FileAccess.Read, FileShare.Read);
                                streamReader = new StreamReader(fileStream);
                                while (!streamReader.EndOfStream)
                                {
                                    // Lines that deserialize to null or to a record without a tag
                                    // name are dropped without logging.
                                    alarmEngItem = AlarmEngItem.Deserialize(streamReader.ReadLine());
                                    if (alarmEngItem != null && !String.IsNullOrEmpty(alarmEngItem.TagName))
                                        items.Add(new AlarmHistItem(alarmEngItem));
                                }
                            }
                            catch (Exception ex)
                            {
                                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, "getAlarmDataFromFile -- ", ex);
                            }
                            finally
                            {
                                // Closing the reader also closes its stream. After that CanRead is
                                // false, so the stream block below runs only when the reader was
                                // never made.
                                if (streamReader != null && streamReader.BaseStream.CanRead)
                                {
                                    streamReader.Close();
                                    streamReader = null;
                                }

                                if (fileStream != null && fileStream.CanRead)
                                {
                                    fileStream.Close();
                                    fileStream.Dispose();
                                    fileStream = null;
                                }

                                // Released in finally so the other process is not left blocked
                                // when reading a file throws.
                                if (mutex != null)
                                {
                                    mutex.ReleaseMutex();
                                    mutex.Dispose();
                                    mutex = null;
                                }
                            }
                        }
                    }
                }
                else if (doc.AlarmType == 1)
                {
                    string dbConnection = doc.DatabaseConnection;
                    var db = new DatabaseManager(dbConnection);

                    string currentDoc = doc.FullNameDocument;

                    currentDoc = currentDoc.Contains("\\")
                        ? currentDoc.Substring(0, currentDoc.LastIndexOf("\\")).Replace("\\", "_") + "_"
                        : "";

                    // Must match the naming in CreateStringColumnAlarm: "alr_", the folder prefix,
                    // the document name, "_" and the suffix.
                    string tableName = "alr_" + currentDoc + doc.Name + "_" + db.GetSuffix(dbConnection);

                    // The database result replaces the empty list outright, so whatever
                    // GetAlarmItems returns is handed back as is.
                    items = db.GetAlarmItems(tableName, null, null);
                }
            }

            return items;
        }

        /// <summary>
        /// Deletes the alarm document that pairs with a tag document path. A path outside the tags
        /// folder maps to an empty string, which names no file, so nothing is deleted. Errors are
        /// swallowed, and no handler is notified.
        /// </summary>
        public static void RemoveAlarmDocument(string path)
        {
            if (String.IsNullOrEmpty(path))
                return;

            try
            {
                string alarmPath = ConvertTagDocumentPathToAlarmDocumentPath(path);

                if (File.Exists(alarmPath))
                {
                    File.Delete(alarmPath);
                }
            }
            catch
            {
                /* do nothing */
            }
        }

        /// <summary>
        /// Moves the paired alarm document to the path paired with newPath, replacing any file
        /// already there. It copies then deletes rather than moving. When newPath is outside the
        /// tags folder, its mapped path is empty and File.Copy throws. That is swallowed and the
        /// old file stays. A missing old file is a silent no-op.
        /// </summary>
        public static void RenameAlarmDocument(string oldPath, string newPath)
        {
            if (String.IsNullOrEmpty(oldPath))
                return;

            try
            {
                string oldAlarmPath = ConvertTagDocumentPathToAlarmDocumentPath(oldPath);

                if (!File.Exists(oldAlarmPath))
                    return;

                string newAlarmPath = ConvertTagDocumentPathToAlarmDocumentPath(newPath);

                if (File.Exists(newAlarmPath))
                {
                    File.Delete(newAlarmPath);
                    File.Copy(oldAlarmPath, newAlarmPath);
                    File.Delete(oldAlarmPath);
                }
                else
                {
                    File.Copy(oldAlarmPath, newAlarmPath);
                    File.Delete(oldAlarmPath);
                }
            }
            catch
            {
                /* do nothing */
            }
        }

        /// <summary>
        /// Null, empty, or a path that does not contain TagsPath all return an empty string, which
        /// callers use to mean there is no alarm file.
        /// </summary>
        public static string ConvertTagDocumentPathToAlarmDocumentPath(string tagDocumentPath)
        {
            if (String.IsNullOrEmpty(tagDocumentPath))
                return "";

            if (tagDocumentPath.Contains(Paths.TagsPath))
            {
                // Both the folder and the extension are swapped. For example, "<TagsPath>\Area.tg"
                // becomes "<AlarmsPath>\Area.alm". Only a trailing ".tg" is replaced.
                string alarmPath = tagDocumentPath.Replace(Paths.TagsPath, Paths.AlarmsPath);
                // Replace swaps every occurrence of TagsPath, not just the leading one. EndsWith
                // here is case-sensitive, so ".TG" is kept and only the folder changes.
                return alarmPath.EndsWith(".tg") ? alarmPath.Substring(0, alarmPath.Length - 3) + ".alm" : alarmPath;
            }
            return "";
        }

        /// <summary>
        /// Returns two entries: the AlarmType as a number and the connection, or "" when it is
        /// null. An unknown document is logged and returns null rather than an empty list. A null
        /// name throws from GetAlarmDocument, because nothing here catches it.
        /// </summary>
        public static List<string> GetAlarmConfig(string docName)
        {
            List<string> alarmConfig = null;

            ADocument document = GetAlarmDocument(docName);
            if (document != null)
            {
                alarmConfig = new List<string>() { document.AlarmType.ToString(), (document.DatabaseConnection != null) ? document.DatabaseConnection : "" };
            }
            else
            {
                string msg = String.Format(StringTable.SVAlarms_DocumentNotFound, "SVTags.GetAlarmConfig", docName);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg);
            }
            return alarmConfig;
        }

        /// <summary>
        /// Stores the type and connection exactly as given, with no range check and with null
        /// allowed. It saves, then notifies UpdateAlarmConfigEvent handlers with the same values.
        /// An unknown document is logged and returns false. Save errors propagate to the caller.
        /// </summary>
        public static bool SetAlarmConfig(string docName, int saveType, string connItem)
        {
            ADocument document = GetAlarmDocument(docName);
            if (document == null)
            {
                string msg = String.Format(StringTable.SVAlarms_DocumentNotFound, "SVTags.SetAlarmConfig", docName);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg);
                return false;
            }

            document.AlarmType = saveType;
            document.DatabaseConnection = connItem;
            document.Save();

            UpdateAlarmConfigEvent?.Invoke(docName, saveType, connItem);

            return true;
        }

        /// <summary>
        /// Reports whether a tag has alarm history: ["True", days] when its root document holds an
        /// item for it, ["False", "0"] when that document exists without one. An empty name or an
        /// unknown tag returns null and is logged only when showLog is true. A tag without a
        /// parent, or with no document named after its root, returns null silently.
        /// </summary>
        public static List<string> GetSaveHist(string tagName, bool showLog = true)
        {
            string tagNameCheck = tagName;

            ITag tagObj;
            string msg;

            if (String.IsNullOrEmpty(tagNameCheck))
            {
                if (showLog)
                {
                    msg = String.Format(StringTable.SVTags_SaveHist_Error_Param, "SVTags.GetSaveHist");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg);
                }
                return null;
            }

            tagObj = TagManager.GetRuntimeTagFromTagName(tagNameCheck) as ITag;
            if (tagObj != null)
            {
                TagManager tag = tagObj.GetParent();
                if (tag != null)
                {
                    // Climbs to the topmost parent, whose name is the alarm document name. It is
                    // the same walk as GetAlarmDocumentNameByTagName, but without the "Invalid
                    // Tag" check.
                    while (tag.GetParent() != null)
                    {
                        tag = tag.GetParent();
                    }

                    ADocument document = GetAlarmDocument(tag.Name);

                    if (document != null)
                    {
                        List<string> properties = new List<string>();
                        AlarmItem item = document.Alarms.FirstOrDefault(a => a.Tag != null && a.Tag.ToUpper() == tagNameCheck.ToUpper());
                        if (item != null)
                        {
                            properties.Add(true.ToString());
                            properties.Add(item.Days.ToString());
                        }
                        else
                        {
                            properties.Add(false.ToString());
                            properties.Add("0");
                        }

                        return properties;
                    }
                }
            }
            else
            {
                if (showLog)
                {
                    msg = String.Format(StringTable.SVTags_SaveHist_Error_NoTag, "SVTags.GetSaveHist", tagNameCheck);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg);
                }
                return null;
            }

            return null;
        }

        /// <summary>
        /// Replaces the tag's item in its root-named document. The old item is removed, and when
        /// saveAlarmHist is true a new one is added with flags taken from tg. It then saves and
        /// notifies handlers with the document's own Name and true as the last argument. It returns
        /// false with a log entry when the name is empty, the tag is unknown or has no parent, and
        /// silently when no document is found.
        /// </summary>
        public static bool SetSaveHist(string tagName, bool saveAlarmHist, int daysToKeep, ITag tg)
        {
            string tagNameCheck = tagName;

            if (String.IsNullOrEmpty(tagNameCheck))
            {
                string msg = String.Format(StringTable.SVTags_SaveHist_Error_Param, "SVTags.SetSaveHist");
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg);
                return false;
            }

            ITag tagObj = TagManager.GetRuntimeTagFromTagName(tagNameCheck) as ITag;
            if (tagObj != null)
            {
                TagManager tag = tagObj.GetParent();
                if (tag != null)
                {
                    while (tag.GetParent() != null)
                    {
                        tag = tag.GetParent();
                    }

                    ADocument document = GetAlarmDocument(tag.Name);

                    if (document != null)
                    {
                        Dictionary<string, List<int>> tags = new Dictionary<string, List<int>>();
                        List<int> fields = new List<int>();

                        AlarmFields alarmFields = 0;
                        AlarmItem alarmItem = document.Alarms.FirstOrDefault(a => a.Tag != null && a.Tag.ToUpper() == tagNameCheck.ToUpper());
                        // Only the first item with this tag is removed. When saveAlarmHist is
                        // false, this removal is the whole change.
                        if (alarmItem != null)
                            document.Alarms.Remove(alarmItem);
                        if (saveAlarmHist)
                        {
                            alarmItem = new AlarmItem();
                            alarmItem.Tag = tagNameCheck;
                            // Zero days means keep forever. For example, 30 gives
                            // NeverDeleteHistory false with Days 30, and 0 gives true with Days 0.
                            alarmItem.NeverDeleteHistory = daysToKeep == 0;
                            alarmItem.Days = daysToKeep;

                            fields = new List<int>();

                            // Flags come from the tag object passed in, not from the runtime tag
                            // found above. A tg that is null, or neither numeric nor boolean, adds
                            // an item with no flags.
                            TagNumeric tgr = tg as TagNumeric;
                            if (tgr != null)
                            {
                                if (tgr.IsEnumerationAlarmEnabled)
                                {
                                    fields.Add(0);
                                    alarmFields |= AlarmFields.Enumeration;
                                }
                                if (tgr.IsDeviationAlarmEnabled)
                                {
                                    fields.Add(0);
                                    alarmFields |= AlarmFields.Deviation;
                                }
                                if (tgr.IsWatchDogAlarmEnabled)
                                {
                                    fields.Add(0);
                                    alarmFields |= AlarmFields.WatchDog;
                                }
                                if (tgr.IsFreezeAlarmEnabled)
                                {
                                    fields.Add(1);
                                    alarmFields |= AlarmFields.Freeze;
                                }
                                if (tgr.IsLimitAlarmHiEnabled)
                                {
                                    fields.Add(2);
                                    alarmFields |= AlarmFields.Hi;
                                }
                                if (tgr.IsLimitAlarmLoEnabled)
                                {
                                    fields.Add(1);
                                    alarmFields |= AlarmFields.Lo;
                                }
                                if (tgr.IsLimitAlarmLoLoEnabled)
                                {
                                    fields.Add(0);
                                    alarmFields |= AlarmFields.HiHi;
                                }
                                if (tgr.IsLimitAlarmHiHiEnabled)
                                {
                                    fields.Add(3);
                                    alarmFields |= AlarmFields.HiHi;
                                }
                            }
                            else
                            {
                                TagBool tgr2 = tg as TagBool;
                                // Each boolean alarm is read from its own IsEnabled value, so True
                                // and False can both be set.
                                if (tgr2 != null && tgr2.BooleanAlarm.IsEnabled.ValueBool)
                                {
                                    fields.Add(0);
                                    alarmFields |= AlarmFields.True;
                                }
                                if (tgr2 != null && tgr2.BooleanAlarmFalse.IsEnabled.ValueBool)
                                {
                                    fields.Add(1);
                                    alarmFields |= AlarmFields.False;
                                }
                            }

                            alarmItem.Fields = alarmFields;
                            document.Alarms.Add(alarmItem);
                        }

                        // When saveAlarmHist is false, the list is empty, and handlers get the tag
                        // with appended false.
                        tags.Add(tagNameCheck, fields);

                        document.Save();
                        UpdateTagsAlarmEvent?.Invoke(document.Name, saveAlarmHist, tags, true);

                        return true;
                    }

                    return false;
                }
            }

            string msg2 = String.Format(StringTable.SVTags_SaveHist_Error_NoTag, "SVTags.SetSaveHist", tagNameCheck);
            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, msg2);
            return false;
        }

        public static string GetEnumerationTypeByTagName(string tagName)
        {
            return null;
        }

        /// <summary>
        /// Null or empty names give null. Otherwise the cache is checked first. On a miss, each
        /// configured string is deserialized in turn, entries that fail are skipped, and the first
        /// whose name matches exactly (case-sensitive) is cached and returned. A name not found is
        /// not cached, so each later lookup scans the settings again.
        /// </summary>
        public static AlarmEnumeration GetAlarmEnumeration(string enumName)
        {
            AlarmEnumeration answer = null;

            if (enumName == null)
                return null;

            // An empty name is never a cache key, because the branch below returns before adding
            // anything.
            if (!alarmEnumerationCache.TryGetValue(enumName, out answer))
            {
                if (!String.IsNullOrEmpty(enumName))
                {
                    foreach (string str in ProjectSettingsHandler.AlarmEnumerationConfig)
                    {
                        AlarmEnumeration currentSet = AlarmEnumeration.Deserialize(str);

                        if (currentSet == null)
                            continue;

                        if (currentSet.Name == enumName)
                        {
                            answer = currentSet;

                            alarmEnumerationCache.Add(enumName, answer);
                            break;
                        }
                    }
                }
                else
                    return null;
            }

            return answer;
        }

        /// <summary>
        /// Resolves the name through the cache, then classifies the value. An unknown name gives
        /// null, not the fallback text.
        /// </summary>
        public static string GetEnumerationType(string enumName, string tagValue)
        {
            return GetEnumerationType(GetAlarmEnumeration(enumName), tagValue);
        }

        /// <summary>
        /// Finds the enumeration item whose value equals tagValue and returns its Type. With no
        /// match it returns "Enumeration(Name)". A null enumeration or null value gives null.
        /// </summary>
        public static string GetEnumerationType(AlarmEnumeration alarmEnumeration, string tagValue)
        {
            AlarmEnumerationConfig currentItem;
            if (alarmEnumeration == null)
            {
                return null;
            }
            else
            {
                if (tagValue == null)
                {
                    return null;
                }
                else
                {
                    if (alarmEnumeration.IntAsHex)
                    {
                        // In hex mode only items written with a "0x" prefix (any case) can match.
                        // The other items are ignored.
                        currentItem = alarmEnumeration.Items.FirstOrDefault(i =>
                        {
                            if (i.Value.StartsWith("0x", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // Convert.ToUInt32 with base 16 accepts the "0x" prefix. The value
                                // is compared as decimal text, so "0x1A" becomes 26 and matches
                                // tagValue "26" but not "026". A malformed hex item throws out of
                                // this method.
                                uint num = Convert.ToUInt32(i.Value, 16);
                                return num.ToString() == tagValue;
                            }
                            return false;
                        });
                    }
                    else
                    {
                        // Outside hex mode this is an exact, case-sensitive text match.
                        currentItem = alarmEnumeration.Items.FirstOrDefault(i => i.Value == tagValue);
                    }

                    return currentItem != null
                        ? currentItem.Type
                        : String.Format("Enumeration({0})", alarmEnumeration.Name);
                }
            }
        }
    }
}
