/*
 * Stores alarm-engine events either as one serialized text line per event in daily files under the
 * project's Alarms folder, or as rows in a database table; OnEvent picks the route from the
 * SaveType setting. File writers, file readers and the redundancy merge each wait on a named
 * system mutex built from the day file's path, so threads and processes touching the same day take
 * turns, and the database writer takes the same per-day mutex. Database work goes through a cached
 * DatabaseManager that is rebuilt whenever the wanted connection string differs from its own. It
 * also goes through DatabaseStoreForwardCoordinator, which chooses the read connection, reports
 * whether a save reached the primary, the secondary or a local queue, and decides when a read is
 * retried on the secondary. ScheduleCheckTable verifies or creates the event table in the
 * background. The query methods return one day's events from a file or a time range from the
 * database.
 */
#region Using directives

using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel;
using Kernel.Alarm;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Kernel.Messages;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using RuntimeLogger = Kernel.Helpers.RuntimeLogger;
using static ConfigSuite.ProjectSettings.ProjectSettingsHandler;
using static Kernel.Helpers.Constants;
using Logging = ConfigSuite.ProjectSettings.LogLevel;
using static Kernel.Helpers.Paths; 

#endregion

namespace AlarmsEngine
{
    public class EventsManager
    {
        #region CONSTANTS
        /// <summary>
        /// Used by AssembleFilename and by the file search in GetOldestEvent; the per-day names
        /// from assembleFilename write the same "EV" text directly.
        /// </summary>
        public const string EVENT_FILE_EXTENSION = "EV";
        #endregion
        #region PRIVATE FIELDS 
        private bool mSaveToFile;
        private int? mDaysToKeep;
        private bool mNeverDeleteHistory;
        private DatabaseManager mHistoryDatabaseManager;
        /// <summary>
        /// Used as a concurrent set of schema-check keys currently in flight; the byte value is
        /// ignored, and keys compare case-insensitively, so connection strings differing only in
        /// case count as one check.
        /// </summary>
        private readonly ConcurrentDictionary<string, byte> mSchemaCheckScheduled = new(StringComparer.InvariantCultureIgnoreCase);
        #endregion

        #region PROPERTIES 

        public bool SaveToFile { get => mSaveToFile; set => mSaveToFile = value; }

        /// <summary>
        /// File or database days storage period
        /// </summary>
        public int? DaysToKeep { get => mDaysToKeep; set => mDaysToKeep = value; }

        /// <summary>
        /// File or database storage state
        /// </summary>
        public bool NeverDeleteHistory { get => mNeverDeleteHistory; set => mNeverDeleteHistory = value; }

        

        /// <summary>
        /// Reads the date from a name shaped like "…_yyyyMMdd.ext": it takes the text after the
        /// last underscore, then cuts it at the last dot. A name with no underscore, with no dot
        /// after it, or whose eight characters are not a valid date yields null, and GetOldestEvent
        /// skips such files.
        /// </summary>
        private DateTime? ExtractDateFromFileName(string fileName)
        {
            int de = fileName.LastIndexOf('_');

            if (de < 0) return null;

            string dateStr = fileName.Substring(de + 1);

            de = dateStr.LastIndexOf('.');

            if (de < 0) return null;

            dateStr = dateStr.Substring(0, de);


            // Text that is not a yyyyMMdd date gives null.
            if (!DateTime.TryParseExact(dateStr, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out _)) return null;
            // The exact-format parse above guarantees eight digits forming a real date, so these
            // fixed slices and int.Parse calls cannot fail; the result is midnight with an
            // unspecified DateTimeKind.
            string year = dateStr.Substring(0, 4);
            string month = dateStr.Substring(4, 2);
            string day = dateStr.Substring(6, 2);

            return new DateTime(int.Parse(year), int.Parse(month), int.Parse(day));

        }


        /// <summary>
        /// Assemble complete file name from path and default file name
        /// </summary>
        /// <returns>full file name</returns>
        public static  string AssembleFilename()
        {
            // This name carries no date, unlike the per-day names from assembleFilename, which are
            // the ones every read and write in this class uses.
            return Path.Combine(Paths.AppendProjectPath("Alarms"), $"ev.{EVENT_FILE_EXTENSION}");
        }

        #region Private Methods

        /// <summary>
        /// Builds the per-day file name: "ev_" followed by the day as four-digit year, two-digit
        /// month and two-digit day, then ".EV". Time of day is ignored, so all events of one
        /// calendar day share a file. It returns an empty string only if formatting throws.
        /// </summary>
        private string assembleFilename(DateTime day)
        {
            try
            {
                return String.Format("ev_{0:yyyyMMdd}.EV", day);
            }
            catch (Exception e)
            {
                RuntimeLogger.Log(Logging.MessageSeverity.Error, RuntimeSource.LogStressTest, "EventsManager AssembleFilename", e);
            }
            return "";
        }

        #endregion

        #endregion

        #region PUBLIC METHODS 

        public void OnEvent(EventItem item)
        {
            // When saving events is switched off in the project settings, the event is dropped for
            // both files and database.
            if (!ProjectSettingsHandler.SaveEventsToDisk) return;

            // Only SaveType 0 writes to a daily file; any other value goes to the database path.
            switch (SaveType)
            {
                //simple file
                case 0:
                    WriteEventItemOnDisk(item);
                    break;


                //database with control
                default:
                    writeEventItemOnDatabase(item);
                    break;
            }

        }

        /// <summary>
        /// Appends already-built items to the daily file for each item's OrderTime, so one list may
        /// spread over several days; a null or empty list writes nothing.
        /// </summary>
        public void WriteDiscrepantItems(List<EventEngItem> items)
        {
            if (items != null && items.Count > 0)
            {
                Mutex m;
                FileStream fileStream = null;
                StreamWriter streamWriter = null;
                string prevFile = null;

                foreach (EventEngItem i in items)
                {

                    //Find the date
                    DateTime date = i.OrderTime;
                    // The day, not the full timestamp, chooses the file, so items from different
                    // times on one date land in the same file.
                    string file = assembleFilename(date);
                    string path = Path.Combine(Paths.AlarmsPath, file);

                    // Each item opens the day file in append mode while holding the day lock, and
                    // closes it before the lock is released.
                    if (prevFile == null || prevFile != file)
                    {

                        //Close file
                        if (streamWriter != null)
                            streamWriter.Close();

                        if (fileStream != null)
                        {
                            fileStream.Close();
                            fileStream.Dispose();
                        }

                    }


                    {
                        // Directory separators become underscores so the full path can serve as a
                        // system-wide mutex name, where a backslash would be read as a namespace
                        // prefix. The mutex is requested already owned; when it already existed,
                        // ownership is not granted, so the thread must then wait on it.
                        m = new Mutex(true, path.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out bool isFirstInstancesMutex);

                        if (!isFirstInstancesMutex)
                            m.WaitOne();

                        // The finally block closes the writer and stream and releases the mutex
                        // even if opening or writing throws, so an exception leaves no file handle
                        // or lock held; the exception itself is not caught here and reaches the
                        // caller.
                        try
                        {
                            //Open a new file
                            fileStream = new FileStream(path,
                               FileMode.Append, FileAccess.Write);

                            streamWriter = new StreamWriter(fileStream);

                            streamWriter.WriteLine(i.Serialize());
                        }
                        finally
                        {
                            if (streamWriter != null)
                            { streamWriter.Close(); streamWriter = null; }

                            if (fileStream != null)
                            { fileStream.Dispose(); fileStream = null; }

                            if (m != null)
                            {
                                m.ReleaseMutex();
                                m = null;
                            }
                        }
                    }
                }

                // By this point the finally block of the last item has already set both references
                // to null, so these closing steps find nothing left to close.
                if (streamWriter != null)
                { streamWriter.Close(); streamWriter = null; }

                if (fileStream != null)
                { fileStream.Dispose(); fileStream.Close(); fileStream = null; }

            }
        }

        /// <summary>
        /// Writes one event to its daily file, appending a serialized EventEngItem line. In a
        /// redundant setup only a server marked ServerKilled skips writing; standby servers still
        /// write to disk, unlike the database path.
        /// </summary>
        public void WriteEventItemOnDisk(EventItem item)
        {
            if (ProjectSettingsHandler.IsAppRedundant
                && RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.ServerKilled) return;

            EventEngItem ei = null;
            Mutex m = null;
            FileStream fileStream = null;
            StreamWriter sw = null;
            try
            {
                string file = assembleFilename(item.EventTime);
                
                string path = $"{Paths.AppendProjectPath("Alarms")}{Path.DirectorySeparatorChar}{file}";

                // Takes the same path-derived, per-day mutex as the other file methods, so this
                // append cannot interleave with a merge or read of the same day.
                m = new Mutex(true, path.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out bool isFirstInstancesMutex);

                if (!isFirstInstancesMutex)
                    m.WaitOne();

                // The streams are opened only after this item exists, which is why the finally
                // block can tie stream cleanup to a non-null item.
                ei = new EventEngItem(item);

                while (fileStream == null)
                {
                    fileStream = new FileStream(path, FileMode.Append, FileAccess.Write);
                }

                sw = new StreamWriter(fileStream);

                sw.WriteLine(ei.Serialize());

                // Logs at Info level with the message, group and event time.
                RuntimeLogger.Log(Logging.MessageSeverity.Info, RuntimeSource.LogStressTest, String.Format(StringTable.EventsManager_DebugLog_Disk,
                    item.MessageString, item.GroupString, item.EventTime));

            }
            catch (Exception e)
            {
                RuntimeLogger.Log(Logging.MessageSeverity.Error, RuntimeSource.LogStressTest, "WriteHistoryItemOnDisk -- ", e);
            }
            finally
            {
                // If construction of the item failed, no stream was opened yet, so skipping the
                // stream cleanup leaves nothing open.
                if (ei != null)
                {
                    if (sw != null && sw.BaseStream.CanWrite)
                    {
                        sw.Close();
                    }
                    if (fileStream != null)
                    {
                        fileStream.Close();
                        fileStream.Dispose();
                    }
                    ei.Dispose();
                    ei = null;
                }
                // The mutex is released whether or not writing succeeded; exceptions were already
                // logged and are not rethrown, so a failed write loses the event silently apart
                // from the log entry.
                if (m != null)
                {
                    m.ReleaseMutex();
                    m = null;
                }
            }

        }

        #endregion

        #region DB

        /// <summary>
        /// Reference to DB Table Name. It is composed by prefix labeled "ev" 
        /// and the suffix of the database connection.
        /// </summary>
        public string TableName
        {
            get
            {
                // Uses the cached manager's connection, so before any manager is loaded this
                // yields the bare "ev" name.
                return GetTableName(mHistoryDatabaseManager?.DatabaseConnection);
            }
        }

        private string GetTableName(string dbCon)
        {
            // Tables are named "ev" when no connection string is given, otherwise "ev_" plus the
            // suffix DatabaseManager derives from the connection string, so each connection gets
            // its own table.
            if (string.IsNullOrEmpty(dbCon))
                return $"{"ev"}";
            else
                return $"{"ev"}_{DatabaseManager.GetSuffixDatabaseConnection(dbCon)}";
        }
     
        public void LoadDatabaseManager()
        {
            // Rebuilds the cached manager only when none exists or the connection setting has
            // changed since it was made.
            if (mHistoryDatabaseManager == null || mHistoryDatabaseManager.DatabaseConnection != DatabaseConnection)
                mHistoryDatabaseManager = new DatabaseManager(DatabaseConnection);
        }

        /// <summary>
        /// Check if a table exists on a database, if not it creates a new one
        /// </summary>
        public bool CheckTable()
        {
            // Prefers the cached manager's connection and falls back to the current
            // DatabaseConnection setting when no manager has been loaded.
            string dbCon = (mHistoryDatabaseManager?.DatabaseConnection) ?? DatabaseConnection;

            return checkTable(dbCon, out _);
        }

        private bool checkTable(string dbCon, out DatabaseManager db)
        {
            // A blank connection string returns false with no manager, which AttemptSchemaCheck
            // uses to skip reporting a connection failure.
            if (String.IsNullOrWhiteSpace(dbCon))
            {
                db = null;
                return false;
            }

            db = new DatabaseManager(dbCon);
            string tableName = GetTableName(dbCon);

            // A failed connection returns false while handing back the manager, so the caller can
            // read its ConnectionError.
            if (!db.TryConnect(10))
                return false;

            if (db.CheckTableExists(tableName))
            {
                // An existing table made before the tsFormatted column was used gets that column
                // added. Success here is counted only when CreateColumn returns -1.
                if (!db.GetColumnsList(tableName).Contains("tsFormatted", StringComparer.InvariantCultureIgnoreCase))
                    return db.CreateColumn(tableName, "tsFormatted", "VARCHAR", false) == -1;

                return true;
            }

            // A blank EventItem supplies only the column names and types; its values are not
            // stored by table creation.
            return db.CreateTable(tableName, getEventItemDefinition(new EventItem(), db));
        }
        private List<DataBaseItems> getEventItemDefinition(EventItem e, DatabaseManager db = null)
        {
            // Because == binds tighter than ??, a given db decides alone; without one, the cached
            // manager decides, and a missing manager counts as not SQLite.
            bool isSqlLite = db?.IsSqlLite() ?? mHistoryDatabaseManager?.IsSqlLite() == true;
            var items = new List<DataBaseItems>
            {
                new DataBaseItems("Message", e.MessageString, "VARCHAR", DbType.String, false, false ),
                new DataBaseItems("Priority", e.PriorityInt, "INTEGER", DbType.Int32, false, false ),
                new DataBaseItems("Gp", e.GroupString ?? "", "VARCHAR", DbType.String, false, false )
            };

            // The timestamp is stored as UTC ticks, INTEGER on SQLite and DECIMAL on other
            // databases.
            if (isSqlLite) items.Add(new DataBaseItems("ts", e.EventTime.ToUniversalTime().Ticks, "INTEGER", DbType.Int64, false, false));
            else items.Add(new DataBaseItems("ts", e.EventTime.ToUniversalTime().Ticks, "DECIMAL", DbType.Decimal, false, false));

            int tsFormat = ProjectSettingsHandler.FormattedEventsTs;

            // FormattedEventsTs of 0 or below adds no tsFormatted column. A value n picks format
            // n-1 from TsDateTimeFormats; for example 2 applies the second format to the local
            // event time, and only 1 formats the UTC time.
            if (tsFormat > 0)
            {
                string format = TsDateTimeFormats[tsFormat - 1];
                var s = (tsFormat == 1) ? e.EventTime.ToUniversalTime().ToString(format) :
                                            e.EventTime.ToString(format);
                items.Add(new DataBaseItems("tsFormatted", s, "VARCHAR", DbType.String,
                                        false, false));
            }
            return items;
        }

        /// <summary>
        /// Exposes the cached manager, which is null until a load, write or read has created one.
        /// </summary>
        public DatabaseManager DatabaseManager => mHistoryDatabaseManager;

        /// <summary>
        /// Schedules a primary-connection probe on every call, then at most one background schema
        /// check per table, primary and secondary combination at a time.
        /// </summary>
        public void ScheduleCheckTable()
        {
            string primaryConnectionString = DatabaseConnection;
            string primaryTableName = GetTableName(primaryConnectionString);

            if (string.IsNullOrWhiteSpace(primaryConnectionString))
                return;

            // The secondary name joins the key, so a change of secondary configuration starts a
            // new check even while an older one is running.
            string secondaryConnectionString = DatabaseStoreForwardCoordinator.GetSecondaryConnectionName(primaryConnectionString);
            string schemaCheckKey = $"{primaryTableName}|{primaryConnectionString}|{secondaryConnectionString}";

            DatabaseStoreForwardCoordinator.SchedulePrimaryProbe(
                primaryConnectionString,
                primaryTableName);

            // TryAdd fails when the same check is still in flight, so repeated calls do not pile
            // up duplicate tasks.
            if (!mSchemaCheckScheduled.TryAdd(schemaCheckKey, 0))
                return;

            // The task is not awaited: this method returns at once, and failures end up only in
            // the log.
            _ = Task.Run(() =>
            {
                try
                {
                    AttemptSchemaCheck(primaryConnectionString, true);
                    if (!string.IsNullOrWhiteSpace(secondaryConnectionString))
                        AttemptSchemaCheck(secondaryConnectionString, false);
                }
                catch (Exception ex)
                {
                    RuntimeLogger.Log(Logging.MessageSeverity.Warning, RuntimeSource.LogStressTest,
                        string.Format(StringTable.Database_StartupSchemaCheckFailed,
                            "event history",
                            primaryTableName,
                            ex.Message));
                }
                finally
                {
                    // Removing the key when the task ends lets a later call schedule the check
                    // again.
                    mSchemaCheckScheduled.TryRemove(schemaCheckKey, out _);
                }
            });
        }

        /// <summary>
        /// Checks or creates the event table on one connection; for the primary it reports the
        /// outcome to the coordinator, and for the secondary it only logs a warning on failure.
        /// </summary>
        private bool AttemptSchemaCheck(string connectionString, bool isPrimary)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
                return false;

            string tableName = GetTableName(connectionString);

            try
            {
                bool ok = checkTable(connectionString, out DatabaseManager db);

                if (isPrimary)
                {
                    // A failure is reported only when a manager exists and carries a connection
                    // error; a blank connection or a schema step failing on a working connection
                    // reports nothing.
                    if (ok)
                        DatabaseStoreForwardCoordinator.ReportConnectionSuccess(connectionString);
                    else if (db != null && !string.IsNullOrWhiteSpace(db.ConnectionError))
                        DatabaseStoreForwardCoordinator.ReportConnectionFailure(
                            connectionString,
                            db.ConnectionError,
                            db.LastConnectionFailureKind);
                }
                else if (!ok)
                {
                    // Uses the manager's connection error when present, otherwise the generic
                    // connection-error text.
                    RuntimeLogger.Log(Logging.MessageSeverity.Warning, RuntimeSource.LogStressTest,
                        String.Format(StringTable.Database_StartupSecondarySchemaCheckFailed, connectionString, "event history", tableName,
                            string.IsNullOrWhiteSpace(db?.ConnectionError) ? StringTable.Database_Connection_Error : db.ConnectionError));
                }

                return ok;
            }
            catch (Exception ex)
            {
                // Exceptions are logged as warnings and turned into a false result rather than
                // rethrown.
                if (isPrimary)
                    RuntimeLogger.Log(Logging.MessageSeverity.Warning, RuntimeSource.LogStressTest,
                        String.Format(StringTable.Database_StartupSchemaCheckFailed, "event history", tableName, ex.Message));
                else
                    RuntimeLogger.Log(Logging.MessageSeverity.Warning, RuntimeSource.LogStressTest,
                        String.Format(StringTable.Database_StartupSecondarySchemaCheckFailed, connectionString, "event history", tableName, ex.Message));

                return false;
            }
        }

        /// <summary>
        /// Saves one event through the store-and-forward coordinator to the primary database, with
        /// the secondary table passed along when a secondary connection is configured.
        /// </summary>
        private void writeEventItemOnDatabase(EventItem item)
        {
            Mutex m = null;

            // In a redundant setup, servers in StandBy, ServerKilled or RedundancyError state
            // write nothing to the database.
            if (ProjectSettingsHandler.IsAppRedundant
                && (RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.StandBy
                || RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.ServerKilled
                || RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.RedundancyError)) return;

            // The loop body runs exactly once; the early return inside the try still passes
            // through finally, so the mutex is released.
            do
            {

                try
                {
                    string file = assembleFilename(item.EventTime);
                    string path = $"{Paths.AppendProjectPath("Alarms")}{Path.DirectorySeparatorChar}{file}";

                    // Takes the same per-day mutex name as the file methods, so database writes
                    // for a day are serialized with file writes, reads and merges of that day.
                    m = new Mutex(true, path.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out bool isFirstInstancesMutex);

                    if (!isFirstInstancesMutex)
                        m.WaitOne();

                    // With no connection configured the event is logged as an error and dropped.
                    if (String.IsNullOrEmpty(ProjectSettingsHandler.DatabaseConnection))
                    {
                        RuntimeLogger.Log(Logging.MessageSeverity.Error, RuntimeSource.LogStressTest,
                            String.Format(StringTable.Event_NoDatabaseItem, item.MessageString));
                        return;
                    }

                    // Keeps the cached manager in step with the connection setting, as
                    // LoadDatabaseManager does.
                    if (mHistoryDatabaseManager == null
                        || mHistoryDatabaseManager.DatabaseConnection != DatabaseConnection)
                        mHistoryDatabaseManager = new DatabaseManager(DatabaseConnection);

                    // One row holding the event's columns, including tsFormatted when that setting
                    // is on.
                    List<List<DataBaseItems>> DBsetItems = new List<List<DataBaseItems>> { getEventItemDefinition(item) };
                    string secondaryConnectionString = DatabaseStoreForwardCoordinator.GetSecondaryConnectionName(DatabaseConnection);
                    // When no secondary connection exists, an empty string is passed as the
                    // secondary table name.
                    var saveResult = DatabaseStoreForwardCoordinator.Save(
                        DatabaseConnection,
                        GetTableName(DatabaseConnection),
                        DBsetItems,
                        new[] { "Message", "Priority", "Gp", "ts" },
                        item.MessageString,
                        true,
                        string.IsNullOrWhiteSpace(secondaryConnectionString)
                            ? string.Empty
                            : GetTableName(secondaryConnectionString));

                    // Primary success logs Info. When neither database saved, the level is Warning
                    // if the row was queued locally and Error otherwise. Saving only to the
                    // secondary logs nothing.
                    if (saveResult.PrimarySaved)
                        RuntimeLogger.Log(Logging.MessageSeverity.Info, RuntimeSource.LogStressTest,
                            String.Format(StringTable.EventsManager_DebugLog_Database, item.MessageString, item.GroupString, item.EventTime));
                    else if (!saveResult.SecondarySaved)
                        RuntimeLogger.Log(
                            saveResult.QueuedLocally
                                ? Logging.MessageSeverity.Warning
                                : Logging.MessageSeverity.Error,
                            RuntimeSource.LogStressTest,
                            string.Format(StringTable.EventsManager_DebugLog_Database_Error,
                                item.MessageString,
                                item.GroupString,
                                item.EventTime,
                                string.IsNullOrWhiteSpace(saveResult.PrimaryError)
                                    ? StringTable.Database_Connection_Error
                                    : saveResult.PrimaryError));

                }
                catch (Exception e)
                {
                    RuntimeLogger.Log(Logging.MessageSeverity.Error, RuntimeSource.LogStressTest, "WriteEventItemOnDatabase -- ", e);
                }
                finally
                {
                    if (m != null)
                    {
                        m.ReleaseMutex();
                        m = null;

                    }
                }
            } while (false);

        }

        #endregion

        /// <summary>
        /// Get oldest event item date
        /// </summary>
        public DateTime GetOldestEvent()
        {
            // Starts from the current time, so when no older date is found the result is now,
            // including its time of day, rather than a midnight date.
            DateTime minDay = DateTime.Now, archDate;
            string[] full;
            int indexf = 0;

            if (SaveType != 0)
            {
                // In database mode the coordinator picks which connection to read, and the cached
                // manager is rebuilt when that differs from its own.
                string connStr = DatabaseStoreForwardCoordinator.GetEffectiveReadConnection(DatabaseConnection);
                if (mHistoryDatabaseManager == null || mHistoryDatabaseManager.DatabaseConnection != connStr)
                    mHistoryDatabaseManager = new DatabaseManager(connStr);

                archDate = mHistoryDatabaseManager.GetFirstEventDate(GetTableName(connStr)).Date;

                DatabaseStoreForwardCoordinator.ReportReadResult(DatabaseConnection, connStr, mHistoryDatabaseManager);

                // A default date means nothing was found; if the coordinator allows a retry, the
                // effective read connection is asked for again after the read result was reported,
                // and read through a fresh manager.
                if (archDate == default
                    && DatabaseStoreForwardCoordinator.ShouldRetryReadOnSecondary(DatabaseConnection, connStr, mHistoryDatabaseManager))
                {
                    string secondaryConnection =
                        DatabaseStoreForwardCoordinator.GetEffectiveReadConnection(DatabaseConnection);
                    archDate = new DatabaseManager(secondaryConnection).GetFirstEventDate(GetTableName(secondaryConnection)).Date;
                }

                // Only a real date replaces now; a database with no events still returns the
                // current time.
                if (archDate != default)
                {
                    minDay = archDate;
                }

                return minDay;
            }

            // In file mode, every event file in the Alarms folder is inspected, and names without
            // a parsable date are skipped.
            full = Directory.GetFiles(Paths.AppendProjectPath("Alarms"), $"*.{EVENT_FILE_EXTENSION}");

            while (indexf < full.Length)
            {
                string file = full[indexf];

                DateTime? fileDate = ExtractDateFromFileName(file);
                if (fileDate.HasValue)
                {
                    archDate = fileDate.Value;
                    // Keeps the smallest date below the starting value of now.
                    if (archDate.CompareTo(minDay) < 0)
                    {
                        minDay = archDate;
                    }
                }

                indexf++;
            }

            return minDay;
        }


  

        /// <summary>
        /// Return EventItem List from File
        /// </summary>
        /// <param name="day">the date</param>
        /// <returns>Event Item List</returns>
        public IList<EventItem> getEventDataFromFile(DateTime day)
        {
            // Returns the events stored for one calendar day; a missing file gives an empty list.
            EventEngItem ei;
            var items = new List<EventItem>();
            string path = Paths.AppendProjectPath("Alarms");
            string file = assembleFilename(day);

            string pathDay = $"{path}{Path.DirectorySeparatorChar}{file}";
            if (File.Exists(pathDay))
            {
                Mutex m = null;
                FileStream fs = null; StreamReader sr = null;

                try
                {

                    // The mutex is held for the whole read, so a writer or merge of the same day
                    // cannot change the file mid-read.
                    m = new Mutex(true, pathDay.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out bool isFirstInstancesMutex);

                    if (!isFirstInstancesMutex)
                        m.WaitOne();

                    fs = new FileStream(pathDay, FileMode.Open, FileAccess.Read, FileShare.Read);
                    sr = new StreamReader(fs);

                    while (!sr.EndOfStream)
                    {
                        ei = EventEngItem.Deserialize(sr.ReadLine());
                        // Lines that do not deserialize give null and are skipped; an exception
                        // stops reading, is logged, and whatever was read so far is returned.
                        if (ei != null) items.Add(ei);
                    }

                }
                catch (Exception e)
                {
                    RuntimeLogger.Log(Logging.MessageSeverity.Error, RuntimeSource.LogStressTest, "getAlarmDataFromFile -- ", e);
                }
                finally
                {

                    // The CanRead checks skip closing streams that are already closed.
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

                    if (m != null)
                    {
                        m.ReleaseMutex();
                        m = null;
                    }
                }
            }

            
            return items;
        }

        /// <summary>
        /// Merges each day's redundancy copy into the matching archive file in the alarms folder,
        /// then clears the pending-merge flag once no redundancy file is left.
        /// </summary>
        public void ProcessEventHistoryRedundancyFileMerge()

        {
            string[] path = Directory.GetFiles(Paths.AlarmsPath);
            int index = 0;

            while (index < path.Length)
            {
                string file = path[index];
                Mutex mMain = null;

                StreamReader sr1 = null;
                StreamReader sr2 = null;

                try
                {
                    // Other files in the folder are passed over; only names ending in
                    // ".EV_redundancy" are merged.
                    if (file.EndsWith(".EV_redundancy"))
                    {
                        //open redundancy file that need merge
                        sr1 = new StreamReader(file);

                        List<EventEngItem> listFromRedundancy = new(), listFromArchive = new();

                        string li;
                        while ((li = sr1.ReadLine()) != null)
                        {
                            // Null results from unreadable lines are kept here and removed after
                            // the union.
                            listFromRedundancy.Add(EventEngItem.Deserialize(li));
                        }

                        sr1.Close();

                        // Cutting at the last underscore drops the "_redundancy" suffix, giving
                        // the archive name, for example "…ev_yyyyMMdd.EV_redundancy" becomes
                        // "…ev_yyyyMMdd.EV".
                        string mergeFileName = file.Substring(0, file.LastIndexOf("_"));

                        // The redundancy file is read before locking; the lock covers only reading
                        // and rewriting the archive.
                        mMain = new Mutex(true, mergeFileName.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out bool isFirstInstancesMainMutex);

                        if (!isFirstInstancesMainMutex)
                            mMain.WaitOne();

                        // A missing archive is created empty so the reader below has a file to
                        // open.
                        if (File.Exists(mergeFileName) == false) File.Create(mergeFileName).Dispose();

                        //open streamreader for archive file
                        sr2 = new StreamReader(mergeFileName);

                        while ((li = sr2.ReadLine()) != null)
                        {
                            listFromArchive.Add(EventEngItem.Deserialize(li));
                        }

                        sr2.Close();

                        // Union drops items equal under EventEngItem's equality, then nulls are
                        // removed and the result is sorted by OrderTime so the rewritten file is
                        // in time order.
                        var listComplete = listFromArchive.Union(listFromRedundancy).Where(st => st != null).ToList().
                            OrderBy(st => st.OrderTime.Ticks).ToList();

                        // This constructor overwrites the archive, so the file ends up holding
                        // only the merged list.
                        StreamWriter sw = new StreamWriter(mergeFileName);

                        try
                        {
                            foreach (EventEngItem item in listComplete)
                            {
                                if (item != null)
                                    sw.WriteLine(item.Serialize());
                            }

                        }
                        finally
                        {
                            sw.Close();
                        }

                        // The redundancy file is deleted only after the archive was rewritten; if
                        // any earlier step throws, it stays for the next run.
                        File.Delete(file);
                    }

                }
                catch (Exception e)
                {
                    // Failures are logged per file and the loop continues with the next file.
                    RuntimeLogger.Log(Logging.MessageSeverity.Error, RuntimeSource.LogStressTest, "Merging alarm history redundancy files -- ", e);
                }
                finally
                {
                    sr1?.Dispose();
                    sr2?.Dispose();
                    // Checks that the handle is still open before releasing the archive mutex.
                    if (mMain != null && !mMain.SafeWaitHandle.IsClosed)
                    {
                        mMain.ReleaseMutex();
                    }
                }

                index++;
            }

            //if our list is empty all work is finished
            string[] newCheck = Directory.GetFiles(Paths.AlarmsPath);
            // The folder is listed again, so the flag is cleared only when no redundancy file
            // remains, including ones that failed to merge.
            string resultFind = Array.Find(newCheck,
                s => s.EndsWith(".EV_redundancy"));
            if (resultFind == null || resultFind.Equals(""))
            {
                RedundancyHelper.HasEVFileToProcess = false;
            }
        }

        /// <summary>
        /// Reads events in a time range with a filter from the coordinator's chosen read
        /// connection, reusing or rebuilding the cached manager as GetOldestEvent does.
        /// </summary>
        public IList<EventItem> getEventDataFromDB(DateTime start, DateTime end, AlarmHistFilter eventHistFilter)
        {

            string dbCon = DatabaseStoreForwardCoordinator.GetEffectiveReadConnection(DatabaseConnection);
            if (mHistoryDatabaseManager == null || mHistoryDatabaseManager.DatabaseConnection != dbCon)
                mHistoryDatabaseManager = new DatabaseManager(dbCon);
            // The result may be null or empty; the read outcome is reported to the coordinator
            // before any retry decision.
            var data = mHistoryDatabaseManager.GetEventItems(GetTableName(dbCon), start, end, eventHistFilter);

            DatabaseStoreForwardCoordinator.ReportReadResult(DatabaseConnection, dbCon, mHistoryDatabaseManager);

            // A null or empty result triggers one retry on the connection the coordinator now
            // names, read through a separate manager so the cached one is left as it is.
            if ((data == null || data.Count == 0)
                && DatabaseStoreForwardCoordinator.ShouldRetryReadOnSecondary(DatabaseConnection, dbCon, mHistoryDatabaseManager))
            {
                string secondaryConnection =
                    DatabaseStoreForwardCoordinator.GetEffectiveReadConnection(DatabaseConnection);
                var secondaryManager = new DatabaseManager(secondaryConnection);
                return secondaryManager.GetEventItems(
                    GetTableName(secondaryConnection),
                    start,
                    end,
                    eventHistFilter);
            }

            // Returns the primary result unchanged, which may be null, when no retry applies.
            return data;
        }
    }
}
