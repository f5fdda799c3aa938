/*
 * Turns history document samples into pending writes, either as database item batches or as
 * per-tag history-file entries. WriteDocument picks the path: single-table documents are built
 * into database items and put on dataBaseItemQueue, while other documents have each item's runtime
 * tag, or every element tag of a vector, turned into a file-path-keyed entry by CreateHistoryEntry
 * and put on engItemQueue. Both paths cap the queue size and start a background task only while
 * their counter, activeTimerCount or pendingTagWrites, is below 16. WriteTagHistory and
 * WriteVectorHistory build entries the same way but hand them straight to SaveHistoryItem instead
 * of queueing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using HistoryEditor;
using Kernel.DataBaseHelper;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.History;
using Kernel.Messages;
using Kernel.Tag;

namespace HistoryEngine
{
    public partial class HistoryManager
    {
        public void WriteDocument(HistoryDocument historyDocument, IEngine engine)
        {
            // While the engine is paused, samples are dropped rather than deferred.
            if (engine.EnginePauseState == EnginePauseState.Paused)
                return;
            if (historyDocument.IsSingleTable)
            {
                if (GetDatabaseManager(historyDocument.DefaultItem.DatabaseConnection) == null)
                    return;
                List<DataBaseItems> dataBaseItems = BuildDataBaseItems(historyDocument);
                if (dataBaseItems == null || dataBaseItems.Count == 0)
                    return;
                // The queue holds at most 1024 document batches; when it is full, this batch is
                // lost and a warning names the document.
                if (dataBaseItemQueue.Count < 1024)
                    dataBaseItemQueue.Enqueue((historyDocument, dataBaseItems));
                else
                {
                    string message = string.Format(StringTable.HistoryManager_ValueSkipped_SystemOverload, historyDocument.Name);
                    Kernel.Helpers.RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.EngineHistoryCore, message);
                }
                // The counter rises before the task starts, so once 16 are counted no further
                // ResetTableCache task is launched from here.
                if (activeTimerCount < 16)
                {
                    activeTimerCount++;
                    Task.Run(ResetTableCache);
                }
                return;
            }

            // One timestamp serves every item in this call, so samples written together carry the
            // same time.
            DateTime now = DateTime.Now;
            foreach (HistoryItem item in historyDocument.Items)
            {
                // This is checked before each item, so once 65536 entries wait, the remaining
                // items of this document are skipped after one warning.
                if (engItemQueue.Count >= 65536)
                {
                    string message = string.Format(StringTable.HistoryManager_ValueSkipped_SystemOverload, historyDocument.Name);
                    Kernel.Helpers.RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.EngineHistoryCore, message);
                    break;
                }
                string strTagname = item.TagName;
                // The "@"-prefixed enumerator only confirms that the tag resolves without an error
                // code; unresolved tags are skipped silently.
                using (var enumerator = new GeneralTagEnumerator($"@{strTagname}", null))
                {
                    if (!enumerator.MoveNext())
                        continue;
                    if (enumerator.Current.ErrorCode.Key != 0)
                        continue;

                    var result = TagManager.GetRuntimeTagFromTagName(strTagname);
                    if (result == null)
                        continue;
                    // A plain tag yields one entry under the item's tag name, while a vector
                    // yields one entry per element tag, named by that element's AtomicName.
                    if (result is ITag itag && !string.IsNullOrWhiteSpace(strTagname))
                    {
                        var entry = CreateHistoryEntry(itag, item, now, false);
                        // A null Value means CreateHistoryEntry declined the sample, for example
                        // on a redundant backup or syncing server.
                        if (entry.Value != null)
                            engItemQueue.Enqueue(entry);
                    }
                    else if (result is AbstractVector vector)
                    {
                        foreach (var tag in vector.GetTags())
                        {
                            if (tag is ITag itag1)
                            {
                                var entry = CreateHistoryEntry(itag1, item, now, false, true);
                                if (entry.Value != null)
                                    engItemQueue.Enqueue(entry);
                            }
                        }
                    }
                    else
                        Kernel.Helpers.RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.EngineHistoryCore, StringTable.HistoryManager_DataType_Not_Allowed);
                }
            }

            if (pendingTagWrites < 16)
            {
                pendingTagWrites++;
                Task.Run(FlushPendingHistory);
            }

            // Pending redundancy history files are merged within the same call, after this
            // document's queueing.
            if (Kernel.Helpers.RedundancyHelper.HasHFFileToProcess)
                ProcessHistoryRedundancyFileMerge();
        }

        /// <summary>
        /// Returns the item paired with a dictionary that maps one history-file path to a
        /// one-element list; a null dictionary means nothing should be written. When writeDeadBand
        /// is set, a false result from WriteItemDeadBand also suppresses the sample.
        /// </summary>
        private KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>> CreateHistoryEntry(ITag tag, HistoryItem item, DateTime now, bool writeDeadBand, bool updateItemTagName = false)
        {
            if (ProjectSettingsHandler.IsAppRedundant)
            {
                if (RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.Backup || RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.SyncFromReserveToPrimary ||
                    RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.SyncFromPrimaryToReserve)
                    return new KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>>(item, null);
            }
            var historyPaths = new Dictionary<string, List<HistoryEngItem>>();
            var tagsList = new List<HistoryEngItem>();
            var historyEngItem = new HistoryEngItem(tag);
            if (writeDeadBand && historyEngItem.WriteItemDeadBand(item) == false) 
                return new KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>>(item, null);
            historyEngItem.Timestamp = now.Ticks;
            tagsList.Add(historyEngItem);
            var itemTagName = updateItemTagName ? tag.AtomicName : item.TagName;
            // For a vector element such as AtomicName "V[2]" whose Name is "Group/V[2]", the file
            // is named after the last '/' segment, "V[2]".
            if (tag.AtomicName.Contains('[') && (TagManager.GetRuntimeTagFromTagName(item.TagName) as AbstractVector) != null && tag.Name.ValueString.Contains('/'))
                itemTagName = tag.Name.ValueString.Split("/").Last();
            // The file name comes from the upper-cased tag name and the sample's own timestamp.
            var filename = BuildHistoryFileName(itemTagName.ToUpper(), new DateTime(historyEngItem.Timestamp));
            var historyJsonPath = $"{Paths.AppendProjectPath(HistoryFilesFolder)}{Path.DirectorySeparatorChar}{filename}";
            historyPaths.Add(historyJsonPath, tagsList);
            return new KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>>(item, historyPaths);
        }

        /// <summary>
        /// Writes immediately through SaveHistoryItem instead of queueing.
        /// </summary>
        private void WriteTagHistory(ITag itag, HistoryItem item, DateTime now, bool writeDeadBand, bool updateItemTagName = true)
        {
            var result = CreateHistoryEntry(itag, item, now, writeDeadBand, updateItemTagName);
            if (result.Value == null)
                return;
            SaveHistoryItem(result, updateItemTagName);
        }

        private void WriteVectorHistory(AbstractVector vector, HistoryItem item, DateTime now, bool writeDeadBand, bool updateItemTagName = true)
        {
            foreach (var tag in vector.GetTags())
            {
                // This always passes true to CreateHistoryEntry, so files use element names; the
                // updateItemTagName parameter reaches only SaveHistoryItem.
                var result = CreateHistoryEntry(tag as ITag, item, now, writeDeadBand, true);
                if (result.Value == null)
                    continue;
                SaveHistoryItem(result, updateItemTagName);
            }
        }
    }
}
