/*
 * Manages alarm documents (ADocument) through one shared AEditor: it creates, deletes and finds
 * them, edits their per-tag AlarmItem entries, and records whether each one keeps history in
 * proprietary files or in a database. It also reads and writes the global event-history settings
 * held in ProjectSettingsHandler. Most operations resolve a document with GetAlarmDocument, which
 * enumerates AlarmsDocs and asks Editor.CreateDocument for the match on every call, change it, and
 * then persist it with Save or SaveAs. Tag changes are announced through UpdateTagsAlarmEvent and
 * storage changes through UpdateAlarmConfigEvent, and the Register methods keep one copy of each
 * handler. Failures are mostly written to RuntimeLogger and returned as false, null or an empty
 * list rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.ProjectSettings.LogLevel;
using Editors;
using Kernel.Alarm;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;

namespace AlarmsEditor.Util
{
    /// <summary>
    /// Hold all Supervised Alarms' operations.
    /// </summary>
    public partial class AlarmsUtil
    {
        /// <summary>
        /// Tag-change callback. In this class appended is false when entries are removed (Delete,
        /// RemoveTags) and true after UpdateTags, while SetSaveHist passes its saveAlarmHist flag.
        /// Dictionary values are null for removals and lists of type codes otherwise, and
        /// forceRemove is true only in the SetSaveHist call.
        /// </summary>
        public delegate void UpdateTagsAlarm(string docName, bool appended, Dictionary<string, List<int>> tags, bool forceRemove);

        /// <summary>
        /// Storage-change callback raised by SetAlarmConfig with the document name, the new
        /// AlarmType (0 is reported as "Proprietary" and 1 as "Database" elsewhere in this class)
        /// and the connection item.
        /// </summary>
        public delegate void UpdateAlarmConfig(string docName, int alarmType, string connItem);

        /// <summary>
        /// This event is called when a TagAlarm is created/updated/removed.
        ///-It receives the follow parameters:
        ///      -A string -> alarm name
        ///      -a boolean(addOrRemove) -> true if added or updated, false if removed
        ///      -a dictionary -> first parameter is the tag name, the second is a list of types which it was changed
        ///      -a boolean(runtime) if the interface is written for runtime.
        /// </summary>
        public static UpdateTagsAlarm UpdateTagsAlarmEvent;
        /// <summary>
        /// Public static field, so callers can also assign it directly; the Register and Unregister
        /// methods below are the paths that keep it free of duplicate handlers.
        /// </summary>
        public static UpdateAlarmConfig UpdateAlarmConfigEvent;

        /// <summary>
        /// Single editor shared by every static method: it supplies the file extension, the list of
        /// documents and the document instances, and Create attaches it to each new ADocument.
        /// </summary>
        private static readonly AEditor Editor = new AEditor();

        #region EVENTS

        /// <summary>
        /// While LogicalCompiler.ValidatingApplication is true the handler is silently not added.
        /// Otherwise, registering the same method on the same target twice leaves exactly one
        /// entry, because any earlier match is removed before the add.
        /// </summary>
        public static void RegisterUpdateTagsAlarmEvent(UpdateTagsAlarm handler)
        {
            if (LogicalCompiler.ValidatingApplication)
            {
                return;
            }

            if (UpdateTagsAlarmEvent == null)
            {
                UpdateTagsAlarmEvent += handler;
            }
            else
            {
                // Removing a matching earlier subscription first keeps repeated registrations from
                // making the handler run several times per event.
                UnregisterUpdateTagsAlarmEvent(handler);
                UpdateTagsAlarmEvent += handler;
            }
        }

        /// <summary>
        /// Does nothing when the event has no subscribers or when no entry matches, so calling it
        /// for a handler that was never registered is harmless.
        /// </summary>
        public static void UnregisterUpdateTagsAlarmEvent(UpdateTagsAlarm handler)
        {
            if (UpdateTagsAlarmEvent != null)
            {
                Delegate[] dels = UpdateTagsAlarmEvent.GetInvocationList();
                for (int i = 0; i < dels.Length; i++)
                {
                    Delegate del = dels[i];
                    // Handlers are matched by method and target instance, and only the first
                    // match is removed.
                    if (del.Method == handler.Method && Equals(del.Target, handler.Target))
                    {
                        // The entry taken from the invocation list is subtracted, not the handler
                        // argument, so the exact delegate stored in the chain is the one removed.
                        UpdateTagsAlarmEvent -= (UpdateTagsAlarm)del;
                        // The array is a snapshot made before the removal, and the loop stops
                        // after one removal instead of continuing over it.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as RegisterUpdateTagsAlarmEvent: skipped during application validation,
        /// otherwise at most one copy of the handler ends up subscribed.
        /// </summary>
        public static void RegisterUpdateAlarmConfigEvent(UpdateAlarmConfig handler)
        {
            if (LogicalCompiler.ValidatingApplication)
            {
                return;
            }

            if (UpdateAlarmConfigEvent == null)
            {
                UpdateAlarmConfigEvent += handler;
            }
            else
            {
                UnregisterUpdateAlarmConfigEvent(handler);
                UpdateAlarmConfigEvent += handler;
            }
        }

        /// <summary>
        /// Mirrors UnregisterUpdateTagsAlarmEvent: only the first entry with the same method and
        /// target is removed, and nothing happens when there is no match.
        /// </summary>
        public static void UnregisterUpdateAlarmConfigEvent(UpdateAlarmConfig handler)
        {
            if (UpdateAlarmConfigEvent != null)
            {
                Delegate[] dels = UpdateAlarmConfigEvent.GetInvocationList();
                for (int i = 0; i < dels.Length; i++)
                {
                    Delegate del = dels[i];
                    if (del.Method == handler.Method && Equals(del.Target, handler.Target))
                    {
                        UpdateAlarmConfigEvent -= (UpdateAlarmConfig)del;
                        break;
                    }
                }
            }
        }

        #endregion

        #region EVENT PROPERTIES

        /// <summary>
        /// Returns the settings as text in a fixed order: save-to-disk flag, never-delete flag,
        /// days, then the storage mode. With SaveType 0 the list has four entries, for example
        /// ["True", "False", "30", "Proprietary"]; any other SaveType gives a fifth entry holding
        /// the connection string.
        /// </summary>
        public static List<string> GetEventProperties()
        {
            List<string> response = new List<string>();

            response.Add(ProjectSettingsHandler.SaveEventsToDisk.ToString());
            response.Add(ProjectSettingsHandler.NeverDeleteEventsHistory.ToString());
            response.Add(ProjectSettingsHandler.DaysToKeepEvents.ToString());

            // Only 0 counts as file storage; every other SaveType value is reported as "Database".
            if (ProjectSettingsHandler.SaveType == 0)
            {
                response.Add("Proprietary");
            }
            else
            {
                response.Add("Database");
                if (!string.IsNullOrEmpty(ProjectSettingsHandler.DatabaseConnection))
                {
                    response.Add(ProjectSettingsHandler.DatabaseConnection);
                }
                else
                {
                    // An empty string is added instead of nothing, so in database mode the list
                    // always has five entries and callers can read index 4.
                    response.Add("");
                }
            }

            return response;
        }

        /// <summary>
        /// The three flags are assigned before the check, so they are kept even when false is
        /// returned. An empty connection or negative days switches SaveType to 0 and leaves the
        /// stored DatabaseConnection untouched; otherwise the connection is stored and SaveType
        /// becomes 1. Example: ("", 30) gives SaveType 0 and false, and ("conn", 30) gives SaveType
        /// 1 and true.
        /// </summary>
        public static bool SetEventProperties(bool saveEventsToDisk, bool neverDeleteEventsHistory, int daysToKeepEvents, string databaseConnection)
        {
            ProjectSettingsHandler.SaveEventsToDisk = saveEventsToDisk;
            ProjectSettingsHandler.NeverDeleteEventsHistory = neverDeleteEventsHistory;
            ProjectSettingsHandler.DaysToKeepEvents = daysToKeepEvents;

            if (string.IsNullOrEmpty(databaseConnection) || daysToKeepEvents < 0)
            {
                ProjectSettingsHandler.SaveType = 0; //alterando o tipo para o arquivo
                return false;
            }

            // The connection is stored only on this success path, after validation.
            ProjectSettingsHandler.DatabaseConnection = databaseConnection;
            ProjectSettingsHandler.SaveType = 1;
            return true;
        }

        #endregion

        #region ALARM DOCUMENT METHODS

        /// <summary>
        /// Create a alarm document.
        /// </summary>
        /// <param name="alarmName">The alarm file name e.g.: Alarm.alm</param>
        /// <param name="connectionItem">Connection string.</param>
        /// <returns>If the alarm document was created</returns>
        public static bool Create(string alarmName, string connectionItem)
        {
            // Refuses a name that already resolves to a document, builds the path under
            // Paths.AlarmsPath with the editor's extension, optionally switches the document to
            // database mode, and saves it. Returns true only after SaveAs completes; an empty name
            // or any exception is logged and gives false.
            try
            {
                if (!string.IsNullOrEmpty(alarmName))
                {
                    // The existence check uses GetAlarmDocument's matching, which ignores the
                    // extension and letter case, so "Alarm" and "Alarm.alm" count as the same
                    // document.
                    ADocument alarmDocument = GetAlarmDocument(alarmName);
                    if (alarmDocument != null)
                    {
                        string error = string.Format(StringTable.SVAlarms_Create_DocumentExits, alarmName);
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
                        return false;
                    }

                    alarmDocument = new ADocument();
                    alarmDocument.Editor = Editor;
                    // A name with folders, for example Area\Alarm, places the file in that
                    // subfolder of the alarms path.
                    alarmDocument.Path = Path.Combine(Paths.AlarmsPath, alarmName);
                    // Appends the extension only when it is missing; with an extension of alm,
                    // "Alarm" becomes "Alarm.alm" and "Alarm.alm" is left as it is.
                    if (!alarmDocument.Path.EndsWith("." + Editor.Extention)) alarmDocument.Path = alarmDocument.Path + "." + Editor.Extention;

                    //define conexao?
                    if (!string.IsNullOrEmpty(connectionItem))
                    {
                        // A connection item turns on database mode (AlarmType 1); without one,
                        // AlarmType keeps whatever value the new ADocument starts with.
                        alarmDocument.AlarmType = 1;
                        alarmDocument.DatabaseConnection = connectionItem;
                    }

                    // Only the file-name part reaches SaveAs, because the folder is already part
                    // of alarmDocument.Path; "Area\Alarm" is passed as "Alarm".
                    alarmName = Path.GetFileName(alarmName);
                    alarmDocument.SaveAs(alarmName);

                    return true;
                }
                else
                {
                    // A null or empty name is logged here and then falls through to the final
                    // return false.
                    string error = string.Format(StringTable.SVAlarms_InvalidParameter, "SVAlarm.Create");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
                }
            }
            catch (Exception e)
            {
                string error = string.Format(StringTable.SVAlarms_Exception, "SVAlarms.Create", e.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
            }

            return false;
        }

        /// <summary>
        /// Delete alarm document.
        /// </summary>
        /// <param name="alarmName">The alarm file name.</param>
        /// <returns>If the alarm file was deleted or not.</returns>
        public static bool Delete(string alarmName)
        {
            // Looks the document up, tells tag subscribers that every tag in it is removed, and
            // then deletes the file. Returns true even when the file was already missing from
            // disk; a missing document, an empty name or an exception gives false.
            try
            {
                if (!string.IsNullOrEmpty(alarmName))
                {
                    ADocument alarmDocument = GetAlarmDocument(alarmName);
                    if (alarmDocument == null)
                    {
                        string error = string.Format(StringTable.SVAlarms_DocumentNotFound, "SVAlarm.Delete", alarmName);
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
                        return false;
                    }

                    // Values are null because this is a removal. Dictionary keys are
                    // case-sensitive, so two entries with exactly the same tag name make Add
                    // throw; the catch below then returns false before any file is deleted.
                    Dictionary<string, List<int>> tags = new Dictionary<string, List<int>>();
                    foreach (var item in alarmDocument.Alarms)
                    {
                        tags.Add(item.Tag, null);
                    }

                    // The delegate is copied to a local first, so an unsubscribe between the null
                    // check and the call cannot leave a null reference to invoke.
                    var updateTagsEvent = UpdateTagsAlarmEvent;
                    if (updateTagsEvent != null)
                    {
                        // Subscribers are notified before the file is deleted, while the
                        // document's file still exists.
                        updateTagsEvent(alarmName, false, tags, false);
                    }

                    // A file that is already gone is not an error; the method still logs the debug
                    // message and returns true.
                    if (File.Exists(alarmDocument.Path))
                    {
                        File.Delete(alarmDocument.Path);
                    }

                    string debug2 = string.Format(StringTable.SVAlarms_Delete_Debug, alarmName);
                    RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Alarm, debug2);

                    return true;
                }

                string error2 = string.Format(StringTable.SVAlarms_InvalidParameter, "SVAlarm.Delete");
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error2);
            }
            catch (Exception e)
            {
                string error = string.Format(StringTable.SVAlarms_Exception, "SVAlarms.Delete", e.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
            }

            return false;
        }

        /// <summary>
        /// Update a document alarm with a collection of tags.
        /// obs:_BOOLEAN and _BADQUALITY updates must be called after UpdateTags method
        /// </summary>
        /// <param name="alarmName">The name of alarm file.</param>
        /// <param name="tags">Dictionary -> Key = tag | List= type of alarms</param>
        /// <param name="neverDelete"></param>
        /// <param name="daysToKeep"></param>
        /// <returns>If the tags was added to the alarm.</returns>
        public static bool UpdateTags(string alarmName, Dictionary<string, List<int>> tags, bool neverDelete, int daysToKeep)
        {
            // For each tag, the name must resolve to a runtime ITag that is not a dummy. An
            // existing entry is found case-insensitively, and a new entry is refused when another
            // document already monitors the tag. Fields are rebuilt from the given type codes,
            // then the document is saved once and subscribers are notified. An invalid tag or a
            // tag that is neither numeric nor boolean returns false before Save, so changes to
            // earlier tags in the same call are not saved either.
            try
            {
                if (string.IsNullOrEmpty(alarmName))
                {
                    string error = string.Format(StringTable.SVAlarms_InvalidParameter, "SVAlarms.AppendTag");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
                    return false;
                }

                ADocument alarmDocument = GetAlarmDocument(alarmName);
                if (alarmDocument == null)
                {
                    string error = string.Format(StringTable.SVAlarms_DocumentNotFound, "SVAlarms.AppendTag", alarmName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
                    return false;
                }

                // A null tags dictionary throws here and ends up in the catch, which returns
                // false.
                foreach (var pair in tags)
                {
                    string tagName = pair.Key;
                    List<int> types = pair.Value;

                    ITypeString tempTag = TagManager.GetRuntimeTagFromTagName(tagName);
                    // The tag must exist at runtime and be a real ITag; anything else aborts the
                    // whole call with false.
                    if (tempTag != null && !TagManager.IsDummyTag(tempTag) && tempTag is ITag)
                    {
                        ITag tag = tempTag as ITag;
                        bool newTag = false;

                        // Names are compared upper-cased, so "pump1" finds an entry stored as
                        // "PUMP1".
                        AlarmItem item = alarmDocument.Alarms.FirstOrDefault(a => a.Tag.ToUpper() == tagName.ToUpper());
                        if (item == null)
                        {
                            bool alarmAlreadyConfigured = false;

                            // Cross-document uniqueness: a tag may be monitored by only one alarm
                            // document. The check runs only for tags that are new to this
                            // document, and it loads each listed document in turn until one
                            // contains the tag.
                            foreach (string docName in AlarmsDocs)
                            {
                                ADocument doc = GetAlarmDocument(docName);
                                if (doc != null)
                                {
                                    AlarmItem otherDocAlarm = doc.Alarms.FirstOrDefault(h => h.Tag.ToUpper() == tagName.ToUpper());
                                    if (otherDocAlarm != null)
                                    {
                                        string error2 = string.Format(StringTable.SVAlarm_AppendTags_AlreadyConfiguredAnotherDoc, tagName, alarmName, docName);
                                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error2);
                                        alarmAlreadyConfigured = true;
                                        break;
                                    }
                                }
                            }

                            if (alarmAlreadyConfigured)
                            {
                                // A tag already configured elsewhere is logged and skipped, but
                                // the call continues and can still return true.
                                continue;
                            }

                            item = new AlarmItem();
                            newTag = true;
                        }

                        // An existing entry takes the caller's spelling of the name, and its
                        // description, retention flag and days are refreshed from the runtime tag
                        // and the arguments.
                        item.Tag = tagName;
                        item.TagDescription = tag.Description.ValueString;
                        item.NeverDeleteHistory = neverDelete;
                        item.Days = daysToKeep;

                        // Numeric is tested first; a tag that is neither numeric nor boolean fails
                        // the whole call even if earlier tags were fine.
                        bool isNumericTag = tag is ITagNumeric;
                        bool isBoolTag = false;
                        if (!isNumericTag)
                        {
                            isBoolTag = tag is ITagBool;
                            if (!isBoolTag)
                            {
                                string error2 = string.Format(StringTable.SVAlarm_UpdateTags_InvalidTagType, tagName, tempTag.StringType);
                                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error2);
                                return false;
                            }
                        }

                        // The fields are rebuilt from the given types, not merged with the old
                        // ones. For a numeric tag, types {0, 2} give WatchDog | Hi. For a
                        // boolean tag, the same list gives True only.
                        item.Fields = AlarmFields.None;
                        // A null type list throws and is caught below. Codes 2 to 6 mean nothing
                        // for a boolean tag and leave the field as None without a log, while codes
                        // outside 0 to 6 are logged and skipped. Example: a boolean tag with {0,
                        // 1, 2} ends with True | False.
                        foreach (int type in types)
                        {
                            AlarmFields field = AlarmFields.None;
                            switch (type)
                            {
                                case 0: //ALARM
                                    if (isNumericTag)
                                    {
                                        field = AlarmFields.WatchDog;
                                    }
                                    else if (isBoolTag)
                                    {
                                        field = AlarmFields.True;
                                    }
                                    break;

                                case 1: //ALARM_FALSE
                                    if (isNumericTag)
                                    {
                                        field = AlarmFields.Freeze;
                                    }
                                    else if (isBoolTag)
                                    {
                                        field = AlarmFields.False;
                                    }
                                    break;

                                case 2: //ALARM_HI
                                    if (isNumericTag)
                                    {
                                        field = AlarmFields.Hi;
                                    }
                                    break;

                                case 3: //ALARM_HIHI
                                    if (isNumericTag)
                                    {
                                        field = AlarmFields.HiHi;
                                    }
                                    break;

                                case 4: //ALARM_LO
                                    if (isNumericTag)
                                    {
                                        field = AlarmFields.Lo;
                                    }
                                    break;

                                case 5: //ALARM_LOLO
                                    if (isNumericTag)
                                    {
                                        field = AlarmFields.LoLo;
                                    }
                                    break;

                                case 6: //ALARM_DEVIATION
                                    if (isNumericTag)
                                    {
                                        field = AlarmFields.Deviation;
                                    }
                                    break;
                                default:
                                    string error2 = string.Format(StringTable.SVAlarm_UpdateTags_InvalidType, type);
                                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error2);
                                    break;
                            }

                            // Combining with None changes nothing, so skipped or unknown codes add
                            // no flag.
                            item.Fields |= field;
                        }

                        // Existing entries were changed in place through the reference found
                        // above; only a new entry has to be added to the list.
                        if (newTag)
                        {
                            alarmDocument.Alarms.Add(item);
                        }
                    }
                    else
                    {
                        string error = string.Format(StringTable.SVAlarm_UpdateTags_InvalidTag, tagName);
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
                        return false;
                    }
                }

                // One Save covers all tags. The event then receives the caller's dictionary
                // unchanged, including tags that were skipped because another document already
                // holds them.
                alarmDocument.Save();
                UpdateTagsAlarmEvent?.Invoke(alarmName, true, tags, false);

                return true;
            }
            catch (Exception e)
            {
                string error = string.Format(StringTable.SVAlarms_Exception, "SVAlarms.AppendTag", e.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
            }

            return false;
        }

        /// <summary>
        /// Remove some tags from the alarm document.
        /// </summary>
        /// <param name="alarmName"></param>
        /// <param name="tags"></param>
        /// <returns></returns>
        public static bool RemoveTags(string alarmName, List<string> tags)
        {
            // A null or empty list, or an empty document name, is rejected. Each name is matched
            // case-insensitively, and names that are empty or not present are ignored. The method
            // returns true even when nothing was removed, in which case it neither saves nor
            // raises the event.
            try
            {
                if (tags == null || tags.Count == 0 || string.IsNullOrEmpty(alarmName))
                {
                    string error = string.Format(StringTable.SVAlarms_InvalidParameter, "SVAlarms.RemoveTags");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
                    return false;
                }

                ADocument alarmDocument = GetAlarmDocument(alarmName);
                if (alarmDocument == null)
                {
                    string error = string.Format(StringTable.SVAlarms_DocumentNotFound, "SVAlarms.RemoveTags", alarmName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
                    return false;
                }

                Dictionary<string, List<int>> removedTags = new Dictionary<string, List<int>>();
                foreach (string tagName in tags)
                {
                    if (!string.IsNullOrEmpty(tagName))
                    {
                        AlarmItem item = alarmDocument.Alarms.FirstOrDefault(t => t.Tag.ToUpper() == tagName.ToUpper());
                        if (item != null)
                        {
                            alarmDocument.Alarms.Remove(item);
                            removedTags.Add(tagName, null);
                        }
                    }
                }

                if (removedTags.Count > 0)
                {
                    // The event fires before Save here, which is the reverse of UpdateTags; the
                    // removed names keep the caller's spelling and carry null type lists.
                    UpdateTagsAlarmEvent?.Invoke(alarmName, false, removedTags, false);

                    alarmDocument.Save();
                }

                return true;
            }
            catch (Exception e)
            {
                string error = string.Format(StringTable.SVAlarms_Exception, "SVAlarms.RemoveTags", e.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
            }

            return false;
        }
        
        /// <summary>
        /// Get All alarms from [scope]\Alarms
        /// </summary>
        public static IList<string> AlarmsDocs { get { return Editor.GetAllDocuments(); } }

        /// <summary>
        /// Get saved history for the tag as a list
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public static List<string> GetAlarmHistoryInfo(string tagName)
        {
            // A null or empty tag name skips the search and returns the empty list.
            List<string> response = new List<string>();

            if (!string.IsNullOrEmpty(tagName))
            {
                //documento de alarme que monitora o tagName
                ADocument doc = GetAlarmHistoryDocumentOfTag(tagName);

                // The list has eleven entries in a fixed order: document name, never-delete flag,
                // days, then WatchDog, Freeze, Hi, HiHi, Lo, LoLo, Deviation, True and
                // False. It is empty when the tag is not configured.
                if (doc != null)
                {
                    foreach (var item in doc.Alarms)
                    {
                        if (item.Tag != null && item.Tag.ToUpper() == tagName.ToUpper())
                        {
                            // The first entry is the document's FullNameDocument, not the file
                            // name passed to GetAlarmDocument.
                            response.Add(doc.FullNameDocument);
                            response.Add(item.NeverDeleteHistory.ToString());
                            response.Add(item.Days.ToString());
                            response.Add(AlarmUtils.IsChecked(item.Fields, AlarmFields.WatchDog).ToString());
                            response.Add(AlarmUtils.IsChecked(item.Fields, AlarmFields.Freeze).ToString());
                            response.Add(AlarmUtils.IsChecked(item.Fields, AlarmFields.Hi).ToString());
                            response.Add(AlarmUtils.IsChecked(item.Fields, AlarmFields.HiHi).ToString());
                            response.Add(AlarmUtils.IsChecked(item.Fields, AlarmFields.Lo).ToString());
                            response.Add(AlarmUtils.IsChecked(item.Fields, AlarmFields.LoLo).ToString());
                            response.Add(AlarmUtils.IsChecked(item.Fields, AlarmFields.Deviation).ToString());
                            response.Add(AlarmUtils.IsChecked(item.Fields, AlarmFields.True).ToString());
                            response.Add(AlarmUtils.IsChecked(item.Fields, AlarmFields.False).ToString());
                            // Only the first matching entry in the document is reported.
                            break;
                        }
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Loads each document listed by AlarmsDocs in order and returns the first that has an
        /// entry for the tag, compared case-insensitively. Entries with a null tag are skipped. A
        /// null name or no match gives null, after every document has been loaded.
        /// </summary>
        public static ADocument GetAlarmHistoryDocumentOfTag(string tagName)
        {
            if (tagName != null)
            {
                ADocument doc;
                foreach (var alarm in AlarmsDocs)
                {
                    // The names come straight from AlarmsDocs, so the editor is asked directly
                    // instead of going through GetAlarmDocument's name matching.
                    doc = Editor.CreateDocument(alarm) as ADocument;
                    if (doc != null)
                    {
                        foreach (var item in doc.Alarms)
                        {
                            if (item.Tag != null && item.Tag.ToUpper() == tagName.ToUpper())
                            {
                                return doc;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The name is derived from the tag tree, not from alarm entries: it climbs GetParent to
        /// the top TagManager and returns that manager's name. A tag under a group inside a manager
        /// named "Plant" gives "Plant". It returns null when the tag is not found, is not an ITag,
        /// or has no parent.
        /// </summary>
        public static string GetAlarmDocumentNameByTagName(string tagName)
        {
            ITag tag = TagManager.GetRuntimeTagFromTagName(tagName) as ITag;
            if (tag != null)
            {
                TagManager parent = tag.GetParent();
                if (parent != null)
                {
                    while (parent.GetParent() != null)
                    {
                        parent = parent.GetParent();
                    }

                    return parent.Name;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns null when no name can be derived or when no alarm document has that name. The
        /// document returned does not have to contain an entry for the tag.
        /// </summary>
        public static ADocument GetAlarmDocumentByTagName(string tagName)
        {
            ADocument doc = null;
            string docName = GetAlarmDocumentNameByTagName(tagName);
            if (!string.IsNullOrEmpty(docName))
            {
                doc = GetAlarmDocument(docName);
            }

            return doc;
        }

        /// <summary>
        /// Return an alarm document by it's file name.
        /// </summary>
        /// <param name="alarmFile">Alarm file name, e.g: Alarm.alm</param>
        /// <returns></returns>
        public static ADocument GetAlarmDocument(string alarmFile)
        {
            if (string.IsNullOrEmpty(alarmFile))
            {
                return null;
            }

            // The editor's extension is removed before matching, so "Alarm.alm" and "Alarm" find
            // the same document.
            ADocument response;

            //removing the extension.
            if (alarmFile.EndsWith("." + Editor.Extention, StringComparison.OrdinalIgnoreCase))
                alarmFile = alarmFile.Substring(0, alarmFile.Length - Editor.Extention.Length - 1);

            // The enumerator is disposed in the finally block, so it is released even on the early
            // return from inside the loop.
            IEnumerator<string> allDocs = AlarmsDocs.GetEnumerator();
            string name;

            try
            {
                while (allDocs.MoveNext())
                {
                    name = allDocs.Current;
                    // Backslashes in listed names become forward slashes, and the name is compared
                    // both as given and with its own slashes normalised, using current-culture
                    // case-insensitive matching. Example: "Area\Alarm.alm" becomes "Area\Alarm",
                    // normalises to "Area/Alarm", and matches a listed "Area\Alarm". The first
                    // match wins.
                    if (name.Replace(@"\", "/").Equals(alarmFile, StringComparison.CurrentCultureIgnoreCase)
                        || name.Replace(@"\", "/").Equals(alarmFile.Replace(@"\", "/"), StringComparison.CurrentCultureIgnoreCase))
                    {
                        // If the editor returns something other than an ADocument, the cast gives
                        // null and that null is returned.
                        response = Editor.CreateDocument(name) as ADocument;
                        return response;
                    }
                }
            }
            finally
            {
                if (allDocs != null) allDocs.Dispose();
            }

            return null;
        }

        /// <summary>
        /// Create string alarm settings (supervised alarm or notification) for a columm.
        /// </summary>
        /// <param name="alarmDocument"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        public static bool CreateStringColumnAlarm(ref ADocument alarmDocument, string column)
        {
            // Only database-mode documents with a connection get a column; every other document
            // returns false without touching a database. The result is true unless CreateColumn
            // returns -1. The new column is VARCHAR(255) NOT NULL with an empty default.
            if (alarmDocument.AlarmType == 1 && !string.IsNullOrEmpty(alarmDocument.DatabaseConnection))
            {
                string connectionString = alarmDocument.DatabaseConnection;
                DatabaseManager db = new DatabaseManager(connectionString);

                string localPath = alarmDocument.FullNameDocument; //nao deve ter o caminho completo

                // The table name is built from the folder part of FullNameDocument. For
                // "Area\Sub\X" the prefix is "Area_Sub_", giving "alr_Area_Sub_" + Name + "_" +
                // the suffix of the connection; with no backslash the prefix is empty.
                // GetAlarmHistItems builds the same name and has to stay in step with this one.
                localPath = localPath.Contains("\\") ? localPath.Substring(0, localPath.LastIndexOf("\\")).Replace("\\", "_") + "_" : "";
                string table = "alr_" + localPath + alarmDocument.Name + "_" + db.GetSuffix(connectionString);

                //cria eventos as colunas.
                return db.CreateColumn(table, column, "VARCHAR(255) NOT NULL DEFAULT ''") != -1;
            }
            return false;
        }

        /// <summary>
        /// Get All Tags from .alm file
        /// </summary>
        /// <param name="alarmName"></param>
        /// <returns></returns>
        public static List<string> GetAlarmHistoryTagsList(string alarmName)
        {
            // Returns the Tag of each entry in document order, which can include null values.
            // Invalid input, a missing document or an exception all give an empty list, so only
            // the log tells an empty document apart from an error.
            try
            {
                if (string.IsNullOrEmpty(alarmName))
                {
                    string error = string.Format(StringTable.SVAlarms_InvalidParameter, "SVAlarms.GetAlarmHistoryTagsList");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
                    return new List<string>();
                }

                ADocument alarmDocument = GetAlarmDocument(alarmName);
                if (alarmDocument == null)
                {
                    string error = string.Format(StringTable.SVAlarms_DocumentNotFound, "SVAlarms.GetAlarmHistoryTagsList", alarmName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
                    return new List<string>();
                }

                List<string> tags = new List<string>();
                foreach (var item in alarmDocument.Alarms)
                {
                    tags.Add(item.Tag);
                }

                return tags;
            }
            catch (Exception e)
            {
                string error = string.Format(StringTable.SVAlarms_Exception, "SVAlarms.GetAlarmHistoryTagsList", e.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
            }

            return new List<string>();
        }

        /// <summary>
        /// Get alarm type and connection item
        /// </summary>
        /// <param name="alarmName"></param>
        /// <returns>Return a List with the properties.</returns>
        public static List<string> GetAlarmHistoryHeader(string alarmName)
        {
            // AlarmType 0 gives one entry, "Proprietary"; any other value gives two entries,
            // "Database" and the connection, which may be null. Errors give an empty list.
            try
            {
                if (string.IsNullOrEmpty(alarmName))
                {
                    string error = string.Format(StringTable.SVAlarms_InvalidParameter, "SVAlarms.GetAlarmHistoryHeader");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
                    return new List<string>();
                }

                ADocument alarmDocument = GetAlarmDocument(alarmName);
                if (alarmDocument == null)
                {
                    string error = string.Format(StringTable.SVAlarms_DocumentNotFound, "SVAlarms.GetAlarmHistoryHeader", alarmName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
                    return new List<string>();
                }

                List<string> response = new List<string>();
                if (alarmDocument.AlarmType == 0)
                {
                    response.Add("Proprietary");
                }
                else
                {
                    response.Add("Database");
                    response.Add(alarmDocument.DatabaseConnection);
                }

                return response;
            }
            catch (Exception e)
            {
                string error = string.Format(StringTable.SVAlarms_Exception, "SVAlarms.GetAlarmHistoryHeader", e.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
            }

            return new List<string>();
        }

        /// <summary>
        /// List with Tag Properties
        /// </summary>
        /// <param name="alarmName"></param>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public static List<string> GetAlarmHistoryTagProperties(string alarmName, string tagName)
        {
            try
            {
                if (string.IsNullOrEmpty(alarmName))
                {
                    string error = string.Format(StringTable.SVAlarms_InvalidParameter, "SVAlarms.GetAlarmHistoryTagProperties");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
                    return new List<string>();
                }

                ADocument alarmDocument = GetAlarmDocument(alarmName);
                if (alarmDocument == null)
                {
                    string error = string.Format(StringTable.SVAlarms_DocumentNotFound, "SVAlarms.GetAlarmHistoryTagProperties", alarmName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
                    return new List<string>();
                }

                // A null tagName still matches entries whose Tag is null, because string.Equals
                // treats two nulls as equal. An empty result means either that no entry matches or
                // that an error was logged.
                List<string> tagProperties = new List<string>();
                foreach (var item in alarmDocument.Alarms)
                {
                    // Here the tag name is compared case-insensitively, and there is no break, so
                    // each matching entry appends another nine flags. The flag order also differs
                    // from GetAlarmHistoryInfo: Hi, HiHi, Freeze, WatchDog, Lo, LoLo, Deviation,
                    // True, False.
                    if (string.Equals(item.Tag, tagName, StringComparison.OrdinalIgnoreCase))
                    {
                        tagProperties.Add(item.NeverDeleteHistory.ToString());
                        tagProperties.Add(item.Days.ToString());
                        tagProperties.Add(AlarmUtils.IsChecked(item.Fields, AlarmFields.Hi).ToString());
                        tagProperties.Add(AlarmUtils.IsChecked(item.Fields, AlarmFields.HiHi).ToString());
                        tagProperties.Add(AlarmUtils.IsChecked(item.Fields, AlarmFields.Freeze).ToString());
                        tagProperties.Add(AlarmUtils.IsChecked(item.Fields, AlarmFields.WatchDog).ToString());
                        tagProperties.Add(AlarmUtils.IsChecked(item.Fields, AlarmFields.Lo).ToString());
                        tagProperties.Add(AlarmUtils.IsChecked(item.Fields, AlarmFields.LoLo).ToString());
                        tagProperties.Add(AlarmUtils.IsChecked(item.Fields, AlarmFields.Deviation).ToString());
                        tagProperties.Add(AlarmUtils.IsChecked(item.Fields, AlarmFields.True).ToString());
                        tagProperties.Add(AlarmUtils.IsChecked(item.Fields, AlarmFields.False).ToString());
                    }
                }

                return tagProperties;
            }
            catch (Exception e)
            {
                string error = string.Format(StringTable.SVAlarms_Exception, "SVAlarms.GetAlarmHistoryTagProperties", e.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
            }

            return new List<string>();
        }

        /// <summary>
        /// Update the alarm file options
        /// </summary>
        /// <param name="alarmName"></param>
        /// <param name="connectionItem"></param>
        public static void SetAlarmHistoryHeader(string alarmName, string connectionItem)
        {
            // An empty connection item switches the document to proprietary storage but keeps the
            // stored DatabaseConnection. A non-empty one is stored and turns on database mode.
            // Unlike SetAlarmConfig, this method does not raise UpdateAlarmConfigEvent.
            try
            {
                if (string.IsNullOrEmpty(alarmName))
                {
                    string error = string.Format(StringTable.SVAlarms_InvalidParameter, "SVAlarms.SetAlarmHistoryHeader");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
                    return;
                }

                ADocument alarmDocument = GetAlarmDocument(alarmName);
                if (alarmDocument == null)
                {
                    string error = string.Format(StringTable.SVAlarms_DocumentNotFound, "SVAlarms.SetAlarmHistoryHeader", alarmName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
                    return;
                }

                if (string.IsNullOrEmpty(connectionItem))
                {
                    alarmDocument.AlarmType = 0; //Proprietary type
                }
                else
                {
                    alarmDocument.DatabaseConnection = connectionItem;
                    alarmDocument.AlarmType = 1; //Database type
                }

                alarmDocument.Save();
            }
            catch (Exception e)
            {
                string error = string.Format(StringTable.SVAlarms_Exception, "SVAlarms.SetAlarmHistoryHeader", e.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
            }
        }

        /// <summary>
        /// Collects stored alarm history for a document. A null document, or an AlarmType other
        /// than 0 or 1, gives an empty list. Type 0 reads the *.ALR files found under the alarms
        /// path, keeping those whose path starts with the document's folder in the project. Type 1
        /// replaces the list with every item in the document's database table.
        /// </summary>
        public static List<AlarmHistItem> GetAlarmHistItems(ADocument doc)
        {
            var items = new List<AlarmHistItem>();

            if (doc != null)
            {
                if (doc.AlarmType == 0)
                {
                    var files = Kernel.Helpers.Paths.GetFiles(Kernel.Helpers.Paths.AlarmsPath, "*.ALR", SearchOption.AllDirectories);
                    foreach (var path in files)
                    {
                        // Forward slashes become backslashes so the prefix compares against the
                        // paths returned by GetFiles; the prefix is the same for every file in the
                        // loop.
                        var tmp = Kernel.Helpers.Paths.FormPath(Kernel.Helpers.Paths.ProjectPath, doc.FullName).Replace("/", "\\");
                        if (path.StartsWith(tmp, StringComparison.OrdinalIgnoreCase) && File.Exists(path))
                        {
                            Mutex mut = null;
                            FileStream fs = null;
                            StreamReader sr = null;
                            try
                            {
                                // The mutex is named after the file, with directory separators
                                // replaced by "_", because Windows reserves backslashes in such
                                // names for prefixes like Global\. Code using the same name for
                                // the same file waits for its turn. When created is false the
                                // mutex already existed and this thread does not own it yet, so
                                // WaitOne blocks until it does.
                                mut = new Mutex(true, path.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out var created);
                                if (!created)
                                {
                                    mut.WaitOne();
                                }

                                // FileShare.Read lets other readers open the file at the same time
                                // but refuses writers while it is open.
                                fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                                sr = new StreamReader(fs);

                                while (!sr.EndOfStream)
                                {
                                    // Each line holds one serialized entry; lines that give null
                                    // or an entry without a tag name are dropped.
                                    var tmpEng = AlarmEngItem.Deserialize(sr.ReadLine());
                                    if (tmpEng != null && !string.IsNullOrEmpty(tmpEng.TagName))
                                    {
                                        items.Add(new AlarmHistItem(tmpEng));
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                // A failure on one file is logged and the loop goes on to the next
                                // file; entries already read from the failed file stay in the
                                // list.
                                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, "getAlarmDataFromFile -- ", e);
                            }
                            finally
                            {
                                // The reader and stream are closed before the mutex is released,
                                // so the next holder of the mutex finds the file closed.
                                if (sr != null && sr.BaseStream.CanRead)
                                {
                                    sr.Close();
                                    sr = null;
                                }

                                if (fs != null && fs.CanRead)
                                {
                                    fs.Close();
                                    fs.Dispose();
                                    fs = null;
                                }

                                if (mut != null)
                                {
                                    mut.ReleaseMutex();
                                    mut.Dispose();
                                    mut = null;
                                }
                            }
                        }
                    }
                }
                else if (doc.AlarmType == 1) //array baseado em banco de dados.
                {
                    string connectionString = doc.DatabaseConnection;
                    DatabaseManager db = new DatabaseManager(connectionString);

                    string localPath = doc.FullNameDocument; //nao deve ter o caminho completo

                    // Same table-name rule as CreateStringColumnAlarm: "alr_" + folder part with
                    // backslashes turned into "_" + Name + "_" + the suffix.
                    localPath = localPath.Contains(@"\") ? localPath.Substring(0, localPath.LastIndexOf(@"\")).Replace(@"\", @"_") + "_" : "";
                    string table = "alr_" + localPath + doc.Name + "_" + db.GetSuffix(connectionString);

                    //retorna todos os items desta tabela.
                    items = db.GetAlarmItems(table, null, null);
                }
            }

            return items;
        }

        /// <summary>
        /// Remove AlarmDocument informed
        /// </summary>
        /// <param name="path"></param>
        public static void RemoveAlarmDocument(string path)
        {
            // Takes a tag document path and deletes the matching alarm file. A path outside the
            // tags folder converts to "", which File.Exists reports as absent, so nothing happens.
            // Exceptions are swallowed and no event is raised.
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            try
            {
                string alarmDocPath = ConvertTagDocumentPathToAlarmDocumentPath(path);

                // Delete is repeated while the file still exists; an exception leaves the loop
                // through the empty catch.
                while (File.Exists(alarmDocPath))
                {
                    File.Delete(alarmDocPath);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rename AlarmDocument
        /// </summary>
        /// <param name="oldPath"></param>
        /// <param name="newPath"></param>
        public static void RenameAlarmDocument(string oldPath, string newPath)
        {
            // Moves the alarm file that belongs to a tag document: clear the destination, copy the
            // source there, then delete the source, each step repeated until the file state
            // matches. Nothing happens when the source file does not exist. Any exception silently
            // stops the remaining steps; for example, a failing copy leaves the source in place
            // after the destination was already deleted.
            try
            {
                string srcPath = ConvertTagDocumentPathToAlarmDocumentPath(oldPath);
                if (File.Exists(srcPath))
                {
                    string destPath = ConvertTagDocumentPathToAlarmDocumentPath(newPath);
                    while (File.Exists(destPath))
                    {
                        File.Delete(destPath);
                    }

                    while (!File.Exists(destPath))
                    {
                        File.Copy(srcPath, destPath);
                    }

                    while (File.Exists(srcPath))
                    {
                        File.Delete(srcPath);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Get absolute path from Tag Document path
        /// </summary>
        /// <param name="tagDocumentPath"></param>
        /// <returns>Absolute path if successful, else empty</returns>
        public static string ConvertTagDocumentPathToAlarmDocumentPath(string tagDocumentPath)
        {
            // A null or empty path returns "" straight away.
            if (!string.IsNullOrEmpty(tagDocumentPath))
            {
                // Only paths under the tags folder are converted, for example
                // TagsPath\Area\Plant.tg becomes AlarmsPath\Area\Plant.alm. Only a trailing ".tg"
                // is replaced. Any other path gives "".
                if (tagDocumentPath.Contains(Kernel.Helpers.Paths.TagsPath))
                {
                    // Contains and Replace compare case-sensitively and Replace swaps every
                    // occurrence, so a path that spells the tags folder with different letter case
                    // is not converted and returns "".
                    string alarmPath = tagDocumentPath.Replace(Kernel.Helpers.Paths.TagsPath, Kernel.Helpers.Paths.AlarmsPath);
                    return alarmPath.EndsWith(".tg") ? alarmPath.Substring(0, alarmPath.Length - 3) + ".alm" : alarmPath;
                }
            }

            return "";
        }

        /// <summary>
        /// Get Alarm Document properties
        /// </summary>
        /// <param name="docName"> Document Path </param>
        /// <returns> List{ string }: element 0 = alarmType; element 1 = connectionItem, null if invalid </returns>
        public static List<string> GetAlarmConfig(string docName)
        {
            // Example: a database document gives ["1", connection], and a null connection is
            // reported as "". A missing document is logged and gives null, not an empty list.
            List<string> response = null;

            ADocument doc = GetAlarmDocument(docName);
            if (doc != null)
            {
                response = new List<string> { doc.AlarmType.ToString(), doc.DatabaseConnection != null ? doc.DatabaseConnection : "" };
            }
            else
            {
                string error = string.Format(StringTable.SVAlarms_DocumentNotFound, "SVTags.GetAlarmConfig", docName);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
            }

            return response;
        }

        /// <summary>
        /// Set Alarm Document Properties
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="saveType"></param>
        /// <param name="connItem"></param>
        /// <returns></returns>
        public static bool SetAlarmConfig(string docName, int saveType, string connItem)
        {
            // Stores both values as given, without checking them: the connection is written even
            // when saveType is 0, unlike SetAlarmHistoryHeader. It then saves and notifies
            // UpdateAlarmConfigEvent, and returns false only when the document is not found.
            ADocument doc = GetAlarmDocument(docName);
            if (doc != null)
            {
                doc.AlarmType = saveType;
                doc.DatabaseConnection = connItem;
                doc.Save();

                //atualizando o manager
                UpdateAlarmConfigEvent?.Invoke(docName, saveType, connItem);

                return true;
            }
            else
            {
                string error = string.Format(StringTable.SVAlarms_DocumentNotFound, "SVTags.SetAlarmConfig", docName);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
                return false;
            }
        }

        #endregion

        #region ALARMSAVEHIST_ACTIONS

        /// <summary>
        /// Finds the alarm document named after the top TagManager of the tag and reports whether
        /// it has an entry for the tag: ["True", days] if it does, or ["False", "0"] if not. An
        /// empty name or an unknown tag gives null, logged only when showLog is true. A tag without
        /// a parent, or with no document of that name, gives null silently.
        /// </summary>
        public static List<string> GetSaveHist(string tagName, bool showLog = true)
        {
            if (string.IsNullOrEmpty(tagName))
            {
                if (showLog)
                {
                    string error = string.Format(StringTable.SVTags_SaveHist_Error_Param, "SVTags.GetSaveHist");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
                }

                return null;
            }

            ITag tag = TagManager.GetRuntimeTagFromTagName(tagName) as ITag;
            if (tag != null)
            {
                TagManager tagManager = tag.GetParent();
                if (tagManager != null)
                {
                    while (tagManager.GetParent() != null)
                    {
                        tagManager = tagManager.GetParent();
                    }

                    // Only the document named after the tag tree is consulted; an entry for the
                    // tag in a differently named document is not seen here, unlike
                    // GetAlarmHistoryDocumentOfTag.
                    ADocument alarmDoc = GetAlarmDocument(tagManager.Name);
                    if (alarmDoc != null)
                    {
                        List<string> properties = new List<string>();
                        AlarmItem item = alarmDoc.Alarms.FirstOrDefault(a => a.Tag != null && a.Tag.ToUpper() == tagName.ToUpper());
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
                    string error = string.Format(StringTable.SVTags_SaveHist_Error_NoTag, "SVTags.GetSaveHist", tagName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
                }

                return null;
            }

            return null;
        }

        /// <summary>
        /// Adds or rebuilds the tag's entry when saveAlarmHist is true and removes it when false,
        /// then saves and notifies subscribers. The document is found from the root TagManager of
        /// the runtime tag. When that tag has no parent, tg's Parent is used instead; the cast is
        /// unchecked, so tg must then be an AbstractTag. Returns true once the document is found,
        /// and false for an empty name, an unknown tag (both logged), or when there is no parent or
        /// document (not logged).
        /// </summary>
        public static bool SetSaveHist(string tagName, bool saveAlarmHist, int daysToKeep, ITag tg)
        {
            if (string.IsNullOrEmpty(tagName))
            {
                string error = string.Format(StringTable.SVTags_SaveHist_Error_Param, "SVTags.SetSaveHist");
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
                return false;
            }

            ITag tag = TagManager.GetRuntimeTagFromTagName(tagName) as ITag;
            if (tag != null)
            {
                TagManager tagManager = tag.GetParent();
                if (tagManager == null)
                {
                    tagManager = ((AbstractTag)tg).Parent;
                }

                if (tagManager != null)
                {
                    while (tagManager.GetParent() != null)
                    {
                        tagManager = tagManager.GetParent();
                    }

                    ADocument alarmDoc = GetAlarmDocument(tagManager.Name);
                    if (alarmDoc != null)
                    {
                        List<string> properties = new List<string>();
                        AlarmItem item = alarmDoc.Alarms.FirstOrDefault(a => a.Tag != null && a.Tag.ToUpper() == tagName.ToUpper());

                        if (saveAlarmHist)
                        {
                            bool newItem = item == null;
                            if (newItem)
                            {
                                item = new AlarmItem();
                            }

                            item.Tag = tagName;
                            // Zero days means keep forever: 0 gives NeverDeleteHistory true with
                            // Days 0, while 30 gives false with Days 30.
                            item.NeverDeleteHistory = daysToKeep == 0;
                            item.Days = daysToKeep;
                            // Fields are rebuilt from the alarms enabled on tg, not merged with
                            // the previous flags. TagDescription is not set here, unlike in
                            // UpdateTags.
                            item.Fields = AlarmFields.None;

                            // The flags come from the tg argument, not from the runtime tag found
                            // by name. BooleanAlarm maps to True and BooleanAlarmFalse to False.
                            if (tg is TagBool)
                            {
                                TagBool boolTag = tg as TagBool;
                                if (boolTag != null)
                                {
                                    if (boolTag.BooleanAlarm.IsEnabled.ValueBool)
                                    {
                                        item.Fields |= AlarmFields.True;
                                    }

                                    if (boolTag.BooleanAlarmFalse.IsEnabled.ValueBool)
                                    {
                                        item.Fields |= AlarmFields.False;
                                    }
                                }
                            }
                            else if (tg is TagNumeric)
                            {
                                TagNumeric numTag = tg as TagNumeric;
                                if (numTag != null)
                                {
                                    if (numTag.IsLimitAlarmHiHiEnabled)
                                    {
                                        item.Fields |= AlarmFields.HiHi;
                                    }

                                    if (numTag.IsLimitAlarmHiEnabled)
                                    {
                                        item.Fields |= AlarmFields.Hi;
                                    }

                                    if (numTag.IsLimitAlarmLoLoEnabled)
                                    {
                                        item.Fields |= AlarmFields.LoLo;
                                    }

                                    if (numTag.IsLimitAlarmLoEnabled)
                                    {
                                        item.Fields |= AlarmFields.Lo;
                                    }

                                    // The watchdog alarm is stored as WatchDog and the freeze alarm
                                    // as Freeze, matching type numbers 0 and 1 in UpdateTags.
                                    if (numTag.IsWatchDogAlarmEnabled)
                                    {
                                        item.Fields |= AlarmFields.WatchDog;
                                    }

                                    if (numTag.IsFreezeAlarmEnabled)
                                    {
                                        item.Fields |= AlarmFields.Freeze;
                                    }

                                    if (numTag.IsDeviationAlarmEnabled)
                                    {
                                        item.Fields |= AlarmFields.Deviation;
                                    }
                                }
                            }

                            if (newItem)
                            {
                                alarmDoc.Alarms.Add(item);
                            }
                        }
                        else
                        {
                            if (item != null)
                            {
                                alarmDoc.Alarms.Remove(item);
                            }
                        }

                        // The document is saved on every path that reaches here, including
                        // removing an entry that did not exist.
                        alarmDoc.Save();

                        Dictionary<string, List<int>> tags = new Dictionary<string, List<int>>();
                        List<int> types = new List<int>();

                        // Subscribers receive every type code of the tag's kind, whichever alarms
                        // are enabled: 0 and 1 for a boolean tag, 0 to 6 for a numeric one, and an
                        // empty list for any other kind.
                        if (tg is TagBool)
                        {
                            types.Add(0);
                            types.Add(1);
                        }
                        else if (tg is TagNumeric)
                        {
                            types.Add(0);
                            types.Add(1);
                            types.Add(2);
                            types.Add(3);
                            types.Add(4);
                            types.Add(5);
                            types.Add(6);
                        }

                        // The key is tg's own name rather than the tagName argument.
                        tags.Add(tg.Name.ValueString, types);

                        // The document name sent is the root TagManager's name, and forceRemove is
                        // true, which in this class happens only here.
                        UpdateTagsAlarmEvent?.Invoke(tagManager.Name, saveAlarmHist, tags, true);

                        return true;
                    }
                }
            }
            else
            {
                string error = string.Format(StringTable.SVTags_SaveHist_Error_NoTag, "SVTags.SetSaveHist", tagName);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, error);
            }

            return false;
        }

        #endregion
    }
}
