/*
 * Keeps history documents wired to runtime tags. SyncHistoryDocument handles one document in
 * numbered stages, and RefreshHistoryTables unhooks a changed document, hooks it up again and then
 * has the history manager reload or check its tables. Each pass looks up runtime tags by item name
 * and skips any item that has no tag name or whose tag cannot be found. The shared historyManager
 * and documentEvents fields may be null, and each method checks for that before relying on them.
 */
namespace HistoryEngine
{
    using System;
    using ConfigSuite.Internationalization;
    using ConfigSuite.ProjectSettings;
    using HistoryEditor;
    using HistoryEditor.Utils;
    using Kernel.Engine;
    using Kernel;
    using Kernel.Helpers;
    using Kernel.Tag;
    using Kernel.Messages;

    public partial class HistoryEngine : AbstractEngine
    {
        #region Private Methods

        #region SyncHistoryDocument
      
        /// <summary>
        /// Each item with a resolvable tag gets its save trigger registered at every step. Step 0
        /// then applies tag history, step 1 sets the time frequency and attaches time-frequency
        /// events, and any step above 1 attaches trigger events. A negative step only registers.
        /// </summary>
        private void SyncHistoryDocument(string path, bool fromDocument, int step, string frequencyTags)
        {
            HistoryEditor.HistoryDocument doc = HistoryUtil.GetHistoryDocument(path);
            if (doc == null)
                return;

            if (fromDocument)
            {
                doc.LoadSaveExpression(this);
            }

            string value = null;
            // A frequency starting with '@' is read as a tag name, and only when loading from the
            // document. For example, if "@Rate" holds "5", every resolved item gets TimeFrequency
            // "5" at step 1.
            if (fromDocument && frequencyTags != null && frequencyTags.StartsWith('@'))
            {
                ITypeString currentValue = TagManager.GetRuntimeTagFromTagName(frequencyTags);
                // A dummy tag leaves value null, so no frequency is set and no timer is created.
                if (currentValue != null && !Kernel.Tag.TagManager.IsDummyTag(currentValue))
                {
                    ITag currentTag = currentValue as ITag;
                    if (currentTag != null)
                    {
                        value = currentTag.Value.ValueString;
                    }
                }
            }

            foreach (HistoryItem item in doc.Items)
            {
                if (string.IsNullOrEmpty(item.TagName))
                    continue;

                ITypeString itemTag = TagManager.GetRuntimeTagFromTagName(item.TagName);
                if (itemTag == null)
                    continue;

                RegisterSaveTrigger(doc, item, itemTag, fromDocument);
                if (step == 0)
                {
                    ApplyTagHistory(doc, item, itemTag, fromDocument);
                }
                else if (step == 1 && fromDocument && value != null)
                {
                    item.TimeFrequency = value;
                }
            }

            if (step == 1)
            {
                AttachTimeFrequencyEvents(doc, fromDocument);
                // A frequency timer is created only when a tag value was actually read above.
                if (value != null && historyManager != null)
                {
                    historyManager.timerCreateByTagFrequency(doc);
                }
            }
            else if (step > 1)
            {
                AttachTriggerEvents(doc, fromDocument);
            }
        }
        #endregion


        #region RefreshHistoryTables
      
        /// <summary>
        /// Returns without doing anything when the document is missing, has no default item, or has
        /// HistoryType 0.
        /// </summary>
        private void RefreshHistoryTables(string path, int step, string frequencyTags, bool fromDocument)
        {
            HistoryDocument currentDocument = HistoryUtil.GetHistoryDocument(path);

            if (currentDocument == null)
                return;

            if (currentDocument.DefaultItem == null)
                return;

            if (currentDocument.DefaultItem.HistoryType == 0)
                return;

            // Detaching first removes the old handlers and history before they are registered
            // again, which avoids registering them twice.
            DetachDocumentItems(currentDocument);
            AttachDocumentItems(currentDocument);

            if (historyManager != null)
            {
                historyManager.UpdateActiveHistoryDocuments(currentDocument);
                //Check if it is single table
                if (currentDocument.IsSingleTable)
                {
                    // A single-table document is loaded and then checked with true. Any other
                    // document gets a per-tag table check instead.
                    historyManager.LoadSingleTable(currentDocument);
                    historyManager.CheckSingleTable(currentDocument, true);
                }
                else
                {
                    historyManager.CheckOneTablePerTag(currentDocument);
                }
            }
        }
        #endregion


        #region DetachDocumentItems
        
        /// <summary>
        /// Needs both documentEvents and historyManager. It walks the items of the passed document,
        /// but unloads tables, detaches triggers and removes the listing using the manager's copy,
        /// which is found by FullName.
        /// </summary>
        private void DetachDocumentItems(HistoryDocument doc)
        {
            if (documentEvents == null || historyManager == null)
                return;

            // Get the current document for which was changed
            HistoryDocument current = historyManager.GetCurrentDocument(doc.FullName);
            if (current == null)
                return;

            if (current.TableType == 1)
            {
                historyManager.UnloadSingleTable(current);
            }

            ITypeString currentTag;
            foreach (HistoryItem item in doc.Items)
            {
                if (string.IsNullOrEmpty(item.TagName))
                    continue;

                // The status handler is removed even when the tag can no longer be resolved.
                item.UnregisterOnCheckDocumentStatus(doc.EvaluateSaveTrigger);

                currentTag = TagManager.GetRuntimeTagFromTagName(item.TagName);
                if (currentTag == null)
                    continue;

                // Passing false reverses the history that was applied while attaching.
                ApplyTagHistory(doc, item, currentTag, false);
            }

            AttachTriggerEvents(current, false);
            // The document is removed from the manager only after its trigger events have been
            // detached.
            historyManager.RemoveDocumentLis(current);
        }
        #endregion


        #region AttachDocumentItems
       
        /// <summary>
        /// Mirrors DetachDocumentItems: the table is loaded and save state enabled before triggers
        /// and item handlers are attached.
        /// </summary>
        private void AttachDocumentItems(HistoryDocument doc)
        {
            if (doc == null)
                return;

            if (historyManager != null && doc.TableType == 1)
            {
                historyManager.LoadSingleTable(doc);
            }

            if (historyManager != null)
                historyManager.LoadSaveIsEnabled(doc, this);
            AttachTriggerEvents(doc, true);

            ITypeString currentTag;
            foreach (HistoryItem item in doc.Items)
            {
                if (string.IsNullOrEmpty(item.TagName))
                    continue;

                item.RegisterOnCheckDocumentStatus(doc.EvaluateSaveTrigger);

                // Every named item gets the status handler, but tag history is applied only when
                // TableType is 0.
                if (doc.TableType != 0)
                    continue;

                currentTag = TagManager.GetRuntimeTagFromTagName(item.TagName);
                if (currentTag != null)
                {
                    ApplyTagHistory(doc, item, currentTag, true);
                }
            }
        }
        #endregion
        #endregion

        #region Protected Methods

        /// <summary>
        /// Logs before and after the reload, and restarts the tag remover only once the base reload
        /// has finished.
        /// </summary>
        protected override void Reloading()
        {
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.History, string.Format(StringTable.ReloadingEngine, "History"));
            base.Reloading();
            tagRemover.Restart();
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.History, string.Format(StringTable.ReloadedEngine, "History"));
        }
        #endregion
    }
}
