/*
 * Turns a history document into history writes. A single-table document resolves a database
 * manager, which is cached while its connection matches, and builds SQL items. These go on
 * SaveQueue, capped at 1024, and a deferred update task is started. Any other document resolves
 * each item's tag name to a runtime tag. A scalar tag, or each ITag element of a vector, goes
 * through BuildHistoryEntry into LoadQueue, capped at 65536, and then a pending-save task is
 * started. WriteSingleEntry and WriteVectorEntries share BuildHistoryEntry but pass each built
 * entry straight to SaveHistoryItem instead of queueing it.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Kernel.History;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace HistoryEngine
{
    public partial class HistoryManager
    {
        public void WriteDocument(
            HistoryEditor.HistoryDocument historyDocument)
        {
            if (historyDocument.IsSingleTable)
            {
                // The cached manager is kept only while its connection equals the document's
                // default connection. If GetDatabaseManager returns null, CurrentDatabaseManager
                // is left null and the document is dropped.
                if (CurrentDatabaseManager == null ||
                    CurrentDatabaseManager.DatabaseConnection != historyDocument.DefaultItem.DatabaseConnection)
                {
                    CurrentDatabaseManager = GetDatabaseManager(historyDocument.DefaultItem.DatabaseConnection);
                    if (CurrentDatabaseManager == null)
                    {
                        return;
                    }
                }

                System.Collections.Generic.List<
                    Kernel.DataBaseHelper.DataBaseItems
                    > sqlItems = BuildSingleTableItems(historyDocument);
                // A null or empty build result returns before anything is queued or any task is
                // started.
                if (sqlItems == null || sqlItems.Count == 0)
                {
                    return;
                }

                // With 1024 or more entries already waiting, this document is dropped with a
                // warning. The task-start check below still runs either way.
                if (SaveQueue.Count >= 1024)
                {
                    RuntimeLogger.Log(
                        ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning,
                        RuntimeSource.History,
                        string.Format(StringTable.HistoryManager_ValueSkipped_SystemOverload, historyDocument.Name));
                }
                else
                {
                    SaveQueue.Enqueue((historyDocument, sqlItems));
                }

                // ProcessedCount is raised here and gates task creation: once it reaches 16, this
                // method starts no further RunDeferredUpdate tasks.
                if (ProcessedCount < 16)
                {
                    ProcessedCount += 1;
                    Task.Run(RunDeferredUpdate);
                }

                return;
            }

            // Captured once so that every entry built from this document carries the same
            // timestamp.
            System.DateTime now = System.DateTime.Now;

            foreach (HistoryEditor.HistoryItem historyItem in historyDocument.Items)
            {
                // Hitting the cap uses break, not continue, so all remaining items of this
                // document are skipped. The pending-save start and redundancy merge below still
                // run.
                if (LoadQueue.Count >= 65536)
                {
                    RuntimeLogger.Log(
                        ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning,
                        RuntimeSource.History,
                        string.Format(StringTable.HistoryManager_ValueSkipped_SystemOverload, historyDocument.Name));
                    break;
                }

                string tagName = historyItem.TagName;
                TagEnumerator tagEnumerator = new GeneralTagEnumerator(string.Concat("@", tagName), null);

                // Only names that the enumerator parses with NoError are written; the others fall
                // through to the Dispose below.
                if (tagEnumerator.MoveNext() &&
                    tagEnumerator.Current.ErrorCode.Key == EnumTagStringErrors.NoError)
                {
                    ITypeString runtimeTag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(tagName);
                    // The Dispose must happen here because continue skips the Dispose at the end
                    // of the loop body.
                    if (runtimeTag == null)
                    {
                        tagEnumerator.Dispose();
                        continue;
                    }

                    ITag tag = runtimeTag as ITag;

                    // Scalar path: safeTagName is false, so the file name comes from the item's
                    // TagName. deadBandCheck is false, so no deadband filter applies.
                    if (tag != null && !string.IsNullOrWhiteSpace(tagName))
                    {
                        System.Collections.Generic.KeyValuePair<HistoryEditor.HistoryItem,
                            System.Collections.Generic.Dictionary<string,
                            System.Collections.Generic.List<Kernel.History.HistoryEngItem>>>
                            values = BuildHistoryEntry(tag, historyItem, now, false, false);

                        if (values.Value != null)
                        {
                            LoadQueue.Enqueue(values);
                        }
                    }
                    else if (runtimeTag is Kernel.Tag.AbstractVector vector)
                    {
                        // Vector path: non-ITag elements are skipped. safeTagName is true, so each
                        // element gets a file named from its own AtomicName.
                        foreach (AbstractTypeString str in vector.GetTags())
                        {
                            ITag elementTag = str as ITag;
                            if (elementTag == null)
                            {
                                continue;
                            }

                            System.Collections.Generic.KeyValuePair<HistoryEditor.HistoryItem,
                                System.Collections.Generic.Dictionary<string,
                                System.Collections.Generic.List<Kernel.History.HistoryEngItem>>>
                                values = BuildHistoryEntry(elementTag, historyItem, now, false, true);

                            if (values.Value != null)
                            {
                                LoadQueue.Enqueue(values);
                            }
                        }
                    }
                    else
                    {
                        // A tag that is neither an ITag nor an AbstractVector is logged as an
                        // error and skipped.
                        RuntimeLogger.Log(
                            ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error,
                            RuntimeSource.History,
                            StringTable.HistoryManager_DataType_Not_Allowed);
                    }
                }

                tagEnumerator.Dispose();
            }

            // Same cap of 16 as above, applied to PendingCount for RunPendingSave tasks.
            if (PendingCount < 16)
            {
                PendingCount += 1;
                Task.Run(RunPendingSave);
            }

            if (RedundancyHelper.HasHFFileToProcess)
            {
                ProcessHistoryRedundancyFileMerge();
            }
        }

        /// <summary>
        /// Returns the history item paired with a dictionary holding exactly one key, the full
        /// history file path, mapped to a one-element list with the new HistoryEngItem. A null
        /// dictionary tells callers there is nothing to write.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<HistoryEditor.HistoryItem,
                System.Collections.Generic.Dictionary<string,
                System.Collections.Generic.List<Kernel.History.HistoryEngItem>>>
            BuildHistoryEntry(
                Kernel.Tag.ITag tag,
                HistoryEditor.HistoryItem historyItem,
                System.DateTime writingTime,
                bool deadBandCheck,
                bool safeTagName = false)
        {
            // In a redundant application whose server status is Active, Backup or Isolated,
            // nothing is built and the null marker is returned.
            if (ProjectSettingsHandler.IsAppRedundant &&
                (RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.Active
                || RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.Backup
                || RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.Isolated))
            {
                return new System.Collections.Generic.KeyValuePair<HistoryEditor.HistoryItem,
                System.Collections.Generic.Dictionary<string,
                System.Collections.Generic.List<Kernel.History.HistoryEngItem>>>
                    (historyItem, null);
            }

            System.Collections.Generic.Dictionary<string,
                System.Collections.Generic.List<Kernel.History.HistoryEngItem>>
                historyValues = new System.Collections.Generic.Dictionary<string,
                System.Collections.Generic.List<Kernel.History.HistoryEngItem>>();

            System.Collections.Generic.List<Kernel.History.HistoryEngItem> fileItems =
                new System.Collections.Generic.List<Kernel.History.HistoryEngItem>();

            HistoryEngItem item = new HistoryEngItem(tag);

            if (deadBandCheck)
            {
                // When the deadband check is on and WriteItemDeadBand returns false, the value is
                // not recorded.
                if (!item.WriteItemDeadBand(historyItem))
                {
                    return new System.Collections.Generic.KeyValuePair<HistoryEditor.HistoryItem,
                    System.Collections.Generic.Dictionary<string,
                    System.Collections.Generic.List<Kernel.History.HistoryEngItem>>>
                        (historyItem, null);
                }
            }

            // writingTime's ticks are also turned back into a DateTime below, so the file is
            // chosen by write time.
            item.Timestamp = writingTime.Ticks;

            fileItems.Add(item);

            string tagToCheck = safeTagName
                ? tag.AtomicName
                : historyItem.TagName;

            // For a vector element whose full name contains '/', only the last path segment is
            // kept. For example, "A/B/C[2]" becomes "C[2]". This applies only when the item's own
            // tag name resolves to a vector.
            if (tag.AtomicName.Contains('[') &&
                Kernel.Tag.TagManager.GetRuntimeTagFromTagName(historyItem.TagName) is Kernel.Tag.AbstractVector &&
                tag.Name.ValueString.Contains('/'))
            {
                tagToCheck = tag.Name.ValueString.Split("/").Last();
            }

            // Upper-casing makes tag names that differ only in case map to the same file name.
            string filePath = BuildDiscrepantFileName(
                tagToCheck.ToUpper(),
                new System.DateTime(item.Timestamp));

            // The path is the project-based HistoryFilesFolder, plus the platform directory
            // separator, plus the name built above.
            string fileFull =
                string.Concat(Kernel.Helpers.Paths.AppendProjectPath(HistoryFilesFolder),
                System.IO.Path.DirectorySeparatorChar.ToString(), filePath);

            historyValues.Add(fileFull, fileItems);

            return new System.Collections.Generic.KeyValuePair<HistoryEditor.HistoryItem,
                System.Collections.Generic.Dictionary<string,
                System.Collections.Generic.List<Kernel.History.HistoryEngItem>>>
                (historyItem, historyValues);
        }

        /// <summary>
        /// Synchronous counterpart of the scalar path in WriteDocument. It honours deadBandCheck
        /// and headFileMerge, and saves at once instead of enqueueing.
        /// </summary>
        private void WriteSingleEntry(Kernel.Tag.ITag tag, HistoryEditor.HistoryItem historyItem,
                                System.DateTime writingTime, bool deadBandCheck, bool headFileMerge = true)
        {
            System.Collections.Generic.KeyValuePair<HistoryEditor.HistoryItem,
                System.Collections.Generic.Dictionary<string,
                System.Collections.Generic.List<Kernel.History.HistoryEngItem>>>
                    values = BuildHistoryEntry(tag, historyItem, writingTime, deadBandCheck);

            if (values.Value == null)
            {
                return;
            }

            SaveHistoryItem(values, headFileMerge);
        }

        /// <summary>
        /// Synchronous counterpart of the vector path in WriteDocument. Each ITag element is built
        /// with safeTagName true and saved directly with the given headFileMerge.
        /// </summary>
        private void WriteVectorEntries(
            Kernel.Tag.AbstractVector tag,
            HistoryEditor.HistoryItem historyItem,
            System.DateTime writingTime,
            bool deadBandCheck,
            bool headFileMerge = true)
        {
            foreach (AbstractTypeString str in tag.GetTags())
            {
                if (!(str is ITag))
                {
                    continue;
                }

                System.Collections.Generic.KeyValuePair<HistoryEditor.HistoryItem,
                System.Collections.Generic.Dictionary<string,
                System.Collections.Generic.List<Kernel.History.HistoryEngItem>>>
                values = BuildHistoryEntry(
                    str as ITag, historyItem, writingTime, deadBandCheck, true);

                // Elements rejected by redundancy state or deadband are skipped without stopping
                // the remaining elements.
                if (values.Value == null)
                {
                    continue;
                }

                SaveHistoryItem(values, headFileMerge);
            }
        }
    }
}
