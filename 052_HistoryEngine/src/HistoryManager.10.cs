/*
 * Answers lookups about registered history documents, works out the database tables and
 * proprietary file paths a document's tags need, creates missing per-tag tables, sets up the
 * instance and static collections, and runs a save loop paced on a 100 ms grid. GetAllTagsNames
 * resolves each document item to a runtime tag, and GetDatabaseTables and GetProprietaryFiles both
 * build their names from its output. CheckOneTablePerTag and GetDatabaseTables share
 * CurrentDatabaseManager and replace it whenever the document's connection differs, so either call
 * can change that field. The save loop locks ActiveDocuments for each pass and hands every index
 * to a fresh SaveScheduler.
 */
using Kernel;
using Kernel.Tag;
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Kernel.History;
using Kernel.DataBaseHelper;
using HistoryEditor;
using Kernel.Helpers;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using ConfigSuite;

namespace HistoryEngine
{
    public partial class HistoryManager
    {
        /// <summary>
        /// Checks whether the given name is registered as a single-table history document.
        /// </summary>
        /// <param name="tagName">要检查的标签名称</param>
        /// <returns>是则返回true，否则返回false</returns>
        public bool IsSingleTable(string tagName)
        {
            // The dictionary is built with OrdinalIgnoreCase, so "TANK" matches a document
            // registered as "Tank"; a null dictionary or an empty name gives false.
            if (DocumentsByName != null && !string.IsNullOrEmpty(tagName))
            {
                return DocumentsByName.ContainsKey(tagName);
            }

            return false;
        }

        /// <summary>
        /// 从变量名截取表名
        /// </summary>
        /// <param name="c">变量名</param>
        /// <returns>表名</returns>
        private static string GetTableNameFromTag(object c)
        {
            // If it's a tag, make sure to strip off the first part.
            if (((string)c).Contains('/'))
            {
                // Only the second segment is kept: "Area/Pump1" becomes "Pump1", and "a/b/c"
                // becomes "b". The argument must be a string or the cast throws.
                c = ((string)c).Split('/')[1];
            }

            return DatabaseManager.TagNameToTableName((string)c);
        }

        /// <summary>
        /// Makes sure that every table of a one-table-per-tag history file exists, creating the missing ones.
        /// </summary>
        /// <param name="doc">需要检测的所有变量对应的历史文件</param>
        /// <returns>成功或失败</returns>
        public bool CheckOneTablePerTag(HistoryDocument doc)
        {
            // A null document is reported as failure rather than throwing.
            if (doc == null)
            {
                return false;
            }

            HistoryItem defaultItem = doc.DefaultItem;

            if (defaultItem != null && defaultItem.DatabaseConnection != null)
            {
                // The cached manager is kept only while its connection compares equal to the
                // document's, which avoids creating a manager on every call.
                if (CurrentDatabaseManager == null || CurrentDatabaseManager.DatabaseConnection != defaultItem.DatabaseConnection)
                {
                    CurrentDatabaseManager = GetDatabaseManager(defaultItem.DatabaseConnection);
                }

                // If the connection cannot be made, false is returned before any table is checked
                // or created.
                if (!CurrentDatabaseManager.TryConnect(10))
                {
                    return false;
                }

                // The column layout depends on whether TsFormatTypeIndex is non-zero, and this one
                // list is used for every table created below.
                List<DataBaseItems> dataBaseItems = CurrentDatabaseManager.GetDefaultDataBaseItems(doc.DefaultItem.TsFormatTypeIndex != 0);
                bool retVal = true;

                // GetDatabaseTables reuses CurrentDatabaseManager here because its connection was
                // just matched to this document.
                foreach (var tableName in this.GetDatabaseTables(doc))
                {
                    if (CurrentDatabaseManager.CheckTableExists(tableName))
                    {
                        continue;
                    }
                    // Because of &=, a failed creation makes the result false but the remaining
                    // tables are still attempted; tables that already exist are skipped and count
                    // as success.
                    retVal &= CurrentDatabaseManager.CreateTable(tableName, dataBaseItems);
                }

                return retVal;
            }
            else
            {
                // A document without a default item or without a database connection counts as
                // failure.
                return false;
            }
        }

        /// <summary>
        /// Returns a list of tag names which would be used in That file for History Data Collection.
        /// For vector tags, the table names of their sub-tags are returned.
        /// </summary>
        /// <param name="historyDocument"></param>
        /// <returns></returns>
        public List<string> GetAllTagsNames(HistoryDocument historyDocument)
        {
            List<string> tagNames = new List<string>();
            foreach (var tagItem in historyDocument.Items)
            {
                if (!string.IsNullOrWhiteSpace(tagItem.Tag))
                {
                    var runtimeTag = TagManager.GetRuntimeTagFromTagName(tagItem.Tag);
                    // Tags that do not resolve or are dummy tags are skipped silently, so the list
                    // can be shorter than Items.
                    if (runtimeTag != null && !TagManager.IsDummyTag(runtimeTag))
                    {
                        if (runtimeTag is AbstractVector)
                        {
                            foreach (var subTag in ((AbstractVector)runtimeTag).GetTags())
                            {
                                if (subTag is ITag)
                                {
                                    // Sub-tag entries are already converted with
                                    // GetTableNameFromTag, while scalar tags below are added by
                                    // their raw name; GetDatabaseTables converts every entry
                                    // again. Vector elements that are not ITag are ignored.
                                    tagNames.Add(GetTableNameFromTag(((ITag)subTag).AtomicName));
                                }
                            }
                        }
                        else if (runtimeTag is ITag)
                        {
                            tagNames.Add(tagItem.Tag);
                        }
                    }
                }
            }

            return tagNames;
        }

        /// <summary>
        ///  Returns a list of all tables used by the history file.
        /// </summary>
        /// <param name="historyDocument"></param>
        /// <returns></returns>
        public List<string> GetDatabaseTables(HistoryDocument historyDocument)
        {
            // Without a database connection or with a single table, the document's own table is used.
            if (historyDocument.DefaultItem.DatabaseConnection == null || historyDocument.IsSingleTable)
            {
                // Without a connection, or for a single-table document, the document's one table
                // name is returned and no tags are resolved.
                return new List<string> { historyDocument.TableName };
            }

            if (CurrentDatabaseManager == null || CurrentDatabaseManager.DatabaseConnection != historyDocument.DefaultItem.DatabaseConnection)
            {
                CurrentDatabaseManager = GetDatabaseManager(historyDocument.DefaultItem.DatabaseConnection);
            }
            // The suffix is read once and appended to every table name.
            string dbSuffix = CurrentDatabaseManager.GetSuffix();
            return GetAllTagsNames(historyDocument).Select(tagName =>
            {
                // Example: tag "Area/Pump1" with suffix S gives "hist_" +
                // TagNameToTableName("Pump1") + "_" + S.
                return "hist_" + GetTableNameFromTag(tagName) + "_" + dbSuffix;
            }).ToList();
        }

        /// <summary>
        /// Returns the paths of the proprietary history files for all tags in the history file.
        /// </summary>
        /// <param name="historyDocument"></param>
        /// <returns></returns>
        public List<string> GetProprietaryFiles(HistoryDocument historyDocument)
        {
            // Each name from GetAllTagsNames is upper-cased and given an ".HF" extension inside
            // the project's history-files folder, so "Pump1" becomes "PUMP1.HF".
            return GetAllTagsNames(historyDocument).Select((string tagName) =>
            {
                string dir = Paths.AppendProjectPath(HistoryFilesFolder);
                string fileName = (tagName).ToUpper() + ".HF";
                return Path.Combine(dir, fileName);
            }).ToList();
        }

        public HistoryManager()
        {
            HistoryItems = new Dictionary<string, HistoryItem>();
            DocumentTags = new ConcurrentDictionary<HistoryDocument, List<ITag>> ();
            // Case-insensitive keys make IsSingleTable ignore case.
            DocumentsByName = new ConcurrentDictionary<string, HistoryDocument>(StringComparer.OrdinalIgnoreCase);
            DatabaseManagers = new Dictionary<string, DatabaseManager>();
            m_timedHistoryItems = new Dictionary<string, HistoryItem>();
            Documents = new List<HistoryDocument>();
            FolderPath = Paths.HistoryPath;
            ItemsToLoad = new Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>>();
            ItemsToUnload = new Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>>();
            CachedEngineItems = new Dictionary<string, Dictionary<string, List<HistoryEngItem>>>();
            // TagNames holds two date-time patterns, a 24-hour one and a 12-hour one with an AM/PM
            // designator.
            TagNames = new string[] { "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd hh:mm:ss.fff tt" };
        }

        /// <summary>
        /// These members are static, so the document list and queues are shared by every
        /// HistoryManager instance.
        /// </summary>
        static HistoryManager()
        {
            ActiveDocuments = new List<HistoryDocument>();
            Timestamps = new List<DateTime>();
            PendingCount = 0;
            ProcessedCount = 0;
            LoadQueue = new ConcurrentQueue<KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>>>();
            SaveQueue = new ConcurrentQueue<(HistoryDocument, List<DataBaseItems>)>();
            QueueVersion = 0;
        }

        /// <summary>
        /// Processes the active history documents on a 100 ms grid until cancellation is requested.
        /// </summary>
        private void RunSaveWorker()
        {
            // The 100 ms grid is anchored at the moment the loop starts.
            DateTime nextRun = DateTime.Now;

            while (true)
            {
                // The lock is held for the whole pass, so ActiveDocuments cannot change while
                // indices are being processed.
                lock (ActiveDocuments)
                {
                    SaveScheduler scheduler = new SaveScheduler();
                    scheduler.Manager = this;
                    scheduler.NextSaveTime = DateTime.Now;
                    Action<int> process = scheduler.ProcessSchedule;

                    // Above a QueueVersion of 2000 the indices are processed with Parallel.For;
                    // otherwise they run one after another on this thread.
                    if (QueueVersion > 2000)
                    {
                        Parallel.For(0, ActiveDocuments.Count, process);
                    }
                    else
                    {
                        for (int index = 0; index < ActiveDocuments.Count; index++)
                        {
                            process(index);
                        }
                    }
                }

                // Example: start at 0 ms, a pass takes 30 ms, so nextRun is 100 ms and the wait is
                // 70 ms.
                nextRun += TimeSpan.FromMilliseconds(100d);
                DateTime now = DateTime.Now;
                TimeSpan delay = nextRun - now;
                // The cast truncates, so a remaining delay of 0.6 ms becomes 0 and takes the
                // behind-schedule branch.
                int waitMilliseconds = (int)delay.TotalMilliseconds;

                // Cancellation is checked after every pass, before any waiting.
                if (CancelToken.IsCancellationRequested)
                {
                    return;
                }

                if (waitMilliseconds <= 0)
                {
                    // Behind schedule: move to the next grid point that is not in the past.
                    while (nextRun < now)
                    {
                        nextRun += TimeSpan.FromMilliseconds(100d);
                    }
                    // Example: nextRun 100, now 350; the loop stops at 400 and this step gives
                    // 300, so the next pass runs at once and the top-of-loop step restores 400,
                    // skipping missed grid points.
                    nextRun -= TimeSpan.FromMilliseconds(100d);
                    continue;
                }

                // WaitOne returns true if cancellation arrives during the wait, ending the loop
                // without another pass.
                if (CancelToken.WaitHandle.WaitOne(waitMilliseconds))
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Thin entry point that only drains the database queue.
        /// </summary>
        private void RunDeferredUpdate()
        {
            DrainDatabaseQueue();
        }

        /// <summary>
        /// Thin entry point that only drains the item queue.
        /// </summary>
        private void RunPendingSave()
        {
            DrainItemQueue();
        }
    }
}
