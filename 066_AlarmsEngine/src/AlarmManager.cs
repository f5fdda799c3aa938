/*
 * Keeps an in-memory map from tag name to the alarm fields monitored on it and routes
 * non-acknowledged alarm events either to a daily .ALR text file or to a database table, chosen by
 * each config's AlarmType. Configuration calls such as AddAlarmItem, RemoveAlarmItem,
 * UpdateTagsAlarmEnabledChanged, AlarmConfigChanged and AddAlarmNotification fill the maps.
 * onAlarmEvent hands each event to a background task, which writes it under _lock and then sends
 * email or phone notifications. History is read back per day from the .ALR files, or from the
 * database with a fallback to a secondary connection chosen by DatabaseStoreForwardCoordinator.
 * Access to each group's daily file is serialised across processes by a named mutex built from its
 * path, and one cached DatabaseManager is reused until a different connection name is needed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using AlarmsEditor;
using AlarmsEditor.Util;
using ConfigSuite.Internationalization;
using ConfigSuite.Notifications;
using ConfigSuite.ProjectSettings;
using Constants = Kernel.Helpers.Constants;
using Kernel;
using Kernel.Alarm;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Kernel.Messages;
using ZentaDex.Libs;
using TagsGroupEditor;
using TagsGroupEditor.Util;
using static ConfigSuite.ProjectSettings.LogLevel;

namespace AlarmsEngine
{
	/// <summary>
	/// All state lives in instance fields; only ProprietaryFilePath is static, so callers share
	/// alarm configuration only by sharing one instance.
	/// </summary>
	public class AlarmManager
	{
		/// <summary>
		/// Tag name to one AlarmConfigItem per AlarmFields flag. Keys are stored with ", "
		/// collapsed to "," and are compared ignoring case, so a tag has at most one config per
		/// field.
		/// </summary>
		private Dictionary<string, Dictionary<AlarmFields, AlarmConfigItem>> _items;
		/// <summary>
		/// Held while the event task and UpdateTagsAlarmEnabledChanged touch _items, and while
		/// CheckDatabaseManager runs CheckTable, which can replace _databaseManager.
		/// </summary>
		private readonly object _lock;
		/// <summary>
		/// Cached connection shared by table checks, database writes and history reads; each of
		/// them replaces it when the connection name it needs differs from the cached one.
		/// </summary>
		private DatabaseManager _databaseManager;
		/// <summary>
		/// Signatures of table checks currently running in the background; the byte value is
		/// ignored and the dictionary serves as a concurrent set.
		/// </summary>
		private readonly ConcurrentDictionary<string, byte> _inFlightChecks;
		/// <summary>
		/// Uses the default, case-sensitive comparer, which is why every access upper-cases the tag
		/// name first.
		/// </summary>
		private Dictionary<string, List<AlarmNotificationItem>> _notifications;

		public AlarmManager()
		{
			// The case-insensitive comparer lets lookups by tagName.ToUpper() find keys stored in
			// their original case.
			_items = new Dictionary<string, Dictionary<AlarmFields, AlarmConfigItem>>(StringComparer.InvariantCultureIgnoreCase);
			_lock = new object();
			_inFlightChecks = new ConcurrentDictionary<string, byte>(StringComparer.InvariantCultureIgnoreCase);
			_notifications = new Dictionary<string, List<AlarmNotificationItem>>();
		}

		/// <summary>
		/// Per-tag file path under the project's Alarms folder, e.g. tag "Pump1" gives &lt;project
		/// Alarms folder&gt;/Pump1.ALR.
		/// </summary>
		public static string ProprietaryFilePath(string tagName)
		{
			var alarmFolder = Paths.AppendProjectPath("Alarms");

			var filename = $"{tagName}.ALR";

			return Path.Combine(alarmFolder, filename);
		}

		#region Manip File Alr

		/// <summary>
		/// Builds the daily history file name, e.g. group "Line1" gives "LINE1_yyyyMMdd.ALR" on
		/// Windows. On other platforms the case is kept, so writers and readers must pass the group
		/// in the same case there.
		/// </summary>
		private string AssembleFilename(string tagGroup, DateTime date)
		{
			var currentFileName = string.Empty;
			try
			{
				if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
				{
					// On Windows a null group throws here and the method returns "". Elsewhere a
					// null group is interpolated as empty, giving "_yyyyMMdd.ALR".
					tagGroup = tagGroup.ToUpper();
				}

				currentFileName = $"{tagGroup}_{date:yyyyMMdd}.ALR";
			}
			catch (Exception ex)
			{
				RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, "alarmmanager AssembleFilename", ex);
				currentFileName = "";
			}

			return currentFileName;
		}

		/// <summary>
		/// Registers one config per flag set in item.Fields. The tag's ", " is collapsed to "," so
		/// it matches the keys used by the event path. A null item, or one with an empty tag, is
		/// ignored.
		/// </summary>
		public void AddAlarmItem(AlarmItem item)
		{
			if (item == null) return;
			var tagName = item.Tag;

			if (!string.IsNullOrEmpty(tagName))
			{
				if (tagName.Contains(", "))
				{
					tagName = tagName.Replace(", ", ",");
				}
				var fields = item.Fields;
				// A combined flags value prints as "A, B". Splitting on ',' leaves leading spaces,
				// which is why each name is trimmed before Enum.Parse turns it back into a single
				// flag.
				var flags = fields.ToString().Split(',');
				for (int i = 0 ; i < flags.Length ; i++)
				{
					string idToUse = flags[i];
					var flag = (AlarmFields) Enum.Parse(typeof(AlarmFields), idToUse.Trim());

					AddItemAlarm(item, tagName, flag);
				}
			}
		}

		/// <summary>
		/// Table name is derived from the item's Group (not its Tag) plus its connection; a null
		/// item gives "alr_".
		/// </summary>
		public string GetItemTableName(AlarmItem item)
		{
			return AssembleTableName(item?.Group, item?.DatabaseConnection);
		}

		/// <summary>
		/// Turns '/' into the platform separator, then joins every folder part with "_". For
		/// example, "Area/Line1" with connection "Main" gives "alr_Area_Line1_" plus
		/// GetSuffixDatabaseConnection("Main"). "Line1" with no connection gives "alr_Line1".
		/// </summary>
		private string AssembleTableName(string tagName, string databaseConnection)
		{
			tagName = (tagName ?? string.Empty).Replace("/", Path.DirectorySeparatorChar.ToString());

			var teste = $"alr_{(tagName.Contains(Path.DirectorySeparatorChar) ? tagName.Substring(0, tagName.LastIndexOf(Path.DirectorySeparatorChar)).Replace(Path.DirectorySeparatorChar.ToString(), "_") + "_" : "" )}{tagName.Substring(tagName.LastIndexOf(Path.DirectorySeparatorChar) + 1)}{(!string.IsNullOrEmpty(databaseConnection) ? "_" + DatabaseManager.GetSuffixDatabaseConnection(databaseConnection) : "" )}";

			return teste;
		}

		/// <summary>
		/// Returns false for a null item, a missing connection, or a failed TryConnect(10). A
		/// missing table is created with the full column set, and the result of that creation is
		/// returned. Because it may replace the shared _databaseManager, CheckDatabaseManager calls
		/// it under _lock.
		/// </summary>
		public bool CheckTable(AlarmItem item)
		{
			if (item == null)
				return false;

			//Caso não exista o DatabaseConnection definido, ele não faz nada
			if (string.IsNullOrEmpty(item.DatabaseConnection))
				return false;

			if (_databaseManager == null || _databaseManager.DatabaseConnection != item.DatabaseConnection)
				_databaseManager = new DatabaseManager(item.DatabaseConnection);

			if (!_databaseManager.TryConnect(10))
			{
				return false;
			}

			string sTable = GetItemTableName(item);
			if (!_databaseManager.CheckTableExists(sTable))
			{
				// The column list reads _databaseManager.IsSqlLite(), so it must be built after
				// the manager for this connection is set above.
				return _databaseManager.CreateTable(sTable, GetDataBaseItem(item.FormattedTs));
			}

			// With no formatted timestamps configured, an existing table is accepted without
			// inspecting its columns.
			if (item.FormattedTs == 0)
				return true;

			var columnsList = _databaseManager.GetColumnsList(sTable);

			// Column names are compared ignoring case because the database may report them in a
			// different case than they were created with.
			if (!columnsList.Contains("tsFormatted", StringComparer.InvariantCultureIgnoreCase))
			{
				// A CreateColumn result of -1 is treated as success; any other value makes the
				// check fail at once, and the remaining columns are not attempted.
				if (-1 != _databaseManager.CreateColumn(sTable, "tsFormatted", "VARCHAR", false))
				{
					return false;
				}
			}

			if (!columnsList.Contains("ackTimeDateFormatted", StringComparer.InvariantCultureIgnoreCase))
			{
				if (-1 != _databaseManager.CreateColumn(sTable, "ackTimeDateFormatted", "VARCHAR", false))
				{
					return false;
				}
			}

			if (!columnsList.Contains("returnTimeDateFormatted", StringComparer.InvariantCultureIgnoreCase))
			{
				if (-1 != _databaseManager.CreateColumn(sTable, "returnTimeDateFormatted", "VARCHAR", false))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Merges into the map under the exact key given: an existing tag-and-field config absorbs
		/// the item through addItemConfig, otherwise a new config is added. Callers must normalise
		/// tagName first; this method takes no lock.
		/// </summary>
		private void AddItemAlarm(AlarmItem item, string tagName, AlarmFields field)
		{
			if (_items.TryGetValue(tagName, out var items))
			{
				if (items.TryGetValue(field, out var configItem))
				{
					configItem.addItemConfig(item);
				}
				else
				{
					items.Add(field, new AlarmConfigItem(item, field));
				}
			}
			else
			{
				_items.Add(tagName, new Dictionary<AlarmFields, AlarmConfigItem>()
				{
					{field, new AlarmConfigItem(item, field) }
				});
			}
		}

		/// <summary>
		/// Removes every field configured for the tag, not only the flags in item.Fields.
		/// </summary>
		public void RemoveAlarmItem(AlarmItem item)
		{
			if (item == null) return;
			var tagName = item.Tag;
			if (!string.IsNullOrEmpty(tagName))
			{
				RemoveMonitoredTag(tagName.Replace(", ", ","));
			}
		}

		/// <summary>
		/// Only one key can match in a dictionary, so the loop ends after the first removal, when
		/// the next ContainsKey returns false. A null map or an empty name does nothing.
		/// </summary>
		public void RemoveMonitoredTag(string tagName)
		{
			if (!string.IsNullOrEmpty(tagName))
			{
				while (_items != null)
				{
					if (_items.ContainsKey(tagName))
						_items.Remove(tagName);
					else
						break;
				}
			}
		}

		/// <summary>
		/// Uses the raw name (still ignoring case), without the space and '@'/'#' stripping that
		/// the getters below apply.
		/// </summary>
		public bool IsTagMonitored(string sTag)
		{
			return _items.ContainsKey(sTag);
		}

		/// <summary>
		/// Returns the configured alarm group (folder) for a tag and alarm type, or
		/// an empty string when the tag/type is not in the in-memory map.
		/// </summary>
		public string GetTagAlarmDocument(string sTag, AlarmFields type)
		{
			string answer = "";
			// AssembleTagName drops spaces and one leading '@' or '#', so "@Tank 1" is looked up
			// as "Tank1".
			if (_items.TryGetValue(AssembleTagName(sTag), out var items))
			{
				if (items.TryGetValue(type, out var item))
				{
					answer = item.Group;
				}
			}
			return answer;
		}

		/// <summary>
		/// Returns the key of the first group whose tag list contains tagName, ignoring case, or ""
		/// when none does. Passing a null map loads every group through TagsGroupUtil on each call,
		/// so callers looping over many tags should pass a cached map.
		/// </summary>
		public string GetTagGroup(string tagName, Dictionary<string, List<string>> tagsGroup)
		{
			var answer = "";
			if (!string.IsNullOrEmpty(tagName))
			{

				if (tagsGroup == null)
					tagsGroup = TagsGroupUtil.GetAllTagsGroup(false);

				foreach (var item in tagsGroup)
				{
					foreach (var tg in item.Value)
					{
						if (tg.Equals(tagName, StringComparison.InvariantCultureIgnoreCase))
						{
							answer = item.Key;
							break;
						}
					}

					if (!string.IsNullOrEmpty(answer))
						break;
				}
			}
			return answer;
		}

		/// <summary>
		/// Returns -1 when the tag or field is not configured; otherwise returns AlarmType, where 0
		/// means disk file and any other value means database, as branched in onAlarmEventAsync.
		/// </summary>
		public int GetTagSaveType(string sTag, AlarmFields type)
		{
			var answer = -1;
			var tag = AssembleTagName(sTag);
			if (_items.TryGetValue(tag, out var items))
			{
				if (items.TryGetValue(type, out var item))
				{
					answer = item.AlarmType;
				}
			}
			return answer;
		}

		/// <summary>
		/// When the in-memory map has no connection, it falls back to the alarm document found for
		/// the raw sTag. The result is "" only when both lookups fail.
		/// </summary>
		public string GetTagDatabaseConnection(string sTag, AlarmFields type)
		{
			var answer = "";
			if (_items.TryGetValue(AssembleTagName(sTag), out var items))
			{
				if (items.TryGetValue(type, out var item))
				{
					answer = item.DatabaseConnection;
				}
			}

			if (string.IsNullOrEmpty(answer))
			{
				var alarmTable = AlarmsUtil.GetAlarmDocumentByTagName(sTag);
				if (alarmTable != null)
				{
					answer = alarmTable.DatabaseConnection;
				}
			}
			return answer;
		}

		/// <summary>
		/// Returns the numeric values of the configured fields. The list is empty for a null map, a
		/// blank name or an unmonitored tag.
		/// </summary>
		public List<int> GetTagMonitoredFields(string sTag)
		{
			List<int> answer = new List<int>();
			if (_items == null || string.IsNullOrWhiteSpace(sTag))
				return answer;
			var tagName = AssembleTagName(sTag);
			if (_items.TryGetValue(tagName, out var items))
			{
				if (items != null)
				{
					foreach (AlarmFields item in items.Keys)
					{
						answer.Add((int) item);
					}
				}
			}
			return answer;
		}

		/// <summary>
		/// Normalises a tag for lookup: null becomes "", every space is removed, and one leading
		/// '@' or '#' is cut. For example, "#Tank A" becomes "TankA".
		/// </summary>
		private string AssembleTagName(string e)
		{
			if (e == null)
			{
				return string.Empty;
			}

			e = e.Replace(" ", "");

			if (e.StartsWith('@'.ToString()) || e.StartsWith('#'.ToString()))
			{
				e = e.Substring(1);
			}

			return e;
		}

		/// <summary>
		/// For "Group/Tag" the part after the first '/' is used, so "A/B/C" becomes "B". On enable,
		/// the tag's first config is cloned and registered for the single given field. On disable,
		/// that field is removed.
		/// </summary>
		public void UpdateTagsAlarmEnabledChanged(string tagName, int type, bool enable)
		{
			if (string.IsNullOrEmpty(tagName))
				return;

			if (tagName.Contains("/"))
				tagName = tagName.Split('/')[1];

			lock (_lock)
			{
				// ToUpper does not change the match, since _items ignores case.
				if (!_items.TryGetValue(tagName.ToUpper(), out var items))
					return;

				var field = (AlarmFields) type;
				var first = items.First();
				// If the clone is not an AlarmItem, the method returns silently, and this applies
				// to the disable path too.
				var item = first.Value.Clone() as AlarmItem;
				if (item == null)
					return;

				if (enable)
				{
					item.Fields = field;
					AddItemAlarm(item, tagName, field);
					return;
				}

				if (!items.ContainsKey(field))
					return;

				items.Remove(field);

				// When the last field is removed, the tag is re-added under that field with Fields
				// set to None, so the tag stays in _items and IsTagMonitored still reports it.
				if (items.Count == 0)
				{
					item.Fields = AlarmFields.None;
					AddItemAlarm(item, tagName, field);
				}
			}
		}

		/// <summary>
		/// For each alarm in the named document, overwrites AlarmType and DatabaseConnection on
		/// every field config of its tag. FormattedTs changes only for values 0 to 2; a negative
		/// value leaves it as it was, and values above 2 are ignored.
		/// </summary>
		public void AlarmConfigChanged(string docName, int alarmType, string connItem, int formattedTs)
		{
			var doc = AlarmsUtil.GetAlarmDocument(docName);
			if (doc == null) return;
			foreach (var alarm in doc.Alarms)
			{
				if (_items.TryGetValue(alarm.Tag.ToUpper(), out var items))
				{
					foreach (var item in items)
					{
						item.Value.AlarmType = alarmType;
						item.Value.DatabaseConnection = connItem;
						if (formattedTs < 0)
							continue;
						if (formattedTs <= 2)
						{
							item.Value.FormattedTs = formattedTs;
						}
					}
				}
			}
		}

		/// <summary>
		/// Filters before starting the task and returns immediately; the write happens later on a
		/// thread-pool thread.
		/// </summary>
		public void onAlarmEvent(IAlarm item, AlarmFields type)
		{
			if (item == null)
				return;

			if (item.AlarmStateEnum == EnumAlarmState.Acknowledged)
				return;

			if (string.IsNullOrWhiteSpace(item.TagName))
				return;

			onAlarmEventAsync(item, type);
		}

		/// <summary>
		/// Repeats the guards inside the task, collapses ", " to "," to match map keys, then writes
		/// and notifies.
		/// </summary>
		public async void onAlarmEventAsync(IAlarm item, AlarmFields type)
		{
			await System.Threading.Tasks.Task.Run(() =>
			{
				if (item == null)
					return;

				if (item.AlarmStateEnum == EnumAlarmState.Acknowledged)
					return;

				if (string.IsNullOrWhiteSpace(item.TagName))
					return;

				var tagName = item.TagName;
				if (tagName.Contains(", "))
				{
					tagName = tagName.Replace(", ", ",");
				}

				// Locking on the shared lock serialises concurrent events and changes to the
				// monitored items. The notification is sent outside the lock.
				lock (_lock)
				{
					if (_items.TryGetValue(tagName.ToUpper(), out var items))
					{
						foreach (var configItem in items)
						{
							// The description is refreshed on every config of the tag, even for
							// fields this event does not cover.
							configItem.Value.TagDescription = item.TagDescription;

							// Only configs for which AlarmUtils.IsChecked accepts the config's
							// field together with the event's field are written.
							if (!AlarmUtils.IsChecked(configItem.Key, type))
								continue;

							// A non-zero AlarmType sends the event to the database; zero appends
							// it to the group's daily file.
							if (configItem.Value.AlarmType != 0)
							{
								WriteEventItemOnDatabase(item, configItem.Value);
							}
							else
							{
								WriteAlarmItemOnDisk(item, configItem.Value);
							}
						}
					}
				}

				// Runs after the lock is released, so slow email or phone sends do not delay other
				// events' writes.
				SendAlarmNotification(tagName, item, type);
			});
		}

		/// <summary>
		/// Appends history items, keyed by group, to daily files under Paths.AlarmsPath. The stream
		/// is reopened only when the file name changes from the previous item: items for one group
		/// dated day 1, day 1, day 2 open two files.
		/// </summary>
		public void WriteDiscrepantItems(Dictionary<string, AlarmEngItem[]> items)
		{
			if (items != null && items.Count > 0)
			{
				FileStream bufferTwo = null;
				StreamWriter bufferThree = null;

				string tmp = null;

				try
				{
					// Iterate Over Active Tags
					foreach (var item in items)
					{
						//Iterate Over Active Tags List Of Events
						foreach (var alarmHistItem in item.Value)
						{
							var alarmDate = alarmHistItem.OrderTime;

							var filename = AssembleFilename(item.Key, alarmDate);

							var path = Path.Combine(Paths.AlarmsPath, filename);

							if (tmp == null || tmp != filename)
							{
								if (bufferThree != null)
								{
									bufferThree.Close();
								}

								if (bufferTwo != null)
								{
									bufferTwo.Close();
									bufferTwo.Dispose();
								}

								bufferTwo = new FileStream(path, FileMode.Append, FileAccess.Write);
								bufferThree = new StreamWriter(bufferTwo);
							}

							if (bufferThree != null)
							{
								// The path with separators replaced by "_" is the mutex name
								// shared by every reader and writer of that file. With
								// initiallyOwned true, a newly created mutex is already held;
								// otherwise ownership is not granted and WaitOne acquires it.
								var locker = new Mutex(true, path.Replace(Path.DirectorySeparatorChar.ToString(), "_"),
									out var mutexCreatedNew);

								if (!mutexCreatedNew)
								{
									locker.WaitOne();
								}

								try
								{
									bufferThree.WriteLine(alarmHistItem.Serialize());
								}
								finally
								{
									if (locker != null)
									{
										locker.ReleaseMutex();
										locker.Dispose();
										locker = null;
									}
								}
							}
						}
					}
				}
				finally
				{
					if (bufferThree != null)
					{
						bufferThree.Close();
						bufferThree = null;
					}

					if (bufferTwo != null)
					{
						bufferTwo.Dispose();
						bufferTwo.Close();
						bufferTwo = null;
					}
				}
			}
		}

		/// <summary>
		/// Skipped on a redundant secondary server in standby. Appends one serialised AlarmEngItem
		/// line to the group's file for the alarm's start day; errors are logged, not thrown.
		/// </summary>
		public void WriteAlarmItemOnDisk(IAlarm alarm, AlarmConfigItem confItem)
		{
			if (ProjectSettingsHandler.IsAppRedundant && RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.SecondaryServerStandby)
				return;

			AlarmEngItem item = null;
			Mutex locker = null;
			FileStream bufferTwo = null;
			StreamWriter bufferThree = null;

			try
			{
				var title = AssembleFilename(confItem.Group, alarm.StartTimeDate);
				var filemane = Paths.AppendProjectPath("Alarms") + Path.DirectorySeparatorChar + title;

				// The mutex is held across open, write and close, and is released only in the
				// finally block below, after the streams are closed.
				locker = new Mutex(true, filemane.Replace(Path.DirectorySeparatorChar.ToString(), "_"),
					out var mutexCreatedNew);

				if (!mutexCreatedNew)
				{
					locker.WaitOne();
				}

				item = new AlarmEngItem(alarm);

				bufferTwo = new FileStream(filemane, FileMode.Append, FileAccess.Write);
				bufferThree = new StreamWriter(bufferTwo);
				bufferThree.WriteLine(item.Serialize());

				RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Alarm,
					string.Format(StringTable.AlarmManager_DebugLog_Disk, alarm.TagName, alarm.AlarmType));
			}
			catch (Exception ex)
			{
				RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, "WriteAlarmItemOnDisk -- ", ex);
			}
			finally
			{
				if (item != null)
				{
					item.Dispose();
					item = null;
				}

				// The writer is closed only if its stream is still writable; the FileStream itself
				// is closed separately just below.
				if (bufferThree != null && bufferThree.BaseStream.CanWrite)
				{
					bufferThree.Close();
					bufferThree = null;
				}

				if (bufferTwo != null)
				{
					bufferTwo.Close();
					bufferTwo.Dispose();
					bufferTwo = null;
				}

				if (locker != null)
				{
					locker.ReleaseMutex();
					locker.Dispose();
				}
			}
		}

		#endregion

		/// <summary>
		/// Runs CheckTable under _lock and keeps the manager it left behind, then reports outside
		/// the lock. For the primary connection, success is reported to the coordinator, and
		/// failure is reported only when the manager has ConnectionError text. For the secondary,
		/// only a failure is logged.
		/// </summary>
		private bool CheckDatabaseManager(AlarmItem item, bool isPrimary)
		{
			if (item == null)
				return false;
			if (string.IsNullOrWhiteSpace(item.DatabaseConnection))
				return false;

			try
			{
				bool tableOk;
				DatabaseManager databaseManager;
				lock (_lock)
				{
					tableOk = CheckTable(item);
					databaseManager = _databaseManager;
				}

				if (isPrimary)
				{
					if (tableOk)
					{
						DatabaseStoreForwardCoordinator.ReportConnectionSuccess(item.DatabaseConnection);
					}
					else if (databaseManager != null && !string.IsNullOrWhiteSpace(databaseManager.ConnectionError))
					{
						DatabaseStoreForwardCoordinator.ReportConnectionFailure(item.DatabaseConnection,
							databaseManager.ConnectionError, databaseManager.LastConnectionFailureKind);
					}
				}
				else if (!tableOk)
				{
					var failureReason = databaseManager != null && !string.IsNullOrWhiteSpace(databaseManager.ConnectionError)
						? databaseManager.ConnectionError
						: StringTable.Database_Connection_Error;
					RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Alarm,
						string.Format(StringTable.Database_StartupSecondarySchemaCheckFailed,
							item.DatabaseConnection, "alarm", item.Tag, failureReason));
				}

				return tableOk;
			}
			catch (Exception exception)
			{
				// Exceptions are logged as warnings, with the message chosen by primary or
				// secondary, and the method then returns false.
				string message;
				if (isPrimary)
				{
					message = string.Format(StringTable.Database_StartupSchemaCheckFailed, "alarm", item.Tag,
						exception.Message);
				}
				else
				{
					message = string.Format(StringTable.Database_StartupSecondarySchemaCheckFailed,
						item.DatabaseConnection, "alarm", item.Tag, exception.Message);
				}

				RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Alarm, message);
			}

			return false;
		}

		#region Database Methods

		/// <summary>
		/// Skipped in redundant mode on any of the three secondary states. It takes the same named
		/// mutex as the disk writer for the group's daily file, so database and file writes for a
		/// group are serialised across processes.
		/// </summary>
		private void WriteEventItemOnDatabase(IAlarm alarm, AlarmConfigItem confItem)
		{
			if (ProjectSettingsHandler.IsAppRedundant &&
			    (RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.SecondaryServerSaveDB ||
			     RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.SecondaryServerStandby ||
			     RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.SecondaryServerSaveHist))
				return;

			Mutex locker = null;
			try
			{
				string title = AssembleFilename(confItem.Group, alarm.StartTimeDate);
				var filemane = Paths.AppendProjectPath("Alarms") + Path.DirectorySeparatorChar + title;

				locker = new Mutex(true, filemane.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out var p);

				if (!p)
				{
					locker.WaitOne();
				}

				if (string.IsNullOrEmpty(confItem.DatabaseConnection))
				{
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm,
						string.Format(StringTable.Alarm_NoDatabaseItem, alarm.TagName));
				}
				else
				{
					if (_databaseManager == null || _databaseManager.DatabaseConnection != confItem.DatabaseConnection)
					{
						_databaseManager = new DatabaseManager(confItem.DatabaseConnection);
					}

					// Built after _databaseManager is set, so the timestamp columns use the
					// INTEGER or DECIMAL types of this connection.
					List<List<DataBaseItems>> values = new() { GetDataBaseItem(alarm, confItem.FormattedTs) };

					var databaseConnection = confItem.DatabaseConnection;
					var secondaryDatabaseConnection = DatabaseStoreForwardCoordinator.GetSecondaryConnectionName(databaseConnection);
					var tableName = AssembleTableName(confItem.Group, databaseConnection);
					var secondaryTableName = string.IsNullOrWhiteSpace(secondaryDatabaseConnection)
						? string.Empty
						: AssembleTableName(confItem.Group, secondaryDatabaseConnection);

					// These column names are handed to Save together with the single row.
					string[] whereFields = { "tagName", "alarmState", "type", "ts" };

					var saveResult = DatabaseStoreForwardCoordinator.Save(
						databaseConnection,
						tableName,
						values,
						whereFields,
						alarm.TagName,
						true,
						secondaryTableName);

					// Primary success is logged at debug level. If neither target saved, the
					// message is a warning when the row was queued locally and an error otherwise.
					// A save that reached only the secondary logs nothing.
					if (saveResult.PrimarySaved)
					{
						RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Alarm,
							string.Format(StringTable.AlarmManager_DebugLog_Database, alarm.TagName, alarm.AlarmType));
					}
					else if (!saveResult.SecondarySaved)
					{
						var severity = saveResult.QueuedLocally ? MessageSeverity.Warning : MessageSeverity.Error;
						var failureReason = string.IsNullOrWhiteSpace(saveResult.PrimaryError)
							? StringTable.Database_Connection_Error
							: saveResult.PrimaryError;
						RuntimeLogger.Log(severity, RuntimeSource.Alarm,
							string.Format(StringTable.AlarmManager_DebugLog_Database_Error, alarm.TagName, alarm.AlarmType, failureReason));
					}
				}
			}
			catch (Exception ex)
			{
				RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, "WriteEventItemOnDatabase -- ", ex);
			}

			// Release follows the try/catch, so a logged exception does not skip releasing the
			// mutex.
			locker.ReleaseMutex();
			locker.Dispose();
		}

		/// <summary>
		/// Creates the column list of the alarm table
		/// </summary>
		/// <param name="formattedTs">Timestamp format option; the formatted columns are added when greater than zero</param>
		private List<DataBaseItems> GetDataBaseItem(int formattedTs = 0)
		{
			// IsSqlLite() selects Int64 columns for the tick timestamps; any other connection, or
			// no manager at all, gets DECIMAL. The list has 13 columns, or 16 with formatted
			// timestamps, in the same names and order as the value builder below.
			var sqlOrAccess = (_databaseManager != null && _databaseManager.IsSqlLite());
			var answer = new List<DataBaseItems>(7)
			{
				new DataBaseItems("tagName", "", "VARCHAR", DbType.String, false, false),
				new DataBaseItems("alarmState", "", "INTEGER", DbType.Int32, false, false),
				new DataBaseItems("lastAlarmState", "", "INTEGER", DbType.Int32, false, false),
				new DataBaseItems("type", "", "VARCHAR", DbType.String, false, false),
				new DataBaseItems("priorityInt", "", "INTEGER", DbType.Int32, false, false),
				new DataBaseItems("messageString", "", "VARCHAR", DbType.String, false, false),
				new DataBaseItems("groupString", "", "VARCHAR", DbType.String, false, false),
			};
			if (sqlOrAccess)
			{
				answer.Add(new DataBaseItems("ts", "", "INTEGER", DbType.Int64, false, false));
				answer.Add(new DataBaseItems("ackTimeDate", "", "INTEGER", DbType.Int64, false, false));
				answer.Add(new DataBaseItems("returnTimeDate", "", "INTEGER", DbType.Int64, false, false));
			}
			else
			{
				answer.Add(new DataBaseItems("ts", "", "DECIMAL", DbType.Decimal, false, false));
				answer.Add(new DataBaseItems("ackTimeDate", "", "DECIMAL", DbType.Decimal, false, false));
				answer.Add(new DataBaseItems("returnTimeDate", "", "DECIMAL", DbType.Decimal, false, false));
			}
			answer.Add(new DataBaseItems("tagDescription", "", "VARCHAR", DbType.String, false, false));
			answer.Add(new DataBaseItems("tagValue", "", "VARCHAR", DbType.String, false, false));
			answer.Add(new DataBaseItems("commentary", "", "VARCHAR", DbType.String, false, false));
			if (formattedTs > 0)
			{
				answer.Add(new DataBaseItems("tsFormatted", "", "VARCHAR", DbType.String, false, false));
				answer.Add(new DataBaseItems("ackTimeDateFormatted", "", "VARCHAR", DbType.String, false, false));
				answer.Add(new DataBaseItems("returnTimeDateFormatted", "", "VARCHAR", DbType.String, false, false));
			}
			return answer;
		}

		/// <summary>
		/// Creates the various list with the value to be inserted
		/// </summary>
		/// <param name="formattedTs">Timestamp format option; the formatted columns are added when greater than zero</param>
		private List<DataBaseItems> GetDataBaseItem(IAlarm alarm, int formattedTs = 0)
		{
			var sqlOrAccess = (_databaseManager != null && _databaseManager.IsSqlLite());
			// Timestamps are stored as UTC ticks. A missing ack or return time is stored as 0.
			var ts = alarm.StartTimeDate.ToUniversalTime().Ticks;
			long ackTimeDate =
				alarm.AckTimeDate.HasValue ? alarm.AckTimeDate.Value.ToUniversalTime().Ticks : 0L;
			var returnTimeDate =
				alarm.ReturnTimeDate.HasValue ? alarm.ReturnTimeDate.Value.ToUniversalTime().Ticks : 0L;
			var answer = new List<DataBaseItems>(7)
			{
				new DataBaseItems("tagName", alarm.TagName, "VARCHAR", DbType.String, false, false),
				new DataBaseItems("alarmState", (int) alarm.AlarmStateEnum, "INTEGER", DbType.Int32, false, false),
				new DataBaseItems("lastAlarmState", (int) alarm.LastAlarmStateEnum, "INTEGER", DbType.Int32, false, false),
				new DataBaseItems("type", alarm.Type, "VARCHAR", DbType.String, false, false),
				new DataBaseItems("priorityInt", alarm.PriorityInt, "INTEGER", DbType.Int32, false, false),
				new DataBaseItems("messageString", alarm.MessageString, "VARCHAR", DbType.String, false, false),
				new DataBaseItems("groupString", alarm.GroupString, "VARCHAR", DbType.String, false, false),
			};
			if (sqlOrAccess)
			{
				answer.Add(new DataBaseItems("ts", ts, "INTEGER", DbType.Int64, false, false));
				answer.Add(new DataBaseItems("ackTimeDate", ackTimeDate, "INTEGER", DbType.Int64, false, false));
				answer.Add(new DataBaseItems("returnTimeDate", returnTimeDate, "INTEGER", DbType.Int64, false, false));
			}
			else
			{
				answer.Add(new DataBaseItems("ts", ts, "DECIMAL", DbType.Decimal, false, false));
				answer.Add(new DataBaseItems("ackTimeDate", ackTimeDate, "DECIMAL", DbType.Decimal, false, false));
				answer.Add(new DataBaseItems("returnTimeDate", returnTimeDate, "DECIMAL", DbType.Decimal, false, false));
			}
			answer.Add(new DataBaseItems("tagDescription", alarm.TagDescription, "VARCHAR", DbType.String, false, false));
			answer.Add(new DataBaseItems("tagValue", alarm.TagValue ?? "", "VARCHAR", DbType.String, false, false));
			answer.Add(new DataBaseItems("commentary", alarm.Commentary ?? "", "VARCHAR", DbType.String, false, false));
			if (formattedTs > 0)
			{
				// formattedTs 1 picks the first format and converts to UTC; 2 picks the second
				// format and keeps the DateTime as held. Ack and return strings stay empty when
				// the value is missing or DateTime.MinValue.
				var format = Constants.TsDateTimeFormats[formattedTs - 1];
				var isUtc = formattedTs == 1;
				var tsFormatted = isUtc
					? alarm.StartTimeDate.ToUniversalTime().ToString(format)
					: alarm.StartTimeDate.ToString(format);
				answer.Add(new DataBaseItems("tsFormatted", tsFormatted, "VARCHAR", DbType.String, false, false));
				var ackTsFormatted = alarm.AckTimeDate.HasValue && alarm.AckTimeDate.Value != DateTime.MinValue
					? (isUtc
						? alarm.AckTimeDate.Value.ToUniversalTime().ToString(format)
						: alarm.AckTimeDate.Value.ToString(format))
					: string.Empty;
				answer.Add(new DataBaseItems("ackTimeDateFormatted", ackTsFormatted, "VARCHAR", DbType.String, false, false));
				var returnTsFormatted = alarm.ReturnTimeDate.HasValue && alarm.ReturnTimeDate.Value != DateTime.MinValue
					? (isUtc
						? alarm.ReturnTimeDate.Value.ToUniversalTime().ToString(format)
						: alarm.ReturnTimeDate.Value.ToString(format))
					: string.Empty;
				answer.Add(new DataBaseItems("returnTimeDateFormatted", returnTsFormatted, "VARCHAR", DbType.String, false, false));
			}
			return answer;
		}

		/// <summary>
		/// items maps an upper-cased tag name to the alarm types wanted. An empty map returns an
		/// empty list without touching disk, as does a missing file. Read errors are logged, and
		/// the lines matched so far are returned.
		/// </summary>
		public IList<AlarmHistItem> getAlarmDataFromFile(string tagGroup, Dictionary<string, List<AlarmFields>> items, DateTime day,
			AlarmHistFilter alarmHistFilter)
		{
			AlarmEngItem? alarmItem;
			string line;
			var itemsFound = new List<AlarmHistItem>();
			if (items.Count > 0)
			{
				var directory = Paths.AppendProjectPath("Alarms");
				var filename = AssembleFilename(tagGroup, day);
				var filemane = directory + Path.DirectorySeparatorChar + filename;

				if (File.Exists(filemane))
				{
					Mutex alarmFileMutex = null;
					FileStream fileStream = null;
					StreamReader readerAlarmFile = null;
					try
					{
						alarmFileMutex = new Mutex(true, filemane.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out var p);

						if (!p)
						{
							alarmFileMutex.WaitOne();
						}

						// FileShare.Read still lets other readers open the file, while the named
						// mutex keeps writers out until reading ends.
						fileStream = new FileStream(filemane, FileMode.Open, FileAccess.Read, FileShare.Read);
						readerAlarmFile = new StreamReader(fileStream);

						while (!readerAlarmFile.EndOfStream)
						{
							line = readerAlarmFile.ReadLine();

							alarmItem = AlarmEngItem.Deserialize(line);

							// The lookup uses the upper-cased name, so the caller's map must hold
							// upper-case keys or use a case-insensitive comparer.
							if (alarmItem != null && !string.IsNullOrEmpty(alarmItem.TagName)
							                      && items.TryGetValue(alarmItem.TagName.ToUpper(),
								                      out var filterListAlarm) &&
							                      filterListAlarm.Contains(alarmItem.AlarmType))
							{
								// With a "Priority" filter, a line is kept only if some filter
								// entry parses as an int equal to its PriorityInt; null or
								// non-numeric entries never match.
								if (alarmHistFilter != null &&
								    alarmHistFilter.Filters.TryGetValue("Priority", out var filterPriority))
								{
									var res = filterPriority.FirstOrDefault(d =>
									{
										if (d == null)
											return false;
										if (!int.TryParse(d.ToString(), out int v))
											return false;
										return v == alarmItem.PriorityInt;
									});
									if (res == null)
										continue;
								}

								itemsFound.Add(alarmItem);
							}
						}
					}
					catch (Exception ex)
					{
						RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, "getAlarmDataFromFile -- ",
							ex);
					}
					finally
					{
						if (readerAlarmFile != null && readerAlarmFile.BaseStream.CanRead)
						{
							readerAlarmFile.Close();
							readerAlarmFile = null;
						}

						if (fileStream != null && fileStream.CanRead)
						{
							fileStream.Close();
							fileStream.Dispose();
							fileStream = null;
						}

						if (alarmFileMutex != null)
						{
							alarmFileMutex.ReleaseMutex();
							alarmFileMutex.Dispose();
							alarmFileMutex = null;
						}
					}
				}
			}

			return itemsFound;
		}

		/// <summary>
		/// Strips one leading '@' or '#', resolves the configured connection, and lets the
		/// coordinator pick the effective read connection. It then reads from day to day plus one
		/// day minus one second, e.g. 00:00:00 through 23:59:59 for a midnight day.
		/// </summary>
		public IList<AlarmHistItem> getAlarmDataFromDB(string tagName, DateTime day, AlarmFields field)
		{
			if (tagName.StartsWith('@'.ToString()) ||
			    tagName.StartsWith('#'.ToString()))
			{
				tagName = tagName.Substring(1);
			}

			var dbName = GetTagDatabaseConnection(tagName, field);
			var effectiveDatabaseConnection = DatabaseStoreForwardCoordinator.GetEffectiveReadConnection(dbName);
			var filename = GetTagAlarmDocument(tagName, field);
			if (_databaseManager == null || _databaseManager.DatabaseConnection != effectiveDatabaseConnection)
			{
				_databaseManager = new DatabaseManager(effectiveDatabaseConnection);
			}

			var tableName = AssembleTableName(filename, effectiveDatabaseConnection);

			var itemsFound = _databaseManager.GetAlarmItems(tableName, day, day.AddDays(1).AddSeconds(-1));
			DatabaseStoreForwardCoordinator.ReportReadResult(dbName, effectiveDatabaseConnection, _databaseManager);

			// On an empty result the coordinator may request a retry. The connection is then
			// resolved again after ReportReadResult, and read through a new DatabaseManager,
			// leaving the cached one in place.
			if ((itemsFound == null || itemsFound.Count == 0) &&
			    DatabaseStoreForwardCoordinator.ShouldRetryReadOnSecondary(dbName, effectiveDatabaseConnection,
				    _databaseManager))
			{
				var secondaryDatabaseConnection =
					DatabaseStoreForwardCoordinator.GetEffectiveReadConnection(dbName);
				var secondaryTableName = AssembleTableName(filename, secondaryDatabaseConnection);
				return new DatabaseManager(secondaryDatabaseConnection).GetAlarmItems(
					secondaryTableName, day, day.AddDays(1).AddSeconds(-1));
			}

			return itemsFound;
		}

		/// <summary>
		/// Merges each "*.ALR_redundancy" file into its matching daily .ALR file, then deletes the
		/// redundancy file.
		/// </summary>
		public void ProcessAlarmHistoryRedundancyFileMerge()
		{
			string[] files = Directory.GetFiles(Paths.AlarmsPath);

			for (int i = 0; i < files.Length; i++)
			{
				var item = files[i];

				Mutex alarmFileMutex = null;
				try
				{
					if (!item.EndsWith(".ALR_redundancy"))
						continue;

					var redundancyItems = new List<AlarmEngItem>();
					var items = new List<AlarmEngItem>();

					using (var reader = new StreamReader(item))
					{
						string line;
						while ((line = reader.ReadLine()) != null)
						{
							redundancyItems.Add(AlarmEngItem.Deserialize(line));
						}
					}

					// The name is cut at the last '_', so "LINE1_yyyyMMdd.ALR_redundancy" targets
					// "LINE1_yyyyMMdd.ALR". The mutex name follows the same path-to-name rule as
					// the writers.
					string filename = item.Substring(0, item.LastIndexOf("_"));

					alarmFileMutex = new Mutex(true, filename.Replace(Path.DirectorySeparatorChar.ToString(), "_"),
						out var p);

					if (!p)
					{
						alarmFileMutex.WaitOne();
					}

					if (File.Exists(filename) == false)
					{
						File.Create(filename).Dispose();
					}

					using (var reader = new StreamReader(filename))
					{
						string line;
						while ((line = reader.ReadLine()) != null)
						{
							items.Add(AlarmEngItem.Deserialize(line));
						}
					}

					//combine two lists in to one
					var combinedItems = items.Union(redundancyItems).Where(st => st != null).ToList();

					combinedItems = combinedItems.OrderBy(st => st.StartTimeDate.Ticks).ToList();

					// The whole target file is rewritten in start-time order while the mutex is
					// held.
					using (var writer = new StreamWriter(filename))
					{
						foreach (var alarmEngItem in combinedItems)
						{
							writer.WriteLine(alarmEngItem.Serialize());
						}
					}

					// Deleted only after a successful rewrite. A failure is logged and leaves the
					// file for the next call.
					File.Delete(item);
				}
				catch (Exception ex)
				{
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm,
						"Merging alarm history redundancy files -- ", ex);
				}
				finally
				{
					if (alarmFileMutex != null)
					{
						alarmFileMutex.ReleaseMutex();
						alarmFileMutex.Dispose();
					}
				}
			}

			// The flag is cleared only when no redundancy file is left after the pass.
			var remaining = Array.Find(Directory.GetFiles(Paths.AlarmsPath), f => f.EndsWith(".ALR_redundancy"));
			if (string.IsNullOrEmpty(remaining))
			{
				RedundancyHelper.HasALRFileToProcess = false;
			}
		}

		/// <summary>
		/// The connection is chosen from the first tuple only. An empty list gives tag "" and field
		/// None, so the connection comes from whatever GetTagDatabaseConnection returns for them.
		/// </summary>
		public IList<AlarmHistItem> getAlarmDataFromDB(string group, List<Tuple<string, AlarmFields>> itemsName, DateTime start, DateTime end,
			AlarmHistFilter alarmHistFilter)
		{
			var tagName = "";
			var field = AlarmFields.None;
			foreach (var item in itemsName)
			{
				tagName = item.Item1;
				field = item.Item2;
				break;
			}

			if (tagName.StartsWith('@'.ToString()) ||
			    tagName.StartsWith('#'.ToString()))
			{
				tagName = tagName.Substring(1);
			}

			var dbName = GetTagDatabaseConnection(tagName, field);
			var effectiveDatabaseConnection = DatabaseStoreForwardCoordinator.GetEffectiveReadConnection(dbName);
			if (_databaseManager == null || _databaseManager.DatabaseConnection != effectiveDatabaseConnection)
			{
				_databaseManager = new DatabaseManager(effectiveDatabaseConnection);
			}

			// The table is derived from the group argument, not from the tags, and the same
			// secondary-retry rule as the single-day overload follows.
			string filename = AssembleTableName(group, effectiveDatabaseConnection);

			var itemsFound =
				_databaseManager.GetAlarmItems(filename, itemsName, start, end, alarmHistFilter);
			DatabaseStoreForwardCoordinator.ReportReadResult(dbName, effectiveDatabaseConnection, _databaseManager);

			if ((itemsFound == null || itemsFound.Count == 0) &&
			    DatabaseStoreForwardCoordinator.ShouldRetryReadOnSecondary(dbName, effectiveDatabaseConnection,
				    _databaseManager))
			{
				var secondaryDatabaseConnection =
					DatabaseStoreForwardCoordinator.GetEffectiveReadConnection(dbName);
				var secondaryTableName = AssembleTableName(group, secondaryDatabaseConnection);

				return new DatabaseManager(secondaryDatabaseConnection).GetAlarmItems(
					secondaryTableName, itemsName, start, end, alarmHistFilter);
			}

			return itemsFound;
		}

		/// <summary>
		/// Clones the item so the background check works on a snapshot. The signature joins group,
		/// tag, both connections and AlarmType, e.g. "G|T|Main|Backup|1". A second call with the
		/// same signature while a check runs is dropped.
		/// </summary>
		public void ScheduleCheckTable(AlarmItem item)
		{
			if (item == null || string.IsNullOrWhiteSpace(item.DatabaseConnection))
				return;

			var configItem = item.Clone() as AlarmItem;
			if (configItem == null || string.IsNullOrWhiteSpace(configItem.DatabaseConnection))
				return;

			var databaseConnection = configItem.DatabaseConnection;
			var secondaryDatabaseConnection =
				DatabaseStoreForwardCoordinator.GetSecondaryConnectionName(databaseConnection);
			var signature =
				$"{configItem.Group}|{configItem.Tag}|{databaseConnection}|{secondaryDatabaseConnection}|{configItem.AlarmType}";

			// Scheduled before the duplicate test, so the coordinator gets a probe request on
			// every call, even when the check itself is skipped.
			DatabaseStoreForwardCoordinator.SchedulePrimaryProbe(databaseConnection, configItem.Tag);

			AlarmItem secondaryConfigItem = null;
			if (!string.IsNullOrWhiteSpace(secondaryDatabaseConnection))
			{
				secondaryConfigItem = configItem.Clone() as AlarmItem;
				if (secondaryConfigItem != null)
					secondaryConfigItem.DatabaseConnection = secondaryDatabaseConnection;
			}

			if (!_inFlightChecks.TryAdd(signature, 0))
				return;

			// The primary check runs first, then the secondary. The signature is removed in
			// finally, so a later call can check again even after a failure.
			_ = System.Threading.Tasks.Task.Run(() =>
			{
				try
				{
					CheckDatabaseManager(configItem, true);

					if (secondaryConfigItem != null)
					{
						CheckDatabaseManager(secondaryConfigItem, false);
					}
				}
				catch (Exception ex)
				{
					RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Alarm,
						string.Format(StringTable.Database_StartupSchemaCheckFailed, "alarm",
							configItem.Tag, ex.Message));
				}
				finally
				{
					_inFlightChecks.TryRemove(signature, out _);
				}
			});
		}
		#endregion

		#region Notification
		/// <summary>
		/// Appends under the upper-cased, ", "-collapsed tag name. Adding the same item twice
		/// stores it twice, and it is then sent twice.
		/// </summary>
		public void AddAlarmNotification(string tagName, AlarmNotificationItem item)
		{
			if (string.IsNullOrEmpty(tagName))
				return;
			List<AlarmNotificationItem> list;
			if (tagName.Contains(", "))
			{
				tagName = tagName.Replace(", ", ",");
			}

			if (!_notifications.TryGetValue(tagName.ToUpper(), out list))
			{
				list = new List<AlarmNotificationItem>();
				_notifications.Add(tagName.ToUpper(), list);
			}

			list.Add(item);
		}

		/// <summary>
		/// Sends only for the Activated state. Each notification configured for this alarm type and
		/// enabled sends to each of its targets.
		/// </summary>
		private void SendAlarmNotification(string tagName, IAlarm item, AlarmFields alarmType)
		{
			if (item.AlarmStateEnum != EnumAlarmState.Activated)
				return;

			if (!_notifications.TryGetValue(tagName.ToUpper(), out var notifications))
				return;

			foreach (var n in notifications)
			{
				if (!n.HasConfigured(alarmType))
					continue;

				if (!n.IsNotificationEnabled())
					continue;

				foreach (var notify in n.NotificationItems)
				{
					var emailSettings = ProjectSettingsHandler.Emails;
					var whatsSettings = ProjectSettingsHandler.WhatsApps;

					// Type 0 is email and type 1 is a phone message; other types are ignored. The
					// target's alias must match a configured entry, otherwise it is skipped. The
					// sender is the first configured entry's alias, so the order of the settings
					// decides who sends.
					if (notify.NotificationType == 0)
					{
						var email = emailSettings.FirstOrDefault(e => e.Alias == notify.Alias);
						if (email == null)
							continue;
						var subject = n.ParseMessage(n.Subject, tagName, alarmType.ToString(), item.TagValue, item.MessageString);
						var from = emailSettings.Count > 0 ? emailSettings[0].Alias : string.Empty;
						var text = n.ParseMessage(n.Body, tagName, alarmType.ToString(), item.TagValue, item.MessageString);

						SVApplications.SendEmail(from, email.Email, subject, text, null);
					}
					else if (notify.NotificationType == 1)
					{
						var whats = whatsSettings.FirstOrDefault(e => e.Alias == notify.Alias);
						if (whats == null)
							continue;
						var from = whatsSettings.Count > 0 ? whatsSettings[0].Alias : string.Empty;
						var text = n.ParseMessage(n.Body, tagName, alarmType.ToString(), item.TagValue, item.MessageString);

						SVApplications.SendWhatsApp(from, whats.Phone, text);
					}
				}
			}
		}

		/// <summary>
		/// Exposes the cached manager, which any later read, write or check using a different
		/// connection may replace.
		/// </summary>
		public DatabaseManager DatabaseManager => _databaseManager;

		#endregion
	}
}
