/*
 * Keeps, for each tag, one alarm configuration per alarm field and a list of notification
 * settings, and uses them to route alarm events. AddAlarmItem splits an item's field flags into
 * single fields and stores one AlarmConfigItem per tag and field. onAlarmEvent queues valid events
 * on a background task; for each matching field it writes to a database table when the config's
 * AlarmType is nonzero, or otherwise to a daily .ALR file, and then sends notifications. File
 * readers and writers take a named mutex derived from the file path, so separate processes
 * serialize on the same daily file. History queries read those files back, or read tables named
 * "alr_" plus the group path plus a connection suffix, through one cached DatabaseManager that is
 * replaced whenever another connection string is needed.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AlarmsEditor;
using ConfigSuite.Internationalization;
using ConfigSuite.Notifications;
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.Alarm;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Kernel.Messages;
using ZentaDex.Libs;
using TagsGroupEditor;

#endregion

namespace AlarmsEngine
{
    /// <summary>
    /// This class holds the alarm configuration per tag and per alarm type, in a case-insensitive
    /// map, along with the notification settings. Alarm events and enable changes use the map
    /// under one lock.
    /// </summary>
    public class AlarmManager
    {
        /// <summary>
        /// Outer key is the tag name, upper-cased on insert and compared case-insensitively. Inner
        /// key is a single alarm field (or 0, see UpdateTagsAlarmEnabledChanged), mapped to the
        /// config that decides save type, group and connection for that field.
        /// </summary>
        private readonly Dictionary<string, Dictionary<AlarmFields, AlarmConfigItem>> _tags;
        /// <summary>
        /// Shared by CheckTable, WriteAlarmItemOnDatabase and both getAlarmDataFromDB overloads.
        /// Each of them replaces it when its connection string differs from the one needed, so it
        /// holds the manager of the last connection used. It is null until the first of those
        /// calls.
        /// </summary>
        private DatabaseManager _dbManagerForCreateTables;
        /// <summary>
        /// Keyed by tag name upper-cased with ", " collapsed to ","; the default comparer is
        /// case-sensitive, so SendEmail upper-cases its lookup the same way. A tag may hold several
        /// notification items, kept in the order added.
        /// </summary>
        private readonly Dictionary<string, List<AlarmNotificationItem>> _alarmsNotification;
        /// <summary>
        /// Taken by onAlarmEventAsync and UpdateTagsAlarmEnabledChanged.
        /// </summary>
        private readonly object _lock = new object();

        public AlarmManager()
        {
            _tags = new Dictionary<string, Dictionary<AlarmFields, AlarmConfigItem>>(StringComparer.InvariantCultureIgnoreCase);
            _alarmsNotification = new Dictionary<string, List<AlarmNotificationItem>>();
        }

        /// <summary>
        /// Builds "&lt;tag&gt;.ALR" inside the project's Alarms folder, e.g. tag "Pump1" gives
        /// "&lt;project&gt;/Alarms/Pump1.ALR". No check is made on tagName.
        /// </summary>
        public static string ProprietaryFilePath(string tagName)
        {
            var pathOfFile = Paths.AppendProjectPath("Alarms");

            var tagFileExtension = string.Format("{0}.ALR", tagName);
            return Path.Combine(pathOfFile, tagFileExtension);
        }

        /// <summary>
        /// Produces "&lt;group&gt;_&lt;yyyyMMdd&gt;.ALR", the daily file name shared by disk
        /// writes, database writes (as a mutex name), file reads and timed-out item writes. For
        /// example, group "Line1" on Windows gives "LINE1_" followed by the eight-digit date.
        /// </summary>
        private string AssembleFilename(string group, DateTime day)
        {
            string alarmFileName = null;

            try
            {
                // Windows file names ignore case, so upper-casing keeps the name, and the mutex
                // name built from it, identical however the group was spelled. Other platforms
                // keep the case because their file names are case-sensitive.
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                    group = group.ToUpper();

                alarmFileName = string.Format("{0}_{1:yyyyMMdd}.ALR",
                    group, day);
            }
            catch (Exception e)
            {
                // Any exception, such as a null group reaching ToUpper on Windows, is logged and
                // yields an empty name.
                alarmFileName = "";
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Alarm, "alarmmanager AssembleFilename", e);
            }

            return alarmFileName;
        }

        /// <summary>
        /// Registers each single field of the item under its tag. A null item or an empty tag adds
        /// nothing.
        /// </summary>
        public void AddAlarmItem(AlarmItem item)
        {
            if (item != null)
            {
                var alarmTag = item.Tag;

                if (!string.IsNullOrEmpty(alarmTag))
                {
                    // Same ", " to "," normalization as onAlarmEventAsync, RemoveAlarmItem and
                    // AddAlarmNotification apply, so all of them build the same key.
                    if (alarmTag.Contains(", "))
                    {
                        alarmTag = alarmTag.Replace(", ", ",");
                    }
                    var alarmMessages = item.Fields;

                    // A flags enum formats combined values as names separated by ", ", so
                    // splitting and trimming yields one name per field. For example, High|Low
                    // gives "High, Low", which becomes two entries, High and Low.
                    var typeStrings = alarmMessages.ToString().Split(',');
                    foreach (var typeString in typeStrings)
                    {
                        // Enum.Parse throws on an unknown name. Nothing here catches it, so the
                        // exception reaches the caller and the remaining fields are not added.
                        var type = (AlarmFields)Enum.Parse(typeof(AlarmFields), typeString.Trim());

                        // Updates all monitored tags
                        AddOrUpdateTagsDictionary(item, alarmTag, type);
                    }
                }
            }
        }

        /// <summary>
        /// Builds "alr_" + parent path segments joined by "_" + the last segment +
        /// "_&lt;suffix&gt;" when a connection is set. For example, group "Area/Line/Doc" gives
        /// "alr_Area_Line_Doc_&lt;suffix&gt;", and a group with no separator gives
        /// "alr_Doc_&lt;suffix&gt;". It reads the cached manager, so it needs CheckTable to have
        /// set that manager for this item's connection first.
        /// </summary>
        public string GetItemTableName(AlarmItem item)
        {
            var itemGroup = item.Group.Replace("/", Path.DirectorySeparatorChar.ToString());

            var tableName = "alr_";
            tableName += (itemGroup.Contains(Path.DirectorySeparatorChar))
                ? itemGroup.Substring(0, itemGroup.LastIndexOf(Path.DirectorySeparatorChar)).Replace(Path.DirectorySeparatorChar.ToString(), "_") + "_"
                : "";
            // The suffix comes from the cached manager's connection, not the item's. CheckTable
            // makes the two equal before calling.
            var suffixDatabase = !string.IsNullOrEmpty(_dbManagerForCreateTables.DatabaseConnection)
                ? "_" + DatabaseManager.GetSuffixDatabaseConnection(_dbManagerForCreateTables.DatabaseConnection) : "";
            // The last segment is cut at the platform separator from the converted group.
            var tableItemName = itemGroup.Substring(itemGroup.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            tableName = tableName + tableItemName + suffixDatabase;

            return tableName;
        }

        /// <summary>
        /// Returns true when the item's history table already exists or was just created. It
        /// returns false for a null item, an empty connection, a failed connection or an empty tag.
        /// </summary>
        public bool CheckTable(AlarmItem item)
        {
            if (item != null)
            {
                // The cached manager is replaced whenever the item's connection differs, even when
                // that connection is empty, so later calls that reuse it see this connection.
                if (_dbManagerForCreateTables == null || _dbManagerForCreateTables.DatabaseConnection != item.DatabaseConnection)
                    _dbManagerForCreateTables = new DatabaseManager(item.DatabaseConnection);

                if (!string.IsNullOrEmpty(item.DatabaseConnection) && _dbManagerForCreateTables != null)
                {
                    if (_dbManagerForCreateTables.DatabaseConnection != item.DatabaseConnection)
                        _dbManagerForCreateTables = new DatabaseManager(item.DatabaseConnection);

                    // Connecting comes first because both the existence check and the table
                    // creation need an open connection.
                    if (_dbManagerForCreateTables.TryConnect() && !string.IsNullOrEmpty(item.Tag))
                    {
                        var tableName = GetItemTableName(item);

                        if (_dbManagerForCreateTables.CheckTableExists(tableName))
                            return true;

                        // The column list matches the names that createDictionary fills on insert,
                        // so later SaveItem calls find every column.
                        var tableData = CreateAlarmHistTables();
                        return _dbManagerForCreateTables.CreateTable(tableName, tableData);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Handles three cases. If the tag and field exist, the item is merged into the existing
        /// config through addItemConfig. If only the tag exists, a new config is added for the
        /// field. If the tag is new, it gets a new inner map. The TryGetValue checks keep
        /// Dictionary.Add from throwing on a duplicate key. Locking is up to the caller;
        /// UpdateTagsAlarmEnabledChanged calls this under _lock.
        /// </summary>
        private void AddOrUpdateTagsDictionary(AlarmItem e, string tagName, AlarmFields type)
        {
            // tags have different attributes
            if (_tags.TryGetValue(tagName.ToUpper(), out Dictionary<AlarmFields, AlarmConfigItem> tagsDictionary))
            {
                if (tagsDictionary.TryGetValue(type, out var alarmConfigItem))
                {
                    alarmConfigItem.addItemConfig(e);
                    return;
                }
                // inserts a new type
                tagsDictionary.Add(type, new AlarmConfigItem(e, type));
                return;
            }

            // tag doesn't exists
            tagsDictionary = new Dictionary<AlarmFields, AlarmConfigItem>
            {
                [type] = new AlarmConfigItem(e, type)
            };
            _tags.Add(tagName.ToUpper(), tagsDictionary);
        }

        /// <summary>
        /// Drops the whole tag entry, with every field, not just the fields named in the item.
        /// </summary>
        public void RemoveAlarmItem(AlarmItem item)
        {
            if (item != null)
            {
                var sTag = item.Tag;
                if (!string.IsNullOrEmpty(sTag))
                    RemoveMonitoredTag(sTag.Replace(", ", ","));
            }
        }

        /// <summary>
        /// The case-insensitive comparer lets "pump1" remove "PUMP1" without upper-casing. A tag
        /// that is not present is ignored.
        /// </summary>
        public void RemoveMonitoredTag(string tagName)
        {
            if (string.IsNullOrEmpty(tagName))
                return;

            if (_tags == null)
                return;

            if (_tags.ContainsKey(tagName))
            {
                _tags.Remove(tagName);
            }
        }

        /// <summary>
        /// The lookup ignores case but applies no ", " normalization or prefix stripping, unlike
        /// the getters that go through CleanTagName.
        /// </summary>
        public bool IsTagMonitored(string sTag)
        {
            return _tags.ContainsKey(sTag);
        }

        /// <summary>
        /// Returns the Group of the config for this tag and field, or "" when either is not
        /// configured. getAlarmDataFromDB uses it to build the table name.
        /// </summary>
        public string GetTagAlarmDocument(string sTag, AlarmFields type)
        {
            // item name
            var alarmItemGroupTag = "";

            // tag name
            var tag = CleanTagName(sTag);

            if (_tags.TryGetValue(tag, out Dictionary<AlarmFields, AlarmConfigItem> tagDictionary) && tagDictionary.TryGetValue(type, out var item))
            {
                alarmItemGroupTag = item.Group;
            }

            return alarmItemGroupTag;
        }

        /// <summary>
        /// Searches a group-to-tags map for the first group whose list contains the tag, ignoring
        /// case. When the tag appears in several groups, dictionary enumeration order decides which
        /// one wins. A null map is loaded through TagsGroupUtil. The result is "" for an empty tag
        /// or no match.
        /// </summary>
        public string GetTagGroup(string tagName, Dictionary<string, List<string>> tagsGroup)
        {
            var group = "";

            if (!string.IsNullOrEmpty(tagName))
            {
                if (tagsGroup == null)
                    tagsGroup = TagsGroupEditor.Util.TagsGroupUtil.GetAllTagsGroup(false);

                foreach (var item in tagsGroup)
                {
                    foreach (string tag in item.Value)
                    {
                        if (tag.Equals(tagName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            group = item.Key;
                            break;
                        }
                    }
                    // The break at the inner loop only leaves that loop; this check stops the
                    // outer loop once a group is found.
                    if (!string.IsNullOrEmpty(group))
                        break;
                }
            }
            return group;
        }

        /// <summary>
        /// Returns -1 when the tag or field is not configured. Otherwise it returns the config's
        /// AlarmType, where 0 means the daily file and any other value means the database, as
        /// onAlarmEventAsync decides.
        /// </summary>
        public int GetTagSaveType(string sTag, AlarmFields type)
        {
            // tag alarm save type
            var tagSaveType = -1;

            // tag name
            var tag = CleanTagName(sTag);

            if (_tags.TryGetValue(tag, out var tagDictionary))
            {
                if (tagDictionary.TryGetValue(type, out var item))
                {
                    tagSaveType = item.AlarmType;
                }
            }
            return tagSaveType;
        }

        /// <summary>
        /// The field's own config gives the connection. If the tag is known but the field is not,
        /// the connection of the alarm document found by the original sTag is used instead. An
        /// unknown tag gives "".
        /// </summary>
        public string GetTagDatabaseConnection(string sTag, AlarmFields type)
        {
            var alarmItemConn = "";

            // tag name
            var tag = CleanTagName(sTag);

            if (_tags.TryGetValue(tag, out var tagDictionary))
            {
                // alarm config item
                if (tagDictionary.TryGetValue(type, out var item))
                {                    
                    alarmItemConn = item.DatabaseConnection;
                }
                else// if configured in alarm document, this will be the backup
                {
                    var alarmDocument = AlarmsEditor.Util.AlarmsUtil.GetAlarmDocumentByTagName(sTag);
                    if (alarmDocument != null)
                        alarmItemConn = alarmDocument.DatabaseConnection;
                }

                if (!string.IsNullOrEmpty(alarmItemConn))
                    return alarmItemConn;
            }
            return alarmItemConn;
        }


        /// <summary>
        /// Gets tag monitored fields, that is, tag alarms types/stats/fields that are enabled for this tag: High, Hhigh, low, Llow, Deviation, Rate.
        /// </summary>
        public List<int> GetTagMonitoredFields(string sTag)
        {
            // The list holds the int values of the tag's field keys in dictionary order. It is
            // empty for a blank or unknown tag and can hold 0 after the last field of a tag was
            // disabled.
            List<int> monitoredFields = new List<int>();
            if (_tags == null || string.IsNullOrWhiteSpace(sTag))
                return monitoredFields;

            var tagKey = CleanTagName(sTag);
            if (_tags.TryGetValue(tagKey, out Dictionary<AlarmFields, AlarmConfigItem> alarmsPerTag))
            {
                if (alarmsPerTag != null)
                {
                    foreach (AlarmFields alarmType in alarmsPerTag.Keys)
                        monitoredFields.Add((int)alarmType);
                }
            }
            return monitoredFields;
        }

        private string CleanTagName(string tagName)
        {
            if (tagName == null)
                return string.Empty;

            tagName = tagName.Replace(" ", "");

            if (tagName.StartsWith("@") || tagName.StartsWith("#"))
                tagName = tagName.Substring(1);

            return tagName;
        }

        /// <summary>
        /// Enables or disables one field of a tag at runtime. It does nothing for an empty name or
        /// a tag that is not in the map.
        /// </summary>
        public void UpdateTagsAlarmEnabledChanged(string tagName, int type, bool enable)
        {
            Dictionary<AlarmFields, AlarmConfigItem> tagsDictionary;
            AlarmFields alarmType;
            AlarmItem item;

            if (!string.IsNullOrEmpty(tagName))
            {
                // tag name format: group/tag_name
                if (tagName.Contains("/"))
                    tagName = tagName.Split('/')[1];

                lock (_lock)
                {
                    if (_tags.TryGetValue(tagName.ToUpper(), out tagsDictionary))
                    {
                        // The int is cast without validation, so any value becomes a field key.
                        alarmType = (AlarmFields)type;
                    }
                    else
                        return;

                    // The first config serves as a template. It is cloned so that changing Fields
                    // below leaves the stored config untouched. A clone that is not an AlarmItem
                    // stops the update.
                    item = tagsDictionary.First().Value.Clone() as AlarmItem;
                    if (item == null)
                        return;

                    // Enabling sets the template to the single field. AddOrUpdateTagsDictionary
                    // then merges it into an existing config for that field or adds a new one.
                    if (enable)
                    {
                        item.Fields = (AlarmFields)type;
                    }
                    else
                    {
                        // Disabling a field that is not configured changes nothing.
                        if (tagsDictionary.ContainsKey(alarmType))
                            tagsDictionary.Remove(alarmType);
                        else
                            return;

                        // Disabling leaves other types untouched. Only when the last type is removed
                        // is an entry with Fields 0 added back, under key 0, so no type of it is stored.
                        if (tagsDictionary.Count != 0)
                            return;

                        item.Fields = 0;
                    }

                    // updates main table
                    AddOrUpdateTagsDictionary(item, tagName, item.Fields);
                }
            }
        }

        /// <summary>
        /// Every field config of each tag listed in the named document gets the new connection and
        /// save type, so later events for those tags go to the database or to disk according to
        /// alarmType. Tags missing from the map are skipped, and an unknown document changes
        /// nothing.
        /// </summary>
        public void AlarmConfigChanged(string docName, int alarmType, string connItem)
        {
            // get document
            ADocument document = AlarmsEditor.Util.AlarmsUtil.GetAlarmDocument(docName);

            if (document != null)
            {
                foreach (AlarmItem item in document.Alarms)
                {
                    if (_tags.TryGetValue(item.Tag.ToUpper(), out var windowsDictionary))
                    {
                        foreach (var config in windowsDictionary)
                        {
                            config.Value.DatabaseConnection = connItem;
                            config.Value.AlarmType = alarmType;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When a alarm event occurs
        /// 1- Writes the item on disk
        /// 2- Writes on database
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="type"> </param>
        public void onAlarmEvent(IAlarm item, AlarmFields type)
        {
            // Null items, the default state and blank tag names are dropped before any task is
            // queued; the async method repeats the check inside its task.
            if (item != null && item.AlarmStateEnum != default(EnumAlarmState) && !string.IsNullOrWhiteSpace(item.TagName))
            {
                onAlarmEventAsync(item, type);
            }
        }

        /// <summary>
        /// Returns to the caller once the work is queued and gives it no task to wait on. Writes
        /// and notifications therefore finish later, and two events queued close together can run
        /// in either order; the lock only keeps them from overlapping.
        /// </summary>
        public async void onAlarmEventAsync(IAlarm item, AlarmFields type)
        {
            await Task.Run(() =>
            {
                if (item == null || item.AlarmStateEnum == default(EnumAlarmState) || string.IsNullOrWhiteSpace(item.TagName))
                    return;

                var tagName = item.TagName;
                if (tagName.Contains(", "))
                    tagName = tagName.Replace(", ", ",");

                // The shared lock serializes all alarm events with each other and with enable
                // changes, so the tag map and the cached database manager are not changed while
                // an event uses them.
                lock (_lock)
                {
                    // The map's comparer ignores case, so upper-casing here only aligns with how
                    // keys were stored.
                    if (_tags.TryGetValue(tagName.ToUpper(), out var alarmConfigItem))
                    {
                        foreach (var config in alarmConfigItem)
                        {
                            // The description is refreshed on every config of the tag, including
                            // configs for fields this event does not match.
                            config.Value.TagDescription = item.TagDescription;

                            // Configs whose key AlarmUtils.IsChecked rejects for the event's type
                            // are skipped, so one event reaches only the matching fields.
                            if (!AlarmUtils.IsChecked(config.Key, type))
                                continue;

                            // A nonzero AlarmType sends the event to the database and zero sends
                            // it to the daily file. Different fields of one tag can therefore go
                            // to different stores.
                            if (config.Value.AlarmType != 0)
                            {
                                WriteAlarmItemOnDatabase(item, config.Value);
                            }
                            else
                            {
                                WriteAlarmItemOnDisk(item, config.Value);
                            }
                        }
                    }
                }

                // Runs outside the lock, after all writes for the event.
                SendEmail(tagName, item, type);
            });
        }

        /// <summary>
        /// Writes the discrepant items.
        /// </summary>
        /// <param name="items">The items.</param>
        public void WriteDiscrepantItems(Dictionary<string, AlarmEngItem[]> items)
        {
            // items on timed out
            if (items != null && items.Count > 0)
            {
                Mutex mut;
                FileStream fs = null;
                StreamWriter sw = null;
                string lastkey = null;

                try
                {
                foreach (var itemAndKey in items)
                {
                    foreach (var timeOutItem in itemAndKey.Value)
                    {
                        DateTime day = timeOutItem.OrderTime;

                        // if same file, doesn't open stream
                        var key = AssembleFilename(itemAndKey.Key, day);
                        var filePath = Path.Combine(Paths.AlarmsPath, key);

                        if (lastkey == null || lastkey != key)
                        {
                            if (sw != null) sw.Close();
                            if (fs != null) { fs.Close(); fs.Dispose(); }
                            fs = new FileStream(filePath, FileMode.Append, FileAccess.Write);
                            sw = new StreamWriter(fs);
                        }

                        if (sw != null)
                        {
                            bool createdNew;
                            // global mutex
                            mut = new Mutex(true, filePath.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out createdNew);
                            if (!createdNew)
                                mut.WaitOne();

                            try
                            {
                                sw.WriteLine(timeOutItem.Serialize());
                            }
                            finally
                            {
                                if (mut != null)
                                {
                                    // Released and disposed after every line, so other writers can
                                    // take the file between items.
                                    mut.ReleaseMutex();
                                    mut.Dispose();
                                    mut = null;
                                }
                            }
                        }
                    }
                }
                }
                finally
                {
                // Runs on success and on failure, so the last file opened is closed either way.
                if (sw != null)
                {
                    sw.Close();
                    sw = null;
                }
                if (fs != null)
                {
                    fs.Dispose();
                    fs.Close();
                    fs = null;
                }
                }
            }
        }


        /// <summary>
        /// Writes the alarm item on disk.
        /// </summary>
        /// <param name="alarm">The alarm.</param>
        public void WriteAlarmItemOnDisk(IAlarm alarm, AlarmConfigItem confItem)
        {
            #region Check Redundancy
            ///***
            ///Escrever os dados no disco APENAS se a maquina for a PRINCIPAL
            ///***
            if ((ProjectSettingsHandler.IsAppRedundant && RedundancyHelper.ServerStatus != RedundancyHelper.StatusOfServer.Running))
                return;
            #endregion Check Redundancy

            AlarmEngItem aden = null;
            Mutex mut = null;

            // cria o nome do ficheiro
            var fileName = AssembleFilename(confItem.Group, alarm.StartTimeDate);

            StreamWriter sw = null;
            FileStream fs = null;
            try
            {
                string fileDirectory = Paths.AppendProjectPath("Alarms") + Path.DirectorySeparatorChar + fileName;

                bool created;
                // The file is opened for append only once the mutex is held, so each writer
                // starts at the end the previous one left.
                mut = new Mutex(true, fileDirectory.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out created); // definir se a escrita vai ser justa
                if (!created)
                    mut.WaitOne();

                fs = new FileStream(fileDirectory, FileMode.Append, FileAccess.Write);
                sw = new StreamWriter(fs);

                // Wraps the alarm so it serializes to the single line that getAlarmDataFromFile
                // deserializes.
                aden = new AlarmEngItem(alarm);

                sw.WriteLine(aden.Serialize());
                // The debug text is built by replacing {0} and {1} in the string-table template
                // with the tag name and alarm type.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Alarm, new StringBuilder(StringTable.AlarmManager_DebugLog_Disk).Replace("{0}", alarm.TagName).Replace("{1}", alarm.AlarmType.ToString()).ToString());
            }
            catch (Exception e)
            {
                // Failures are logged and not rethrown, so onAlarmEventAsync moves on to the next
                // config of the tag.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Alarm, "WriteAlarmItemOnDisk -- ", e);
            }
            finally
            {
                // neste if não temos de testar se teve exceção, por mais exceções que aconteçam o filestream e o streamwriter são fechados e ficheiro libertado
                if (aden != null)
                {
                    aden.Dispose();
                    aden = null;
                }
                if (sw != null)
                {
                    // Closing the writer flushes its buffer into the file. The mutex is released
                    // last, after both streams are closed, so the next holder opens a complete
                    // file.
                    if (sw.BaseStream.CanWrite)
                    {
                        sw.Close();
                        sw = null;
                    }
                }
                if (fs != null)
                {
                    fs.Close();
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

        /// <summary>
        /// Schema of the alarm history table, with 13 columns and empty values, used by CheckTable
        /// to create the table. The names and order match createDictionary.
        /// </summary>
        private List<DataBaseItems> CreateAlarmHistTables()
        {
            return new List<DataBaseItems>()
            {
                new DataBaseItems("tagName", "", "VARCHAR", DbType.String, false, false),
                new DataBaseItems("alarmState", "", "INTEGER", DbType.Int32, false, false),
                new DataBaseItems("lastAlarmState", "", "INTEGER", DbType.Int32, false, false),
                new DataBaseItems("type", "", "VARCHAR", DbType.String, false, false),
                new DataBaseItems("priorityInt", "", "INTEGER", DbType.Int32, false, false),
                new DataBaseItems("messageString", "", "VARCHAR", DbType.String, false, false),
                new DataBaseItems("groupString", "", "VARCHAR", DbType.String, false, false),
                new DataBaseItems("ts", "", "DECIMAL", DbType.Decimal, false, false),
                new DataBaseItems("ackTimeDate", "", "DECIMAL", DbType.Decimal, false, false),
                new DataBaseItems("returnTimeDate", "", "DECIMAL", DbType.Decimal, false, false),
                new DataBaseItems("tagDescription", "", "VARCHAR", DbType.String, false, false),
                new DataBaseItems("tagValue", "", "VARCHAR", DbType.String, false, false),
                new DataBaseItems("commentary", "", "VARCHAR", DbType.String, false, false)
            };
        }

        /// <summary>
        /// Builds one row for SaveItem. Times are stored as UTC ticks in DECIMAL columns, and a
        /// missing acknowledge or return time is stored as 0; for example, an alarm not yet
        /// acknowledged has ackTimeDate 0. A null tag value or commentary becomes "".
        /// </summary>
        private List<DataBaseItems> createDictionary(IAlarm item)
        {
            var dataDictionary = new List<DataBaseItems>()
            {
                new DataBaseItems("tagName", item.TagName, "VARCHAR",  DbType.String, false, false),
                new DataBaseItems("alarmState", (int)item.AlarmStateEnum, "INTEGER",  DbType.Int32, false, false),
                new DataBaseItems("lastAlarmState", (int)item.LastAlarmStateEnum, "INTEGER",  DbType.Int32, false, false),
                new DataBaseItems("type", item.Type, "VARCHAR", DbType.String, false, false),
                new DataBaseItems("priorityInt", item.PriorityInt, "INTEGER",  DbType.Int32, false, false),
                new DataBaseItems("messageString", item.MessageString, "VARCHAR", DbType.String, false, false),
                new DataBaseItems("groupString", item.GroupString, "VARCHAR", DbType.String, false, false),
                new DataBaseItems("ts", item.StartTimeDate.ToUniversalTime().Ticks, "DECIMAL",  DbType.Decimal, false, false),
                new DataBaseItems("ackTimeDate", item.AckTimeDate == null? 0 : item.AckTimeDate.Value.ToUniversalTime().Ticks, "DECIMAL",  DbType.Decimal, false, false),
                new DataBaseItems("returnTimeDate", item.ReturnTimeDate == null? 0 : item.ReturnTimeDate.Value.ToUniversalTime().Ticks, "DECIMAL",  DbType.Decimal, false, false),
                new DataBaseItems("tagDescription", item.TagDescription, "VARCHAR", DbType.String, false, false),
                new DataBaseItems("tagValue", item.TagValue ?? "", "VARCHAR", DbType.String, false, false),
                new DataBaseItems("commentary", item.Commentary ?? "", "VARCHAR", DbType.String, false, false)
            };
            return dataDictionary;
        }


        /// <summary>
        /// Exposes the cached manager, which is null until a method that needs a connection has
        /// run.
        /// </summary>
        public DatabaseManager DatabaseManager => _dbManagerForCreateTables;

        /// <summary>
        /// Escreve os eventos recebidos na base de dados
        /// </summary>
        /// <param name="alarm">evento recebido e a escrever</param>
        ///<param name="confItem">Configuration</param>
        private void WriteAlarmItemOnDatabase(IAlarm alarm, AlarmConfigItem confItem)
        {
            #region Check Redundancy
            ///***
            ///Escrever os dados APENAS se a maquina for a PRINCIPAL
            ///***
            if (ProjectSettingsHandler.IsAppRedundant && RedundancyHelper.ServerStatus != RedundancyHelper.StatusOfServer.Running)
                return;
            #endregion Check Redundancy

            Mutex mut = null;
            bool mutexOpen = false;

            // cria o nome do ficheiro
            var fileName = AssembleFilename(confItem.Group, alarm.StartTimeDate);
            
            try
            {
                string filePath = Paths.AppendProjectPath("Alarms") + Path.DirectorySeparatorChar + fileName;
                // global mutex
                mut = new Mutex(true, filePath.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out mutexOpen); // definir se a escrita vai ser justa
                if (!mutexOpen)
                    mut.WaitOne();

                //Insert into database
                var itemGroup = confItem.Group.Replace("/", Path.DirectorySeparatorChar.ToString());

                var tableName = "alr_";
                tableName += (itemGroup.Contains(Path.DirectorySeparatorChar))
                    ? itemGroup.Substring(0, itemGroup.LastIndexOf(Path.DirectorySeparatorChar)).Replace(Path.DirectorySeparatorChar.ToString(), "_") + "_"
                    : "";

                var suffixDatabase = !string.IsNullOrEmpty(confItem.DatabaseConnection)
                    ? "_" + DatabaseManager.GetSuffixDatabaseConnection(confItem.DatabaseConnection) : "";

                var tableItemName = itemGroup.Substring(itemGroup.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                tableName = tableName + tableItemName + suffixDatabase;

                // Without a connection no table can be addressed, so the event is logged and
                // dropped. Returning from inside try still runs finally, which releases the mutex.
                if (string.IsNullOrEmpty(confItem.DatabaseConnection))
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Alarm, string.Format(StringTable.Alarm_NoDatabaseItem, alarm.TagName));
                    return;
                }

                if (_dbManagerForCreateTables == null)
                    _dbManagerForCreateTables = new DatabaseManager(confItem.DatabaseConnection);

                // Replaces the cached manager when this config uses a different database, so the
                // insert goes to the right one.
                if (_dbManagerForCreateTables.DatabaseConnection != confItem.DatabaseConnection)
                    _dbManagerForCreateTables = new DatabaseManager(confItem.DatabaseConnection);
                
                var dataDictionaries = new List<List<DataBaseItems>> { createDictionary(alarm) };

                if (
                    _dbManagerForCreateTables.SaveItem(tableItemName, dataDictionaries, tableName, confItem.DatabaseConnection,
                        false, true))
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Alarm, new StringBuilder(StringTable.AlarmManager_DebugLog_Database).Replace("{0}", alarm.TagName).Replace("{1}", alarm.AlarmType.ToString()).ToString());
                }
                else
                {
                    // The error text uses the manager's ConnectionError when one is set and a
                    // generic connection message otherwise.
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Alarm,
                        new StringBuilder(StringTable.AlarmManager_DebugLog_Database_Error).Replace("{0}", alarm.TagName).Replace("{1}", alarm.AlarmType.ToString()).Replace("{2}", string.IsNullOrEmpty(_dbManagerForCreateTables.ConnectionError) ? StringTable.Database_Connection_Error : _dbManagerForCreateTables.ConnectionError).ToString());
                }
            }
            catch (Exception e)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Alarm, "WriteEventItemOnDatabase -- ", e);
            }
            finally
            {
                if (mut != null)
                {
                    mut.ReleaseMutex();
                    mut.Dispose();
                    mut = null;
                }
            }
        }

        /// <summary>
        ///  Se 1- In file and database
        ///  Se 2- Only in file
        ///</summary>
        /// <param name="group">The items wanted.</param>
        /// <param name="items"></param>
        /// <param name="day">The date.</param>
        /// <param name="alarmHistFilter"> </param>
        /// <returns></returns>
        public IList<AlarmHistItem> getAlarmDataFromFile(string tagGroup, Dictionary<string, List<AlarmFields>> items, DateTime day, AlarmHistFilter alarmHistFilter)
        {
            var allItems = new List<AlarmHistItem>();

            if (items.Count > 0)
            {
                string pathOfFile = Paths.AppendProjectPath("Alarms");

                // cria o nome do ficheiro
                var fileName = AssembleFilename(tagGroup, day);
                var fileDirectory = pathOfFile + Path.DirectorySeparatorChar + fileName;

                if (!File.Exists(fileDirectory))
                {
                    return allItems;
                }
                
                Mutex mut = null;
                FileStream fs = null;
                StreamReader sr = null;
                AlarmEngItem aden = null;

                try
                {
                    // global mutex
                    bool mutexOpen;
                    // Same handshake as the writers: if the mutex already exists, WaitOne acquires
                    // it, so the file is not read while another writer holds it.
                    mut = new Mutex(true, fileDirectory.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out mutexOpen); // definir se a escrita vai ser justa
                    if (!mutexOpen)
                        mut.WaitOne();

                    // FileShare.Read lets other readers open the file at the same time while
                    // excluding writers.
                    fs = new FileStream(fileDirectory, FileMode.Open, FileAccess.Read, FileShare.Read);
                    sr = new StreamReader(fs);

                    while (!sr.EndOfStream)
                    {
                        var line = sr.ReadLine();
                        
                        // Lines that do not deserialize to an item, or that have no tag name, are
                        // skipped. If an exception occurs partway through, the items read so far
                        // are still returned after logging.
                        aden = AlarmEngItem.Deserialize(line);

                        if (aden != null && !string.IsNullOrEmpty(aden.TagName) && items.TryGetValue(aden.TagName.ToUpper(), out List<AlarmFields> types) && types.Contains(aden.AlarmType))
                        {
                            if (alarmHistFilter != null)
                            {
                                List<object> priorities;
                                // With a "Priority" filter, a line is kept only if some filter
                                // entry parses as an int equal to its PriorityInt. For example,
                                // entries 1 and "3" keep priorities 1 and 3 and skip 2. Without
                                // that filter key, no priority filter is applied.
                                if (alarmHistFilter.Filters.TryGetValue("Priority", out priorities))
                                {
                                    var foundPriority = priorities.FirstOrDefault(p => p != null && int.TryParse(p.ToString(), out var priority) && priority == aden.PriorityInt);
                                    if (foundPriority == null)
                                        continue;
                                }
                            }
                            allItems.Add(aden);
                        }
                    }
                }
                catch (Exception e)
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Alarm, "getAlarmDataFromFile -- ", e);
                }
                finally
                {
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

                    // Released after the streams are closed, so a waiting writer opens the file
                    // only once the reader is finished with it.
                    if (mut != null)
                    {
                        mut.ReleaseMutex();
                        mut.Dispose();
                        mut = null;
                    }
                }
            }
            return allItems;
        }

        /// <summary>
        ///  Se 1- In file and database
        ///  Se 2- Only in file
        /// </summary>
        /// <returns></returns>
        public IList<AlarmHistItem> getAlarmDataFromDB(
            string tagName,
            DateTime day,
           AlarmFields field)
        {
            // Strips one leading "@" or "#" so the name matches the map keys.
            if (tagName.StartsWith("@") || tagName.StartsWith("#"))
                tagName = tagName.Substring(1);

            // Both the connection and the document group come from the tag's config for this
            // field; each is "" when the tag or field is unknown.
            var databaseConn = GetTagDatabaseConnection(tagName, field);
            var alrDocumentName = GetTagAlarmDocument(tagName, field);
            
            if (_dbManagerForCreateTables == null || _dbManagerForCreateTables.DatabaseConnection != databaseConn)
                _dbManagerForCreateTables = new DatabaseManager(databaseConn);

            // Separators in the group become "_", e.g. group "Area/Doc" gives "alr_Area_Doc_"
            // followed by the connection suffix.
            var tableName = "alr_" + alrDocumentName.Replace("/", Path.DirectorySeparatorChar.ToString()).Replace(Path.DirectorySeparatorChar.ToString(), "_") + "_" + _dbManagerForCreateTables.GetSuffix(databaseConn);
            // The range runs from day to one second before the next day, e.g. 00:00:00 to 23:59:59
            // when day is at midnight.
            return _dbManagerForCreateTables.GetAlarmItems(tableName, day, day.AddDays(1).AddSeconds(-1));
        }

        /// <summary>
        /// Processes the alarm hist redundancy file
        ///     This file is created when the passive server turns active
        ///     this file will be merged with the main alarm hist file
        /// </summary>
        public void ProcessAlarmHistoryRedundancyFileMerge()
        {
            // Each file ending ".ALR_redundancy" is merged into the main daily file whose path is
            // the same up to its last "_". For example, "X_yyyyMMdd.ALR_redundancy" merges into
            // "X_yyyyMMdd.ALR". A failure is logged per file; the redundancy file is then not
            // deleted, so it stays for a later run.
            string[] files = Directory.GetFiles(Paths.AlarmsPath);

            foreach (var alarmHistFilePathToMerge in files)
            {
                Mutex mut = null;

                try
                {
                    if (!alarmHistFilePathToMerge.EndsWith(".ALR_redundancy"))
                        continue;

                    var alarmsFromRedundantFile = new List<AlarmEngItem>();
                    var alarmsFromMainFileToMerge = new List<AlarmEngItem>();

                    //read alrhist redundant file
                    string line;
                    // The redundancy file is read before the mutex is taken, because the mutex is
                    // named after the main file.
                    using (var sr = new StreamReader(alarmHistFilePathToMerge))
                    {
                        while ((line = sr.ReadLine()) != null)
                        {
                            var newLine = AlarmEngItem.Deserialize(line);
                            alarmsFromRedundantFile.Add(newLine);
                        }
                    }

                    //get the filename
                    var filename = alarmHistFilePathToMerge.Substring(0, alarmHistFilePathToMerge.LastIndexOf("_"));

                    // global mutex
                    bool mutexOpen;
                    // Named from the main file path in the same way as the writers, so no writer
                    // appends while the main file is being rewritten.
                    mut = new Mutex(true, filename.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out mutexOpen); // definir se a escrita vai ser justa
                    if (!mutexOpen)
                        mut.WaitOne();

                    // Creating an empty main file lets the read below succeed when only the
                    // redundancy file exists for that day.
                    if (!File.Exists(filename))
                        File.Create(filename).Dispose();

                    using (var sr2 = new StreamReader(filename))
                    {
                        //read main alr file
                        while ((line = sr2.ReadLine()) != null)
                        {
                            var newLine = AlarmEngItem.Deserialize(line);
                            alarmsFromMainFileToMerge.Add(newLine);
                        }
                    }

                    //merge both list using union - do not add the same object
                    var union = alarmsFromMainFileToMerge.Union(alarmsFromRedundantFile).Where(st => st != null).ToList().OrderBy(st => st.StartTimeDate.Ticks);
                    // This StreamWriter overwrites the main file with the merged list instead of
                    // appending.
                    using (var sw = new StreamWriter(filename))
                    {
                        foreach (var item in union)
                        {
                            sw.WriteLine(item.Serialize());
                        }
                    }

                    // The redundancy file is deleted only after the main file has been fully
                    // rewritten.
                    File.Delete(alarmHistFilePathToMerge);
                }
                catch (Exception e)
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Alarm, "Merging alarm history redundancy files -- ", e);
                }
                finally
                {
                    if (mut != null)
                    {
                        mut.ReleaseMutex();
                        mut.Dispose();
                        mut = null;
                    }
                }
            }

            // The flag is cleared only when no redundancy file remains, so a merge that failed
            // keeps it set.
            var remainingRedundancyFile = Array.Find(Directory.GetFiles(Paths.AlarmsPath), s => s.EndsWith(".ALR_redundancy"));
            if (string.IsNullOrEmpty(remainingRedundancyFile))
                RedundancyHelper.HasALRFileToProcess = false;
        }

        /// <summary>
        ///  Se 1- In file and database
        ///  Se 2- Only in file
        ///</summary>
        /// <param name="group">The items wanted.</param>
        public IList<AlarmHistItem> getAlarmDataFromDB(
            string group,
            List<Tuple<string, AlarmFields>> itemsName,
            DateTime start,
            DateTime end,
            AlarmHistFilter alarmHistFilter)
        {            
            // obter databasename a partir do nome da tag. porque podemos usar varias bases de dadoss
            string tagName = "";
            // Only the first tuple selects the database, so every requested tag must share one
            // connection. An empty list leaves tagName "" and field 0.
            AlarmFields typeAlarm = 0;
            foreach(var item in itemsName)
            {
                tagName = item.Item1;
                typeAlarm = item.Item2;
                break;
            }

            if (tagName.StartsWith("@") || tagName.StartsWith("#"))
                tagName = tagName.Substring(1);

            var databaseConn = GetTagDatabaseConnection(tagName, typeAlarm);
            
            if (_dbManagerForCreateTables == null || _dbManagerForCreateTables.DatabaseConnection != databaseConn)
                _dbManagerForCreateTables = new DatabaseManager(databaseConn);

            // Both "/" and "\\" become "_", so the name is the same on any platform. Tag, field,
            // time and filter selection are left to GetAlarmItems.
            var tableName = "alr_" + group.Replace("/", "\\").Replace("\\", "_") + "_" + _dbManagerForCreateTables.GetSuffix(databaseConn);
            return _dbManagerForCreateTables.GetAlarmItems(tableName, itemsName, start, end, alarmHistFilter);
        }

        /// <summary>
        /// Adds the alarm notification.
        /// </summary>
        /// <param name="tagName">Tag name.</param>
        /// <param name="item">Item.</param>
        public void AddAlarmNotification(string tagName, AlarmNotificationItem item)
        {
            if (!string.IsNullOrEmpty(tagName))
            {
                if (tagName.Contains(", "))
                {
                    tagName = tagName.Replace(", ", ",");
                }
                List<AlarmNotificationItem> tagsDictionary;
                if (!this._alarmsNotification.TryGetValue(tagName.ToUpper(), out tagsDictionary))
                {
                    tagsDictionary = new List<AlarmNotificationItem>();
                    this._alarmsNotification.Add(tagName.ToUpper(), tagsDictionary);
                }
                tagsDictionary.Add(item);
            }
        }

        /// <summary>
        /// Sends the notifications (email or WhatsApp) when alarm event happens.
        /// </summary>
        /// <param name="tagName">The tag name.</param>
        /// <param name="item">The item.</param>
        /// <param name="type">The type.</param>
        private void SendEmail(string tagName, IAlarm item, AlarmFields type)
        {
            // Only events in the ActiveUnack state notify; acknowledgements and returns send
            // nothing.
            if (item.AlarmStateEnum != EnumAlarmState.ActiveUnack)
                return;

            List<AlarmNotificationItem> alarmsNotification;
            if (this._alarmsNotification.TryGetValue(tagName.ToUpper(), out alarmsNotification))
            {
                foreach (var notificationItem in alarmsNotification)
                {
                    // A notification item must be enabled and configured for this field; otherwise
                    // its settings are skipped.
                    if (!notificationItem.IsNotificationEnabled())
                        continue;
                    if (!notificationItem.HasConfigured(type))
                        continue;

                    foreach (NotificationItem messageSetting in notificationItem.NotificationItems)
                    {
                        // NotificationType 0 sends email and 1 sends WhatsApp; other values send
                        // nothing.
                        if (messageSetting.NotificationType == 0)
                        {
                            var email = ProjectSettingsHandler.Emails;
                            if (email.Count <= 0)
                                continue;

                            // The sender is always the first configured entry. The recipient is
                            // the entry whose Alias matches the setting's Alias, and settings with
                            // no match are skipped.
                            var senderEmail = email[0].Alias;
                            var emailSettingsItem = email.AsEnumerable().FirstOrDefault(e => e.Alias == messageSetting.Alias);
                            if (emailSettingsItem == null)
                                continue;

                            // Subject and body are both filled by ParseMessage with the tag name,
                            // the field name, the tag value and the alarm message.
                            var emailFullMessage = notificationItem.ParseMessage(notificationItem.Subject, tagName, type.ToString(), item.TagValue, item.MessageString);
                            var body = notificationItem.ParseMessage(notificationItem.Body, tagName, type.ToString(), item.TagValue, item.MessageString);
                            ZentaDex.Libs.SVApplications.SendEmail(senderEmail, emailSettingsItem.Email, emailFullMessage, body, null);
                        }
                        else if (messageSetting.NotificationType == 1)
                        {
                            var whatsApps = ProjectSettingsHandler.WhatsApps;
                            if (whatsApps.Count <= 0)
                                continue;

                            // As with email, the sender is the first configured WhatsApp entry and
                            // the recipient is the entry whose Alias matches the setting.
                            var senderPhoneNumber = whatsApps[0].Alias;
                            var whatsAppSettingsItem = whatsApps.AsEnumerable().FirstOrDefault(e => e.Alias == messageSetting.Alias);
                            if (whatsAppSettingsItem == null)
                                continue;

                            var body = notificationItem.ParseMessage(notificationItem.Body, tagName, type.ToString(), item.TagValue, item.MessageString);
                            SVApplications.SendWhatsApp(senderPhoneNumber, whatsAppSettingsItem.Phone, body);
                        }
                    }
                }
            }
        }
    }
}
