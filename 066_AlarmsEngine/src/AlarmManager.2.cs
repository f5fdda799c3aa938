/*
 * Records alarm events for monitored tags, either as daily files in the project's Alarms folder or
 * as rows in per-group database tables. It also reads alarm history back from either store, merges
 * redundancy alarm files into the primary files, and sends e-mail or WhatsApp notifications for
 * active alarms. AddAlarmItem fills an in-memory table that maps each tag to its monitored fields
 * and their config items. onAlarmEvent consults that table to choose between WriteAlarmItemOnDisk
 * and WriteAlarmItemOnDatabase, and then calls AlarmOnEventRemote. File access goes through named
 * mutexes built from the file path, so readers, writers and the merge step serialize on the same
 * file. A single DatabaseManager is cached and replaced whenever a call needs a different
 * connection string.
 */
using AlarmsEditor;
using ConfigSuite.Internationalization;
using ConfigSuite.Notifications;
using ConfigSuite.ProjectSettings;
using Kernel.Alarm;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Kernel.Messages;
using ZentaDex.Libs;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using TagsGroupEditor;
using TagsGroupEditor.Util;
using static Kernel.Helpers.RedundancyHelper;

namespace AlarmsEngine
{
    /// <summary>
    /// Keeps per-tag alarm configuration in memory and routes alarm events to file or database
    /// storage and to notifications. Its instance methods share state without locking, apart from
    /// the per-alarm lock in onAlarmEvent.
    /// </summary>
    public class AlarmManager
    {
        /*Tag,Field*/
        private Dictionary<string, Dictionary<AlarmFields, AlarmConfigItem>> _tagAlarmsTable;
        /// <summary>
        /// The cached database manager shared by the table check, the database writes and the
        /// queries. Each of those replaces it when its DatabaseConnection differs from the one the
        /// call needs, so it always reflects the last connection used. It stays null until one of
        /// those paths creates it.
        /// </summary>
        private DatabaseManager _dbManager;
        /// <summary>
        /// Maps an upper-cased tag name to its notification items. The dictionary uses the default
        /// case-sensitive comparer, so both AddAlarmNotification and AlarmOnEventRemote upper-case
        /// the key to keep lookups consistent.
        /// </summary>
        private Dictionary<string, List<AlarmNotificationItem>> d_TagsAlarmNotifications;


        public AlarmManager()
        {
            // The case-insensitive comparer means the ToUpper calls used before lookups elsewhere
            // are not needed for matching: "tank1" and "TANK1" reach the same entry.
            _tagAlarmsTable = new Dictionary<string, Dictionary<AlarmFields, AlarmConfigItem>>(StringComparer.InvariantCultureIgnoreCase);
            d_TagsAlarmNotifications = new Dictionary<string, List<AlarmNotificationItem>>();
        }
        #region input methods Alarm Server

        /// <summary>
        /// Builds "&lt;project&gt;/Alarms/&lt;tag&gt;.ALR" with no date part, so it does not match
        /// the daily names that AssembleFilename produces for the event files.
        /// </summary>
        public static string ProprietaryFilePath(string tagName)
        {
            string path = Paths.AppendProjectPath("Alarms");
            string fileName = string.Format("{0}.ALR", tagName);
            return Path.Combine(path, fileName);
        }

        /// <summary>
        /// Produces the daily file name "&lt;TAG&gt;_&lt;yyyyMMdd&gt;.ALR". The tag is upper-cased
        /// on Windows, so "Line1" and "LINE1" both give "LINE1_&lt;yyyyMMdd&gt;.ALR". That keeps
        /// the mutex names built from these paths identical for the same file. If formatting
        /// throws, the error is logged and "" is returned.
        /// </summary>
        private string AssembleFilename(string sTag, DateTime date)
        {
            string filename = ""; //will be returned empty in case an exception happens
            try
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) //actually Windows is case insensitive
                {
                    sTag = sTag.ToUpper();
                }
                filename = string.Format("{0}_{1:yyyyMMdd}.ALR", sTag, date);
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.alarmmanager, "alarmmanager AssembleFilename", ex);
            }
            return filename;
        }

        public void AddAlarmItem(AlarmItem item)
        {
            // Registers one table entry per field of the item. A null item or an empty tag is
            // ignored.
            if (item == null || string.IsNullOrEmpty(item.Tag)) return;

            string tag = item.Tag;
            // Collapses ", " to "," so a tag written as "A, B" and one written as "A,B" share a
            // table key.
            if (tag.Contains(", "))
            {
                tag = tag.Replace(", ", ",");
            }
            AlarmFields field = item.Fields;
            // Enum.ToString renders a combined flags value as comma-separated names, such as "X,
            // Y". Each name is trimmed, parsed back to a single field and registered separately. A
            // single value yields exactly one entry.
            string[] fileds = field.ToString().Split(',');
            for (int i = 0; i < fileds.Length; i++)
            {
                string r = fileds[i];
                var prevField = (AlarmFields)Enum.Parse(typeof(AlarmFields), r.Trim());
                AddItemInTable(item, tag, prevField);
            }
        }

        /// <summary>
        /// Derives the database table name from the item's Group. Example with '\' as the
        /// separator: Group "Plant/Area/Alarms" gives plant "Plant_Area_" and last segment
        /// "Alarms". The result is "alr_Plant_Area_Alarms_" followed by the connection suffix. The
        /// suffix part is omitted when the cached manager has no connection. The method reads
        /// _dbManager without a null check, so _dbManager must already be set, as CheckTable does
        /// before calling it.
        /// </summary>
        public string GetItemTableName(AlarmItem item)
        {
            string group = item.Group.Replace("/", Path.DirectorySeparatorChar.ToString());

            string dbName = "alr_";
            string plant = group.Contains(Path.DirectorySeparatorChar) ? (group.Substring(0, group.LastIndexOf(Path.DirectorySeparatorChar)).Replace("\\", "_") + "_") : "";
            string dbSufix = !string.IsNullOrEmpty(_dbManager.DatabaseConnection) ? ("_" + DatabaseManager.GetSuffixDatabaseConnection(_dbManager.DatabaseConnection)) : "";
            string tagName = group.Substring(group.LastIndexOf(Path.DirectorySeparatorChar) + 1);

            return dbName + plant + tagName + dbSufix;
        }

        /// <summary>
        /// Ensures the item's table exists on the item's connection. The method returns false when
        /// the connection attempt fails. If the table is missing, it returns the result of creating
        /// it with the getTableFields schema. Otherwise it returns true.
        /// </summary>
        public bool CheckTable(AlarmItem item)
        {

            // The manager is reused only when the connection string is identical. Otherwise it is
            // replaced, so later calls that read _dbManager see this item's connection.
            if (_dbManager is null || _dbManager.DatabaseConnection != item.DatabaseConnection)
            {
                _dbManager = new DatabaseManager(item.DatabaseConnection);
            }

            if (_dbManager.TryConnect(10) == false) return false;

            string tableName = GetItemTableName(item);

            if (!_dbManager.CheckTableExists(tableName))
            {

                List<DataBaseItems> fields = getTableFields();
                return _dbManager.CreateTable(tableName, fields);
            }
            return true;
        }

        /// <summary>
        /// Merges an item into the tag/field table in one of three ways. A known tag and field
        /// passes the item to the existing config through addItemConfig. A known tag with a new
        /// field adds a fresh AlarmConfigItem. An unknown tag creates its inner dictionary with
        /// that single field.
        /// </summary>
        private void AddItemInTable(AlarmItem e, string tag, AlarmFields field)
        {
            Dictionary<AlarmFields, AlarmConfigItem> old;
            if (_tagAlarmsTable.TryGetValue(tag, out old))
            {
                AlarmConfigItem conf;
                if (old.TryGetValue(field, out conf))
                {
                    conf.addItemConfig(e);
                }
                else
                {
                    old.Add(field, new AlarmConfigItem(e, field));
                }
            }
            else
            {
                _tagAlarmsTable.Add(tag, new Dictionary<AlarmFields, AlarmConfigItem> { { field, new AlarmConfigItem(e, field) } });
            }
        }

        /// <summary>
        /// A null item or an empty tag does nothing. Otherwise the tag and all of its monitored
        /// fields are dropped together.
        /// </summary>
        public void RemoveAlarmItem(AlarmItem item)
        {
            if (string.IsNullOrEmpty(item?.Tag)) return;
            RemoveMonitoredTag(item.Tag);
        }

        public void RemoveMonitoredTag(string tagName)
        {
            // Removes the whole tag entry with every field under it. There is no per-field removal
            // here; UpdateTagsAlarmEnabledChanged handles single fields.
            if (string.IsNullOrEmpty(tagName) || _tagAlarmsTable == null) return;
            if (_tagAlarmsTable.ContainsKey(tagName))
                _tagAlarmsTable.Remove(tagName);
        }

        public bool IsTagMonitored(string sTag)
        {
            return _tagAlarmsTable.ContainsKey(sTag);
        }

        /// <summary>
        /// Returns the Group of the config registered for the normalized tag and field. It returns
        /// "" when either the tag or the field is not registered.
        /// </summary>
        public string GetTagAlarmDocument(string sTag, AlarmFields type)
        {
            string tagName = DeleteKnownAliasTag(sTag);

            if (_tagAlarmsTable.TryGetValue(tagName, out Dictionary<AlarmFields, AlarmConfigItem> value))
            {
                if (value.TryGetValue(type, out AlarmConfigItem value1))
                {
                    return value1.Group;
                }
            }
            return "";
        }

        /// <summary>
        /// Busca na lista de tags a estrutura da tag passada como parametro
        /// </summary>
        /// <param name="tagName">string of the TagName</param>
        /// <param name="tagsGroup">List of all tags registered</param>
        /// <returns>string of the tag structure allocated to tha tagname passed as argument.</returns>
        public string GetTagGroup(string tagName, Dictionary<string, List<string>> tagsGroup)
        {
            string group = "";
            if (string.IsNullOrEmpty(tagName)) return group;
            if (tagsGroup == null) tagsGroup = TagsGroupUtil.GetAllTagsGroup();
            foreach (KeyValuePair<string, List<string>> keyDirValue in tagsGroup)
            {
                // for cycle in dictionary values of tagnames
                foreach (string tag in keyDirValue.Value)
                {
                    if (string.Equals(tag, tagName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        group = keyDirValue.Key;
                        // This break leaves only the inner loop. The non-empty check below then
                        // stops the outer loop, so the first matching group wins.
                        break;
                    }
                }
                //check is true is founded our tag passed in send method
                if (!string.IsNullOrEmpty(group))
                    break;
            }

            return group;
        }

        /// <summary>
        /// Returns the AlarmType stored for the tag and field, or -1 when either is unregistered.
        /// onAlarmEvent treats 0 as file storage and any other value as database storage.
        /// </summary>
        public int GetTagSaveType(string sTag, AlarmFields type)
        {
            int val = -1;
            string tagName = DeleteKnownAliasTag(sTag);

            if (!_tagAlarmsTable.TryGetValue(tagName, out Dictionary<AlarmFields, AlarmConfigItem> value))
                return val;
            if (!value.TryGetValue(type, out AlarmConfigItem confItem))
                return val;
            val = confItem.AlarmType;
            return val;
        }

        /// <summary>
        /// Prefers the connection stored on the registered config. If that is missing or empty, it
        /// falls back to the alarm document found by tag name. The fallback receives the original
        /// sTag, not the normalized name. The result is "" when neither source provides a
        /// connection.
        /// </summary>
        public string GetTagDatabaseConnection(string sTag, AlarmFields type)
        {
            string tagName = DeleteKnownAliasTag(sTag);

            string required = "";
            if (_tagAlarmsTable.TryGetValue(tagName, out Dictionary<AlarmFields, AlarmConfigItem> value))
            {
                if (value.TryGetValue(type, out AlarmConfigItem confItem))
                    required = confItem.DatabaseConnection;
            }
            if (string.IsNullOrEmpty(required))
            {
                ADocument aDoc = AlarmsEditor.Util.AlarmsUtil.GetAlarmDocumentByTagName(sTag);
                if (aDoc != null)
                {
                    required = aDoc.DatabaseConnection;
                }
            }
            return required;
        }

        /// <summary>
        /// Returns the numeric values of every field registered for the tag. The list is empty for
        /// a blank tag or an unknown tag.
        /// </summary>
        public List<int> GetTagMonitoredFields(string sTag)
        {
            List<int> fields = new List<int>();
            if (_tagAlarmsTable == null || string.IsNullOrWhiteSpace(sTag))
                return fields;

            string tagName = DeleteKnownAliasTag(sTag);

            if (_tagAlarmsTable.TryGetValue(tagName, out Dictionary<AlarmFields, AlarmConfigItem> values) && values != null)
            {
                foreach (AlarmFields field in values.Keys)
                {
                    fields.Add((int)field);
                }
            }

            return fields;
        }

        private string DeleteKnownAliasTag(string sTag)
        {
            if (sTag is null)
            {
                return string.Empty;
            }

            sTag = sTag.Replace(" ", ""); //some attributes are harvested with a blank space

            if (sTag.StartsWith('@'.ToString()))
            {
                sTag = sTag.Substring(1);
            }
            else if (sTag.StartsWith('#'.ToString()))
            {
                sTag = sTag.Substring(1);
            }

            return sTag;
        }

        #endregion

        /// <summary>
        /// Adds or removes one monitored field for a tag already in the table. Unknown tags are
        /// ignored. The new entry is built from a clone of the tag's first config item, with only
        /// its Fields changed.
        /// </summary>
        public void UpdateTagsAlarmEnabledChanged(string tagName, int type, bool enable)
        {
            if (string.IsNullOrEmpty(tagName)) return;

            if (tagName.Contains("/"))
            {
                // Keeps the second '/'-separated segment. For example, "Group/Tank1" becomes
                // "Tank1", and "A/B/C" becomes "B".
                tagName = tagName.Split('/')[1];
            }

            if (!_tagAlarmsTable.TryGetValue(tagName.ToUpper(), out Dictionary<AlarmFields, AlarmConfigItem> dict))
                return;
            AlarmFields newField = (AlarmFields)type;
            KeyValuePair<AlarmFields, AlarmConfigItem> first = dict.First();
            AlarmItem newItem = first.Value.Clone() as AlarmItem;
            // Clone must produce an AlarmItem. Otherwise the cast yields null and nothing changes.
            if (newItem == null)
                return;
            newItem.Fields = (AlarmFields)type;
            if (enable)
            {
                AddItemInTable(newItem, tagName, newField);
            }
            else
            {
                // Removing an unregistered field is a no-op.
                dict.Remove(newField);
                // When the last field is removed, an entry under field value 0 is added. That
                // keeps the tag in the table, so IsTagMonitored still reports it.
                if (dict.Count == 0)
                {
                    newItem.Fields = (AlarmFields)0;
                    AddItemInTable(newItem, tagName, newItem.Fields);
                }
            }
        }

        /// <summary>
        /// Applies a new storage type and connection string to every field entry of every tag in
        /// the named alarm document. Tags without table entries, or a document that cannot be
        /// found, leave the table unchanged.
        /// </summary>
        public void AlarmConfigChanged(string docName, int alarmType, string connItem)
        {
            ADocument alr = AlarmsEditor.Util.AlarmsUtil.GetAlarmDocument(docName);

            if (alr != null)
            {
                foreach (AlarmItem item in alr.Alarms)
                {
                    if (_tagAlarmsTable.TryGetValue(item.Tag.ToUpper(), out Dictionary<AlarmFields, AlarmConfigItem> dict))
                    {
                        foreach (var confItem in dict)
                        {
                            confItem.Value.AlarmType = alarmType;
                            confItem.Value.DatabaseConnection = connItem;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Entry point for an alarm event. The event is stored once for each registered field of
        /// the tag that AlarmUtils.IsChecked accepts with the event's field. Storage goes to file
        /// when AlarmType is 0 and to the database otherwise.
        /// </summary>
        public void onAlarmEvent(IAlarm item, AlarmFields type)
        {
            if (string.IsNullOrWhiteSpace(item.TagName))
                return;

            string tag = item.TagName;
            if (tag.Contains(", "))
            {
                tag = tag.Replace(", ", ",");
            }

            // Locking on the alarm object serializes concurrent events for the same alarm
            // instance. It does not serialize events for different alarm objects that share a tag.
            lock (item)
            {
                if (_tagAlarmsTable.TryGetValue(tag.ToUpper(), out Dictionary<AlarmFields, AlarmConfigItem> dict))
                {
                    foreach (KeyValuePair<AlarmFields, AlarmConfigItem> W in dict)
                    {
                        // The description is refreshed on every entry of the tag before the field
                        // filter, so entries that are skipped still carry the latest description.
                        W.Value.TagDescription = item.TagDescription;
                        if (!AlarmUtils.IsChecked(W.Key, type))
                            continue;

                        if (W.Value.AlarmType == 0)
                        {
                            WriteAlarmItemOnDisk(item, W.Value);
                        }
                        else
                        {
                            WriteAlarmItemOnDatabase(item, W.Value);
                        }
                    }
                }
            }

            // Runs outside the lock, and also when the tag has no table entry. Notifications
            // depend only on d_TagsAlarmNotifications.
            AlarmOnEventRemote(tag, item, type);
        }

        /// <summary>
        /// Appends already-built items to daily files under Paths.AlarmsPath. Each file is named
        /// from the dictionary key and the item's OrderTime. A null or empty dictionary does
        /// nothing.
        /// </summary>
        public void WriteDiscrepantItems(Dictionary<string, AlarmEngItem[]> items)
        {
            if (items != null && items.Count > 0)
            {
                Mutex mutex = null;
                FileStream logFile = null;
                StreamWriter writerLog = null;
                string oldDay = null;
                try
                {
                foreach (var tagDicAlarm in items)
                {
                    foreach (var st in tagDicAlarm.Value)
                    {
                        var timeStartAlarm = st.OrderTime;
                        string name = AssembleFilename(tagDicAlarm.Key, timeStartAlarm);
                        string location = Path.Combine(Paths.AlarmsPath, name);
                        if (oldDay == null || oldDay != name)
                        {
                            if (writerLog != null)
                            {
                                writerLog.Close();
                            }
                            if (logFile != null)
                            {
                                logFile.Close();
                                logFile.Dispose();
                            }

                            // Opens the file in Append mode, so existing lines are kept and a
                            // missing file is created.
                            logFile = new FileStream(location, FileMode.Append, FileAccess.Write);
                            writerLog = new StreamWriter(logFile);
                        }
                        if (writerLog == null)
                        {
                            continue;
                        }
                        // A named mutex is acquired for each line. It is derived from the full
                        // path with separators turned into '_', so it is shared with any other
                        // code or process that uses the same path string. If the mutex already
                        // existed, WaitOne blocks until the current owner releases it.
                        mutex = new Mutex(true, location.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out bool createdNew);
                        if (!createdNew)
                        {
                            mutex.WaitOne();
                        }
                        try
                        {
                            writerLog.WriteLine(st.Serialize());
                        }
                        finally
                        {
                            mutex?.ReleaseMutex();
                            mutex?.Dispose();
                            mutex = null;
                        }
                    }
                }
                }
                finally
                {
                // Closes whatever stream is still open once all items are written, or after an
                // exception. Exceptions from this method are not caught and reach the caller.
                if (writerLog != null)
                {
                    writerLog.Close();
                    writerLog = null;
                }
                if (logFile != null)
                {
                    logFile.Dispose();
                    logFile.Close();
                    logFile = null;
                }
                }
            }
        }

        /// <summary>
        /// Appends one event line to the group's daily file. On a redundant installation, a server
        /// in Standby writes nothing. The file is named from confItem.Group and the alarm's start
        /// date; for example, Group "Line1" gives "LINE1_&lt;yyyyMMdd&gt;.ALR" on Windows.
        /// </summary>
        public void WriteAlarmItemOnDisk(IAlarm alarm, AlarmConfigItem confItem)
        {
            if (ProjectSettingsHandler.IsAppRedundant && Kernel.Helpers.RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.Standby) return;

            AlarmEngItem eventItem = null;
            var now = confItem.Group;
            string name = AssembleFilename(now, alarm.StartTimeDate);
            string location = Paths.AppendProjectPath("Alarms") + Path.DirectorySeparatorChar.ToString() + name;
            Mutex mutex = null;
            FileStream logFile = null;
            StreamWriter writerLog = null;
            try
            {
                // The mutex name comes from the file path, so this write, the file reader and the
                // redundancy merge for the same file wait on one another.
                mutex = new Mutex(true, location.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out bool createdNew);
                if (!createdNew)
                {
                    mutex.WaitOne();
                }
                eventItem = new AlarmEngItem(alarm);
                logFile = new FileStream(location, FileMode.Append, FileAccess.Write);
                writerLog = new StreamWriter(logFile);
                writerLog.WriteLine(eventItem.Serialize());

                RuntimeLogger.Log(LogLevel.MessageSeverity.debug, RuntimeSource.alarmmanager, string.Format(StringTable.AlarmManager_DebugLog_Disk, alarm.TagName, alarm.AlarmType));
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so one failed write does not stop the
                // other fields handled in onAlarmEvent.
                RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.alarmmanager, "WriteAlarmItemOnDisk -- ", ex);
            }
            finally
            {
                eventItem?.Dispose();
                eventItem = null;
                if (writerLog != null && writerLog.BaseStream.CanWrite)
                {
                    writerLog.Close();
                    writerLog = null;
                }
                if (logFile != null)
                {
                    logFile.Close();
                    logFile.Dispose();
                    logFile = null;
                }
                mutex?.ReleaseMutex();
            }
        }

        /// <summary>
        /// Schema for every alarm table that CheckTable creates. Times are DECIMAL columns because
        /// prepateItemParam stores them as tick counts.
        /// </summary>
        private List<DataBaseItems> getTableFields()
        {
            return new List<DataBaseItems>()
                {
                    new DataBaseItems("tagName", "", "VARCHAR", DbType.String),
                    new DataBaseItems("alarmState", "", "INTEGER", DbType.Int32),
                    new DataBaseItems("lastAlarmState", "", "INTEGER", DbType.Int32),
                    new DataBaseItems("type", "", "VARCHAR", DbType.String),
                    new DataBaseItems("priorityInt", "", "INTEGER", DbType.Int32),
                    new DataBaseItems("messageString", "", "VARCHAR", DbType.String),
                    new DataBaseItems("groupString", "", "VARCHAR", DbType.String),
                    new DataBaseItems("ts", "", "DECIMAL", DbType.Decimal),
                    new DataBaseItems("ackTimeDate", "", "DECIMAL", DbType.Decimal),
                    new DataBaseItems("returnTimeDate", "", "DECIMAL", DbType.Decimal),
                    new DataBaseItems("tagDescription", "", "VARCHAR", DbType.String),
                    new DataBaseItems("tagValue", "", "VARCHAR", DbType.String),
                    new DataBaseItems("commentary", "", "VARCHAR", DbType.String)
                };
        }

        /// <summary>
        /// Builds one row for an event using the same 13 column names and types as getTableFields,
        /// so rows match the schema CheckTable creates. Start, ack and return times are stored as
        /// UTC ticks. A missing ack or return time is stored as 0, and a null tag value or
        /// commentary is stored as "".
        /// </summary>
        private List<DataBaseItems> prepateItemParam(IAlarm e)
        {
            List<DataBaseItems> aItem = new List<DataBaseItems>()
                {
                    new DataBaseItems("tagName", e.TagName, "VARCHAR", DbType.String),
                    new DataBaseItems("alarmState", (int)e.AlarmStateEnum, "INTEGER", DbType.Int32),
                    new DataBaseItems("lastAlarmState", (int)e.LastAlarmStateEnum, "INTEGER", DbType.Int32),
                    new DataBaseItems("type", e.Type, "VARCHAR", DbType.String),
                    new DataBaseItems("priorityInt", e.PriorityInt, "INTEGER", DbType.Int32),
                    new DataBaseItems("messageString", e.MessageString, "VARCHAR", DbType.String),
                    new DataBaseItems("groupString", e.GroupString, "VARCHAR", DbType.String),
                    new DataBaseItems("ts",e.StartTimeDate.ToUniversalTime().Ticks , "DECIMAL", DbType.Decimal),
                    new DataBaseItems("ackTimeDate", e.AckTimeDate != null? e.AckTimeDate.Value.ToUniversalTime().Ticks :0, "DECIMAL", DbType.Decimal),
                    new DataBaseItems("returnTimeDate",e.ReturnTimeDate != null? e.ReturnTimeDate.Value.ToUniversalTime().Ticks :0, "DECIMAL", DbType.Decimal),
                    new DataBaseItems("tagDescription",e.TagDescription , "VARCHAR", DbType.String),
                    new DataBaseItems("tagValue", e.TagValue ?? "", "VARCHAR", DbType.String),
                    new DataBaseItems("commentary",e.Commentary ?? "" , "VARCHAR", DbType.String)
                };
            return aItem;
        }

        /// <summary>
        /// Exposes the cached manager. It is null until a table check, a database write or a query
        /// has created it.
        /// </summary>
        public DatabaseManager DatabaseManager
        {
            get { return _dbManager; }
        }

        /// <summary>
        /// Inserts one event row. On a redundant installation, a server that is Offline, Standby or
        /// Passive skips the write, which is a wider condition than the disk write uses.
        /// </summary>
        private void WriteAlarmItemOnDatabase(IAlarm e, AlarmConfigItem o)
        {
            if (ProjectSettingsHandler.IsAppRedundant && (ServerStatus == StatusOfServer.Offline || ServerStatus == StatusOfServer.Standby || ServerStatus == StatusOfServer.Passive)) return;

            Mutex mutex = null;
            try
            {
                string name = AssembleFilename(o.Group, e.StartTimeDate);
                string location = Paths.AppendProjectPath("Alarms") + Path.DirectorySeparatorChar.ToString() + name;

                // The mutex uses the same daily-file name as the disk write, so file and database
                // writes for the same group and day also wait on each other.
                mutex = new Mutex(true, location.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out bool createdNew);
                if (!createdNew)
                {
                    mutex.WaitOne();
                }
                // Without a connection string, the error is logged and the method returns. The
                // finally block still releases the mutex.
                if (string.IsNullOrEmpty(o.DatabaseConnection))
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.alarmmanager, string.Format(StringTable.Alarm_NoDatabaseItem, e.TagName));
                    return;
                }

                if (_dbManager == null) _dbManager = new DatabaseManager(o.DatabaseConnection);
                if (_dbManager.DatabaseConnection != o.DatabaseConnection)
                {
                    _dbManager = new DatabaseManager(o.DatabaseConnection);
                }

                List<List<DataBaseItems>> props = new List<List<DataBaseItems>>()
                {
                    prepateItemParam(e)
                };
                // Splits the Group into a prefix and a table name. Example with '\' as the
                // separator: "Plant/Area/Alarms" gives dbName "alr_Plant_Area_" and table
                // "Alarms". A Group with no separator gives dbName "alr_" and the whole Group as
                // the table name. Unlike GetItemTableName, no connection suffix is added here.
                var local = o.Group.Replace("/", Path.DirectorySeparatorChar.ToString());
                string dbName = "alr_" + (local.Contains(Path.DirectorySeparatorChar) ? (local.Substring(0, local.LastIndexOf(Path.DirectorySeparatorChar)).Replace("\\", "_") + "_") : "");
                var table = local.Substring(local.LastIndexOf(Path.DirectorySeparatorChar) + 1);

                if (_dbManager.SaveItem(table, props, dbName, o.DatabaseConnection, false, true))
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.debug, RuntimeSource.alarmmanager, string.Format(StringTable.AlarmManager_DebugLog_Database, e.TagName, e.AlarmType));
                }
                else
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.alarmmanager, string.Format(StringTable.AlarmManager_DebugLog_Database_Error, e.TagName, e.AlarmType, string.IsNullOrEmpty(_dbManager.ConnectionError) ? StringTable.Database_Connection_Error : _dbManager.ConnectionError));
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.alarmmanager, "WriteEventItemOnDatabase -- ", ex);
            }
            finally
            {
                mutex?.ReleaseMutex();
            }
        }

        /// <summary>
        /// Reads from the day's alarm file the items of the given tags and fields
        /// </summary>
        public IList<AlarmHistItem> getAlarmDataFromFile(string tagGroup, Dictionary<string, List<AlarmFields>> items, DateTime day)
        {
            List<AlarmHistItem> items1 = new List<AlarmHistItem>();
            if (items.Count > 0)
            {
                string path = Paths.AppendProjectPath("Alarms");
                string name = AssembleFilename(tagGroup, day);
                string location = string.Concat(path, Path.DirectorySeparatorChar.ToString(), name);
                if (File.Exists(location))
                {
                    Mutex mutex = null;
                    FileStream in_file = null;
                    StreamReader sr = null;
                    try
                    {
                        mutex = new Mutex(true, location.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out bool createdNew);
                        if (!createdNew)
                        {
                            mutex.WaitOne();
                        }
                        // FileShare.Read lets other readers open the file at the same time.
                        // Writers are still held back by the shared mutex acquired above.
                        in_file = new FileStream(location, FileMode.Open, FileAccess.Read, FileShare.Read);
                        sr = new StreamReader(in_file);
                        while (!sr.EndOfStream)
                        {
                            AlarmEngItem logitem = AlarmEngItem.Deserialize(sr.ReadLine());
                            if (logitem != null && !string.IsNullOrEmpty(logitem.TagName) && items.TryGetValue(logitem.TagName.ToUpper(), out List<AlarmFields> fields) && fields.Contains(logitem.AlarmType))
                                items1.Add(logitem);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A read error is logged, and the items matched before the error are still
                        // returned.
                        RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.alarmmanager, "getAlarmDataFromFile -- ", ex);
                    }
                    finally
                    {
                        if (sr != null && sr.BaseStream.CanRead)
                        {
                            sr.Close();
                            sr = null;
                        }
                        if (in_file != null && in_file.CanRead)
                        {
                            in_file.Close();
                            in_file.Dispose();
                            in_file = null;
                        }
                        mutex?.ReleaseMutex();
                    }
                }
            }
            return items1;
        }

        /// <summary>
        /// Reads one tag field's alarm rows for the 24 hours starting at day. Example: day at
        /// midnight gives day through 23:59:59 of that day. An unregistered tag has an empty group,
        /// so the table name becomes "alr__" followed by the suffix.
        /// </summary>
        public IList<AlarmHistItem> getAlarmDataFromDB(string tagName, DateTime day, AlarmFields field)
        {
            if (tagName.StartsWith('@'.ToString()) || tagName.StartsWith('#'.ToString()))
            {
                tagName = tagName.Substring(1);
            }

            string conn = GetTagDatabaseConnection(tagName, field);
            string group = GetTagAlarmDocument(tagName, field);
            if (_dbManager is null || _dbManager.DatabaseConnection != conn)
            {
                _dbManager = new DatabaseManager(conn);
            }

            // Builds the table name from the full group with both '/' and the platform separator
            // turned into '_'. For example, "Plant/Alarms" becomes "alr_Plant_Alarms_" followed by
            // the suffix that GetSuffix returns for the connection.
            string itemName = "alr_" + group.Replace("/", Path.DirectorySeparatorChar.ToString()).Replace(Path.DirectorySeparatorChar.ToString(), "_") + "_" + _dbManager.GetSuffix(conn);

            return _dbManager.GetAlarmItems(itemName, day, day.AddDays(1).AddSeconds(-1));
        }

        /// <summary>
        /// This method is used to process redundancy task of merging the two servers alarm letfover files.
        /// Only the alarm server will process this task. Both alarm servers log files will be merged in
        /// a single log file in the proper chronological order assuring log consistency.
        /// </summary>
        public void ProcessAlarmHistoryRedundancyFileMerge()
        {
            // Processes only files ending in ".ALR_redundancy". Each one is merged into the
            // primary file named by cutting the path at its last '_'. For example,
            // "X_<yyyyMMdd>.ALR_redundancy" maps to "X_<yyyyMMdd>.ALR".
            string[] LogFiles = Directory.GetFiles(Kernel.Helpers.Paths.AlarmsPath);
            foreach (string log_file in LogFiles)
            {
                Mutex mutex = null;

                StreamReader reader = null;
                StreamWriter outputFile = null;
                string line;
                string alarm_file;
                List<AlarmEngItem> redundancy_alarm_items = null;
                List<AlarmEngItem> primary_alarm_items = null;

                try
                {
                    if (!log_file.EndsWith(".ALR_redundancy"))
                        continue;

                    reader = new StreamReader(log_file);
                    redundancy_alarm_items = new List<AlarmEngItem>();
                    primary_alarm_items = new List<AlarmEngItem>();
                    while ((line = reader.ReadLine()) != null)
                    {
                        redundancy_alarm_items.Add(AlarmEngItem.Deserialize(line));
                    }
                    reader.Close();

                    alarm_file = log_file.Substring(0, log_file.LastIndexOf("_"));
                    mutex = new Mutex(true, alarm_file.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out bool createdNew);
                    if (!createdNew)
                    {
                        mutex.WaitOne();
                    }
                    // Creates an empty primary file if needed, so the merge also works when only
                    // the redundant server logged that day.
                    if (!File.Exists(alarm_file))
                    {
                        File.Create(alarm_file).Dispose();
                    }

                    reader = new StreamReader(alarm_file);
                    while ((line = reader.ReadLine()) != null)
                    {
                        primary_alarm_items.Add(AlarmEngItem.Deserialize(line));
                    }
                    reader.Close();

                    // Union drops items that compare equal under AlarmEngItem's equality. OrderBy
                    // then sorts by start ticks and keeps the original order for equal times. The
                    // primary file is then rewritten in full with the sorted result.
                    var result_set = primary_alarm_items.Union(redundancy_alarm_items).ToList().OrderBy(st => st.StartTimeDate.Ticks);
                    outputFile = new StreamWriter(alarm_file);
                    foreach (AlarmEngItem s in result_set)
                    {
                        outputFile.WriteLine(s.Serialize());
                    }

                    outputFile.Close();

                    // The redundancy file is deleted only after a successful rewrite. If any step
                    // throws, the error is logged and the file is kept, so a later call retries
                    // it.
                    File.Delete(log_file);
                }
                catch (Exception ex)
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.error, RuntimeSource.alarmmanager, "Merging alarm history redundancy files -- ", ex);
                }
                finally
                {
                    reader?.Close();
                    outputFile?.Close();
                    mutex?.ReleaseMutex();
                }
            }

            // The flag is cleared only when no ".ALR_redundancy" file is left in the folder. A
            // file that failed to merge keeps the flag set.
            var remaining_file = Array.Find(Directory.GetFiles(Kernel.Helpers.Paths.AlarmsPath), s => s.EndsWith(".ALR_redundancy"));
            if (remaining_file != null && !remaining_file.Equals(""))
                return;

            Kernel.Helpers.RedundancyHelper.HasALRFileToProcess = false;
        }

        /// <summary>
        /// This method is used to query the DB for the alarm items of the specific history group and the field information.
        /// </summary>
        /// <param name="group">locals: exact file ex: "Alarm_4_D1"; other's Alarm_4_*</param>
        /// <param name="itemsName">string identifier of the alarm items based on the selection</param>
        public IList<AlarmHistItem> getAlarmDataFromDB(string group, List<Tuple<string, AlarmFields>> itemsName, DateTime start, DateTime end)
        {
            string tagName = "";
            AlarmFields field = (AlarmFields)0;
            foreach (Tuple<string, AlarmFields> tagItem in itemsName)
            {
                tagName = tagItem.Item1;
                field = tagItem.Item2;
                break;
            }
            if (tagName.StartsWith('@'.ToString()) || tagName.StartsWith('#'.ToString()))
            {
                tagName = tagName.Substring(1);
            }

            string conn = GetTagDatabaseConnection(tagName, field);
            if (_dbManager is null || _dbManager.DatabaseConnection != conn)
            {
                _dbManager = new DatabaseManager(conn);
            }

            // Turns '/' and '\' in the group into '_'. For example, "Plant/Alarm_4" becomes
            // "alr_Plant_Alarm_4_" followed by the suffix that GetSuffix returns for the
            // connection.
            string itemName = "alr_" + group.Replace("/", "\\").Replace("\\", "_") + "_" + _dbManager.GetSuffix(conn);

            return _dbManager.GetAlarmItems(itemName, itemsName, start, end);
        }

        /// <summary>
        /// This method is used to add in memory the collection of alarm notifications of a given tag
        /// </summary>
        /// <param name="tagName">String identifier of tag with alarms</param>
        /// <param name="item">Alarm Notification Item that contains the data of the notification</param>
        public void AddAlarmNotification(string tagName, AlarmNotificationItem item)
        {
            List<AlarmNotificationItem> itemCollection;
            if (!d_TagsAlarmNotifications.TryGetValue(tagName.ToUpper(), out itemCollection))
            {
                itemCollection = new List<AlarmNotificationItem>();
                d_TagsAlarmNotifications.Add(tagName.ToUpper(), itemCollection);
            }

            itemCollection.Add(item);
        }

        /// <summary>
        /// Sends notifications only when the alarm state is active. Notification items that are
        /// disabled, or that are not configured for the event's field, are skipped. A
        /// NotificationType of 0 sends an e-mail, 1 sends a WhatsApp message, and any other type is
        /// ignored.
        /// </summary>
        private void AlarmOnEventRemote(string e, IAlarm o, AlarmFields s)
        {
            if (o.AlarmStateEnum != EnumAlarmState.active) return;

            if (!d_TagsAlarmNotifications.TryGetValue(e.ToUpper(), out List<AlarmNotificationItem> value))
                return;

            foreach (AlarmNotificationItem w in value)
            {
                if (w.IsNotificationEnabled() == false || !w.HasConfigured(s)) continue;

                IEnumerator<NotificationItem> notificationsList = w.NotificationItems.GetEnumerator();
                while (notificationsList.MoveNext())
                {
                    NotificationItem notification = notificationsList.Current;
                    if (notification.NotificationType == 0)
                    {
                        List<EmailSetting> prefEmailSettings = ConfigSuite.ProjectSettings.ProjectSettingsHandler.Emails;
                        if (prefEmailSettings.Count > 0)
                        {
                            // The sender alias is always taken from the first configured e-mail
                            // entry. The recipient is the entry whose Alias equals the
                            // notification's Alias, and nothing is sent when no entry matches.
                            string aliasEmail = prefEmailSettings[0].Alias;
                            EmailSetting email = prefEmailSettings.FirstOrDefault(x => x.Alias == notification.Alias);

                            if (email != null)
                            {
                                // Subject and body are filled from their templates using the tag,
                                // the field name, the tag value and the alarm message.
                                string emailSubject = w.ParseMessage(w.Subject, e, s.ToString(), o.TagValue, o.MessageString);
                                string emailBody = w.ParseMessage(w.Body, e, s.ToString(), o.TagValue, o.MessageString);
                                SVApplications.SendEmail(aliasEmail, email.Email, emailSubject, emailBody);
                            }
                        }
                    }
                    else if (notification.NotificationType == 1)
                    {
                        var prefWhatsAppSettings = ConfigSuite.ProjectSettings.ProjectSettingsHandler.WhatsApps;
                        if (prefWhatsAppSettings.Count > 0)
                        {
                            // As with e-mail, the first configured WhatsApp entry provides the
                            // sender alias. The contact whose Alias matches the notification
                            // provides the phone number.
                            string alias = prefWhatsAppSettings[0].Alias;
                            var contact = prefWhatsAppSettings.FirstOrDefault(x => x.Alias == notification.Alias);
                            if (contact != null)
                            {
                                string msgBody = w.ParseMessage(w.Body, e, s.ToString(), o.TagValue, o.MessageString);
                                SVApplications.SendWhatsApp(alias, contact.Phone, msgBody);
                            }
                        }
                    }
                }
            }
        }
    }
}
