/*
 * RegisterHandlers loads every history document from the editor, and LoadDocument prepares each
 * one: it attaches triggers, checks or connects storage, queues time-frequency documents, prunes
 * old history and applies each item. ApplyHistoryItem resolves an item's runtime tag and passes
 * one active flag to trigger registration, time-frequency sync and tag subscription, so the same
 * path both attaches and detaches. AddOnManager walks a tag, vector or tag manager recursively and
 * adds or removes the item in the history manager under the last path segment of each tag name.
 * After loading, RegisterHandlers hooks the retrieval callbacks into SVHistory and TagController.
 */
#nullable disable
namespace HistoryEngine
{
  using Editors;
  using HistoryEditor;
  using Kernel.Engine;
  using Kernel.Tag;
  using ZentaDex.Libs;
  using System;
  using System.Collections.Generic;
  using WebAppServerApi.Controllers;

  public partial class HistoryEngine : AbstractEngine
  {
    /// <summary>
    /// Null input and types other than ITag, AbstractVector or TagManager return without effect.
    /// Entries of a TagManager that are not ITypeString become null through the cast and stop at
    /// the null check.
    /// </summary>
    public void AddOnManager(ITypeString oTag, HistoryItem item, bool active)
    {
      if (oTag == null)
        return;
      if (oTag is ITag)
      {
        string oTagName = this.GetLastPathSegment(((ITag) oTag).Name.ValueString);
        if (active)
          this.historyManager.AddHistoryItem(oTagName, item);
        else
          this.historyManager.RemoveHistoryItem(oTagName, item);
      }
      else if (oTag is AbstractVector)
      {
        ((AbstractVector) oTag).Reset();
        // The vector is reset and then walked with MoveNext and Current. Each element goes back
        // through AddOnManager, so nested vectors and managers are flattened down to single tags.
        while (((AbstractVector) oTag).MoveNext())
          this.AddOnManager(((AbstractVector) oTag).Current, item, active);
      }
      else
      {
        if (!(oTag is TagManager))
          return;
        for (int index = 0; index < ((TagManager) oTag).Tags.Count; ++index)
          this.AddOnManager(((TagManager) oTag).Tags[index] as ITypeString, item, active);
      }
    }

    private void RegisterHandlers()
    {
      this.InitializeCollections();
      // The enumerator is disposed in the finally block even if LoadDocument throws. Passing false
      // queues time-frequency documents in pendingDocuments without creating their timers.
      IEnumerator<IDocument> enumerator = new HistEditor().LoadAllDocuments().GetEnumerator();
      try
      {
        while (enumerator.MoveNext())
          this.LoadDocument(enumerator.Current as HistoryDocument, false);
      }
      finally
      {
        if (enumerator != null)
          enumerator.Dispose();
      }
      // The isEnabled flag starts the write-files timer once, even if RegisterHandlers runs again.
      if (!this.isEnabled)
      {
        this.isEnabled = true;
        this.historyManager.StartWriteFilesTimer();
      }
      // Retrieval callbacks are registered only after all documents are loaded.
      ZentaDex.Libs.SVHistory.RegisterOnLoadHistoryToTag(new LoadHistoryToTagHandler(this.CollectHistory));
      TagController.RegisterOnGetTagHistoryEvent(new TagController.GetTagHistoryHandler(this.FormatHistoryValues));
      TagController.RegisterOnGetTagsHistoryEvent(new TagController.GetTagsHistoryHandler(this.GroupHistoryByTag));
      ZentaDex.Libs.SVHistory.RegisterGetHistory(new GetHistoryHandler(this.GetHistoryArray));
      ZentaDex.Libs.SVHistory.RegisterGetHistories(new GetHistorisHandler(this.HandleGetTagsHistory));
    }

    private void LoadDocument(HistoryDocument document, bool fromLoadHistHandler)
    {
      if (document == null)
        return;
      this.AttachTriggerEvents(document, true);
      HistoryManager manager1 = this.historyManager;
      if (manager1 != null)
        manager1.LoadSaveIsEnabled(document, (IEngine) this);
      if (document.DefaultItem != null)
      {
        if (this.historyManager != null && document.DefaultItem.HistoryType == 1)
        {
          // When CheckTablesOnStart is set, the tables are checked instead of connecting with
          // TryConnect. A successful check clears the flag and saves the document, so the next
          // load takes the connect branch.
          if (document.DefaultItem.CheckTablesOnStart)
          {
            bool tablesChecked;
            if (document.IsSingleTable)
            {
              // The save expression is loaded before the single table is loaded and checked.
              document.LoadSaveExpression((IEngine) this);
              this.historyManager.LoadSingleTable(document);
              tablesChecked = this.historyManager.CheckSingleTable(document, true);
            }
            else
              tablesChecked = this.historyManager.CheckOneTablePerTag(document);
            if (tablesChecked)
            {
              document.DefaultItem.CheckTablesOnStart = false;
              document.Save();
            }
          }
          else
          {
            if (document.IsSingleTable)
              this.historyManager.LoadSingleTable(document);
            this.historyManager.TryConnect(document.DefaultItem.DatabaseConnection, 10);
          }
        }
        if (document.DefaultItem.IsTimeFrequency)
        {
          // Every time-frequency document is queued, but a timer is created only when the call
          // came from the load-history handler.
          this.pendingDocuments.Add(document);
          if (fromLoadHistHandler)
          {
            HistoryManager manager2 = this.historyManager;
            if (manager2 != null)
              manager2.timerCreateByTagFrequency(document);
          }
        }
        if (document.DefaultItem.IsOnTagChanged)
        {
          HistoryManager manager3 = this.historyManager;
          if (manager3 != null)
            manager3.TryConnect(document.DefaultItem.DatabaseConnection, 1);
        }
        // Old-history pruning runs only for documents that have a DefaultItem.
        this.DeleteOldHistory(document);
      }
      foreach (HistoryItem item in document.Items)
        this.ApplyHistoryItem(document, item, true);
    }

    private void DeleteOldHistory(HistoryDocument document)
    {
      StorageOperations operations = new StorageOperations();
      operations.Engine = this;
      // A DaysToKeep of 0 becomes 1; for example, 30 stays 30.
      operations.Version = document.DefaultItem.DaysToKeep == 0 ? 1 : document.DefaultItem.DaysToKeep;
      if (document.DefaultItem.HistoryType == 1)
      {
        List<string> existingTableNames = this.historyManager.GetDatabaseTables(document);
        // With NeverDeleteHistory, each existing table goes to RemoveTable, otherwise to AddTable.
        // Files for other history types follow the same split.
        if (document.DefaultItem.NeverDeleteHistory)
          existingTableNames.ForEach(new Action<string>(operations.RemoveTable));
        else
          existingTableNames.ForEach(new Action<string>(operations.AddTable));
      }
      else
      {
        List<string> existingFileNames = this.historyManager.GetProprietaryFiles(document);
        if (!document.DefaultItem.NeverDeleteHistory)
          existingFileNames.ForEach(new Action<string>(operations.AddFile));
        else
          existingFileNames.ForEach(new Action<string>(operations.RemoveFile));
      }
    }

    private void ApplyHistoryItem(HistoryDocument document, HistoryItem item, bool active)
    {
      // Items with a blank tag name, an unresolved tag or a dummy tag are skipped before any
      // registration.
      if (document == null || item == null || string.IsNullOrWhiteSpace(item.TagName))
        return;
      ITypeString runtimeTag = TagManager.GetRuntimeTagFromTagName(item.TagName);
      if (runtimeTag == null || TagManager.IsDummyTag(runtimeTag))
        return;
      this.RegisterSaveTrigger(document, item, runtimeTag, active);
      this.SyncTimeFrequency(document, item, active);
      this.ApplyTagHistory(document, item, runtimeTag, active);
    }

    private void RegisterSaveTrigger(
      HistoryDocument document,
      HistoryItem item,
      ITypeString tag,
      bool active)
    {
      // The active flag chooses between registering and unregistering the document's save-trigger
      // check. Only items with SaveToDisk then reach the history manager.
      if (active)
        item.RegisterOnCheckDocumentStatus(new HistoryItem.CheckDocumentStatusHandler(document.EvaluateSaveTrigger));
      else
        item.UnregisterOnCheckDocumentStatus(new HistoryItem.CheckDocumentStatusHandler(document.EvaluateSaveTrigger));
      if (!item.SaveToDisk)
        return;
      this.AddOnManager(tag, item, active);
    }

    private void ApplyTagHistory(
      HistoryDocument document,
      HistoryItem item,
      ITypeString tag,
      bool active)
    {
      // When activating, documents that are not on-tag-changed are skipped. When deactivating,
      // that check is bypassed so subscriptions are removed anyway. Single-table documents and
      // empty tag names never subscribe.
      if (document == null || active && document.DefaultItem != null && !document.DefaultItem.IsOnTagChanged || document.IsSingleTable || string.IsNullOrEmpty(item.TagName))
        return;
      this.SubscribeTagsRecursive(tag, active);
    }

    private void SyncTimeFrequency(HistoryDocument document, HistoryItem item, bool active)
    {
      if (document == null)
        return;
      if (active && document.DefaultItem != null && !document.DefaultItem.IsTimeFrequency)
        return;
      // Only items whose TimeFrequency starts with '@' attach time-frequency events and then take
      // the document's default frequency.
      if (!item.TimeFrequency.StartsWith('@'.ToString()))
        return;
      this.AttachTimeFrequencyEvents(document, active);
      item.TimeFrequency = document.DefaultItem.TimeFrequency;
    }
  }
}
