/*
 * Merges received redundancy history files into the local history files, reads and converts stored
 * history items for a tag, and finds the first history date for a tag through a cached database
 * manager. Items in history files are Base128 length-prefixed protobuf HistoryEngItem records.
 * Both the merge and the per-tag read lock a file with a named system mutex whose name is the file
 * path with directory separators replaced by underscores and upper-cased, so the same path always
 * maps to the same mutex. Tag settings come from HistoryItems, keyed by upper-case tag name, and
 * database managers are cached per connection in DatabaseManagers, with the last one resolved kept
 * in CurrentDatabaseManager.
 */
using HistoryEditor;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Kernel.History;
using Kernel.Messages;
using Kernel.MQTTHelper;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Threading;
using System.IO;

using SysPaths = Kernel.Helpers.Paths;
using System.IO.Compression;
using static ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;
using static Kernel.Messages.RuntimeSource;
using ArgumentException = System.ArgumentException;
using File = System.IO.File;
using Exception = System.Exception;


namespace HistoryEngine
{
    public partial class HistoryManager
    {
        /// <summary>
        /// Each ".HF_redundancy" file is merged into the file whose path is everything before the
        /// last underscore: for "data.HF_redundancy" the target is "data.HF". The redundancy flag
        /// is cleared only when none of these files remain afterwards.
        /// </summary>
        public void ProcessHistoryRedundancyFileMerge()
        {

            String pendingFile = null;

            // The folder listing is taken once, so files that arrive during the loop are picked up
            // by a later call.
            var files = Directory.GetFiles(SysPaths.HistoryPath);

            int i = 0;
            while (i < files.Length)
            {
                var filePath = files[i];

                if (filePath.EndsWith(".HF_redundancy"))
                {
                    FileStream fsWrite = null;
                    Mutex m = null;
                    try
                    {
                        // The whole redundancy file is read and closed before the target's mutex
                        // is taken, so the lock is held only for the target file.
                        var httpFile = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                        List<HistoryEngItem> readItems;
                        try
                        {
                            readItems = ProtoBuf.Serializer.DeserializeItems<HistoryEngItem>(httpFile, PrefixStyle.Base128, 0).ToList();
                        }
                        finally
                        {
                            httpFile.Close();
                            httpFile.Dispose();
                        }

                        var fPath = filePath.Substring(0, filePath.LastIndexOf("_"));
                        bool createdNew;
                        // With initiallyOwned true, a newly created mutex is already owned by this
                        // thread. If the mutex already existed, that flag has no effect and
                        // ownership comes from WaitOne. Either way the finally block releases it
                        // once.
                        m = new Mutex(initiallyOwned: true, fPath.Replace(Path.DirectorySeparatorChar.ToString(), "_").ToUpper(), out createdNew);

                        if (!createdNew)
                            m.WaitOne();

                        if (File.Exists(fPath))
                        {
                            fsWrite = new FileStream(fPath, FileMode.Open, FileAccess.ReadWrite, FileShare.Write);
                        }
                        else
                        {
                            // An empty file is created so the same open path works, and the read
                            // below then yields no existing items.
                            File.Create(fPath).Dispose();
                            fsWrite = new FileStream(fPath, FileMode.Open, FileAccess.ReadWrite, FileShare.Write);
                        }

                        var fileItems = ProtoBuf.Serializer.DeserializeItems<HistoryEngItem>(fsWrite, PrefixStyle.Base128, 0).ToList();

                        // Union drops items that HistoryEngItem's equality treats as duplicates,
                        // and OrderBy sorts the combined set by Time, keeping equal times in their
                        // original order.
                        var everything = fileItems.Union(readItems).OrderBy(x => x.Time).ToList();

                        // The existing contents were read fully above, so the file can be
                        // truncated and the whole merged, sorted set written again from the start.
                        fsWrite.SetLength(0);
                        fsWrite.Flush();

                        foreach (var newItm in everything)
                        {
                            Serializer.SerializeWithLengthPrefix(fsWrite, newItm, PrefixStyle.Base128);
                        }

                        fsWrite.Close();
                        fsWrite.Dispose();
                        fsWrite = null;

                        // The redundancy file is deleted only after a successful rewrite. After
                        // any exception it stays in the folder, is retried on the next call, and
                        // keeps HasHFFileToProcess from being cleared.
                        File.Delete(filePath);
                    }
                    catch
                    {
                        // The error is logged without rethrowing, and the loop moves on to the
                        // next file.
                        RuntimeLogger.Log(Error, HistEngin, "Redundancy - Error merging received history file");
                    }
                    finally
                    {
                        if (fsWrite != null)
                            fsWrite.Dispose();
                        if (m != null)
                        {
                            m.ReleaseMutex();
                            m.Dispose();
                        }
                    }
                }

                i++;
            }

            pendingFile = Array.Find(Directory.GetFiles(SysPaths.HistoryPath), s => s.EndsWith(".HF_redundancy"));

            if (pendingFile == null || pendingFile.Equals(""))
            {
                RedundancyHelper.HasHFFileToProcess = false;
            }
        }

        /// <summary>
        /// Lookups ignore case by upper-casing the tag. A null or empty tag, or an unknown one,
        /// returns null.
        /// </summary>
        public HistoryEditor.HistoryItem GetHistoryItem(string tagName)
        {
            HistoryEditor.HistoryItem ds = null;
            if (!string.IsNullOrEmpty(tagName))
            {
                HistoryItems.TryGetValue(tagName.ToUpper(), out ds);

            }
            return ds;
        }

        /// <summary>
        /// Reads the file named by BuildDiscrepantFileName for the tag and date inside the
        /// project's history folder. A missing file gives an empty list. On errors the exception is
        /// logged at Verbose, and the list stays empty if the failure happens before
        /// deserialization completes.
        /// </summary>
        private List<HistoryEngItem> ReadHistoryEngItems(string tagName, DateTime dt)
        {

            List<HistoryEngItem> toReturn = new List<HistoryEngItem>();
            var folderPath = SysPaths.AppendProjectPath(HistoryFilesFolder);
            var fileName = BuildDiscrepantFileName(tagName, dt);
            var filesPath = folderPath + Path.DirectorySeparatorChar.ToString() + fileName;


            if (File.Exists(filesPath))
            {

                Mutex m = null;
                FileStream fileStream = null;
                try
                {
                    bool createdNew;
                    m = new Mutex(initiallyOwned: true, filesPath.Replace(Path.DirectorySeparatorChar.ToString(), "_").ToUpper(), out createdNew);

                    if (!createdNew)
                        m.WaitOne();

                    fileStream = new FileStream(filesPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                    toReturn = ProtoBuf.Serializer.DeserializeItems<HistoryEngItem>(fileStream, PrefixStyle.Base128, 0).ToList();

                    foreach (HistoryEngItem i in toReturn)
                    {
                        // ToLocalTime leaves Local values unchanged and treats Utc and Unspecified
                        // values as UTC.
                        i.TimeFormatted = i.TimeFormatted.ToLocalTime();
                    }
                }
                catch (Exception ex)
                {
                    RuntimeLogger.Log(Verbose, HistEngin, "getHistoryDataFromFile -- ", ex);
                }
                finally
                {
                    if (fileStream != null && fileStream.CanRead)
                    {
                        fileStream.Close();
                        fileStream.Dispose();
                        fileStream = null;
                    }

                    if (m != null)
                    {
                        m.ReleaseMutex();
                        m.Dispose();
                        m = null;
                    }
                }
            }

            return toReturn;
        }

        /// <summary>
        /// When interval is above zero, it is in milliseconds: the first item is kept, and each
        /// later item is kept only if it is at least interval after the last kept one. With 1000
        /// and times at 0, 400, 1000, 1500 and 2100 ms, the items at 0, 1000 and 2100 are kept.
        /// </summary>
        public List<Kernel.History.HistoryItem> ConvertItems(string tagName, List<HistoryEngItem> items, long interval)
        {
            List<Kernel.History.HistoryItem> ds = new List<Kernel.History.HistoryItem>();
            if (items != null)
            {
                bool first = true;
                DateTime cmp = new DateTime();
                foreach (HistoryEngItem itm in items)
                {
                    DateTime itmDT = itm.TimeFormatted;

                    if (interval > 0)
                    {
                        if (first)
                        {
                            first = false;
                            cmp = itmDT;
                        }
                        else
                        {
                            if ((itmDT - cmp).TotalMilliseconds < interval)
                                continue;
                            else
                                cmp = itmDT;
                        }
                    }

                    Kernel.History.HistoryItem ds1 = new Kernel.History.HistoryItem();
                    ds1.TagName = tagName;
                    ds1.Quality = itm.Quality;
                    ds1.Timestamp = itmDT;
                    double val;
                    string valueS = itm.Value;

                    // The stored value is switched to the current culture's decimal separator
                    // before parsing: under a "." culture, "3,5" becomes "3.5" and parses as 3.5.
                    // Strings that still fail to parse are kept as the normalized text.
                    if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                    {
                        if (valueS.Contains(","))
                        {
                            valueS = valueS.Replace(",", ".");
                        }
                    }
                    else if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                    {
                        if (valueS.Contains("."))
                        {
                            valueS = valueS.Replace(".", ",");
                        }
                    }

                    if (double.TryParse(valueS, out val))
                    {
                        ds1.Value = val.ToString();
                    }
                    else
                        ds1.Value = valueS;

                    ds.Add(ds1);

                }

            }
            return ds;
        }

        /// <summary>
        /// Returns whichever manager GetDatabaseManager resolved most recently. It is null until
        /// one has been resolved.
        /// </summary>
        public DatabaseManager DatabaseManager
        {
            get
            {

                return CurrentDatabaseManager;
            }
        }

        /// <summary>
        /// Keeps one manager per connection string, creating it on first request, and makes the
        /// returned manager the current one.
        /// </summary>
        private DatabaseManager GetDatabaseManager(string filePath)
        {
            if (DatabaseManagers == null)
            {
                DatabaseManagers = new Dictionary<string, DatabaseManager>();
            }
            var ds = DatabaseManagers;

            DatabaseManager manager;
            bool locked = false;
            try
            {
                // The ref flag makes the finally block exit the monitor only if it was actually
                // entered.
                Monitor.Enter(ds, ref locked);

                if (!DatabaseManagers.TryGetValue(filePath, out manager))
                {
                    manager = new Kernel.DataBaseHelper.DatabaseManager(filePath);

                    DatabaseManagers.Add(filePath, manager);
                }
                CurrentDatabaseManager = manager;
            }
            finally
            {
                if (locked)
                {
                    Monitor.Exit(ds);
                }
            }

            return manager;
        }

        /// <summary>
        /// Obtem a primeira data do historico para a tag
        /// </summary>
        /// <param name="tagName">Tag a obter historico</param>
        /// <returns>Retorna a primeria data do historico</returns>
        public DateTime GetFirstHistoricDate(string tagName)
        {
            // A tag with no history settings falls back to the current time.
            HistoryEditor.HistoryItem hi = GetHistoryItem(tagName);
            if (hi == null)
                return DateTime.Now;
            // HistoryType 0 is answered by an external static call, and every other type is looked
            // up in the database.
            if (hi.HistoryType == 0)
                return ZentaDex.Libs.SVHistory.getFirstHistoricDate(tagName);
            // The current manager is reused when its connection matches the tag's connection.
            // Otherwise one is fetched through GetDatabaseManager, which also makes it current.
            var dbManager = CurrentDatabaseManager;
            if (!ReferenceEquals(dbManager, null))
            {
                if (dbManager.DatabaseConnection != hi.DatabaseConnection)
                    dbManager = GetDatabaseManager(hi.DatabaseConnection);
            }
            else
            {
                dbManager = GetDatabaseManager(hi.DatabaseConnection);
            }

            // The tag is used as the table name unless validation fails, in which case it is
            // converted. For example, tag "Pump1" with suffix "s" queries "hist_Pump1_s".
            var tableName = hi.Tag;

            if (!DatabaseManager.ValidateTableName(tableName))
            {
                tableName = DatabaseManager.TagNameToTableName(tableName);
            }

            string tableNameHist = "hist_" + tableName + "_" + dbManager.GetSuffix(hi.DatabaseConnection);

            return dbManager.GetFirstHistoricDate(tableNameHist);
        }

    }
}
