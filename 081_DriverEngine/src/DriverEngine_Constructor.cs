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
    /// <param name="d">The tag to search for</param>
    /// <returns>The driver document instance or null if the document is not found</returns>
    private DriverDocument FindDocumentByTypeString(ITypeString d)
    {
      DriverDocument key = null;

      if (!(d is null) && !(typeStringsByDocument is null))
      {
        // Dictionary order decides the winner if a tag appears under more than one document; the
        // first match is returned.
        foreach (KeyValuePair<DriverDocument, List<ITypeString>> pair in typeStringsByDocument)
        {
          if (pair.Value.Contains(d))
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
    /// <param name="d">The tagcomm keeping the comm information</param>
    /// <returns>The object owns the serie of tagscomm</returns>
    private object FindTagOwner(ITagComm d, DriverDocument i)
    {
      if (d is null)
      {
        return null;
      }

      foreach (KeyValuePair<object, List<ITag>> pair in tagsByObject)
      {
        // The tag lists are searched first; the tag managers are only checked when no tag list
        // holds this tagcomm.
        if (((IEnumerable<ITagComm>)pair.Value).Contains(d))
        {
          return pair.Key;
        }
      }

      foreach (KeyValuePair<object, List<TagManager>> pair in TagManagersByItem)
      {
        foreach (TagManager manager in pair.Value)
        {
          if (d.Equals(manager))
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
    /// <param name="d">The driver document</param>
    private void StartRefreshTimer(DriverDocument d)
    {
      Timer item;

      ConfigurationItem configuration = JsonHelper.GetReadProperties(d.FullName);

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
      if (IsAutoReadEnabled(d))
      {
        return;
      }

      if (!d.IsRefreshTimeRead || d.RefreshTime <= 0)
      {
        return;
      }

      int firstReadDelay = 0;

      // The first read waits only when all three delay settings agree; otherwise the timer fires
      // at once (due time 0).
      if (d.IsFirstReadDelayEnabled && d.IsFirstReadDelayed && d.FirstReadDelay != 0)
      {
        firstReadDelay = d.FirstReadDelay;
      }

      /// If the document already exists in the dictionary, deactivate and dispose it

      if (refreshTimers.ContainsKey(d.FullName))
      {
        item = refreshTimers[d.FullName];

        if (d.IsEnable)
        {
          item?.Dispose();

          // An existing entry is always disposed before being replaced, so a document never keeps
          // two live timers; Timer arguments are callback state, due time and period in
          // milliseconds.
          refreshTimers[d.FullName] = new Timer(OnRefreshTimer, d, firstReadDelay, d.RefreshTime);

          return;
        }

        // A disabled document has its timer disposed here but the entry stays in refreshTimers, so
        // StopRefreshTimer will dispose it again.
        item?.Dispose();

        return;
      }

      ///Add the timer cycle for the driver document

      if (d.IsEnable)
      {
        Timer value = new Timer(OnRefreshTimer, d, firstReadDelay, d.RefreshTime);

        refreshTimers.Add(d.FullName, value);
      }
    }

    /// <summary>
    /// Stop and remove the refresh timer cycle of the driver document
    /// </summary>
    /// <param name="d">The driver document</param>
    private void StopRefreshTimer(DriverDocument d)
    {
      if (refreshTimers.ContainsKey(d.FullName))
      {
        refreshTimers[d.FullName].Dispose();

        refreshTimers.Remove(d.FullName);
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
    /// <param name="d">Driver document</param>
    private void OnRefreshTimer(object d)
    {
      // Timer callbacks can fire before the engine finishes initializing; those ticks are dropped
      // rather than read.
      if (!isInitialized)
      {
        return;
      }

      DriverDocument i = d as DriverDocument;

      if (i is null)
      {
        return;
      }

      // Runs on a thread-pool thread, so a slow read can overlap the next tick of the same timer.
      Read(i, true, false);
    }

    /// <summary>
    /// Return the driver document as a key object
    /// </summary>
    /// <param name="d">The driver document</param>
    /// <returns>The driver document</returns>
    private object GetDocumentKey(DriverDocument d)
    {
      return d;
    }

    /// <summary>
    /// Register the driver document under the given channel name
    /// </summary>
    /// <param name="d">The channel name</param>
    /// <param name="i">The driver document</param>
    /// <returns>True if any document registered under the channel is enabled</returns>
    private bool RegisterDocument(string d, DriverDocument i)
    {
      if (String.IsNullOrEmpty(d))
      {
        return false;
      }

      if (i is null)
      {
        return false;
      }

      if (documentsByChannel is null)
      {
        documentsByChannel = new();
      }

      if (!documentsByChannel.TryGetValue(d, out List<DriverDocument> l))
      {
        l = new();

        documentsByChannel.Add(d, l);
      }

      // Registering the same document twice leaves the list unchanged.
      if (!l.Contains(i))
      {
        l.Add(i);
      }

      // The result covers every document on the channel, not just the one added: registering a
      // disabled document still returns true if another one on that channel is enabled.
      return l.FirstOrDefault(x => x.IsEnable) is not null;
    }
  }
}
