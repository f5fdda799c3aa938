/*
 * Runs the startup of the history engine, loads stored history for a tag into a single tag or into
 * vector elements, and sends history-configuration events from HistoryUtil to handlers that reload
 * documents or pass changes on to the shared historyManager. Starting sets the watched file
 * pattern before calling base.Starting(), then subscribes to the HistoryUtil events, starts one
 * frequency timer per pending document and finally starts tagRemover. CollectHistory merges rows
 * saved per day with unsaved rows, newest first, and writes them through ApplyHistoryToTag.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using HistoryEditor;
using HistoryEditor.Utils;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.History;
using Kernel.Messages;
using Kernel.Options;
using Kernel.Tag;
using Kernel.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace HistoryEngine
{
    public partial class HistoryEngine : AbstractEngine
    {
        protected override void Starting()
        {
            RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.Engine, string.Format(StringTable.StartingEngine, "History"));
            RegisterHandlers();
            m_sWatchedExtension = "*.hist";
            base.Starting();
            // Subscribes to the HistoryUtil update events only after the base startup has run.
            RegisterHandlers(true);
            StartFrequencyTimer();

            tagRemover.Start();
            RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.Engine, string.Format(StringTable.StartedEngine, "History"));
        }

        /// <summary>
        /// Reads historyNumber + 1 days starting at startTime, because the loop bound is inclusive.
        /// For example, historyNumber 2 reads startTime, +1 day and +2 days, then adds the unsaved
        /// rows for the tag.
        /// </summary>
        private void CollectHistory(DateTime startTime, int historyNumber, string tagName, long packageSize, ITypeString type)
        {
            List<HistoryEngItem> listHistoryItem = new List<HistoryEngItem>();
            for (int i = 0; i <= historyNumber; i++)
            {
                DateTime newDate = startTime.AddDays(i);
                listHistoryItem.AddRange(historyManager.GetHistoryDataFromFile(tagName, newDate));
            }
            listHistoryItem.AddRange(historyManager.GetUnsavedHistories(tagName));
            // Sorts newest first, so index 0 is the latest row and later indexes go back in time.
            listHistoryItem = listHistoryItem.OrderByDescending(e => e.Time).ToList();

            try
            {
                // A plain tag only gets the newest row. An empty list leaves the tag unchanged.
                if (type is ITag)
                {
                    ITag tag = (ITag)type;
                    if (listHistoryItem.Count > 0)
                        ApplyHistoryToTag(tag, listHistoryItem[0]);
                    return;
                }

                // Any other type that is not a Vector1Dim gets nothing.
                if (!(type is Vector1Dim)) return;
                int ix = 0;
                ITag tAg = null;
                Vector1Dim vector = type as Vector1Dim;
                vector.Reset();
                // Fills existing elements in order. It stops at whichever runs out first:
                // elements, rows or packageSize. For example, 3 elements, 10 rows and packageSize
                // 5 fill 3 elements and leave ix at 3.
                while (vector.MoveNext() && ix < listHistoryItem.Count && ix < packageSize)
                {
                    tAg = vector.Current as ITag;
                    ApplyHistoryToTag(tAg, listHistoryItem[ix]);
                    ix++;
                }

                // Only a DynamicVector goes on. It adds new elements for the rows left, up to
                // packageSize. In the example above it appends 2 more, for 5 in all.
                if (!(type is DynamicVector)) return;
                DynamicVector dyn = type as DynamicVector;
                while (ix < listHistoryItem.Count && ix < packageSize)
                {
                    tAg = dyn.Add(false, true) as ITag;
                    ApplyHistoryToTag(tAg, listHistoryItem[ix]);
                    ix++;
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, string.Format("History collection for tag {0} stopped: {1}", tagName, ex));
            }

        }

        /// <summary>
        /// Does nothing if the tag or the row is null. Otherwise it writes value, quality and
        /// formatted time through ValueScript.
        /// </summary>
        private void ApplyHistoryToTag(ITag tag, HistoryEngItem item)
        {
            if (tag != null)
            {
                if (item != null)
                {
                    tag.Value.ValueScript = item.Value;
                    tag.Quality.ValueScript = item.Quality;
                    tag.Timestamp.ValueScript = item.TimeFormatted;
                }
            }
        }

        /// <summary>
        /// Returns the text after the last '/', so "Area/Pump1" gives "Pump1". A path with no slash
        /// comes back unchanged, and a trailing slash gives an empty string.
        /// </summary>
        private static string GetLastPathSegment(string path)
        {
            return path.Contains("/") ? path.Split('/').Last() : path;
        }

        /// <summary>
        /// Replaces every collection and the historyManager with new, empty instances, so anything
        /// held before is dropped.
        /// </summary>
        private void InitializeCollections()
        {
            tagDates = new Dictionary<string, List<DateTime>>();
            historyItemsByTag = new Dictionary<string, List<HistoryEngItem>>();
            historyManager = new HistoryManager();
            pendingDocuments = new List<HistoryDocument>();
            propertyEventMap = new Dictionary<ITagProperty, ITagEvent>();
            documentEvents = new Dictionary<HistoryDocument, ITagEvent>();
        }

        #region FrequencyTimer
        /// <summary>
        /// Creates one timer per pending document. It does nothing if the list has not been
        /// initialized.
        /// </summary>
        public void StartFrequencyTimer()
        {
            if(pendingDocuments != null)
            {
                foreach (var item in pendingDocuments)
                {
                   historyManager.timerCreateByTagFrequency(item);
                }
            }
        }
        #endregion

        #region Register/Unregister History Events

        /// <summary>
        /// Each event subscribed in the true branch has a matching unregister call in the false
        /// branch.
        /// </summary>
        void RegisterHandlers(bool register)
        {
            if (register)
            {
                HistoryUtil.RegisterUpdateTagsHistoryEvent(new HistoryUtil.UpdateTagsHistory(OnTagsHistoryUpdate));

                HistoryUtil.RegisterUpdateHistoryRuntimeEvent(new HistoryUtil.UpdateHistoryRuntime(OnHistoryRuntimeUpdate));

                HistoryUtil.RegisterUpdateHistTypeEvent(new HistoryUtil.UpdateHistType(UpdateHistType));

                HistoryUtil.RegisterUpdateTableTypeEvent(new HistoryUtil.UpdateTableType(RefreshHistoryTables));

                HistoryUtil.RegisterUpdateHistSettingsEvent(new HistoryUtil.UpdateHistSettings(OnHistorySettingsUpdate));

                HistoryUtil.RegisterUpdateTagsDeadbandEvent(new HistoryUtil.UpdateHistTagsDeadband(OnTagsDeadbandUpdate));

                HistoryUtil.RegisterUpdateSaveModeEvent(new HistoryUtil.UpdateSaveMode(SyncHistoryDocument));
            }
            else
            {
                HistoryUtil.UnregisterUpdateHistoryRuntimeEvent(new HistoryUtil.UpdateHistoryRuntime(OnHistoryRuntimeUpdate));

                HistoryUtil.UnregisterUpdateTagsHistoryEvent(new HistoryUtil.UpdateTagsHistory(OnTagsHistoryUpdate));

                HistoryUtil.UnregisterUpdateHistTypeEvent(new HistoryUtil.UpdateHistType(UpdateHistType));

                HistoryUtil.UnregisterUpdateHistSettingsEvent(new HistoryUtil.UpdateHistSettings(OnHistorySettingsUpdate));

                HistoryUtil.UnregisterUpdateTagsDeadbandEvent(new HistoryUtil.UpdateHistTagsDeadband(OnTagsDeadbandUpdate));

                HistoryUtil.UnregisterUpdateSaveModeEvent(new HistoryUtil.UpdateSaveMode(SyncHistoryDocument));

                HistoryUtil.UnregisterUpdateTableTypeEvent(new HistoryUtil.UpdateTableType(RefreshHistoryTables));
            }
        }

        #endregion

        #region History Events

        /// <summary>
        /// Ignores paths that have no history document. Otherwise it loads the document with the
        /// flag set to true and then reloads its save expressions.
        /// </summary>
        private void OnHistoryRuntimeUpdate(string path)
        {
            var historyDoc = HistoryUtil.GetHistoryDocument(path);
            if (historyDoc != null)
            {
                LoadDocument(historyDoc, true);
                historyDoc.LoadSaveExpression(this);
            }
        }

        private void OnTagsHistoryUpdate(string path, bool saveProject, List<string> histTagsName)
        {
            HistoryDocument histDoc = HistoryUtil.GetHistoryDocument(path);

            if (histDoc != null)
            {
                // Matches each item to the given tag names by the last segment of its path,
                // ignoring case. For example, item path "Area/Pump1" matches name "pump1". Items
                // with no match are skipped.
                foreach (var hist in histDoc.Items)
                {
                    string tagName = histTagsName.FirstOrDefault(e => string.Equals(e, GetLastPathSegment(hist.Path), StringComparison.OrdinalIgnoreCase));
                    if (tagName != null)
                    {
                        ApplyHistoryItem(histDoc, hist, saveProject);
                    }
                }
                
                // Save expressions are reloaded only when the project is being saved.
                if (saveProject) histDoc.LoadSaveExpression(this);
            }
        }

        /// <summary>
        /// The deadband update is dropped if the collections have not been initialized yet.
        /// </summary>
        private void OnTagsDeadbandUpdate(Dictionary<string, double> dictTagsDeadband)
        {
            if(historyManager != null)
                historyManager.UpdateTagsDeadband(dictTagsDeadband);
        }

        /// <summary>
        /// Passes the new history type to historyManager, but only if it exists.
        /// </summary>
        private void UpdateHistType(List<string> updateHistTags, bool saveProject, string typeHistory)
        {
            if (historyManager != null)
                historyManager.UpdateHistoryType(updateHistTags, saveProject, typeHistory);
        }

        /// <summary>
        /// Passes the new history count to historyManager, but only if it exists.
        /// </summary>
        private void OnHistorySettingsUpdate(List<string> updateHistTags, bool saveProject, int countHistory)
        {
            if (historyManager != null)
                historyManager.UpdateHistorySettings(updateHistTags, saveProject, countHistory);
        }

        #endregion

    }
}
