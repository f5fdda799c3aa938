/*
 * Stores alarm-engine events either as serialized lines in per-day files under the project's
 * Alarms folder or as rows in a database table, and reads them back for history views. Every file
 * access (append, read or redundancy merge) first takes a named system mutex whose name is the
 * file's full path with directory separators replaced by underscores, so processes touching the
 * same day file take turns. The database side keeps one DatabaseManager that is rebuilt whenever
 * the project's connection string differs from the one it was built with. TableName and CheckTable
 * read that field, so it must be set first by LoadDatabaseManager or a database read or write.
 * Project settings pick file or database storage, and redundancy status decides whether this
 * server writes at all.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Threading;
using System.Data;
using Kernel;
using ConfigSuite.Internationalization;
using Kernel.Alarm;
using ConfigSuite.ProjectSettings;
using Kernel.Messages;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace AlarmsEngine
{
	public class EventsManager
	{
		#region Fields

		/// <summary>
		/// The extension of every day file; GetOldestEvent's "*.EV" search must agree with it.
		/// </summary>
		public const string EVENT_FILE_EXTENSION = "EV";
		private bool saveToFile;
		private int? daysToKeep;
		private bool neverDeleteHistory;
		/// <summary>
		/// Null until LoadDatabaseManager or one of the database read or write methods creates it.
		/// </summary>
		private DatabaseManager databaseManager;

		#endregion

		#region Constructor

		public EventsManager()
		{
		}

		#endregion

		#region Properties

		public bool SaveToFile
		{
			get
			{
				return saveToFile;
			}

			set
			{
				saveToFile = value;
			}
		}

		public int? DaysToKeep
		{
			get
			{
				return daysToKeep;
			}

			set
			{
				daysToKeep = value;
			}
		}

		public bool NeverDeleteHistory
		{
			get
			{
				return neverDeleteHistory;
			}

			set
			{
				neverDeleteHistory = value;
			}
		}

		#endregion

		#region Private Methods

		private DateTime? GetDateFromFilename(string filename)
		{
			// Expects names like ev_yyyyMMdd.EV: the date is the text between the last underscore
			// and the last dot. Returns null when either separator is missing or that text is not
			// a yyyyMMdd date.
			int pos = filename.LastIndexOf('_');
			if (pos < 0)
				return null;

			string date = filename.Substring(pos + 1);
			pos = date.LastIndexOf('.');
			if (pos < 0)
				return null;

			date = date.Substring(0, pos);
			// This check guards the Substring and int.Parse calls below, so a name such as
			// ev_abc.EV returns null instead of throwing.
			if (!DateTime.TryParseExact(date, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
				return null;
			// Fixed positions in the validated text: characters 0-3 are the year, 4-5 the month
			// and 6-7 the day; the DateTime built from them has no time part.
			string yearStr = date.Substring(0, 4);
			string monthStr = date.Substring(4, 2);
			string dayStr = date.Substring(6, 2);

			return new DateTime(int.Parse(yearStr), int.Parse(monthStr), int.Parse(dayStr));
		}

		/// <summary>
		/// Gives the undated ev.EV path, unlike the per-day names from GenerateEventFileName.
		/// </summary>
		public static string AssembleFilename()
		{
			return Path.Combine(Paths.AppendProjectPath("Alarms"), "ev." + EVENT_FILE_EXTENSION);
		}

		/// <summary>
		/// Only the calendar day of time is used, so every event of one day maps to the same bare
		/// file name, which callers join to a folder; an empty string comes back if formatting
		/// throws.
		/// </summary>
		private string GenerateEventFileName(DateTime time)
		{
			string filename = "";

			try
			{
				filename = $"ev_{time:yyyyMMdd}." + EVENT_FILE_EXTENSION;
			}
			catch (Exception ex)
			{
				RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, "EventsManager AssembleFilename", ex);
				filename = "";
			}

			return filename;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Process and Save the event
		/// Actually the event can be saved on file or database.
		/// </summary>
		/// <param name="item"></param>
		public void OnEvent(EventItem item)
		{
			try
			{
				// Nothing is stored unless SaveEventsToDisk is set. SaveType 1 or 2 takes the
				// database path and only 0 writes the day file. Exceptions from either path are
				// logged here and not rethrown.
				if (ProjectSettingsHandler.SaveEventsToDisk)
				{
					if (ProjectSettingsHandler.SaveType != 0)   // 0 = File, 1 = Database, 2 = Both
						WriteEventItemOnDatabase(item);
					else
						WriteEventItemOnDisk(item);
				}
			}
			catch (Exception ex)
			{
				RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, "EventsManager OnEvent", ex);
			}
		}

		/// <summary>
		/// Each item goes to the day file chosen by its OrderTime under Paths.AlarmsPath, and the
		/// mutex is taken and released per item, so items from different days land in different
		/// files. A null or empty list does nothing. There is no catch here, so an IO exception
		/// reaches the caller after the finally block has released the mutex.
		/// </summary>
		public void WriteDiscrepantItems(List<EventEngItem> items)
		{
			if (items != null && items.Count > 0)
			{
				Mutex mut = null;
				FileStream fileStream = null;
				StreamWriter sWriter = null;

				foreach (var item in items)
				{
					DateTime tstamp = item.OrderTime;
					string filename = GenerateEventFileName(tstamp);
					string fullPath = Path.Combine(Paths.AlarmsPath, filename);

					bool createNew;
					// With createNew true the calling thread already owns the mutex. Otherwise the
					// initial ownership request is ignored and WaitOne blocks until the holder
					// releases it. Separators are replaced because a backslash in a mutex name is
					// read as a namespace prefix.
					mut = new Mutex(true, fullPath.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out createNew);
					if (!createNew)
					{
						mut.WaitOne();
					}

					try
					{
						// The day file is opened while the mutex is held and closed before it
						// is released, so no other writer finds it open or unflushed.
						fileStream = new FileStream(fullPath, FileMode.Append, FileAccess.Write);
						sWriter = new StreamWriter(fileStream);
						sWriter.WriteLine(item.Serialize());
					}
					finally
					{
						if (sWriter != null)
						{
							sWriter.Close();
							sWriter = null;
						}
						if (fileStream != null)
						{
							fileStream.Dispose();
							fileStream = null;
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

		/// <summary>
		/// Writes only when the app is not redundant or this server is Running; otherwise the event
		/// is dropped without a log. The item is wrapped in an EventEngItem so the line written
		/// here can be read back by EventEngItem.Deserialize in getEventDataFromFile.
		/// </summary>
		public void WriteEventItemOnDisk(EventItem item)
		{
			if (!ProjectSettingsHandler.IsAppRedundant || RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.Running)
			{
				Mutex mut = null;
				FileStream fileStream = null;
				StreamWriter sWriter = null;

				try
				{
					string filename = GenerateEventFileName(item.EventTime);
					string fullPath = Paths.AppendProjectPath("Alarms") + Path.DirectorySeparatorChar + filename;
					bool createNew;
					mut = new Mutex(true, fullPath.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out createNew);
					if (!createNew)
					{
						mut.WaitOne();
					}

					fileStream = new FileStream(fullPath, FileMode.Append, FileAccess.Write);
					sWriter = new StreamWriter(fileStream);
					EventEngItem eItem = new EventEngItem(item);
					sWriter.WriteLine(eItem.Serialize());
					// Logged only after the line was handed to the writer; any failure before this
					// goes to the catch below.
					RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Alarm, string.Format(StringTable.EventsManager_DebugLog_Disk, item.MessageString, item.GroupString, item.EventTime));
				}
				catch (Exception ex)
				{
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, "WriteHistoryItemOnDisk -- ", ex);
				}
				finally
				{
					if (sWriter != null && sWriter.BaseStream.CanWrite)
					{
						sWriter.Close();
						sWriter.Dispose();
						sWriter = null;
					}
					if (fileStream != null)
					{
						fileStream.Close();
						fileStream.Dispose();
						fileStream = null;
					}
					// Released after the file is closed, so the line is on disk before another
					// writer takes the day file.
					if (mut != null)
					{
						mut.ReleaseMutex();
						mut.Dispose();
						mut = null;
					}
				}
			}
		}

		/// <summary>
		/// Yields "ev" with no connection string, otherwise "ev_" plus the suffix the manager
		/// derives from the connection, e.g. suffix X gives ev_X.
		/// </summary>
		public string TableName
		{
			get
			{
				string databaseExtention;

				if (!string.IsNullOrEmpty(databaseManager.DatabaseConnection))
					databaseExtention = "_" + DatabaseManager.GetSuffixDatabaseConnection(databaseManager.DatabaseConnection);
				else
					databaseExtention = "";

				return "ev" + databaseExtention;
			}
		}

		/// <summary>
		/// Uses the same rebuild-if-changed rule as the read and write methods; call it before
		/// CheckTable or TableName.
		/// </summary>
		public void LoadDatabaseManager()
		{
			if (databaseManager == null || databaseManager.DatabaseConnection != ProjectSettingsHandler.DatabaseConnection)
			{
				databaseManager = new DatabaseManager(ProjectSettingsHandler.DatabaseConnection);
			}
		}

		/// <summary>
		/// Check whether the database table exists, create if not exist.
		/// </summary>
		/// <returns></returns>
		public bool CheckTable()
		{
			// A failed connection returns false without checking or creating the table.
			if (databaseManager.TryConnect(10))
			{
				if (databaseManager.CheckTableExists(TableName))
				{
					return true;
				}
				else
				{
					// Columns come from GetBaseItemsFromEvent, the same list used for inserts, so
					// the created table matches the rows written later.
					List<DataBaseItems> parameters = GetBaseItemsFromEvent(new EventItem());
					return databaseManager.CreateTable(TableName, parameters);
				}
			}

			return false;
		}

		/// <summary>
		/// Builds the four columns Message, Priority, Gp and ts with values taken from evtItem.
		/// </summary>
		private List<DataBaseItems> GetBaseItemsFromEvent(EventItem evtItem)
		{
			List<DataBaseItems> parameters = new List<DataBaseItems>
			{
				new DataBaseItems("Message", evtItem.MessageString, "VARCHAR", DbType.String, false, false),
				new DataBaseItems("Priority", evtItem.PriorityInt, "INTEGER", DbType.Int32, false, false)
			};
			// A null group is stored as an empty string.
			parameters.Add(new DataBaseItems("Gp", (evtItem.GroupString != null) ? evtItem.GroupString : "", "VARCHAR", DbType.String, false, false));
			// Timestamps are stored as UTC ticks in a DECIMAL column, so two events one second
			// apart differ by 10,000,000.
			parameters.Add(new DataBaseItems("ts", evtItem.EventTime.ToUniversalTime().Ticks, "DECIMAL", DbType.Decimal, false, false));
			return parameters;
		}

		public DatabaseManager DatabaseManager
		{
			get
			{
				return databaseManager;
			}
		}

		/// <summary>
		/// Takes the day file's mutex even though it writes to the database, so database writes for
		/// a day wait on any file access to that day's name.
		/// </summary>
		private void WriteEventItemOnDatabase(EventItem item)
		{
			Mutex mut = null;
			bool releaseByMutex = false;

			try
			{
				string tempFilename = GenerateEventFileName(item.EventTime);
				string fullPath = Paths.AppendProjectPath("Alarms") + Path.DirectorySeparatorChar.ToString() + tempFilename;
				bool createNew;
				mut = new Mutex(true, fullPath.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out createNew);
				if (!createNew) mut.WaitOne();
				// Set only once the mutex is owned, so if creating it throws, the finally block
				// does not release a mutex this thread never held.
				releaseByMutex = true;

				//On redundancy backup mode, don't write into database
				if (ProjectSettingsHandler.IsAppRedundant && RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.StandBy)
				{
					return;
				}

				//In Disaster Recovery secondary mode, don't write into database
				if (ProjectSettingsHandler.IsAppRedundant && RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.StandBy)
				{
					return;
				}

				// Check whether the database connection is set
				if (!string.IsNullOrEmpty(ProjectSettingsHandler.DatabaseConnection))
				{
					// The manager is rebuilt whenever the configured connection string changed
					// since the last call.
					if (databaseManager == null || databaseManager.DatabaseConnection != ProjectSettingsHandler.DatabaseConnection)
					{
						databaseManager = new DatabaseManager(ProjectSettingsHandler.DatabaseConnection);
					}
					List<List<DataBaseItems>> dataBaseItemsCollectionGroup = new List<List<DataBaseItems>> { GetBaseItemsFromEvent(item) };
					{
						if (databaseManager.SaveItem("", dataBaseItemsCollectionGroup, "ev", ProjectSettingsHandler.DatabaseConnection, false, true))
						{
							RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Alarm, string.Format(StringTable.EventsManager_DebugLog_Database, item.MessageString, item.GroupString, item.EventTime));
						}
						else
						{
							// The manager's ConnectionError is reported when it has one, otherwise
							// a generic connection message.
							RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, string.Format(StringTable.EventsManager_DebugLog_Database_Error, item.MessageString, item.GroupString, item.EventTime, string.IsNullOrEmpty(databaseManager.ConnectionError) ? StringTable.Database_Connection_Error : databaseManager.ConnectionError));
						}
					}
				}
				else
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, string.Format(StringTable.Event_NoDatabaseItem, item.MessageString));
			}
			catch (Exception ex)
			{
				RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, "WriteEventItemOnDatabase -- ", ex);
			}
			finally
			{
				if (releaseByMutex)
				{
					mut.ReleaseMutex();
					mut.Dispose();
					mut = null;
				}
			}
		}

		/// <summary>
		/// Get the oldest event
		/// </summary>
		/// <returns></returns>
		public DateTime GetOldestEvent()
		{
			// Starts from the current time, so with no dated files and no rows the current time is
			// returned. The file scan runs for SaveType 0 or 2 and keeps the earliest parsable
			// file date. The database step for SaveType 1 or 2 replaces the result outright,
			// without comparing it to the file date.
			DateTime result = DateTime.Now;
			if (ProjectSettingsHandler.SaveType != 1)// 0 = File, 1 = Database, 2 = Both
			{
				string[] files = Directory.GetFiles(Paths.AppendProjectPath("Alarms"), "*.EV");
				for (int i = 0; i < files.Length; i++)
				{
					string filename = files[i];

					// Files whose names do not parse to a date are skipped.
					DateTime? resDate = GetDateFromFilename(filename);
					if (resDate != null)
					{
						DateTime tempDt = resDate.Value;
						if (tempDt.CompareTo(result) < 0)
						{
							result = tempDt;
						}
					}
				}
			}

			if (ProjectSettingsHandler.SaveType != 0)   // 0 = File, 1 = Database, 2 = Both
			{
				// Collect event from database
				if (databaseManager == null || databaseManager.DatabaseConnection != ProjectSettingsHandler.DatabaseConnection)
				{
					databaseManager = new DatabaseManager(ProjectSettingsHandler.DatabaseConnection);
				}
				DateTime time = databaseManager.GetFirstEventDate(TableName);
				// A date equal to DateTime.MinValue's date is treated as meaning the table has no
				// rows.
				if (time.Date != DateTime.MinValue.Date)
					result = time.Date;
			}

			return result;
		}

		/// <summary>
		/// A missing day file gives an empty list. Lines that deserialize to null are skipped, and
		/// if reading throws, the items read so far are still returned.
		/// </summary>
		public IList<EventItem> getEventDataFromFile(DateTime day)
		{
			List<EventItem> itemList = new List<EventItem>();

			string folder = Paths.AppendProjectPath("Alarms");
			string filename = GenerateEventFileName(day);

			string path = folder + Path.DirectorySeparatorChar + filename;

			if (File.Exists(path))
			{
				Mutex mut = null;
				FileStream inStream = null;
				StreamReader sReader = null;

				try
				{
					bool createNew;
					mut = new Mutex(true, path.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out createNew);
					if (!createNew)
					{
						mut.WaitOne();
					}

					// FileShare.Read lets other readers open the file while this one holds the
					// mutex.
					inStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
					sReader = new StreamReader(inStream);

					while (!sReader.EndOfStream)
					{
						EventEngItem eItem = EventEngItem.Deserialize(sReader.ReadLine());
						if (eItem != null)
							itemList.Add(eItem);
					}
				}
				catch (Exception ex)
				{
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, "getAlarmDataFromFile -- ", ex);
				}
				finally
				{
					if (sReader != null && sReader.BaseStream.CanRead)
					{
						sReader.Close();
						sReader = null;
					}

					if (inStream != null && inStream.CanRead)
					{
						inStream.Close();
						inStream.Dispose();
						inStream = null;
					}

					mut.ReleaseMutex();
					mut = null;
				}
			}

			return itemList;
		}

		public void ProcessEventHistoryRedundancyFileMerge()
		{
			// Each .EV_redundancy file in Paths.AlarmsPath is folded into its main day file, which
			// is then rewritten sorted and the redundancy file deleted. A failure on one file is
			// logged and the loop moves on to the next.
			string[] allEVFiles = Directory.GetFiles(Paths.AlarmsPath);
			for (int i = 0; i < allEVFiles.Length; i++)
			{
				string fileName = allEVFiles[i];

				// Check if its the file format we need and that its REDUNDANCY
				Mutex mutRedundancy = null;
				System.IO.StreamReader redundancyReader = null;
				System.IO.StreamReader mainReader = null;

				try
				{
					if (fileName.EndsWith(".EV_redundancy"))
					{
						redundancyReader = new System.IO.StreamReader(fileName);
						List<EventEngItem> outList = new List<EventEngItem>();
						List<EventEngItem> SQList = new List<EventEngItem>();

						string line;
						while ((line = redundancyReader.ReadLine()) != null)
						{
							outList.Add(EventEngItem.Deserialize(line));
						}
						redundancyReader.Close();

						// Merge the records into the native .EV file
						string currFileName = fileName.Substring(0, fileName.LastIndexOf("_"));

						// Get a lock on the file before we try update it.
						bool createNew;
						// The main file name comes from cutting the redundancy name at its last
						// underscore, so ev_yyyyMMdd.EV_redundancy becomes ev_yyyyMMdd.EV.
						mutRedundancy = new Mutex(true, currFileName.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out createNew);
						if (!createNew)
						{
							mutRedundancy.WaitOne();
						}

						// An empty main file is created when none exists, so the reader below can
						// open it.
						if (!File.Exists(currFileName))
						{
							System.IO.File.Create(currFileName).Dispose();
						}

						// Get the SQ records from the normal .EV file
						mainReader = new System.IO.StreamReader(currFileName);
						while ((line = mainReader.ReadLine()) != null)
						{
							SQList.Add(EventEngItem.Deserialize(line));
						}
						mainReader.Close();

						// Append the records to the SQ Data
						List<EventEngItem> list = SQList.Union(outList).ToList(); // Unions the 2 together via Linq
						// Union removes duplicates only as far as EventEngItem equality defines
						// them. Null lines are dropped, and the stable OrderBy keeps union order
						// for equal times.
						list = list.Where(st => st != null).OrderBy(st => st.OrderTime.Ticks).ToList(); // Ensures the list is in receiving time order

						// Write all the records back to the file
						System.IO.StreamWriter writerSQ = new System.IO.StreamWriter(currFileName);
						// The writer created just above opens without append, so the main file is
						// replaced by the merged list. The redundancy file is deleted only after
						// that rewrite completes.
						try
						{
							foreach (EventEngItem aItem in list)
							{
								writerSQ.WriteLine(aItem.Serialize());
							}
						}
						finally
						{
							if (writerSQ != null)
							{
								writerSQ.Close();
							}
						}

						// Delete the redundancy file
						System.IO.File.Delete(fileName);
					}
				}
				catch (Exception e)
				{
					// When a merge throws, the redundancy file stays in place because the delete
					// was not reached.
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarm, "Merging alarm history redundancy files -- ", e);
				}
				finally
				{
					redundancyReader?.Dispose();
					mainReader?.Dispose();
					// Close the mutex if we have a lock on it
					if (mutRedundancy != null)
					{
						mutRedundancy.ReleaseMutex();
					}
				}
			}

			// find a remaining .EV_redundancy file
			string f = Array.Find(Directory.GetFiles(Paths.AlarmsPath), s => s.EndsWith(".EV_redundancy"));

			// The flag is cleared only when no redundancy file remains, so a failed merge keeps it
			// set for a later pass.
			if (f == null || f.Equals(""))
			{
				RedundancyHelper.HasEVFileToProcess = false;
			}
		}

		/// <summary>
		/// Rebuilds the manager if the connection changed, then queries TableName for the range and
		/// filter.
		/// </summary>
		public IList<EventItem> getEventDataFromDB(DateTime start, DateTime end, AlarmHistFilter eventHistFilter)
		{
			if (databaseManager == null || databaseManager.DatabaseConnection != ProjectSettingsHandler.DatabaseConnection)
			{
				databaseManager = new DatabaseManager(ProjectSettingsHandler.DatabaseConnection);
			}
			return databaseManager.GetEventItems(TableName, start, end, eventHistFilter);
		}

		#endregion
	}
}
