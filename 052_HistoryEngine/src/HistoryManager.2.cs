using HistoryEditor;
using Kernel.DataBaseHelper;
using Kernel.Engine;
using Kernel.History;
using Kernel.Security;
using Kernel.Tag;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace HistoryEngine;

public partial class HistoryManager
{
    #region Public Methods

    /// <summary>
    /// Starts the timer thread.
    /// </summary>
    /// <param name="engine">The engine.</param>
    public void StartTimerThread(IEngine engine)
    {
        // Only one timer thread runs at a time; further calls return until StopTagFrequencyTimer
        // clears the field.
        if (timerThread != null)
        {
            return;
        }

        cancelSource = new CancellationTokenSource();

        CancellationToken token = cancelSource.Token;
        cancelToken = token;

        // Each pass drains the tag queue first, then the document queue, so queued tag items are
        // saved before the document writes queued alongside them.
        timerThread = new(() =>
        {
            while (true)
            {
                // Cancellation is checked only at the top of a pass, so a stop takes effect after
                // the current drain and sleep, about 50 ms or more.
                if (token.IsCancellationRequested)
                {
                    break;
                }

                ProcessTagWriteQueue();

                ProcessDocumentWriteQueue();

                AppHelper.Sleep(50);
            }
        });
        // The thread runs at Highest priority, so queue drains compete with UI and engine threads.
        timerThread.Priority = ThreadPriority.Highest;
        timerThread.Name = "History Manager Timer";
        timerThread.Start();
    }

    /// <summary>
    /// Stops the tag frequency timer.
    /// </summary>
    public void StopTagFrequencyTimer()
    {
        if (timerThread != null && cancelSource != null)
        {
            // Does not wait for the thread to exit; clearing the fields lets StartTimerThread
            // create a fresh thread at once.
            cancelSource.Cancel();
            cancelSource.Dispose();

            timerThread = null;
            cancelSource = null;
        }
    }

    /// <summary>
    /// Determines whether [is tag monitored] [the specified s tag].
    /// </summary>
    /// <param name="sTag">S tag.</param>
    /// <returns>
    ///   <c>true</c> if [is tag monitored] [the specified s tag]; otherwise, <c>false</c>.
    /// </returns>
    public bool IsTagMonitored(string sTag)
    {
        // Keys are stored upper-case, so lookups ignore case; a null name throws.
        return historyItems.ContainsKey(sTag.ToUpper());
    }

    /// <summary>
    /// Updates the tags deadband.
    /// </summary>
    /// <param name="dic">The dic.</param>
    public void UpdateTagsDeadband(Dictionary<string, double> dic)
    {
        // Tags that are not monitored are skipped without error.
        foreach (var item in dic)
        {
            if (historyItems.ContainsKey(item.Key.ToUpper()))
            {
                historyItems[item.Key.ToUpper()].TagChangeDeadBand = item.Value;
            }
        }
    }

    /// <summary>
    /// Updates the type of the history.
    /// </summary>
    /// <param name="tags">The tags.</param>
    /// <param name="isProperty">if set to <c>true</c> [is property].</param>
    public void UpdateHistoryType(List<string> tags, bool isProperty, string connectionItem)
    {
        foreach (var item in tags)
        {
            if (historyItems.ContainsKey(item.ToUpper()))
            {
                if (isProperty)
                {
                    // Switching to properties leaves any stored DatabaseConnection unchanged.
                    historyItems[item.ToUpper()].HistoryType = (int)HistoryType.Properties;
                }
                else
                {
                    historyItems[item.ToUpper()].HistoryType = (int)HistoryType.Database;

                    historyItems[item.ToUpper()].DatabaseConnection = connectionItem;
                }
            }
        }
    }

    /// <summary>
    /// Updates the history settings.
    /// </summary>
    /// <param name="tags">The tags.</param>
    /// <param name="neverDelete">if set to <c>true</c> [never delete].</param>
    public void UpdateHistorySettings(List<string> tags, bool neverDelete, int daysToKeep)
    {
        foreach (var item in tags)
        {
            if (historyItems.ContainsKey(item.ToUpper()))
            {
                if (neverDelete)
                {
                    // DaysToKeep keeps its previous value when history is never deleted.
                    historyItems[item.ToUpper()].NeverDeleteHistory = true;
                }
                else
                {
                    historyItems[item.ToUpper()].NeverDeleteHistory = false;
                    historyItems[item.ToUpper()].DaysToKeep = daysToKeep;
                }
            }
        }
    }

    /// <summary>
    /// Called when history needs to run.
    /// </summary>
    public void OnTagEvent(string sTagName, HistoryEngItem item, bool tryConnect)
    {
        // Time is taken before lookup so every write for this event shares one timestamp.
        DateTime currentTime = DateTime.Now;

        ITypeString tagItem;

        if (historyItems.TryGetValue(sTagName.ToUpper(), out HistoryItem historyItem))
        {
            if (historyItem.IsOnTagChanged)
            {
                // get the tag
                tagItem = TagManager.GetRuntimeTagFromTagName(sTagName);
            }
            else
            {
                return;
            }
        }
        else
        {
            return;
        }

        // A tag with a blank TagName falls through to the vector check and then the disk write.
        if (tagItem is ITag && !string.IsNullOrWhiteSpace(historyItem.TagName))
        {
            // handle event
            WriteTagHistory(tagItem as ITag, historyItem, currentTime, true, tryConnect);

            return;
        }

        // check for vector
        if (tagItem is AbstractVector)
        {
            // handle vector event
            WriteVectorHistory(tagItem as AbstractVector, historyItem, currentTime, true, tryConnect);

            return;
        }

        WriteHistoryItemOnDisk(historyItem, item, sTagName.ToUpper());
    }

    #endregion Public Methods

    #region Private Methods

    /// <summary>
    /// Saves all queued tag history items.
    /// </summary>
    private void ProcessTagWriteQueue()
    {
        while (engItemQueue.TryDequeue(out var entry))
        {
            SaveHistoryItem(entry, true);
        }

        // Decremented once per pass, however many items were dequeued.
        pendingTagWrites--;
    }

    /// <summary>
    /// Writes all queued history documents to their tables.
    /// </summary>
    private void ProcessDocumentWriteQueue()
    {
        while (dataBaseItemQueue.TryDequeue(out var entry))
        {
            (HistoryDocument document, List<DataBaseItems> items) = entry;

            WriteSingleTable(document, items);
        }

        activeTimerCount--;
    }

    #endregion Private Methods
}
