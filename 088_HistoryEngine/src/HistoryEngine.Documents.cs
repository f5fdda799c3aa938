/*
 * Loads saved history documents, prepares each one's storage, triggers and cleanup, and connects
 * the engine's history lookups to the shared history library and the web tag controller.
 * RegisterHandlers builds each loaded document and passes it to InitializeDocument.
 * InitializeDocument checks or connects database storage, queues time-frequency documents,
 * schedules cleanup and then sends every item through ProcessHistoryItem. AddOnManager separately
 * adds or removes one history item under each tag it reaches. historyManager and documents are
 * state shared across these calls.
 */
namespace HistoryEngine
{
    using System.Collections.Generic;
    using Editors;
    using Kernel;
    using Kernel.Engine;
    using Kernel.Tag;
    using ZentaDex.Libs;

    public partial class HistoryEngine : AbstractEngine
    {
        /// <summary>
        /// Recurses through the tag structure: a single tag registers or unregisters the item under
        /// the last segment of its name. A vector is enumerated, and each element of a tag
        /// manager's Tags is visited. Each recursive frame has its own catch, so an exception
        /// inside one child is swallowed there and its siblings are still visited.
        /// </summary>
        public void AddOnManager(Kernel.Tag.ITypeString oTag, HistoryEditor.HistoryItem item, bool active)
        {
            try
            {
                if (oTag == null) return;
                // ITag is tested first, so an object that is also a vector or tag manager is
                // handled as one tag.
                if (oTag is Kernel.Tag.ITag)
                {
                    string stName = GetLastSegment((oTag as Kernel.Tag.ITag).Name.ValueString);
                    if (active)
                        historyManager.AddHistoryItem(stName, item);
                    else
                        historyManager.RemoveHistoryItem(stName, item);
                }
                else
                    if (oTag is Kernel.Tag.AbstractVector)
                    {
                        (oTag as Kernel.Tag.AbstractVector).Reset();
                        // Reset runs before the first MoveNext so enumeration starts from the
                        // first element even if the vector was enumerated earlier.
                        while ((oTag as Kernel.Tag.AbstractVector).MoveNext())
                        {
                            AddOnManager((oTag as Kernel.Tag.AbstractVector).Current, item, active);
                        }
                    }
                    else
                        if (oTag is Kernel.Tag.TagManager)
                        {
                            for (int t = 0; t < (oTag as Kernel.Tag.TagManager).Tags.Count; t++)
                            {
                                // An element that is not an ITypeString becomes null and is
                                // dropped by the null check at the start of the recursive call.
                                AddOnManager((oTag as Kernel.Tag.TagManager).Tags[t] as Kernel.Tag.ITypeString, item, active);
                            }
                        }
            }
            catch { }
        }

        /// <summary>
        /// Each document is built with BuildDll(false) before it is initialized, and
        /// checkAndConnect is false, so no frequency timers are created here.
        /// </summary>
        private void RegisterHandlers()
        {
            InitializeCollections();
            HistoryEditor.HistEditor editor = new HistoryEditor.HistEditor();
            foreach (IDocument document in editor.LoadAllDocuments())
            {
                HistoryEditor.HistoryDocument historyDocument = document as HistoryEditor.HistoryDocument;
                historyDocument.BuildDll(false);
                InitializeDocument(historyDocument, false);
            }
            // The flag stops the write-files timer from being started twice if this runs again,
            // but the handler registrations below run on every call.
            if (!this.handlersRegistered)
            {
                this.handlersRegistered = true;
                historyManager.StartWriteFilesTimer();
            }
            ZentaDex.Libs.SVHistory.RegisterOnLoadHistoryToTag(new ZentaDex.Libs.LoadHistoryToTagHandler(LoadHistoryRange));
            WebAppServerApi.Controllers.TagController.RegisterOnGetTagHistoryEvent(new WebAppServerApi.Controllers.TagController.GetTagHistoryHandler(FormatHistoryValues));
            WebAppServerApi.Controllers.TagController.RegisterOnGetTagsHistoryEvent(new WebAppServerApi.Controllers.TagController.GetTagsHistoryHandler(GroupHistoryByTag));
            ZentaDex.Libs.SVHistory.RegisterGetHistory(new ZentaDex.Libs.GetHistoryHandler(GetHistoryForTag));
            ZentaDex.Libs.SVHistory.RegisterGetHistories(new ZentaDex.Libs.GetHistorisHandler(HandleGetTagsHistory));
        }

        /// <summary>
        /// checkAndConnect only controls whether a frequency timer is created. Any exception is
        /// logged as a History error and skips the remaining steps, including item processing.
        /// </summary>
        private void InitializeDocument(HistoryEditor.HistoryDocument document, bool checkAndConnect)
        {
            if (document == null) return;
            try
            {
                BindTriggerEvents(document, true);
                if (historyManager != null)
                    historyManager.LoadSaveIsEnabled(document, this);
                if (document.DefaultItem != null)
                {
                    // HistoryType 1 is the database path: it uses DatabaseConnection here and
                    // reads database tables during cleanup.
                    if ((historyManager != null) && (document.DefaultItem.HistoryType == 1))
                    {
                        if (document.DefaultItem.CheckTablesOnStart)
                        {
                            // For a single table, the save expression is loaded before the table
                            // is loaded and checked; otherwise every per-tag table is checked.
                            if (document.IsSingleTable)
                            {
                                document.LoadSaveExpression(this);
                                historyManager.LoadSingleTable(document);
                                historyManager.CheckSingleTable(document, true);
                            }
                            else
                            {
                                historyManager.CheckOneTablePerTag(document);
                            }
                        }
                        else
                        {
                            if (document.IsSingleTable)
                                historyManager.LoadSingleTable(document);
                            historyManager.TryConnect(document.DefaultItem.DatabaseConnection, 10);
                        }
                    }

                    if (document.DefaultItem.IsTimeFrequency)
                    {
                        // Time-frequency documents are kept in documents even when no timer is
                        // created.
                        if (documents != null)
                            documents.Add(document);
                        if (checkAndConnect)
                            if (historyManager != null)
                                historyManager.timerCreateByTagFrequency(document, this);
                    }

                    if (document.DefaultItem.IsOnTagChanged)
                    {
                        if (historyManager != null)
                            historyManager.TryConnect(document.DefaultItem.DatabaseConnection, 1);
                    }
                    // Cleanup runs only for documents that have a DefaultItem.
                    CleanupOldHistory(document);
                }
                foreach (HistoryEditor.HistoryItem item in document.Items)
                    ProcessHistoryItem(document, item, true);
            }
            catch (System.Exception ex)
            {
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.History, ex);
            }
        }

        /// <summary>
        /// A DaysToKeep of 0 falls back to 1, and 30 stays 30; the result is stored in Revision.
        /// Database documents list their tables and others list their files. With
        /// NeverDeleteHistory each entry is removed from the cleaner, otherwise each is added for
        /// cleanup.
        /// </summary>
        private void CleanupOldHistory(HistoryEditor.HistoryDocument document)
        {
            CleanupFileState cleaner = new CleanupFileState();
            cleaner.Engine = this;
            int daysToKeep = 1;
            if (document.DefaultItem.DaysToKeep != 0) daysToKeep = document.DefaultItem.DaysToKeep;
            cleaner.Revision = daysToKeep;
            if (document.DefaultItem.HistoryType == 1)
            {
                CleanupDatabaseState writer = new CleanupDatabaseState();
                writer.Storage = cleaner;
                List<string> existingTables = historyManager.GetDatabaseTables(document);
                writer.Database = historyManager.TryGetDocumentDatabaseManager(document);
                if (document.DefaultItem.NeverDeleteHistory)
                    existingTables.ForEach(writer.Storage.RemoveTable);
                else
                    existingTables.ForEach(writer.AddTable);
                return;
            }
            List<string> proprietaryFiles = historyManager.GetProprietaryFiles(document);
            if (document.DefaultItem.NeverDeleteHistory)
                proprietaryFiles.ForEach(cleaner.RemoveFile);
            else
                proprietaryFiles.ForEach(cleaner.AddFile);
        }

        /// <summary>
        /// Does nothing for a null document or item, a blank tag name, a tag not found at runtime,
        /// or a dummy tag. Otherwise it runs the trigger, frequency and default-tag steps in that
        /// order with the same bStart.
        /// </summary>
        private void ProcessHistoryItem(HistoryEditor.HistoryDocument document, HistoryEditor.HistoryItem item, bool bStart)
        {
            Kernel.Tag.ITypeString staTag;
            if (document == null) return;
            if (item == null) return;
            if (string.IsNullOrWhiteSpace(item.TagName)) return;
            staTag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(item.TagName);
            if (staTag == null) return;
            if (Kernel.Tag.TagManager.IsDummyTag(staTag)) return;
            UpdateSaveTrigger(document, item, staTag, bStart);
            InheritTimeFrequency(document, item, bStart);
            ApplyDefaultTag(document, item, staTag, bStart);
        }
    }
}
