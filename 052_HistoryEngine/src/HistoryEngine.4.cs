/*
 * Reads stored history for a file over a span of days, adds its unsaved entries, sorts them newest
 * first and writes value, quality and timestamp into one tag or a vector of tags, growing a
 * dynamic vector when it has too few elements. Engine start-up registers callbacks, sets the
 * watched file pattern, runs the base start and then attaches the HistoryUtil update handlers. It
 * then starts frequency timers for each loaded document and starts the timed tag remover. A
 * runtime update event reloads one document by id and its save expression.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kernel.Engine;
using HistoryEditor;
using HistoryEditor.Utils;
using Kernel.Events;
using Kernel.History;
using Kernel.Tag;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;
using Kernel.Messages;
using Kernel.Helpers;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace HistoryEngine
{
    #region Class HistoryEngine ******
    /// <summary>
    /// Represents the History Engine
    /// </summary>
    public partial class HistoryEngine : AbstractEngine
    {
        #region Methods ****************
        #region PrivateMethods *********

        #region CollectHistory

        private void CollectHistory(DateTime startDate, int days, string filename, long numItems, ITypeString dynamicVector)
        {
            List<HistoryEngItem> itemsList = new List<HistoryEngItem>();

            // The range is inclusive: with days = 2 it reads startDate, startDate+1 and
            // startDate+2, so three daily reads.
            for (int day = 0; day <= days; day++)
            {
                DateTime date = startDate.AddDays(day);
                itemsList.AddRange(historyManager.GetHistoryDataFromFile(filename, date));
            }

            // Unsaved entries are merged before sorting, so they take their place by time among
            // the saved ones and index 0 is the newest of all.
            itemsList.AddRange(historyManager.GetUnsavedHistories(filename));
            itemsList = itemsList.OrderByDescending(item => item.TimeFormatted).ToList();

            try
            {
                // A single tag gets only the newest item, and only when at least one exists.
                if (dynamicVector is ITag)
                {
                    if (itemsList.Count > 0)
                        ApplyHistoryItem(dynamicVector as ITag, itemsList[0]);
                }
                else if (dynamicVector is Vector1Dim)
                {
                    int counter = 0;
                    Vector1Dim vector = dynamicVector as Vector1Dim;
                    // Reset rewinds the vector so filling always starts at its first element.
                    vector.Reset();

                    while (vector.MoveNext())
                    {
                        // Filling stops at whichever runs out first, the items or the numItems
                        // cap.
                        if (counter >= itemsList.Count)
                            break;
                        if (counter >= numItems)
                            break;

                        // The counter advances even when an element is not an ITag, so that
                        // element's item is skipped, not moved to the next element.
                        ITag t = vector.Current as ITag;
                        if (t != null)
                            ApplyHistoryItem(t, itemsList[counter]);

                        counter++;
                    }

                    // A growable vector is extended only when items remain and the cap is not
                    // reached. Example: 5 items, numItems 4, a 2-element vector fills 2 here, then
                    // the loop below adds 2 elements for items 2 and 3.
                    if (dynamicVector is DynamicVector && counter < itemsList.Count && counter < numItems)
                    {
                        DynamicVector v = dynamicVector as DynamicVector;

                        while (counter < itemsList.Count)
                        {
                            if (counter >= numItems)
                                break;

                            ITag t = v.Add(false, true) as ITag;
                            if (t != null)
                                ApplyHistoryItem(t, itemsList[counter]);

                            counter++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while writing tags is logged and ends the fill; elements already
                // written keep their new values.
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, ex.Message);
            }
        }
        #endregion CollectHistory

        #region ApplyHistoryItem

        private void ApplyHistoryItem(ITag tag, HistoryEngItem item)
        {
            // A null tag or item leaves everything unchanged.
            if (tag == null)
                return;
            if (item == null)
                return;

            tag.Value.ValueScript = item.Value;
            tag.Quality.ValueScript = item.Quality;
            tag.Timestamp.ValueScript = item.TimeFormatted;
        }
        #endregion ApplyHistoryItem

        #region GetLastPathSegment

        static string GetLastPathSegment(object value)
        {
            // Expects a non-null string. "a/b/c" gives "c"; a value without '/' is returned as is.
            if (((string)value).Contains('/'))
            {
                return ((string)value).Split('/').Last();
            }
            return (string)value;
        }

        #endregion //GetLastPathSegment

        #region InitializeCollections

        /// <summary>
        /// Builds variables
        /// </summary>
        private void InitializeCollections()
        {
            // Each call replaces any existing collections with new empty ones, dropping earlier
            // documents, events and cached items.
            historyManager = new HistoryManager();
            propertyEvents = new Dictionary<ITagProperty, ITagEvent>();
            documentEvents = new Dictionary<HistoryDocument, ITagEvent>();
            documentList = new List<HistoryDocument>();
            historyItemsByKey = new Dictionary<string, List<HistoryEngItem>>();
            lastWriteTimesByTag = new Dictionary<string, List<DateTime>>();
        }
        #endregion InitializeCollections

        /// <summary>
        /// Starts Engine Tasks
        /// </summary>
        protected override void Starting()
        {
            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.History, String.Format(StringTable.StartingEngine, "History"));

            // The watched pattern is set before base.Starting runs; handlers and timers are
            // attached only after it.
            RegisterCallbacks();
            m_sWatchedExtension = "*.hist";

            base.Starting();
            SetEventHandlers(true);
            StartFrequencyTimer();

            // The remover is created once and reused on later starts.
            if (tagRemover == null)
            {
                tagRemover = new TimedTagRemover();
            }
            tagRemover.Start();

            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.History, String.Format(StringTable.StartedEngine, "History"));

        }

        /// <summary>
        /// Starts Frequency Timers
        /// </summary>
        public void StartFrequencyTimer()
        {
            try
            {
                if (documentList != null)
                {
                    // Each document has its own try/catch, so one failing timer is logged and the
                    // rest still start.
                    foreach (HistoryDocument doc in documentList)
                    {
                        try
                        {
                            historyManager.timerCreateByTagFrequency(doc, this);
                        }
                        catch (Exception ex)
                        {
                            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, ex.Message);
                        }
                    }
                }
            }
            catch
            {

            }
        }

        #region SetEventHandlers

        /// <summary>
        /// Both branches pass the same handler methods, so calling with false detaches exactly what
        /// true attached.
        /// </summary>
        private void SetEventHandlers(bool register)
        {
            if (register)
            {
                HistoryUtil.RegisterUpdateHistoryRuntimeEvent(LoadHistoryDocument);
                HistoryUtil.RegisterUpdateTagsHistoryEvent(ApplyToMatchingItems);
                HistoryUtil.RegisterUpdateTagsDeadbandEvent(SetTagDeadbands);
                HistoryUtil.RegisterUpdateHistTypeEvent(SetHistoryType);
                HistoryUtil.RegisterUpdateHistSettingsEvent(SetHistorySettings);
                HistoryUtil.RegisterUpdateSaveModeEvent(ApplyTagFrequency);
                HistoryUtil.RegisterUpdateTableTypeEvent(RefreshHistoryDocument);
            }
            else
            {
                HistoryUtil.UnregisterUpdateHistoryRuntimeEvent(LoadHistoryDocument);
                HistoryUtil.UnregisterUpdateTagsHistoryEvent(ApplyToMatchingItems);
                HistoryUtil.UnregisterUpdateTagsDeadbandEvent(SetTagDeadbands);
                HistoryUtil.UnregisterUpdateHistTypeEvent(SetHistoryType);
                HistoryUtil.UnregisterUpdateHistSettingsEvent(SetHistorySettings);
                HistoryUtil.UnregisterUpdateSaveModeEvent(ApplyTagFrequency);
                HistoryUtil.UnregisterUpdateTableTypeEvent(RefreshHistoryDocument);
            }
        }
        #endregion SetEventHandlers

        /// <summary>
        /// Reloads the history document with the given id
        /// </summary>
        private void LoadHistoryDocument(String id)
        {
            HistoryDocument doc = null;

            doc = HistoryUtil.GetHistoryDocument(id);

            // An unknown id is ignored; otherwise the document is loaded before its save
            // expression is loaded against this engine.
            if (doc != null)
            {
                LoadDocument(doc, true);
                doc.LoadSaveExpression(this);
            }
        }

        #endregion PrivateMethods

        #endregion Methods
    }

    #endregion //HistoryEngine
}
