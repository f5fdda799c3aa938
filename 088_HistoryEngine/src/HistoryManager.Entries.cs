/*
 * Records history samples, either queued for background workers or saved straight away. For
 * single-table documents it builds database items, queues them on PendingDatabaseWrites (capped at
 * 1024) and starts a RunCleanupPass task unless ProcessedCount has reached 16. Otherwise it
 * resolves each item's tag into entries keyed by a per-tag file path: one entry for a scalar tag,
 * one per subtag for a vector. These go on PendingEngItemQueue (capped at 65536) and are drained
 * by RunFlushPass tasks, limited to 16 through ActiveWorkers. WriteHistoryEntry and
 * WriteVectorHistory build the same entries but pass them directly to SaveHistoryItem.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using HistoryEditor;
using HistoryEngine;
using Kernel;
using Kernel.DataBaseHelper;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.History;
using HistoryItem = HistoryEditor.HistoryItem;
using Kernel.Messages;
using Kernel.Tag;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace HistoryEngine
{
    public partial class HistoryManager
    {
        /// <summary>
        /// Guards the check-and-increment of ProcessedCount and ActiveWorkers, so concurrent
        /// callers cannot start more than 16 passes of either kind.
        /// </summary>
        private static readonly object _workerCountLock = new object();

        public void WriteDocument(HistoryDocument historyDocument, IEngine engine)
        {
            // While the engine is paused the document's values are dropped, not deferred.
            if (engine.EnginePauseState == EnginePauseState.Paused) return;

            if (historyDocument.IsSingleTable)
            {
                if (GetDatabaseManager(historyDocument.DefaultItem.DatabaseConnection) == null) return;

                var dbItems = BuildDatabaseItems(historyDocument);
                if (dbItems == null || dbItems.Count == 0) return;

                // At 1024 pending writes this document's values are dropped with a warning, but
                // the code still goes on to try starting a cleanup pass.
                if (PendingDatabaseWrites.Count < 1024)
                {
                    PendingDatabaseWrites.Enqueue((historyDocument, dbItems));
                }
                else
                {
                    var message = string.Format(StringTable.HistoryManager_ValueSkipped_SystemOverload, historyDocument.Name);
                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.History, message);
                }

                lock (_workerCountLock)
                {
                    // With 16 passes already counted, no new task is started for this call.
                    if (ProcessedCount >= 16) return;
                    ProcessedCount++;
                }
                Task.Run(RunCleanupPass);
                return;
            }

            // Every item of the document shares one timestamp, so samples from one call line up.
            DateTime timestamp = DateTime.Now;

            foreach (var item in historyDocument.Items)
            {
                // Checked before each item; once the cap is hit the remaining items are skipped,
                // but the flush pass below is still started.
                if (PendingEngItemQueue.Count >= 65536)
                {
                    var message = string.Format(StringTable.HistoryManager_ValueSkipped_SystemOverload, historyDocument.Name);
                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.History, message);
                    break;
                }

                string tagName = item.TagName;
                TagEnumerator tagEnumerator = new GeneralTagEnumerator("@" + tagName, null);

                // Items whose name fails this enumeration, or does not resolve to a runtime tag,
                // are skipped without logging.
                if (tagEnumerator.MoveNext() && tagEnumerator.Current.ErrorCode.Key == EnumTagStringErrors.NoError)
                {
                    ITypeString runtimeTag = TagManager.GetRuntimeTagFromTagName(tagName);
                    if (runtimeTag != null)
                    {
                        if (runtimeTag is ITag singleTag && !string.IsNullOrWhiteSpace(tagName))
                        {
                            var kvp = BuildHistoryEntry(singleTag, item, timestamp, false);
                            if (kvp.Value != null) PendingEngItemQueue.Enqueue(kvp);
                        }
                        else if (runtimeTag is AbstractVector vec)
                        {
                            foreach (var subtag in vec.GetTags())
                            {
                                if (subtag is not ITag subRuntimeTag) continue;
                                // Vector elements are named by their own path rather than the
                                // document item's name, so each element gets its own file.
                                var result = BuildHistoryEntry(subRuntimeTag, item, timestamp, false, usePathInsteadOfTagName: true);
                                if (result.Value == null) continue;
                                PendingEngItemQueue.Enqueue(result);
                            }
                        }
                        else
                        {
                            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, StringTable.HistoryManager_DataType_Not_Allowed);
                        }
                    }
                }

                // Runs for every item, including skipped ones, so each enumerator is released.
                tagEnumerator.Dispose();
            }

            lock (_workerCountLock)
            {
                if (ActiveWorkers < 16)
                {
                    ActiveWorkers++;
                    Task.Run(RunFlushPass);
                }
            }

            // A redundancy file merge follows only when RedundancyHelper reports a file to
            // process.
            if (!RedundancyHelper.HasHFFileToProcess) return;
            ProcessHistoryRedundancyFileMerge();
        }

        private KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>> BuildHistoryEntry(ITag tag, HistoryItem item, DateTime timestamp, bool bypassDeadband, bool usePathInsteadOfTagName = false)
        {
            if (ProjectSettingsHandler.IsAppRedundant)
            {
                // On a redundant application, a server in any of these three states produces a
                // null value, which every caller treats as "nothing to write".
                if (RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.Switching ||
                    RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.Waiting ||
                    RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.StandBy)
                {
                    return  new KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>>(item,null);
                }
            }
         
            var processedItem = new Dictionary<string, List<HistoryEngItem>>();
            List<HistoryEngItem> arr = new List<HistoryEngItem>();
            HistoryEngItem it = new HistoryEngItem(tag);
            // The deadband check runs only when bypassDeadband is true, and a false result drops
            // the sample; WriteDocument always passes false.
            if (bypassDeadband)
            {
                if (!it.WriteItemDeadBand(item))  return new KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>>(item,null);
            }
            // Stored as ticks, and converted back below to date the file name.
            it.Timestamp = timestamp.Ticks;
            arr.Add(it);

            var nameForFileName = usePathInsteadOfTagName ? tag.AtomicName : item.TagName;

            // For an element of a vector whose Name holds '/', only the last segment is used; for
            // example a Name of "A/B[3]" gives "B[3]".
            if (tag.AtomicName.Contains('[') && TagManager.GetRuntimeTagFromTagName(item.TagName) is AbstractVector && tag.Name.ValueString.Contains('/'))
            {
                nameForFileName = tag.Name.ValueString.Split("/").Last();
            }
            
            // Upper-casing makes names that differ only in case map to the same file.
            var tagNameFile = BuildFileName(nameForFileName.ToUpper(), new DateTime(it.Timestamp));
            var finalPath = Paths.AppendProjectPath(HistoryFilesFolder) + Path.DirectorySeparatorChar + tagNameFile;
            // The result always holds exactly one path with a single-item list.
            processedItem.Add(finalPath, arr);
            return new KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>>(item, processedItem);
        }

        private void WriteHistoryEntry(ITag tag, HistoryItem item, DateTime timestamp, bool bypassDeadband, bool flush = true)
        {
            // Passing false keeps the file name based on the document item's TagName.
            var result = BuildHistoryEntry(tag, item, timestamp, bypassDeadband, false);
            if (result.Value == null) return;
            SaveHistoryItem(result, flush);
        }

        private void WriteVectorHistory(AbstractVector vector, HistoryItem item, DateTime timestamp, bool bypassDeadband, bool flush = true)
        {
            foreach (var subtag in vector.GetTags())
            {
                if (subtag is not ITag runtimeTag) continue;
                // Each subtag is checked and saved independently, so one rejected element does not
                // stop the rest.
                var result = BuildHistoryEntry(runtimeTag, item, timestamp, bypassDeadband, usePathInsteadOfTagName: true);
                if (result.Value == null) continue;
                SaveHistoryItem(result, flush);
            }
        }
    }
}
