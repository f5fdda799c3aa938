namespace DriverEngine
{
  using DriverEditor;
  using Kernel.Engine;
  using Kernel.Helpers;
  using Kernel.Helpers.Drivers;
  using Kernel.Messages;
  using Kernel.Tag;
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Threading;

  public partial class DriverEngine : AbstractEngine
  {
    /// <summary>
    /// Find the driver document that holds the given tag
    /// </summary>
    /// <param name="typeString">The tag to search for</param>
    /// <returns>The driver document instance or null if the document is not found</returns>
    private DriverDocument FindDocumentByTypeString(ITypeString typeString)
    {
      DriverDocument key = null;

      if (!(typeString is null) && !(typeStringsByDocument is null))
      {
        // Dictionary order decides the winner if a tag appears under more than one document; the
        // first match is returned.
        foreach (KeyValuePair<DriverDocument, List<ITypeString>> pair in typeStringsByDocument)
        {
          if (pair.Value.Contains(typeString))
          {
            key = pair.Key;
            break;
          }
        }
      }

      return key;
    }

    /// <summary>
    /// Return the owner (object) of the serie of tagscomm tied to it 
    /// </summary>
    /// <param name="tagComm">The tagcomm keeping the comm information</param>
    /// <returns>The object owns the serie of tagscomm</returns>
    private object FindTagOwner(ITagComm tagComm, DriverDocument document)
    {
      if (tagComm is null)
      {
        return null;
      }

      foreach (KeyValuePair<object, List<ITag>> pair in tagsByObject)
      {
        // The tag lists are searched first; the tag managers are only checked when no tag list
        // holds this tagcomm.
        if (pair.Value.Contains(tagComm))
        {
          return pair.Key;
        }
      }

      foreach (KeyValuePair<object, List<TagManager>> pair in TagManagersByItem)
      {
        foreach (TagManager manager in pair.Value)
        {
          if (tagComm.Equals(manager))
          {
            return pair.Key;
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Start the refresh timer cycle for the driver document, or dispose it when the document is disabled
    /// </summary>
    /// <param name="document">The driver document</param>
    private void StartRefreshTimer(DriverDocument document)
    {
      Timer item;

      ConfigurationItem configuration = JsonHelper.GetReadProperties(document.FullName);

      if (configuration is null)
      {
        return;
      }

      if (!configuration.Show)
      {
        return;
      }

      // Documents that read automatically get no refresh timer; only the timed-read path
      // continues.
      if (IsAutoReadEnabled(document))
      {
        return;
      }

      if (!document.IsRefreshTimeRead || document.RefreshTime <= 0)
      {
        return;
      }

      int firstReadDelay = 0;

      // The first read waits only when all three delay settings agree; otherwise the timer fires
      // at once (due time 0).
      if (document.IsFirstReadDelayEnabled && document.IsFirstReadDelayed && document.FirstReadDelay != 0)
      {
        firstReadDelay = document.FirstReadDelay;
      }

      /// If the document already exists in the dictionary, deactivate and dispose it

      if (refreshTimers.ContainsKey(document.FullName))
      {
        item = refreshTimers[document.FullName];

        if (document.IsEnable)
        {
          item?.Dispose();

          // An existing entry is always disposed before being replaced, so a document never keeps
          // two live timers; Timer arguments are callback state, due time and period in
          // milliseconds.
          refreshTimers[document.FullName] = new Timer(OnRefreshTimer, document, firstReadDelay, document.RefreshTime);

          return;
        }

        // A disabled document has its timer disposed here but the entry stays in refreshTimers, so
        // StopRefreshTimer will dispose it again.
        item?.Dispose();

        return;
      }

      ///Add the timer cycle for the driver document

      if (document.IsEnable)
      {
        Timer value = new Timer(OnRefreshTimer, document, firstReadDelay, document.RefreshTime);

        refreshTimers.Add(document.FullName, value);
      }
    }

    /// <summary>
    /// Stop and remove the refresh timer cycle of the driver document
    /// </summary>
    /// <param name="document">The driver document</param>
    private void StopRefreshTimer(DriverDocument document)
    {
      if (refreshTimers.ContainsKey(document.FullName))
      {
        refreshTimers[document.FullName].Dispose();

        refreshTimers.Remove(document.FullName);
      }
    }

    /// <summary>
    /// Create the collections used by the driver reading cycles
    /// </summary>
    private void InitializeCollections()
    {
      try
      {
        // Every call replaces all tables with empty ones, dropping earlier contents; refreshTimers
        // and documentsByChannel are left as they are.
        typeStringsByDocument = new();
        documentTagManagers = new();
        externDlls = new();
        tagsByObject = new();
        TagManagersByItem = new();
        SingleTagNames = new();
        ChangeTimes = new();
        WriteRequestTimes = new();
        expiryTimes = new();
        tagValues = new();
        previousTagValues = new();
        changedPaths = new();
        checkedDriverKeys = new();
        driverStatuses = new();
        driverStructures = new();
        StructureErrors = new();
      }
      catch (Exception exception)
      {
        // Failures are logged and swallowed, so tables after the failing assignment may stay null.
        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Driver, exception.Message, exception);
      }
    }

    /// <summary>
    /// Perform a read cycle when a timer triggers
    /// </summary>
    /// <param name="state">Driver document</param>
    private void OnRefreshTimer(object state)
    {
      // Timer callbacks can fire before the engine finishes initializing; those ticks are dropped
      // rather than read.
      if (!isInitialized)
      {
        return;
      }

      DriverDocument document = state as DriverDocument;

      if (document is null)
      {
        return;
      }

      // Runs on a thread-pool thread, so a slow read can overlap the next tick of the same timer.
      Read(document, true, false);
    }

    /// <summary>
    /// Return the driver document as a key object
    /// </summary>
    /// <param name="document">The driver document</param>
    /// <returns>The driver document</returns>
    private object GetDocumentKey(DriverDocument document)
    {
      return document;
    }

    /// <summary>
    /// Register the driver document under the given channel name
    /// </summary>
    /// <param name="channelName">The channel name</param>
    /// <param name="document">The driver document</param>
    /// <returns>True if any document registered under the channel is enabled</returns>
    private bool RegisterDocument(string channelName, DriverDocument document)
    {
      if (String.IsNullOrEmpty(channelName))
      {
        return false;
      }

      if (document is null)
      {
        return false;
      }

      if (documentsByChannel is null)
      {
        documentsByChannel = new();
      }

      if (!documentsByChannel.TryGetValue(channelName, out List<DriverDocument> documents))
      {
        documents = new();

        documentsByChannel.Add(channelName, documents);
      }

      // Registering the same document twice leaves the list unchanged.
      if (!documents.Contains(document))
      {
        documents.Add(document);
      }

      // The result covers every document on the channel, not just the one added: registering a
      // disabled document still returns true if another one on that channel is enabled.
      return documents.FirstOrDefault(x => x.IsEnable) is not null;
    }
  }
}
