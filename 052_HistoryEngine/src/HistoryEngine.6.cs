namespace HistoryEngine
{
  using ConfigSuite.Internationalization;
  using ConfigSuite.ProjectSettings;
  using EditorElements;
  using Editors;
  using Editors.SingleTable;
  using GrpcService.Services;
  using HistoryDatabases;
  using HistoryEditor;
  using HistoryServices;
  using Kernel.Controls;
  using Kernel.Engine;
  using Kernel.Helpers;
  using Kernel.History;
  using Kernel.Messages;
  using Kernel.SystemCommon;
  using Kernel.Tag;
  using ZentaDex.Libs;
  using RedundancyControllerSpace;
  using System;
  using System.Collections.Concurrent;
  using System.Threading.Tasks;
  using static WebAppServerApi.Controllers.TagController;
  using HistoryEditor.Tabs;

  /**
  * The runtimes history engine
	*/
  public partial class HistoryEngine: AbstractEngine
  {
    /*
     * <this documentation was asked to an AI>The method that stops the HistoryEngine by removing event handlers, unregistering callbacks, clearing data structures, and logging the stop event.</this documentation was asked to an AI>
     */
    protected override void Stopping()
    {
      // Function to log a message with certain values.
      RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.History, string.Format(StringTable.StoppingEngine, "History"));

      // Unregister the onLoadHistoryToTag event
      SVHistory.UnregisterOnLoadHistoryToTag(CollectHistory);

      // The query and tag-history handlers are detached first, before the manager and lookup
      // tables below are released.
      WebAppServerApi.Controllers.TagController.UnregisterOnGetTagHistoryEvent(BuildHistoryPoints);
      WebAppServerApi.Controllers.TagController.UnregisterOnGetTagsHistoryEvent(GroupHistoryByTag);

      // Unregister getHistory event
      SVHistory.UnregisterGetHistory(GetHistoryItems);
      SVHistory.UnregisterGetHistories(HandleGetTagsHistory);

      // Unregister grpcservice method
      GrpcService.Services.HistoryService.GetHistory -= new GrpcService.Services.GetHistoryHandler(HandleGetHistory);

      // Unregister getfirsthistoricdate event.
      GrpcService.Services.HistoryService.GetFirstHistoricDateEvent -= new GrpcService.Services.GetFirstHistoricDateHandler(GetFirstHistoricDate);

      // Any exception in the steps below is logged, and the timer stop and base.Stopping still run
      // from the catch.
      bool baseStopped = false;
      try
      {
        // Check if the history manager is not null
        if (historyManager != null)
        {
          // Stop the database module timer for the timed trigger and acquisition
          historyManager.StopTagFrequencyTimer();

          // Stop the database save timer.
          historyManager.StopWriteFilesTimer();

          // Unload the save trigger.
          historyManager.UnloadSaveTriggers(this);
          // The timers are stopped and the save triggers unloaded before the reference is dropped;
          // after this, OnEvent's null-conditional calls do nothing.
          historyManager = null;
        }

        // Check if the lookup table is not null
        if (propertyEvents != null)
        {
          // Function to iterate between all the tag for unsubscribe too all event.
          foreach (var pair in propertyEvents)
          {
            // Unsubscribe to updated event.
            pair.Key.Subscribe(pair.Value, false, false);
          }
        }

        // Check if the lookup table is not null
        if (documentEvents != null)
        {
          // Function to iterate between all the documents.
          foreach (var pair in documentEvents)
          {
            // Unbind the trigger events of the document.
            BindTriggerEvents(pair.Key, false);
          }
        }

        // Remove the event handlers.
        SetEventHandlers(false);

        // Check if the lookup table is not null
        if (propertyEvents != null)
        {
          // Clear the lookup table
          propertyEvents.Clear();
          // This table is cleared only after every tag has been unsubscribed above, because that
          // loop enumerates its entries.
          propertyEvents = null;
        }

        // Check if the lookup table is not null
        if (documentEvents != null)
        {
          // Clear the lookup table
          documentEvents.Clear();
          // This table is cleared only after every document's trigger events have been unbound
          // above, because that loop enumerates its entries.
          documentEvents = null;
        }

        // Check if the lookup table is not null
        if (lastWriteTimesByTag != null)
        {
          // Clear the lookup table
          lastWriteTimesByTag.Clear();
          lastWriteTimesByTag = null;
        }

        // Check if the lookup table is not null
        if (historyItemsByKey != null)
        {
          // Clear the lookup table
          historyItemsByKey.Clear();
          historyItemsByKey = null;
        }

        // Check if the list is not null
        if (documentList != null)
        {
          // Clear the list
          documentList.Clear();
          documentList = null;
        }

        // Check if the timer is not null
        if (tagRemover != null)
        {
          // Stop the timer
          tagRemover.Stop();
          tagRemover = null;
        }

        // The base shutdown runs only after this engine's own resources are released.
        baseStopped = true;
        base.Stopping();

        // Function to log a message with certain values.
        RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.History, string.Format(StringTable.StoppedEngine, "History"));
      }
      catch (Exception ex) // Catch any unhandled exception
      {
        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.History, ex.ToString());
        if (tagRemover != null)
        {
          tagRemover.Stop();
          tagRemover = null;
        }
        if (!baseStopped)
          base.Stopping();
      }
    }

    /*
     * The property that returns the name of the watched history directory.
     */
    protected override string WatchedDirectory
    {
      get { return "History"; }
    }

    /*
     * <this documentation was asked to an AI>The method that handles other events associated with the history editor</this documentation was asked to an AI>
     */
    public override void OnEvent(IEvent ev)
    {
      // Check if ev is a save trigger event with Id 3
      if (ev.Id == 3)
      {
        // Any event with Id 3 returns here, even when Info is not a HistoryDocument.
        HistoryDocument saveDoc = ev.Info as HistoryDocument;
        // Check if the save trigger of the document is reached
        if (saveDoc != null && saveDoc.EvaluateSaveTrigger())
        {
          // Call the WriteDocument method of the history manager
          historyManager?.WriteDocument(saveDoc, this);
        }
        return;
      }

      // Check if ev is a TagEvent with Id 5
      if (ev.Id == 5)
      {
        // This is a direct cast, so an event with Id 5 that is not a SimpleTagEvent throws
        // InvalidCastException.
        SimpleTagEvent tagEvent = (SimpleTagEvent)ev;
        // The tag value is read before checking for a document, so the casts run even when Info is
        // null.
        string tagValue = ((TagProperty)((AbstractTag)tagEvent.Tag).Value).ValueString;
        HistoryDocument doc = ev.Info as HistoryDocument;
        if (doc != null)
        {
          // Check if the history document has an int value as frequency value
          if (int.TryParse(tagValue, out int value))
          {
            // Iterate through the document's items to set their frequency
            foreach (var item in doc.Items)
            {
              // The original string is stored, and the parse only validates it. For example, "500"
              // sets every item to "500", while "abc" leaves the items unchanged and logs a
              // warning.
              item.TimeFrequency = tagValue;
            }
            // Create the timer for the new frequency
            historyManager?.timerCreateByTagFrequency(doc, this);
          }
          // Check if the tagvalue isn't an int value
          else
            RuntimeLogger.Log(LogLevel.MessageSeverity.Warn, RuntimeSource.History, string.Format(StringTable.HistoryFrequencyInvalidTagValue, ((AbstractTag)tagEvent.Tag).NameInternal, doc.FullNameDocument));
        }
        return;
      }

      // Check if ev's Info is an IEventHandler
      if (ev.Info is IEventHandler)
      {
        // Call the ProcessEvent method of the IEventHandler object
        (ev.Info as IEventHandler).ProcessEvent(ev);
        return;
      }

      // The checks above run in order and the first match returns, so this branch only sees events
      // whose Info is not an IEventHandler.
      HistoryDocument t = ev.Info as HistoryDocument;
      // Check if t is not null
      if (t != null)
      {
        // EnableChanged runs for every document that reaches here, whether or not it is a single
        // table.
        t.EnableChanged();
        // A single-table document is loaded only when its save trigger evaluates true.
        if (t.IsSingleTable && t.EvaluateSaveTrigger())
        {
          // Create a new SingleTable and write the document to the SingleTable.
          historyManager?.LoadSingleTable(t);
        }
        return;
      }

      // This is the last fallback and is reached only when no earlier branch matched.
      ITagEvent x = ev as ITagEvent;
      if (x?.Tag != null)
      {
        // The manager receives only the last path segment of the tag name.
        string tagName = GetLastPathSegment((x.Tag as ITag).Name.ValueString);
        historyManager?.OnTagEvent(tagName, new HistoryEngItem((ITag)x.Tag), true);
      }
    }

    /*
     * The method that processes tasks.
     */
    public override void ProcessTasks()
    {
      // The base tasks run first. A merge task is then started only when none exists or the
      // previous one ran to completion, so merges never overlap.
      base.ProcessTasks();

      // Check if there are files needed to process in the redundancy.
      if (RedundancyHelper.HasHFFileToProcess)
      {
        // Check if the task isn't null
        if (backgroundTask != null)
        {
          // Check if the task completed successfully.
          if (backgroundTask.Status == TaskStatus.RanToCompletion)
          {
            // Start the task
            backgroundTask = Task.Run(() => MergeRedundantFiles());
          }
        }
        // When currents tasks is null
        else
        {
          // Start the task
          backgroundTask = Task.Run(() => MergeRedundantFiles());
        }
      }
    }

    /*
     * The method that returns the name of the engine.
     */
    public override string EngineName => "History";
  }
}
