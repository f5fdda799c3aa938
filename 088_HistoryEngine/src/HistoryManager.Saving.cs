/*
 * Writes queued history samples either to per-tag binary files or to database tables.
 * ProcessSaveBatch runs as a BackgroundWorker DoWork handler: it filters each tag's queued samples
 * through a deadband check and hands the survivors to SaveHistoryItem, which chooses the disk or
 * database writer by HistoryType. Both writers return early on a redundant app whose server is not
 * active, and they serialize access through named mutexes keyed by file path or connection name.
 * WriteDiscrepantItems splits incoming items into worker batches over one of two queues and tracks
 * running workers with an interlocked counter. GetUnsavedHistories reads samples still waiting in
 * those queues.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Kernel.History;
using DatabaseManager = Kernel.DataBaseHelper.DatabaseManager;
using HistoryEditor;
using Kernel.Helpers;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;
using ProtoBuf;
using System.Threading;
using Kernel.DataBaseHelper;
using Kernel.Messages;
using Kernel.Tag;
using System.Globalization;
using System.Threading.Tasks;
using HistoryItem = HistoryEditor.HistoryItem;

namespace HistoryEngine
{
    /// <summary>
    /// Classe destinada a manipular as filas dos itens de histórico
    /// </summary>
    public partial class HistoryManager
    {
        /// <summary>
        /// Gravas os itens de historico que ficaram na fila e não puderam ser salvos em banco de dados
        /// </summary>
        void ProcessSaveBatch(object sender, DoWorkEventArgs e)
        {
            // e.Argument is cast with 'as', so the worker must be started with a dictionary keyed
            // by HistoryItem whose values map sub-queue keys to sample lists; the disk writer uses
            // those keys as file paths.
            foreach (var item in e.Argument as Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>>)
            {
                KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>> queueInfo = new KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>>();

                // A fresh dictionary is built for each tag, so every SaveHistoryItem call gets its
                // own map holding only the samples that passed the deadband.
                Dictionary<string, List<HistoryEngItem>> sample = new Dictionary<string, List<HistoryEngItem>>();

                #region ADICIONA AMOSTRA PARA GRAVAÇÃO EM DISCO OU DATABASE
                // values is a scratch list reused for each sub-queue; saved turns true once any
                // sub-queue keeps at least one sample.
                List<HistoryEngItem> values = new List<HistoryEngItem>();
                bool saved = false;

                // Tags with no sub-queues, or with a null or blank Tag, are skipped before any
                // deadband work.
                if (item.Value.Count <= 0)
                    continue;

                if (item.Key.Tag == null || string.IsNullOrEmpty(item.Key.Tag.ToString().Trim()))
                    continue;

                foreach (KeyValuePair<string, List<HistoryEngItem>> subItem in item.Value)
                {
                    foreach (var hItem in subItem.Value)
                    {
                        // WriteItemDeadBand decides for each sample, given the tag's HistoryItem
                        // settings, whether it is kept; rejected samples are not written anywhere.
                        if (hItem.WriteItemDeadBand(item.Key))
                            values.Add(hItem);
                    }

                    // A copy is stored because values is cleared just after. A sub-queue whose
                    // samples all fail still gets an empty entry: sub-queues A (3 samples, 2 pass)
                    // and B (1 sample, 0 pass) give {A: 2 items, B: empty} with saved true.
                    sample.Add(subItem.Key, new List<HistoryEngItem>(values));

                    if (values.Count > 0)
                        saved = true;

                    values.Clear();
                }

                #endregion

                queueInfo = new KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>>(item.Key, sample);

                // When no sub-queue kept anything, nothing is saved for this tag.
                if (!saved)
                    continue;

                SaveHistoryItem(queueInfo, true);
            }
        }
       
        #region REGION KERNELGENERICHISTORY

        /// <summary>
        /// Grava o item do histórico no arquivo
        /// </summary>
        private void SaveHistoryItem(KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>> itemHistory, bool keepInMemory = true)
        {
            // On a redundant setup nothing is saved while this server reports NotAvailable,
            // Waiting or StandBy.
            if (ProjectSettingsHandler.IsAppRedundant)
            {
                if (Kernel.Helpers.RedundancyHelper.ServerStatus == Kernel.Helpers.RedundancyHelper.StatusOfServer.NotAvailable
                    || Kernel.Helpers.RedundancyHelper.ServerStatus == Kernel.Helpers.RedundancyHelper.StatusOfServer.Waiting
                    || Kernel.Helpers.RedundancyHelper.ServerStatus == Kernel.Helpers.RedundancyHelper.StatusOfServer.StandBy)
                    return;
            }

            // EvaluateSaveTrigger is only consulted after the tag check passes; a false result
            // drops the whole batch for this tag.
            if (itemHistory.Key.Tag != null &&
                !string.IsNullOrEmpty(itemHistory.Key.Tag.ToString().Trim()) &&
                itemHistory.Key.EvaluateSaveTrigger())
            {
                // HistoryType 0 selects the file writer; any other value goes to the database
                // writer, which is the only one that uses keepInMemory.
                if (itemHistory.Key.HistoryType == 0)
                    WriteItemToDisk(itemHistory);
                else
                    WriteHistoryItemOnDatabase(itemHistory, keepInMemory);
            }
        }

        /// <summary>
        /// Escreve histórico em disco
        /// </summary>
        private void WriteItemToDisk(KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>> itemHistory)
        {
            // Only Waiting and StandBy stop disk writes here; NotAvailable is not checked in this
            // method.
            if (ProjectSettingsHandler.IsAppRedundant)
            {
                if (Kernel.Helpers.RedundancyHelper.ServerStatus == Kernel.Helpers.RedundancyHelper.StatusOfServer.Waiting
                    || Kernel.Helpers.RedundancyHelper.ServerStatus == Kernel.Helpers.RedundancyHelper.StatusOfServer.StandBy)
                    return;
            }
            // mut and fs are shared across sub-queue iterations and reset to null in finally, so
            // each iteration cleans up only what it opened.
            Mutex mut = null;
            FileStream fs = null;
            foreach (var item in itemHistory.Value)
            {
                try
                {
                    // Backslashes in the key become the platform separator, so paths stored with
                    // '\' also open on other systems.
                    string fileName = item.Key.Replace("\\", Path.DirectorySeparatorChar.ToString());

                    // The mutex name is the path with separators replaced by '_' and upper-cased,
                    // so every writer of the same file contends on one named mutex;
                    // "hist/tank1_x.HF" gives "HIST_TANK1_X.HF".
                    mut = new Mutex(true, fileName.Replace(Path.DirectorySeparatorChar.ToString(), "_").ToUpper(), out bool isNewMutex);

                    // initiallyOwned true grants ownership only when the mutex is newly created;
                    // otherwise the thread blocks here until the current holder releases it.
                    if (!isNewMutex)
                        mut.WaitOne();

                    // FileMode.Append creates the file if needed and starts at its end, so each
                    // batch adds records after earlier ones.
                    fs = new FileStream(fileName, FileMode.Append, FileAccess.Write);

                    // The tag name is the last path segment split on '/' or the platform separator,
                    // with everything from the last '_' onward dropped. For example,
                    // "dir/TANK1_20240101.HF" becomes "TANK1", matching the name_yyyyMMdd layout
                    // built by BuildFileName.
                    string tagName = fileName.Split('/', Path.DirectorySeparatorChar).Last();
                    // A file name without '_' makes LastIndexOf return -1 and Substring throw; the
                    // catch below logs it and the loop moves on to the next sub-queue.
                    tagName = tagName.Substring(0, tagName.LastIndexOf('_'));

                    foreach (HistoryEngItem subItem in item.Value)
                    {
                        // The written record holds only value, quality and the converted
                        // timestamp; other members keep their defaults.
                        HistoryEngItem quality = new HistoryEngItem();

                        quality.Quality = subItem.Quality;
                        quality.Value = subItem.Value;

                        // The stored ticks form a DateTime of Unspecified kind, which
                        // ToUniversalTime treats as local time and shifts by the local offset; at
                        // UTC-3 a 10:00 sample is written as 13:00 in both TimeFormatted and
                        // Timestamp.
                        DateTime timeFormat = new DateTime(subItem.Timestamp);
                        timeFormat = timeFormat.ToUniversalTime();
                        quality.TimeFormatted = timeFormat;
                        quality.Timestamp = timeFormat.Ticks;

                        // Each record gets a base-128 varint length prefix, so the file can be
                        // read back record by record with DeserializeWithLengthPrefix and the same
                        // PrefixStyle.
                        Serializer.SerializeWithLengthPrefix(fs, quality, PrefixStyle.Base128);

                        // The log line uses the queued sample's value, quality and formatted time,
                        // not the UTC copy that was written.
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.History, string.Format(StringTable.HistoryManager_DebugLog, tagName, subItem.Value, subItem.Quality, subItem.TimeFormatted));
                    }

                    RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.History, string.Format(StringTable.HistoryManager_DebugHistorySave_Disk, tagName));
                }
                catch (Exception ex)
                {
                    // A failure affects only the current sub-queue; the loop continues with the
                    // next file.
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, "WriteHistoryItemOnDisk -- ", ex);
                }
                finally
                {
                    if (fs != null && fs.CanWrite)
                    {
                        fs.Close();
                        fs.Dispose();
                        fs = null;
                    }
                    if (mut != null)
                    {
                        // Releasing is valid because this thread owns the mutex, either by
                        // creating it or through WaitOne.
                        mut.ReleaseMutex();
                        mut.Dispose();
                        mut = null;
                    }
                }
            }
        }

        /// <summary>
        /// Testa conexão com o banco de dados de histórico
        /// </summary>
        /// <param name="databaseConnection"></param>
        /// <param name="tries"></param>
        public void TryConnect(string databaseConnection, int tries = 1)
        {
            ConnectionAttempt attempt = new ConnectionAttempt();
            attempt.ConnectionName = databaseConnection;
            attempt.Owner = this;
            // The tries argument is stored as ConnectTimeout, and the attempt runs on the thread
            // pool, so this method returns at once and reports no result to the caller.
            attempt.ConnectTimeout = tries;
            Task.Run(new Action(attempt.ConnectDatabase));
        }

        /// <summary>
        /// Escreve histórico em banco de dados
        /// </summary>
        private void WriteHistoryItemOnDatabase(KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>> itemHistory, bool keepInMemory = true)
        {
            if (ProjectSettingsHandler.IsAppRedundant)
            {
                if (Kernel.Helpers.RedundancyHelper.ServerStatus == Kernel.Helpers.RedundancyHelper.StatusOfServer.NotAvailable
                    || Kernel.Helpers.RedundancyHelper.ServerStatus == Kernel.Helpers.RedundancyHelper.StatusOfServer.Waiting
                    || Kernel.Helpers.RedundancyHelper.ServerStatus == Kernel.Helpers.RedundancyHelper.StatusOfServer.StandBy)
                    return;
            }

            Mutex mut = null;
            // Using the connection name serializes all writes to the same database connection; a
            // blank or missing connection falls back to one shared fixed name.
            string mutexName = (itemHistory.Key != null && !string.IsNullOrEmpty(itemHistory.Key.DatabaseConnection)) ? itemHistory.Key.DatabaseConnection : "MutextSaveDatabase";

            try
            {

                mut = new Mutex(true, mutexName.ToUpper().Replace(Path.DirectorySeparatorChar.ToString(), "_"), out bool isNewMutex);

                if (!isNewMutex)
                    mut.WaitOne();//ocorre muitas vezes de o banco estar dando reset ou conectando, ai usamos o banco que estava sem conexão, para não dar erro ao tentar salvar histórico temos que colocar exclusão mútua na thread.

                // TsFormatIndex picks the format string; an index outside TimestampFormats throws
                // before any row is written and lands in the catch below.
                string tsFormat = TimestampFormats[itemHistory.Key.TsFormatIndex];

                #region GRAVA EM BANCO DE DADOS

                foreach (var item in itemHistory.Value)
                {
                    // The connection check runs once per sub-queue, so a tag without a connection
                    // logs one error for each of its sub-queues.
                    if (string.IsNullOrEmpty(itemHistory.Key.DatabaseConnection))
                    {
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.History_NoDatabaseItem, itemHistory.Key.TagName));
                        continue;
                    }

                    DatabaseManager dtbComp = GetDatabaseManager(itemHistory.Key.DatabaseConnection);

                    // A null manager skips the sub-queue without logging.
                    if (dtbComp == null)
                        continue;

                    // One inner list per sample; each inner list is the row's columns in insertion
                    // order.
                    List<List<DataBaseItems>> dataItems = new List<List<DataBaseItems>>();

                    for (int i = 0; i < item.Value.Count; i++)
                    {
                        List<DataBaseItems> columns = new List<DataBaseItems>();

                        DataBaseItems tagValue = new DataBaseItems("tagValue", item.Value[i].Value, "VARCHAR", System.Data.DbType.String, false, false);
                        DataBaseItems quality = new DataBaseItems("quality", item.Value[i].Quality, "INTEGER", System.Data.DbType.Int32, false, false);

                        // ts gets the same local-to-UTC shift as the disk writer and is stored as
                        // ticks in a DECIMAL column.
                        DateTime timestampUTC = new DateTime(item.Value[i].Timestamp);
                        timestampUTC = timestampUTC.ToUniversalTime();
                        long timeStampToDb = timestampUTC.Ticks;

                        DataBaseItems timestampUTCColumn = new DataBaseItems("ts", timeStampToDb, "DECIMAL", System.Data.DbType.Decimal, false, false);

                        columns.Add(tagValue);
                        columns.Add(quality);
                        columns.Add(timestampUTCColumn);
                        #region TIMESTAMP COLUMN INDEX
                        // TsFormatTypeIndex 0 adds no tsFormatted column, 1 formats the shifted
                        // UTC time, and any other value converts it back to local time first; at
                        // UTC-3 a 10:00 sample has ts 13:00, type 1 writes 13:00 and type 2 writes
                        // 10:00.
                        if (itemHistory.Key.TsFormatTypeIndex != 0)
                        {
                            DateTime timestamp;

                            if (itemHistory.Key.TsFormatTypeIndex == 1)
                                timestamp = new DateTime(timeStampToDb);
                            else
                            {
                                timestampUTC = new DateTime(timeStampToDb);
                                timestamp = timestampUTC.ToLocalTime();
                            }


                            // InvariantCulture keeps separators and digits the same on every
                            // machine culture.
                            string tsColumn = timestamp.ToString(tsFormat, CultureInfo.InvariantCulture);
                            DataBaseItems tsFormatted = new DataBaseItems("tsFormatted", tsColumn, "VARCHAR", System.Data.DbType.String, false, false);
                            columns.Add(tsFormatted);
                        }

                        #endregion

                        dataItems.Add(columns);

                        RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.History, string.Format(StringTable.HistoryManager_DebugLog, itemHistory.Key.TagName, item.Value[i].Value, item.Value[i].Quality, item.Value[i].TimeFormatted));
                    }

                    string name = itemHistory.Key.TagName;

                    // The runtime tag is looked up only to decide which name the table gets.
                    var tag = TagManager.GetRuntimeTagFromTagName(name);

                    // For vector tags, the table name is taken from the current sub-queue key's
                    // file-name prefix instead of the tag name.
                    if (tag is AbstractVector)
                        name = GetFileNamePrefix(item.Key);

                    // Names that fail ValidateTableName are converted with TagNameToTableName;
                    // valid names are used unchanged.
                    if (!DatabaseManager.ValidateTableName(name))
                        name = DatabaseManager.TagNameToTableName(name);

                    // SaveItem receives the rows with the "hist_" prefix, the connection name and
                    // keepInMemory; its boolean result only chooses which log line follows.
                    if (dtbComp.SaveItem(name, dataItems, "hist_", itemHistory.Key.DatabaseConnection,
                        true, keepInMemory))
                    {
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.History, string.Format(StringTable.HistoryManager_DebugHistorySave_Database, itemHistory.Key.TagName));
                    }
                    else
                    {
                        // The error text uses the manager's ConnectionError, or a generic
                        // connection message when that is empty.
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.HistoryManager_DebugHistorySave_Database_Error,
                            itemHistory.Key.TagName, string.IsNullOrEmpty(dtbComp.ConnectionError) ? StringTable.Database_Connection_Error : dtbComp.ConnectionError));
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, "WriteHistoryItemOnDatabase -- ", ex);
            }
            finally
            {
                mut.ReleaseMutex();
                mut.Dispose();
                mut = null;
            }
        }

        /// <summary>
        /// Pega os itens de histórico que não foram salvos
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public List<HistoryEngItem> GetUnsavedHistories(string tagName)
        {
            List<HistoryEngItem> list = new List<HistoryEngItem>();

            // Pending samples come first, then ready ones, copied into a new list.
            list.AddRange(FindPendingItems(PendingEngItems, tagName));
            list.AddRange(FindPendingItems(ReadyEngItems, tagName));

            return list;
        }

        private List<HistoryEngItem> FindPendingItems(Dictionary<HistoryItem,Dictionary<string, List<HistoryEngItem>>> queue, string tagName)
        {
            if (queue.Count > 0)
            {
                foreach (var item in queue)
                {
                    // Tag names are compared case-insensitively by upper-casing both sides.
                    if (item.Key.TagName.ToUpper().Equals(tagName.ToUpper()))
                    {
                        foreach (var item2 in item.Value)
                        {
                            // Only the first sub-queue list of the first matching tag is returned;
                            // any later sub-queues of that tag are not included.
                            return item2.Value;
                        }
                    }
                }
            }

            // An empty queue or no matching tag yields an empty list rather than null.
            return new List<HistoryEngItem>();
        }
        #endregion


        /// <summary>
        /// Escreve no disco ou banco de dados os itens de histórico que ficaram na fila e não puderam ser escritos
        /// </summary>
        /// <param name="items"></param>
        public void WriteDiscrepantItems(Dictionary<string, Kernel.History.HistoryItem[]> items)
        {
            // A positive RunningDiscrepantWriters makes this call return without writing anything. Each
            // completed worker decrements it in OnDiscrepantWriteCompleted.
            if (RunningDiscrepantWriters > 0)
                return;

            try
            {
                // WritersUseReadyBuffer is toggled on every call, so consecutive calls alternate between the
                // PendingEngItems and ReadyEngItems queues. Whichever queue is chosen is cleared
                // once its batches are dispatched.
                WritersUseReadyBuffer = !WritersUseReadyBuffer;

                //cria os diretórios
                if (!System.IO.Directory.Exists(HistoryFolderPath))
                    System.IO.Directory.CreateDirectory(HistoryFolderPath);

                // A true flag selects PendingEngItems and a false flag selects ReadyEngItems.
                var que = WritersUseReadyBuffer ?  PendingEngItems : ReadyEngItems;

                // Locking the chosen queue makes any other code that locks it wait until the
                // batches are dispatched and the queue is cleared.
                lock (que)
                {

                    Dictionary<string, List<Kernel.History.HistoryItem>> sample = new Dictionary<string, List<Kernel.History.HistoryItem>>();
                    foreach (var item in items)
                    {
                        // Each array is copied to a list, so later changes to the caller's arrays
                        // do not reach the workers.
                        sample.Add(item.Key, item.Value.ToList());

                        // A batch is sent once it exceeds 1000 entries, so each full batch holds
                        // 1001; 2500 items give workers of 1001, 1001 and 498.
                        if (sample.Count > 1000) 
                        {
                            HistoryWorker = new BackgroundWorker();

                            HistoryWorker.DoWork += new DoWorkEventHandler(WriteHistoryItems);
                            HistoryWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnDiscrepantWriteCompleted);
                            // The counter is raised before RunWorkerAsync, so a fast completion
                            // cannot decrement it first.
                            Interlocked.Increment(ref RunningDiscrepantWriters);
                            // The worker gets a copy because sample is cleared and refilled while
                            // the worker runs.
                            HistoryWorker.RunWorkerAsync(new Dictionary<string, List<Kernel.History.HistoryItem>>(sample));
                            sample.Clear();
                        }
                    }

                    // Any remainder below the batch threshold goes to one last worker.
                    if (sample.Count > 0)
                    {
                        HistoryWorker = new BackgroundWorker();

                        HistoryWorker.DoWork += new DoWorkEventHandler(WriteHistoryItems);
                        HistoryWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnDiscrepantWriteCompleted);
                        Interlocked.Increment(ref RunningDiscrepantWriters);
                        HistoryWorker.RunWorkerAsync(new Dictionary<string, List<Kernel.History.HistoryItem>>(sample));
                        sample.Clear();
                    }

                    que.Clear();
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, "WriteDiscrepantItems -- ", ex);
            }
        }
        /// <summary>
        /// RunWorkerCompleted fires whether WriteHistoryItems finishes or throws, so every started
        /// worker lowers the counter once.
        /// </summary>
        private void OnDiscrepantWriteCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Interlocked.Decrement(ref RunningDiscrepantWriters);
        }

        #region GENERIC

        /// <summary>
        /// Monta o nome do arquivo de histórico para a data informada
        /// </summary>
        /// <param name="name">TAG history name</param>
        /// <returns></returns>
        private string BuildFileName(string name, DateTime date)
        {
            // Upper-cases the name and appends the date as eight digits, year then month then day,
            // plus ".HF"; "tank1" gives "TANK1_" followed by those digits and ".HF", the layout
            // whose trailing part the disk writer strips from the last '_'.
            return string.Format("{0}_{1:yyyyMMdd}.{2}", name.ToUpper(), date, "HF");
        }

        #endregion
    }
}
