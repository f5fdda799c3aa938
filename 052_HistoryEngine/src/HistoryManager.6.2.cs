/*
 * Moves buffered history samples to storage and prepares the SQL Server historian. WriteFiles
 * alternates on each call between ItemsToLoad and ItemsToUnload, splits the chosen dictionary into
 * batches for BackgroundWorkers, and counts dispatched workers in RetryCount so that later calls
 * skip their round until every worker has completed. Each worker keeps only the samples that pass
 * their item's deadband check and hands them to SaveHistoryItem. SaveHistoryItem drops them on a
 * redundant node in Emulated, Cold or Dead state, applies the save trigger, and routes them either
 * to length-prefixed protobuf files guarded by named mutexes or to the database writer. TryConnect
 * runs on a background task and holds a global lock while it creates and versions tables,
 * publishes history contexts and finally sets the connection flags.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using HistoryEdit.Live.Kernel.Editors;
using HistoryEdit.Live.Kernel.Plugin.HistorySource;
using HistoryEdit.Live.Kernel.Plugin.Storage;
using HistoryEditor;
using Kernel;
using Kernel.Connection;
using Kernel.Helpers;
using Kernel.History;
using Kernel.Messages;
using Kernel.OpcDa.Da;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace HistoryEngine
{
    public partial class HistoryManager
    {
        /// <summary>
        /// Static, so one lock serializes RetryCount changes across every HistoryManager instance:
        /// the dispatch loop increments under it and OnWorkerCompleted decrements under it.
        /// </summary>
        private static readonly object _retryCountLock = new object();

        #region WriteFiles
        /// <summary>
        /// Write Files for Bufferization
        /// </summary>
        public void WriteFiles(object sender)
        {
            // A worker is still writing, skip this round
            if (RetryCount > 0)
                return;

            Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>> historyParamsConsumed;
            try
            {
                // IsRunning flips on every call that gets past the RetryCount check, so successive
                // calls alternate: true takes ItemsToLoad, false takes ItemsToUnload, and two
                // rounds are needed to drain both dictionaries.
                IsRunning = !IsRunning;
                if (IsRunning)
                {
                    historyParamsConsumed = ItemsToLoad;
                }
                else
                {
                    historyParamsConsumed = ItemsToUnload;
                }
                if (historyParamsConsumed.Count > 0)
                {
                    bool utilizado_aqui = false;
                    try
                    {
                        // The monitor is on the dictionary object itself, so any code locking the
                        // same dictionary waits until all batches are dispatched and it is
                        // cleared. utilizado_aqui becomes true only if the monitor was really
                        // entered, and the finally exits only in that case.
                        Monitor.Enter(historyParamsConsumed, ref utilizado_aqui); // Entering in the Monitor

                        // Hand the parameters to the workers in batches
                        Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>> batch = new Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>>();
                        foreach (KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>> historyParam in historyParamsConsumed)
                        {
                            batch.Add(historyParam.Key, historyParam.Value);
                            // A batch is dispatched once it holds more than 1000 entries, so 2500
                            // entries give workers of 1001 and 1001, and the remaining 498 go to
                            // the worker started after the loop.
                            if (batch.Count <= 1000)
                                continue;
                            // Worker is overwritten for each batch and refers only to the latest
                            // one; running workers are tracked only through RetryCount.
                            Worker = new BackgroundWorker();
                            Worker.DoWork += new DoWorkEventHandler(ProcessHistoryWork);
                            Worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnWorkerCompleted);
                            // The increment happens before RunWorkerAsync, so the count is already
                            // above zero before the worker can finish and decrement it.
                            lock (_retryCountLock) RetryCount++;
                            // The worker gets its own copy because batch is cleared on the next
                            // line and refilled. The inner per-file dictionaries are still the
                            // same objects as in the consumed dictionary.
                            Worker.RunWorkerAsync(new Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>>(batch));
                            batch.Clear();
                        }
                        if (batch.Count > 0)
                        {
                            Worker = new BackgroundWorker();
                            Worker.DoWork += new DoWorkEventHandler(ProcessHistoryWork);
                            Worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnWorkerCompleted);
                            lock (_retryCountLock) RetryCount++;
                            Worker.RunWorkerAsync(new Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>>(batch));
                            batch.Clear();
                        }
                        // Clearing the consumed parameters array
                        historyParamsConsumed.Clear();
                    }
                    finally
                    {
                        if (utilizado_aqui)
                            Monitor.Exit(historyParamsConsumed); // Exit from the Monitor
                    }
                }

            }
            catch (Exception ex)
            {
                // A failure while selecting or dispatching is logged and ends the round. Workers
                // already started keep running and still decrement RetryCount when they complete.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History,
                    "WriteFiles -- ", ex);
            }
        }

        /// <summary>
        /// The worker finished its job, release its slot.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This undoes the increment made when the worker is dispatched. WriteFiles skips its
            // round while the count is above zero.
            lock (_retryCountLock) RetryCount--;
        }

        /// <summary>
        /// I am the worker thread. I will pick up any data to be writen on disk.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessHistoryWork(object sender, DoWorkEventArgs e)
        {
            // The argument is the batch copy passed to RunWorkerAsync. Each entry maps a
            // HistoryItem to its file keys and their pending samples.
            Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>> historyParams = e.Argument as Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>>;

            foreach (KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>> history in historyParams)
            {
                bool _markedRemove = false;
                Dictionary<string, List<HistoryEngItem>> _stringHistories = new Dictionary<string, List<HistoryEngItem>>();
                // Items with no file entries, or with a null or blank tag, are skipped and nothing
                // is saved for them.
                if (history.Value.Count <= 0)
                    continue;
                // it's not supposed to happen
                if (history.Key.Tag == null || string.IsNullOrEmpty(history.Key.Tag.ToString().Trim()))
                    continue;
                List<HistoryEngItem> _tmpHistoricalPAA = new List<HistoryEngItem>();
                foreach (KeyValuePair<string, List<HistoryEngItem>> Pair in history.Value)
                {
                    foreach (HistoryEngItem historyLine in Pair.Value)
                    {
                        // WriteItemDeadBand decides for each sample, against its HistoryItem,
                        // whether it is kept. Only kept samples reach storage.
                        if (historyLine.WriteItemDeadBand(history.Key))
                            _tmpHistoricalPAA.Add(historyLine);
                    }

                    // A new list is stored because _tmpHistoricalPAA is cleared and reused for the
                    // next file key. Every file key gets an entry, even when none of its samples
                    // were kept.
                    _stringHistories.Add(Pair.Key, new List<HistoryEngItem>(_tmpHistoricalPAA));
                    if (_tmpHistoricalPAA.Count > 0)
                        _markedRemove = true;
                    _tmpHistoricalPAA.Clear();
                }
                // The item is saved only if at least one file key kept a sample. For example, key
                // A with 3 kept samples and key B with none still saves both keys, with B as an
                // empty list.
                if (_markedRemove)
                {
                    this.SaveHistoryItem(new KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>>(history.Key, _stringHistories), true);
                }
            }
        }

        #endregion

        #region SaveHistoryItem
        /// <summary>
        /// Save item on disk or database, based on its history type
        /// </summary>
        /// <param name="pair"></param>
        private void SaveHistoryItem(KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>> pair, bool filter = true)
        {
            // Is redundant, Node in Emulated/Cold/Dead state
            if (ProjectSettingsHandler.IsAppRedundant && (RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.Emulated ||
                RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.Cold || RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.Dead))
                return;
            // it's not supposed to happen
            if (pair.Key.Tag == null || string.IsNullOrEmpty(pair.Key.Tag.ToString().Trim()))
                return;
            // Evaluate Trigger
            if (!pair.Key.EvaluateSaveTrigger())
                return;

            // HistorianDisk items go to local files. Every other history type goes to the database
            // writer.
            if (pair.Key.HistoryType == HistoryType.HistorianDisk)
            {
                WriteItemToDisk(pair);
            }
            else
            {
                // filter is used only on the database path and is not passed to the disk writer.
                WriteHistoryItemOnDatabase(pair, filter);
            }
        }

        /// <summary>
        /// Write Item in the local disk approach
        /// </summary>
        /// <param name="pair"></param>
        private void WriteItemToDisk(KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>> pair)
        {
            // Is redundant, Node in Cold/Dead state
            if (ProjectSettingsHandler.IsAppRedundant && (RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.Cold ||
                RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.Dead))
                return;
            // Both are reset to null in each pass's finally, so a failure before the next file's
            // mutex or stream exists never closes or releases the previous one a second time.
            Mutex _mutex = null;
            FileStream _faGravar = null;
            foreach (KeyValuePair<string, List<HistoryEngItem>> _line in pair.Value)
            {
                try
                {
                    // Backslashes in the key become the platform separator, so Windows-style keys
                    // still resolve on other platforms.
                    string _fileName = _line.Key.Replace(@"\", Path.DirectorySeparatorChar.ToString());
                    bool lockWasGranted;
                    // The mutex name is the path with separators turned into '_' and upper-cased,
                    // e.g. "data\tank_1" becomes "DATA_TANK_1". Paths differing only in letter
                    // case share one mutex. lockWasGranted is false when a mutex with that name
                    // already exists, and in that case ownership must be waited for.
                    _mutex = new Mutex(true, _fileName.Replace(Path.DirectorySeparatorChar.ToString(), "_").ToUpper(), out lockWasGranted);
                    //If another thread has it, wait
                    if (!lockWasGranted)
                    {
                        _mutex.WaitOne();
                    }
                    // Append mode creates a missing file and places new records after the existing
                    // ones.
                    _faGravar = new FileStream(_fileName, FileMode.Append, FileAccess.Write);
                    // The tag is the file name up to its last '_', e.g. "LINE_A_7"
                    // gives "LINE_A". A name with no '_' keeps the whole file name as its tag.
                    string _customerTag = Path.GetFileName(_fileName);
                    if (_customerTag.LastIndexOf('_') >= 0)
                        _customerTag = _customerTag.Substring(0, _customerTag.LastIndexOf('_'));
                    foreach (HistoryEngItem _lineElement in _line.Value)
                    {
                        //Shouldn't duplicate..
                        HistoryEngItem _lineToWrite = new HistoryEngItem()
                        {
                            Quality = _lineElement.Quality,
                            Value = _lineElement.Value
                        };
                        // new DateTime(ticks) has Kind Unspecified, which ToUniversalTime treats
                        // as local time. The stored ticks are therefore shifted by the local UTC
                        // offset: a 10:00 sample on a UTC-3 machine is written as 13:00.
                        System.DateTime _utcStamp = new DateTime(_lineElement.Timestamp).ToUniversalTime();
                        _lineToWrite.TimeFormatted = _utcStamp;
                        // TimeFormatted and Timestamp both carry the converted UTC value, so the
                        // record is consistent with itself.
                        _lineToWrite.Timestamp = _utcStamp.Ticks;
                        //Write the Bytes with the size of the msg..
                        Serializer.SerializeWithLengthPrefix<HistoryEngItem>(_faGravar, _lineToWrite, PrefixStyle.Base128);
                        // The debug line logs the original sample's TimeFormatted, not the
                        // converted UTC time.
                        RuntimeLogger.Log(LogLevel.MessageSeverity.DebugHard, RuntimeSource.HistoryManager, 
                            String.Format(StringTable.HistoryManager_DebugLog, _customerTag, _lineElement.Value, _lineElement.Quality, _lineElement.TimeFormatted));
                    }
                    RuntimeLogger.Log(LogLevel.MessageSeverity.DebugHard, RuntimeSource.HistoryManager,
                        String.Format(StringTable.HistoryManager_DebugHistorySave_Disk, _customerTag));
                }
                catch (Exception ex)
                {
                    // A failure on one file is logged and the loop moves on to the next file key.
                    // Records already serialized to that file stay there.
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.HistoryManager, 
                        "WriteHistoryItemOnDisk -- ", ex);
                }
                finally
                {
                    // The file is closed before the mutex is released, so the next holder of the
                    // mutex opens a file whose writes are finished.
                    if (_faGravar != null && _faGravar.CanWrite)
                    {
                        _faGravar.Close();
                        _faGravar.Dispose();
                        _faGravar = null;
                    }
                    if (_mutex != null)
                    {
                        // The mutex is released on the thread that created it or waited on it,
                        // which Mutex requires.
                        _mutex.ReleaseMutex();
                        _mutex.Dispose();
                        _mutex = null;
                    }
                }
            }
        }

        #endregion

        #region TryConnect
        /// <summary>
        /// tries only picks the status message. With 3, the retry text has its {0} placeholder
        /// replaced by "{1}/{2}"; any other value uses the connecting text with {0} removed. The
        /// method returns at once, and the task it starts is not awaited, so its exceptions are not
        /// observed here.
        /// </summary>
        public void TryConnect(string databaseConnection, int tries = 1)
        {
            Task.Run(() => {
                // Get Emulated Items
                bool storageSourceIsDB = ReadHistoricalHelper.HasConfiguredStorageSource
                                && ReadHistoricalHelper.SupportedStorageSources(out _) == ImportHistoricalData.StorageSourceType.Database;
                try
                {
                    try
                    {
                        // Errors while setting up credentials are swallowed, and setup continues
                        // with the connection string as given.
                        ExclusiveCredentialAsDbHelper.PutSqlCredentialsUser(databaseConnection);
                    }
                    catch (Exception)
                    {
                    }

                    DatabasePopulation pupulationObject = new DatabasePopulation(databaseConnection);
                    HistorySQLServerReaderWriter dataBaseManagement = null;
                    // Polls the named global lock in 3000 ms attempts with 10 ms pauses until it
                    // is acquired, with no upper bound on the wait. TryConnect runs using this
                    // lock name do their setup one after another.
                    while (!ResourceManager.TryGlobalLock("checkAvailableSearch", 3000))
                        Thread.Sleep(10);
                    try
                    {
                    // Trying a connection
                    HistoryManager.IsDBPopulated = false;
                    // IsDBPopulated has just been set false and stays false if any step below
                    // throws, because it is set true only at the end.
                    dataBaseManagement = new HistorySQLServerReaderWriter(databaseConnection,
                        tries == 3 ? EditorResource.TryingConectionSqlServer.Replace("{0}", "{1}/{2}") : EditorResource.Connecting2SqlSQlServer.Replace("{0}", ""),
                        true);

                    string sourcesDescription = EditorUtilProject.GetListOfSourcesDescription();

                        // Create Tables if necessary
                        dataBaseManagement.CreateTables();
                        // Tables are created and the schema version adjusted before any population
                        // or query runs against them.
                        VersioningControll.AjustVersion(databaseConnection, false);

                        // PopulateDataBase is started but not awaited. PopulateSchemaTags is
                        // waited on, so its work finishes before SCHEMATAGS_EX is queried below.
                        _ = VersioningControll.PopulateDataBase(databaseConnection);
                        var t = VersioningControll.PopulateSchemaTags(databaseConnection);
                        t.Wait();
                        if (storageSourceIsDB)
                        {
                            //Active companies
                            sourcesDescription = string.Empty;
                            // With a database storage source, the sources description is rebuilt
                            // from active companies, one SourceD1_D2_Active line per row. If there
                            // are no active rows it stays empty.
                            DataTable tblCompanies = dataBaseManagement.GetRecord(new string[] { "GLOBALID", "COMPANYKEY", "PROTONUMBER", "DESCRIPTION", "COMPANY", "ACTIVE" },
                                "COMPANY", "ACTIVE = 1", 0, "COMPANYKEY", true);
                            if (tblCompanies != null && tblCompanies.Rows.Count > 0)
                            {
                                foreach (DataRow companyLine in tblCompanies.Rows)
                                {
                                    sourcesDescription += string.Format(EditorResource.SourceD1_D2_Active, companyLine["COMPANYKEY"],
                                                        companyLine["PROTONUMBER"],
                                                        companyLine["DESCRIPTION"])
                                                        + "\r\n";
                                }
                            }
                        }

                        // The project's source description is used unless the database branch
                        // above replaced it.
                        dataBaseManagement.WriteErrorMessageHistorian(sourcesDescription);
                        dataBaseManagement.MarkStopAllPointsHistorySourceEntry();

                        // EMULATING is matched as text and as 1.
                        DataTable result = dataBaseManagement.GetRecord(new string[] { "TAG", "EMULATING" },
                            "SCHEMATAGS_EX", "EMULATING = 'True' OR EMULATING = 1");
                        // Tags flagged as emulating are collected so their contexts can be removed
                        // from the list published below.
                        List<string> emulatedHistoricalContexts = new List<string>();
                        if (result != null && result.Rows.Count > 0)
                        {
                            foreach (DataRow row in result.Rows)
                            {
                                emulatedHistoricalContexts.Add(row["TAG"].ToString());
                            }
                        }

                        // Send History Contexts
                        List<ParamString> _listContexts = new List<ParamString>();
                        // The storage source chooses whether contexts are loaded from the database
                        // or the disk history source.
                        if (storageSourceIsDB)
                        {
                            new HistorySourceDB().LoadParam(Connector.SharedConnection, ref _listContexts, true);
                        }
                        else
                        {
                            new HistorySourceDisk().LoadParam(Connector.SharedConnection, ref _listContexts, true);
                        }

                        // Redundant-client parameters and history edit contexts are added whatever
                        // the storage source.
                        _listContexts.AddRange(new HistorySourceRedundant().LoadHistoryParameterListClient());

                        // HistoryEdit Errors
                        new HistorySourceEdit().LoadParam(Connector.SharedConnection, ref _listContexts, true);

                        // A context is dropped when its Tag exactly matches an emulated tag.
                        // List.Contains compares strings case-sensitively.
                        _listContexts = _listContexts.Where(c => !emulatedHistoricalContexts.Contains(c.Tag)).ToList();
                        // The trigger is sent only when at least one context remains after
                        // filtering.
                        if (_listContexts.Count > 0)
                            ClientManager.AddTrigger(new ParamString(ProjectSettingsHandler.Instance.DBInstanceSettings.Name, "HistorySourceEntry", DateTime.Now), _listContexts, false);

                        dataBaseManagement.CommitDataPersit();
                        dataBaseManagement.MarkStopAllPointsHistory();
                        dataBaseManagement.MarkStopAllPointsEditorHistory();

                        //Recovery some types or memory settings
                        dataBaseManagement.ExecParamsSQLCommand("ALTER TABLE HISTORYMINUTE ALTER COLUMN LINE VARBINARY(MAX)");
                        // These column changes run on every successful connection, not only the
                        // first.
                        dataBaseManagement.ExecParamsSQLCommand("ALTER TABLE HISTORYMINUTE ALTER COLUMN LINECOMPRESSED VARBINARY(MAX)");
                        dataBaseManagement.ExecParamsSQLCommand("ALTER TABLE HISTORYMINUTE ALTER COLUMN ERRORCODE VARBINARY(MAX)");
                        dataBaseManagement.ExecParamsSQLCommand("ALTER TABLE HISTORYMINUTE ALTER COLUMN COMPLEMENT VARBINARY(MAX)");

                        // The flags are set only after every step above succeeds. A throw anywhere
                        // leaves CanConnectToDB unchanged.
                        HistoryManager.CanConnectToDB = true;
                        HistoryManager.IsDBPopulated = true;
                        pupulationObject.SetToCompleteState();
                    }
                    finally
                    {
                        // The reader-writer is disposed and the global lock released whether setup
                        // succeeded or threw. The null check covers a failure in the constructor.
                        dataBaseManagement?.Dispose();
                        ResourceManager.ReleaseGlobalLock("checkAvailableSearch");
                    }
                }

                finally
                {
                    try
                    {
                        // The credentials are dropped after the global lock is released, and
                        // errors while dropping them are swallowed.
                        ExclusiveCredentialAsDbHelper.DropSqlCredentialsUser();
                    }
                    catch (Exception)
                    {
                    }
                }
            });
        }
        #endregion

    }
}
