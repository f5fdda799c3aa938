namespace AlarmsEngine
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using ConfigSuite.Internationalization;
    using Kernel.Alarm;
    using Kernel.DataBaseHelper;
    using Kernel.Helpers;
    using Kernel.Messages;
    using ProjectSettings = ConfigSuite.ProjectSettings.ProjectSettingsHandler;

    /// <summary>
    /// Manage the events that will be saved.
    /// </summary>
    public class EventsManager
    {
        /// <summary>
        /// The extension used in the filename to save events in file
        /// </summary>
        public const string EVENT_FILE_EXTENSION = "EV";

        /// <summary>
        /// Field to flag if the Save to File is active.
        /// </summary>
        private bool saveToFile;

        /// <summary>
        /// Field to save the number of records (days) to keep.
        /// </summary>
        private int? daysToKeep;

        /// <summary>
        /// Field to flag if the application will keep history forever since not configured.
        /// </summary>
        private bool neverDeleteHistory;

        /// <summary>
        /// Field for the database manager
        /// </summary>
        private DatabaseManager databaseManager = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventsManager"/> class.
        /// </summary>
        public EventsManager()
        {
        }

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether to save Alarm data to the file
        /// </summary>
        public bool SaveToFile
        {
            get { return this.saveToFile; }
            set { this.saveToFile = value; }
        }

        /// <summary>
        /// Gets or sets the number of days to keep history.
        /// </summary>
        public int? DaysToKeep
        {
            get { return this.daysToKeep; }
            set { this.daysToKeep = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the event history is never deleted (not configured).
        /// </summary>
        public bool NeverDeleteHistory
        {
            get { return this.neverDeleteHistory; }
            set { this.neverDeleteHistory = value; }
        }

        #endregion Properties

        /// <summary>
        /// extract the date from the filename
        /// </summary>
        /// <param name="fileName">The filename itself</param>
        /// <returns>The date in Nullable if there is no time</returns>
        private DateTime? GetDateForFile(string fileName)
        {
            // Expects names in the "ev_yyyyMMdd.EV" form; the text between the last '_' and the
            // last '.' must start with eight digits. A name with no '_' or no '.' gives null. A
            // date part that is too short or not numeric throws from Substring or Parse instead.
            int i = fileName.LastIndexOf('_');
            if (i < 0)
            {
                return null;
            }

            string shortFileName = fileName.Substring(i + 1);
            i = shortFileName.LastIndexOf('.');
            if (i < 0)
            {
                return null;
            }

            shortFileName = shortFileName.Substring(0, i);

            string year = shortFileName.Substring(0, 4);
            string month = shortFileName.Substring(4, 2);
            string day = shortFileName.Substring(6, 2);

            int y = int.Parse(year);
            int m = int.Parse(month);
            int d = int.Parse(day);

            DateTime dt = new DateTime(y, m, d);

            return dt;
        }

        /// <summary>
        /// It return the full path for a Alarm file using current date value.
        /// </summary>
        /// <returns>The fullpath for current events file.</returns>
        public static string AssembleFilename()
        {
            // The fixed name "ev.EV" has no '_', so GetDateForFile returns null for it and
            // GetOldestEvent ignores it.
            return System.IO.Path.Combine(Paths.AppendProjectPath("Alarms"), "ev." + EVENT_FILE_EXTENSION);
        }

        /// <summary>
        /// Builds the events file name for the given day.
        /// </summary>
        /// <param name="d">The date.</param>
        /// <returns>The file name, or an empty string if it could not be built.</returns>
        private string AssembleFilename(DateTime d)
        {
            string filename = string.Empty;
            try
            {
                // The pattern gives "ev_yyyyMMdd.EV", which GetDateForFile parses back and the
                // merge derives from "_redundancy" names. The time of day is dropped, so every
                // event of one day shares one file and one mutex.
                filename = string.Format("ev_{0:yyyyMMdd}.{1}", d, EVENT_FILE_EXTENSION);
            }
            catch (Exception ex)
            {
                filename = string.Empty;
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.EventsEngine, "EventsManager AssembleFilename", ex);
            }

            return filename;
        }

        #region On Events

        /// <summary>
        /// Called from observed manager to let the event manager know about a new event.
        /// </summary>
        /// <param name="item">Event item.</param>
        public void OnEvent(EventItem item)
        {
            // SaveType 0 means file; any other value goes to the database.
            if (ProjectSettings.SaveEventsToDisk)
            {
                switch (ProjectSettings.SaveType)
                {
                    case 0:  // File
                        this.WriteEventItemOnDisk(item);
                        break;
                    default:  // Database
                        this.WriteEventItemOnDatabase(item);
                        break;
                }
            }
        }

        /// <summary>
        /// Write discrepant items.
        /// </summary>
        /// <param name="items">List discrepant items to save.</param>
        public void WriteDiscrepantItems(List<EventEngItem> items)
        {
            if (items != null && items.Count > 0)
            {
                FileStream fs = null;
                StreamWriter sw = null;
                string lastFilename = null;
                try
                {
                foreach (EventEngItem item in items)
                {
                    // Each item goes to the day file of its OrderTime, not its EventTime.
                    DateTime t = item.OrderTime;
                    string filename = this.AssembleFilename(t);
                    string path = Path.Combine(Paths.AlarmsPath, filename);
                    // The file is reopened only when the day changes between consecutive items.
                    // Unsorted input just reopens files more often, and Append mode keeps earlier
                    // lines.
                    if (lastFilename == null || lastFilename != filename)
                    {
                        if (sw != null)
                        {
                            sw.Close();
                        }

                        if (fs != null)
                        {
                            fs.Close();
                            fs.Dispose();
                        }

                        // Append creates the file when it does not exist yet.
                        fs = new FileStream(path, FileMode.Append, FileAccess.Write);
                        sw = new StreamWriter(fs);
                    }

                    if (sw != null)
                    {
                        Mutex m;
                        bool createdNew;
                        // A named mutex treats a backslash as a namespace prefix, so the full path
                        // with separators replaced by '_' becomes the name. Every reader and
                        // writer of one day file must build the same path string to share this
                        // lock.
                        m = new Mutex(true, path.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out createdNew);
                        // When the mutex already exists, initiallyOwned is ignored and this thread
                        // does not own it, so WaitOne is needed before the write. The same pattern
                        // appears in every method here.
                        if (!createdNew)
                        {
                            m.WaitOne();
                        }

                        try
                        {
                            sw.WriteLine(item.Serialize());
                        }
                        finally
                        {
                            if (m != null)
                            {
                                m.ReleaseMutex();
                                m.Dispose();
                                m = null;
                            }
                        }
                    }
                }

                }
                finally
                {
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
        /// Called from observed manager to let the event manager save the event information in the file.
        /// </summary>
        /// <param name="item">Event item.</param>
        public void WriteEventItemOnDisk(EventItem item)
        {
            EventEngItem eventItem = null;
            Mutex m = null;
            FileStream fs = null;
            StreamWriter sw = null;
            try
            {
                // A server that is Synchronizing writes no event file at all.
                if (ProjectSettings.IsAppRedundant)
                {
                    if (RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.Synchronizing)
                    {
                        return;
                    }
                }

                string s = AssembleFilename(item.EventTime);
                string actualFilename = Paths.AppendProjectPath("Alarms") + Path.DirectorySeparatorChar + s;

                bool createdNew;
                m = new Mutex(true, actualFilename.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out createdNew);
                if (!createdNew)
                {
                    m.WaitOne();
                }

                eventItem = new EventEngItem(item);
                fs = new FileStream(actualFilename, System.IO.FileMode.Append, System.IO.FileAccess.Write);
                sw = new StreamWriter(fs);

                sw.WriteLine(eventItem.Serialize());

                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Debug, RuntimeSource.EventsEngine, string.Format(StringTable.EventsManager_DebugLog_Disk, item.MessageString, item.GroupString, item.EventTime));
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.EventsEngine, "WriteHistoryItemOnDisk -- ", ex);
            }
            finally
            {
                if (eventItem != null)
                {
                    eventItem.Dispose();
                    eventItem = null;
                }

                if (sw != null)
                {
                    // The writer is closed only while its stream is still writable. If it is not,
                    // the stream close below releases the file.
                    if (sw.BaseStream.CanWrite)
                    {
                        sw.Close();
                        sw.Dispose();
                        sw = null;
                    }
                }

                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }

                // The mutex is released only after the writer and stream are closed. This way the
                // line is on disk before another thread or process can take the lock for this day
                // file.
                if (m != null)
                {
                    m.ReleaseMutex();
                    m.Dispose();
                    m = null;
                }
            }
        }

        /// <summary>
        /// To know the name of the database table depending of DB version
        /// </summary>
        public string TableName
        {
            get
            {
                string version;
                // Needs databaseManager to be set first, via LoadDatabaseManager or one of the
                // methods that build it. An empty connection gives the bare "ev" name.
                if (!string.IsNullOrEmpty(this.databaseManager.DatabaseConnection))
                {
                    version = "_" + DatabaseManager.GetSuffixDatabaseConnection(this.databaseManager.DatabaseConnection);
                }
                else
                {
                    version = string.Empty;
                }

                return "ev" + version;
            }
        }

        /// <summary>
        /// Load the correct database manager
        /// </summary>
        public void LoadDatabaseManager()
        {
            // The manager is rebuilt whenever the configured connection string differs from the
            // one it was built with. TableName and CheckTable depend on this having run.
            if (this.databaseManager == null
                || this.databaseManager.DatabaseConnection != ProjectSettings.DatabaseConnection)
            {
                this.databaseManager = new DatabaseManager(ProjectSettings.DatabaseConnection);
            }
        }

        /// <summary>
        /// Check if the correct table exist and try to create it.
        /// </summary>
        /// <returns>True if the table exits, false otherwise</returns>
        public bool CheckTable()
        {
            // Returns false without touching the schema when no connection can be made.
            if (this.databaseManager.TryConnect(10))
            {
                if (this.databaseManager.CheckTableExists(this.TableName))
                {
                    return true;
                }
                else
                {
                    // A blank EventItem supplies only the column names and types, so the table
                    // schema is exactly what BuildDataBaseItems lists.
                    List<DataBaseItems> items = this.BuildDataBaseItems(new EventItem());

                    return this.databaseManager.CreateTable(this.TableName, items);
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Build an event item into a List of DataBaseItems
        /// </summary>
        /// <param name="ig">The event item instance</param>
        /// <returns>The resulting List</returns>
        private List<DataBaseItems> BuildDataBaseItems(EventItem ig)
        {
            List<DataBaseItems> list = new List<DataBaseItems>()
            {
                new DataBaseItems("Message", ig.MessageString, "VARCHAR", DbType.String),
                new DataBaseItems("Priority", ig.PriorityInt, "INTEGER", DbType.Int32),
            };

            list.Add(new DataBaseItems("Gp", ig.GroupString ?? string.Empty, "VARCHAR", DbType.String));

            // Stored as UTC ticks of 100 nanoseconds, so one second is 10,000,000. Readers must
            // convert back from UTC.
            list.Add(new DataBaseItems("ts", ig.EventTime.ToUniversalTime().Ticks, " DECIMAL", DbType.Decimal));
            return list;
        }

        /// <summary>
        /// It gets the manager that handling the connection to the database
        /// </summary>
        public DatabaseManager DatabaseManager
        {
            get { return this.databaseManager; }
        }

        /// <summary>
        /// Called from observed manager to let the event manager save the event information in the database.
        /// </summary>
        /// <param name="item">Event item.</param>
        private void WriteEventItemOnDatabase(EventItem item)
        {
            if (ProjectSettings.IsAppRedundant)
            {
                // Database rows are skipped in Standby, Synchronizing and SwitchingOver. The file
                // path skips only Synchronizing, so a standby server still writes day files.
                if ((RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.Standby) ||
                    (RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.Synchronizing) ||
                    (RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.SwitchingOver))
                {
                    return;
                }
            }

            Mutex m = null;
            bool createdNew = true;
            
            try
            {
                string s = this.AssembleFilename(item.EventTime);
                string actualFilename = Paths.AppendProjectPath("Alarms") + Path.DirectorySeparatorChar + s;

                // The database write still takes the day-file mutex. This serialises it with file
                // readers and writers of the same day.
                m = new Mutex(true, actualFilename.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out createdNew);
                if (!createdNew)
                {
                    m.WaitOne();
                }

                if (!string.IsNullOrEmpty(ProjectSettings.DatabaseConnection))
                {
                    if (this.databaseManager == null
                        || this.databaseManager.DatabaseConnection != ProjectSettings.DatabaseConnection)
                    {
                        this.databaseManager = new DatabaseManager(ProjectSettings.DatabaseConnection);
                    }

                    var items = new List<List<DataBaseItems>>() { this.BuildDataBaseItems(item) };

                    if (!this.databaseManager.SaveItem(string.Empty, items, "ev", ProjectSettings.DatabaseConnection, false, true))
                    {
                        // Falls back to the generic connection message when the manager reports no
                        // error text.
                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.EventsEngine, string.Format(StringTable.EventsManager_DebugLog_Database_Error, item.MessageString, item.GroupString, item.EventTime, !string.IsNullOrEmpty(this.databaseManager.ConnectionError) ? this.databaseManager.ConnectionError : StringTable.Database_Connection_Error));
                    }
                    else
                    {
                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Debug, RuntimeSource.EventsEngine, string.Format(StringTable.EventsManager_DebugLog_Database, item.MessageString, item.GroupString, item.EventTime));
                    }
                }
                else
                {
                    // With no connection string configured, the event is only logged and not
                    // stored.
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.EventsEngine, string.Format(StringTable.Event_NoDatabaseItem, item.MessageString));
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.EventsEngine, "WriteEventItemOnDatabase -- ", ex);
            }
            finally
            {
                if (m != null)
                {
                    m.ReleaseMutex();
                    m.Dispose();
                    m = null;
                }
            }
        }

        /// <summary>
        /// Get the date of the oldest event.
        /// </summary>
        /// <returns>The datetime of the oldest event.</returns>
        public DateTime GetOldestEvent()
        {
            // Starts at the current time. If no dated file or row is found, the result is now,
            // with its time of day. Dates found are midnight values, and a file dated after now
            // never wins.
            DateTime firstDate = DateTime.Now;

            if (ProjectSettings.SaveType == 0)  // Save Type = File
            {
                string[] files = Directory.GetFiles(Paths.AppendProjectPath("Alarms"), "*." + EVENT_FILE_EXTENSION);

                for (int i = 0; i < files.Length; i++)
                {
                    string filename = files[i];
                    DateTime? d = this.GetDateForFile(filename);
                    if (d.HasValue)
                    {
                        // ">=" means a file dated today, at midnight, always replaces the starting
                        // value of now.
                        if (firstDate.CompareTo(d.Value) >= 0)
                        {
                            firstDate = d.Value;
                        }
                    }
                }
            }
            else  // Save Type = Database
            {
                if (this.databaseManager == null
                    || this.databaseManager.DatabaseConnection != ProjectSettings.DatabaseConnection)
                {
                    this.databaseManager = new DatabaseManager(ProjectSettings.DatabaseConnection);
                }

                // A default(DateTime) result is treated as "no rows", and the current time is
                // kept. Otherwise only the date part is returned.
                DateTime y = this.databaseManager.GetFirstEventDate(this.TableName);
                if (y.Date != default(DateTime))
                {
                    firstDate = y.Date;
                }
            }

            return firstDate;
        }

        /// <summary>
        /// Retrieves the list of historical events that occured during the specified <paramref name="day"/>
        /// </summary>
        /// <param name="day">The day to retrieve historical events for.</param>
        /// <returns>All historical events that occured during the specified <paramref name="day"/></returns>
        public IList<EventItem> getEventDataFromFile(DateTime day)
        {
            EventItem item;
            List<EventItem> retVal = new List<EventItem>();

            string path = Paths.AppendProjectPath(@"Alarms");
            string filename = this.AssembleFilename(day);
            // A missing day file gives an empty list. Lines that deserialize to null are skipped.
            if (File.Exists(path + Path.DirectorySeparatorChar + filename))
            {
                Mutex m = null;
                FileStream fs = null;
                StreamReader sr = null;
                try
                {
                    bool createdNew;
                    m = new Mutex(true, (path + Path.DirectorySeparatorChar + filename).Replace(Path.DirectorySeparatorChar.ToString(), "_"), out createdNew);
                    if (!createdNew)
                    {
                        m.WaitOne();
                    }

                    // FileShare.Read lets other readers open the file while writers are excluded.
                    fs = new FileStream(path + Path.DirectorySeparatorChar + filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                    sr = new StreamReader(fs);
                    while (!sr.EndOfStream)
                    {
                        item = EventEngItem.Deserialize(sr.ReadLine());
                        if (item != null)
                        {
                            retVal.Add(item);
                        }
                    }
                }
                catch (Exception ex)
                {
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.EventsEngine, "getAlarmDataFromFile -- ", ex);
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

                    m.ReleaseMutex();
                    m = null;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Merges the event history files marked with a .EV_redundancy extension,
        /// generated while in redundant mode, into the matching event files.
        /// When no such file is left, the pending flag of the redundancy helper is cleared.
        /// </summary>
        public void ProcessEventHistoryRedundancyFileMerge()
        {
            string[] files = Directory.GetFiles(Paths.AlarmsPath);
            for (int i = 0; i < files.Length; i++)
            {
                string file = files[i];
                Mutex m = null;
                try
                {
                    if (file.EndsWith(".EV_redundancy"))
                    {
                        StreamReader srredundancyfile = new StreamReader(file);

                        List<EventEngItem> evRedundancyFile = new List<EventEngItem>();

                        string line;
                        while ((line = srredundancyfile.ReadLine()) != null)
                        {
                            evRedundancyFile.Add(EventEngItem.Deserialize(line));
                        }

                        srredundancyfile.Close();

                        // Cutting at the last '_' strips the "_redundancy" suffix, so
                        // "ev_yyyyMMdd.EV_redundancy" maps to its day file "ev_yyyyMMdd.EV". The
                        // lock is then taken on that day file's name.
                        string primaryFile = file.Substring(0, file.LastIndexOf("_"));

                        bool createdNew;
                        m = new Mutex(true, primaryFile.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out createdNew);
                        if (!createdNew)
                        {
                            m.WaitOne();
                        }

                        // An empty day file is created so the read below works when only the
                        // redundancy file exists.
                        if (!File.Exists(primaryFile))
                        {
                            File.Create(primaryFile).Dispose();
                        }

                        StreamReader srprimaryfile = new StreamReader(primaryFile);

                        List<EventEngItem> evFile = new List<EventEngItem>();

                        while ((line = srprimaryfile.ReadLine()) != null)
                        {
                            evFile.Add(EventEngItem.Deserialize(line));
                        }

                        srprimaryfile.Close();

                        // Union keeps one copy of items that compare equal under EventEngItem's
                        // Equals and GetHashCode. An event present in both files is collapsed only
                        // as far as that equality allows.
                        List<EventEngItem> tempCombination = evFile.Union(evRedundancyFile).Where(st => st != null).ToList();

                        // OrderBy is stable, so items with equal OrderTime keep their Union order.
                        // The rewritten day file ends up in chronological order.
                        tempCombination = tempCombination.OrderBy(st => st.OrderTime.Ticks).ToList();

                        // This constructor truncates the day file and rewrites it with the merged
                        // list. The redundancy file is deleted only after this completes, so a
                        // failure leaves it in place for the next pass.
                        StreamWriter sw = new StreamWriter(primaryFile);

                        foreach (EventEngItem item in tempCombination)
                        {
                            sw.WriteLine(item.Serialize());
                        }

                        sw.Close();

                        // Deleted only after the merged file is written. An exception above leaves
                        // it for the next call.
                        File.Delete(file);
                    }
                }
                catch (Exception ex)
                {
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.EventsEngine, "Merging alarm history redundancy files -- ", ex);
                }
                finally
                {
                    if (m != null)
                    {
                        m.ReleaseMutex();
                    }
                }
            }

            // The flag is cleared only when no .EV_redundancy file is left, including ones whose
            // merge threw above. A later pass retries those files.
            string remainingFile = Array.Find(Directory.GetFiles(Paths.AlarmsPath), s => s.EndsWith(".EV_redundancy"));
            if (string.IsNullOrEmpty(remainingFile))
            {
                RedundancyHelper.HasEVFileToProcess = false;
            }
        }

        /// <summary>
        /// Retrieves the list of historical events that occured during the specified <paramref name="day"/>
        /// </summary>
        /// <param name="day">The day to retrieve historical events for.</param>
        /// <returns>All historical events that occured during the specified <paramref name="day"/></returns>
        public IList<EventItem> getEventDataFromDB(DateTime day)
        {
            if (this.databaseManager == null
                || this.databaseManager.DatabaseConnection != ProjectSettings.DatabaseConnection)
            {
                this.databaseManager = new DatabaseManager(ProjectSettings.DatabaseConnection);
            }

            // The end is one second before the next midnight. A midnight input covers 00:00:00 to
            // 23:59:59 of that day. A time part in day shifts the whole window by that amount.
            return this.databaseManager.GetEventItems(this.TableName, day, day.AddDays(1).AddSeconds(-1));
        }

        #endregion On Events
    }
}
