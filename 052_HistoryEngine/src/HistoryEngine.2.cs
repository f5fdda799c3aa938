/*
 * Loads history documents into the engine and connects them to tags and storage. RegisterCallbacks
 * loads each document returned by a HistEditor and sends it through LoadDocument, starts the
 * manager's file-write timer once, and registers engine methods as handlers with SVHistory and
 * TagController. LoadDocument binds the document's triggers, prepares database or file storage
 * from its default item, queues time-frequency documents in documentList and sends each item to
 * ProcessHistoryItem, which resolves the item's runtime tag before wiring it. AddOnManager walks
 * tags, vectors and tag managers recursively, adding or removing a history item on the shared
 * historyManager.
 */
using Editors;
using GrpcService;
using HistoryEditor;
using Kernel;
using Kernel.Engine;
using Kernel.Tag;
using ZentaDex.Libs;
using System.Collections.Generic;
using WebAppServerApi.Controllers;

namespace HistoryEngine
{
    public partial class HistoryEngine : AbstractEngine
    {
        /// <summary>
        /// History type value that selects database storage; in CleanUpOldHistory any other value
        /// takes the file branch.
        /// </summary>
        private const int DatabaseHistoryType = 1;

        public void AddOnManager(ITypeString oTag, HistoryItem item, bool active)
        {
            if (oTag == null)
                return;

            try
            {
                // A single tag is keyed by the value GetLastPathSegment returns for its name. If
                // active is true the item is added under that key, otherwise it is removed.
                if (oTag is ITag)
                {
                    string sName = GetLastPathSegment(((ITag)oTag).Name.ValueString);
                    if (active)
                        historyManager.AddHistoryItem(sName, item);
                    else
                        historyManager.RemoveHistoryItem(sName, item);
                    return;
                }
                else if ((oTag is AbstractVector))
                {
                    ((AbstractVector)oTag).Reset();
                    // Reset rewinds the vector before enumerating it, so every element is visited
                    // from the start. Nested vectors or managers are handled by recursion.
                    while (((AbstractVector)oTag).MoveNext())
                    {
                        AddOnManager(((AbstractVector)oTag).Current, item, active);
                    }
                    return;
                }
                else if ((oTag is TagManager))
                {
                    for (int i = 0; i < ((TagManager)oTag).Tags.Count; i++)
                    {
                        // A tag that is not an ITypeString becomes null here, and the null check
                        // at the top of the recursive call drops it.
                        AddOnManager(((TagManager)oTag).Tags[i] as ITypeString, item, active);
                    }
                    return;
                }
            }
            catch { }
        }

        private void RegisterCallbacks()
        {
            InitializeCollections();

            // Entries that are not HistoryDocument become null, and LoadDocument returns at once
            // for them.
            foreach (var o in (new HistEditor()).LoadAllDocuments())
            {
                HistoryDocument c = o as HistoryDocument;
                LoadDocument(c, false);
            }

            // The write timer is started only on the first call. Later calls still reload the
            // documents and register the handlers again.
            if (!isRegistered)
            {
                isRegistered = true;
                historyManager.StartWriteFilesTimer();
            }

            ZentaDex.Libs.SVHistory.RegisterOnLoadHistoryToTag(new ZentaDex.Libs.LoadHistoryToTagHandler(CollectHistory));
            TagController.RegisterOnGetTagHistoryEvent(new TagController.GetTagHistoryHandler(BuildHistoryPoints));
            TagController.RegisterOnGetTagsHistoryEvent(new TagController.GetTagsHistoryHandler(GroupHistoryByTag));
            ZentaDex.Libs.SVHistory.RegisterGetHistory(new ZentaDex.Libs.GetHistoryHandler(GetHistoryItems));
            ZentaDex.Libs.SVHistory.RegisterGetHistories(new ZentaDex.Libs.GetHistorisHandler(HandleGetTagsHistory));
        }

        private void LoadDocument(HistoryDocument c, bool createTimer)
        {
            try
            {
                if (c == null)
                    return;

                BindTriggerEvents(c, true);

                if (historyManager != null)
                    historyManager.LoadSaveIsEnabled(c, this);

                if (c.DefaultItem != null)
                {
                    // With CheckTablesOnStart, a single-table document loads its save expression
                    // before its table is loaded and checked. Other documents go through
                    // CheckOneTablePerTag.
                    if (historyManager != null && c.DefaultItem.HistoryType == DatabaseHistoryType)
                    {
                        if (c.DefaultItem.CheckTablesOnStart)
                        {
                            if (c.IsSingleTable)
                            {
                                c.LoadSaveExpression(this);
                                historyManager.LoadSingleTable(c);
                                historyManager.CheckSingleTable(c, true);
                            }
                            else
                                historyManager.CheckOneTablePerTag(c);
                        }
                        else
                        {
                            if (c.IsSingleTable)
                                historyManager.LoadSingleTable(c);
                            historyManager.TryConnect(c.DefaultItem.DatabaseConnection, 10);
                        }
                    }

                    if (c.DefaultItem.IsTimeFrequency)
                    {
                        // If documentList is null the document is not queued, but the timer below
                        // can still be created.
                        List<HistoryDocument> docs = documentList;
                        if (docs != null)
                            docs.Add(c);

                        // RegisterCallbacks passes false, so documents loaded at startup are
                        // queued here without a timer being created.
                        if (createTimer && historyManager != null)
                            historyManager.timerCreateByTagFrequency(c, this);
                    }

                    if (c.DefaultItem.IsOnTagChanged && historyManager != null)
                        historyManager.TryConnect(c.DefaultItem.DatabaseConnection, 1);

                    // Cleanup runs for each document that has a default item, whatever its trigger
                    // mode.
                    CleanUpOldHistory(c);
                }

                // Items are processed even when DefaultItem is null, because this loop is outside
                // that check.
                foreach (var item in c.Items)
                {
                    ProcessHistoryItem(c, item, true);
                }
            }
            catch (System.Exception ex)
            {
                // The exception is logged and not rethrown, so the loop in RegisterCallbacks goes
                // on to the next document.
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.History, ex);
            }
        }

        /// <summary>
        /// Suppression des tables d'historique resté dans la base de données
        /// Suppression des fichiers propriétaires résté dans la base de données
        /// </summary>
        private void CleanUpOldHistory(HistoryDocument c)
        {
            CleanupFileState fileState = new CleanupFileState();
            fileState.Engine = this;
            // A DaysToKeep of 0 becomes 1; for example 0 gives 1 and 30 stays 30.
            fileState.Revision = c.DefaultItem.DaysToKeep == 0 ? 1 : c.DefaultItem.DaysToKeep;

            if (c.DefaultItem.HistoryType == DatabaseHistoryType)
            {
                CleanupDatabaseState databaseState = new CleanupDatabaseState();
                databaseState.Storage = fileState;
                var oTableNames = historyManager.GetDatabaseTables(c);
                databaseState.Database = historyManager.TryGetDocumentDatabaseManager(c);
                // With NeverDeleteHistory, each table found is passed to RemoveTable on the shared
                // file state. Otherwise each table is added through the database state.
                if (c.DefaultItem.NeverDeleteHistory)
                    oTableNames.ForEach(databaseState.Storage.RemoveTable);
                else
                    oTableNames.ForEach(databaseState.AddTable);
            }
            else
            {
                var oFiles = historyManager.GetProprietaryFiles(c);
                // The file branch follows the same rule: NeverDeleteHistory removes each file from
                // the state, and otherwise each file is added.
                if (c.DefaultItem.NeverDeleteHistory)
                    oFiles.ForEach(fileState.RemoveFile);
                else
                    oFiles.ForEach(fileState.AddFile);
            }
        }

        private void ProcessHistoryItem(HistoryDocument c, HistoryItem d, bool active)
        {
            if (c == null)
                return;

            if (d == null)
                return;

            if (string.IsNullOrWhiteSpace(d.TagName))
                return;

            // The item is skipped when its tag name is blank, cannot be resolved to a runtime tag,
            // or is a dummy tag.
            ITypeString s = TagManager.GetRuntimeTagFromTagName(d.TagName);
            if (s == null)
                return;

            if (TagManager.IsDummyTag(s))
                return;

            // The three steps run in this order and all use the same active flag, so one call
            // either wires all three or unwires all three.
            SubscribeSaveTrigger(c, d, s, active);
            SyncTimeFrequency(c, d, active);
            UpdateTagBinding(c, d, s, active);
        }
    }
}
