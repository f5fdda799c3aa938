/*
 * Handles startup of the history engine and the loading of history into tags. Starting logs,
 * registers handlers, sets the watched "*.hist" extension, runs the base startup, subscribes the
 * HistoryUtil callbacks, creates the per-document frequency timers and starts a timed tag remover.
 * LoadHistoryRange merges daily file history with unsaved entries, sorts them newest first and
 * writes them into one tag or into the elements of a vector. The callbacks pass document and tag
 * changes on to the history manager or re-initialize a document. They rely on the manager and
 * collections that InitializeCollections creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConfigSuite.Internationalization;
using HistoryEditor;
using HistoryEditor.Utils;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.History;
using Kernel.Messages;
using Kernel.Tag;
namespace HistoryEngine
{

    public partial class HistoryEngine: AbstractEngine
    {
        /// <summary>
        /// Reads history for tagName over the range and writes it into target; any other kind of
        /// target is left untouched, and maxCount limits only the vector case.
        /// </summary>
        private void LoadHistoryRange(DateTime startDate, int dayCount, string tagName, long maxCount, ITypeString target)
        {
            List<HistoryEngItem> items = new List<HistoryEngItem>();
            // The bound is inclusive, so dayCount 2 reads three daily files: startDate,
            // startDate+1 and startDate+2.
            for (int day = 0; day <= dayCount; day++)
            {
                var date = startDate.AddDays(day);
                items.AddRange(historyManager.GetHistoryDataFromFile(tagName, date));
            }
            items.AddRange(historyManager.GetUnsavedHistories(tagName));
            // Newest first by TimeFormatted, so items[0] is the entry a single tag receives.
            items = items.OrderByDescending(item => item.TimeFormatted).ToList();
            try
            {
                if (target is ITag)
                {
                    if (items.Count > 0)
                        ApplyItemToTag(target as ITag, items[0]);
                }
                else if (target is Vector1Dim)
                {
                    int index = 0;
                    Vector1Dim vector = target as Vector1Dim;
                    vector.Reset();
                    // Stops at whichever runs out first: vector elements, items or maxCount. An
                    // element that is not a tag still uses up an item because index advances
                    // anyway. For example, a 3-element vector with 5 items and maxCount 10 fills 3
                    // elements and leaves index at 3.
                    while (vector.MoveNext() && index < items.Count && index < maxCount)
                    {
                        var element = vector.Current as ITag;
                        if (element != null)
                            ApplyItemToTag(element, items[index]);
                        index++;
                    }
                    // Only a DynamicVector grows to take the leftover items. Continuing the
                    // example, it appends 2 elements, holding items 3 and 4.
                    if (target is DynamicVector && index < items.Count && index < maxCount)
                    {
                        DynamicVector dynamicVector = target as DynamicVector;
                        while (index < items.Count && index < maxCount)
                        {
                            var added = dynamicVector.Add(false, true) as ITag;
                            if (added != null)
                                ApplyItemToTag(added, items[index]);
                            index++;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Only the message is logged, and tags already written before the failure keep
                // their new values.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, ex.Message);
            }
        }
        /// <summary>
        /// Copies value, quality and timestamp from the item into the tag's properties; a null tag
        /// or item is skipped silently.
        /// </summary>
        private void ApplyItemToTag(ITag tag, HistoryEngItem item) 
        {
            if (tag == null || item == null)
                return;
            tag.Value.ValueScript = item.Value;
            tag.Quality.ValueScript = item.Quality;
            tag.Timestamp.ValueScript = item.TimeFormatted;
        }
        /// <summary>
        /// Returns the text after the last '/', so "a/b/c" gives "c" and text without '/' comes
        /// back unchanged. A non-string value throws on the cast.
        /// </summary>
        private static string GetLastSegment(object value)
        {
            if (((string)value).Contains('/'))
                return ((string)value).Split('/').Last();
            return (string)value;
        }
        /// <summary>
        /// Replaces every collection with a new empty one, so calling it again discards all
        /// documents, maps and cached history.
        /// </summary>
        private void InitializeCollections() // Init all history instances
        {
            propertyEventMap = new Dictionary<ITagProperty, ITagEvent>();
            historyManager = new HistoryManager();
            documentEventMap = new Dictionary<HistoryDocument, ITagEvent>();
            dateHistoryByTag = new Dictionary<string, List<DateTime>>();
            historyByTag = new Dictionary<string, List<HistoryEngItem>>();
            documents = new List<HistoryDocument>();
        }
        /// <summary>
        /// The watched extension is set before base.Starting so it is in place when the base
        /// startup runs. Timers are created after the callbacks are subscribed, and an existing tag
        /// remover is reused rather than replaced.
        /// </summary>
        protected override void Starting()
        {
            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, RuntimeSource.History, string.Format(StringTable.StartingEngine, "History"));

            RegisterHandlers();
            m_sWatchedExtension = "*.hist";
            base.Starting();
            UpdateEventSubscriptions(true);
            StartFrequencyTimer();
            if (tagRemover == null)
                tagRemover = new TimedTagRemover();
            tagRemover.Start();
            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, RuntimeSource.History, string.Format(StringTable.StartedEngine, "History"));
        }
        /// <summary>
        /// An error creating one document's timer is logged, while any other failure in the loop is
        /// swallowed without logging.
        /// </summary>
        public void StartFrequencyTimer()
        {
            try
            {
                if (documents != null)
                {
                    foreach (var document in documents)
                    {
                        // One frequency timer per loaded document; a failure is logged and the
                        // remaining documents still get theirs.
                        try
                        {
                            historyManager.timerCreateByTagFrequency(document, this);
                        }
                        catch (Exception ex)
                        {
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, ex.Message);
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Both branches use the same seven method groups, so unregistering removes exactly the
        /// delegates that registering added.
        /// </summary>
        private void UpdateEventSubscriptions(bool register) // Register history callbacks
        {
            if (register)
            {
                HistoryUtil.RegisterUpdateHistoryRuntimeEvent(HandleHistoryRuntime);
                HistoryUtil.RegisterUpdateTagsHistoryEvent(HandleTagsHistoryUpdate);
                HistoryUtil.RegisterUpdateTagsDeadbandEvent(HandleTagsDeadbandUpdate);
                HistoryUtil.RegisterUpdateHistTypeEvent(HandleHistoryTypeUpdate);
                HistoryUtil.RegisterUpdateHistSettingsEvent(HandleHistorySettingsUpdate);
                HistoryUtil.RegisterUpdateSaveModeEvent(ApplyHistoryTagItems);
                HistoryUtil.RegisterUpdateTableTypeEvent(RefreshHistoryDocument);
            }
            else
            {
                HistoryUtil.UnregisterUpdateHistoryRuntimeEvent(HandleHistoryRuntime);
                HistoryUtil.UnregisterUpdateTagsHistoryEvent(HandleTagsHistoryUpdate);
                HistoryUtil.UnregisterUpdateTagsDeadbandEvent(HandleTagsDeadbandUpdate);
                HistoryUtil.UnregisterUpdateHistTypeEvent(HandleHistoryTypeUpdate);
                HistoryUtil.UnregisterUpdateHistSettingsEvent(HandleHistorySettingsUpdate);
                HistoryUtil.UnregisterUpdateSaveModeEvent(ApplyHistoryTagItems);
                HistoryUtil.UnregisterUpdateTableTypeEvent(RefreshHistoryDocument);
            }

        }
        #region  Callbacks
        /// <summary>
        /// An unknown id is ignored, and the document is initialized before its save expression is
        /// loaded.
        /// </summary>
        private void HandleHistoryRuntime(string documentId) // Set expression that will be evaluated in run-time
        {
            var document = HistoryUtil.GetHistoryDocument(documentId);
            if (document == null)
                return;
            InitializeDocument(document, true);
            document.LoadSaveExpression(this);
        }
        private void HandleTagsHistoryUpdate(string documentId, bool enable, List<string> tagNames) // Set tag history item status - enable or disable
        {
            var document = HistoryUtil.GetHistoryDocument(documentId);
            if (document == null)
                return;

            foreach (var item in document.Items)
            {
                // The match is by substring, so an item named "Tank1" is also matched by a listed
                // "Tank10".
                if (tagNames.FirstOrDefault(tagName => tagName.Contains(item.TagName)) != null)
                    ProcessHistoryItem(document, item, enable);
            }
            // The save expression is reloaded only when history is enabled; disabling just
            // processes the matching items.
            if (enable)
                document.LoadSaveExpression(this);

        }
        /// <summary>
        /// Deadband, history type and settings updates are dropped while the history manager is
        /// null.
        /// </summary>
        private void HandleTagsDeadbandUpdate(Dictionary<string, double> deadbands)
        {
            {
                if (historyManager != null)
                    historyManager.UpdateTagsDeadband(deadbands);
            }
        }
        private void HandleHistoryTypeUpdate(List<string> tagNames, bool enable, string historyType)
        {
            if (historyManager != null)
                historyManager.UpdateHistoryType(tagNames, enable, historyType);
        }
        private void HandleHistorySettingsUpdate(List<string> tagNames, bool enable, int setting)
        {
            if (historyManager != null)
                historyManager.UpdateHistorySettings(tagNames, enable, setting);
        }
        #endregion

    }
}
