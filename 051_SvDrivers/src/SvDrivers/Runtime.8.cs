/*
 * Keeps the Allen Bradley driver's connection state and its three notification events. Connect
 * resets the tag dictionaries, stores the configuration and reports progress through the log
 * event. Disconnect closes tags only when a configuration is present. Event subscribers are added
 * and removed with lock-free compare-exchange loops, so subscribing from several threads at once
 * is safe.
 */
using System;
using System.Collections.Generic;
using libplctag;
using System.Threading;

namespace SvDrivers
{
  public partial class Runtime
  {
    private ReadFinishHandler? onReadFinished;
    private WriteFinishHandler? writeFinishHandler;
    private SendLogHandler? logHandler;
    private Dictionary<DriverItem, Tag> itemTags;
    private Dictionary<DriverItem, Tag> defaultTags;
    private Dictionary<String, List<DriverItem>> itemsByTagName;
    private Dictionary<String, DateTime> lastReadTimes;
    private Configuration config;
    private int connectJitter;
    private bool isDisabled;
    private int autoReadIntervalMs;
    private Object syncLock;
    private List<DriverItem> pendingItems;
    private static Runtime instance;

    public event ReadFinishHandler? ReadFinishEvent
    { 
      add
      {
        // Takes a snapshot of the delegate, combines the new handler into it, and publishes the
        // result only if no other thread has changed the field since the snapshot was taken.
        ReadFinishHandler? handler = onReadFinished;
        ReadFinishHandler? handler2;
        do
        {
          handler2 = handler;
          ReadFinishHandler? value3 = (ReadFinishHandler)Delegate.Combine(handler2, value);
          // CompareExchange returns the value it found in the field. If that equals handler2, the
          // swap happened and the loop ends. Otherwise the loop retries with the newer list, so a
          // concurrent subscription is never overwritten.
          handler = Interlocked.CompareExchange(ref onReadFinished, value3, handler2);
        }
        while (handler != handler2);
      }
      remove
      {
        // Uses the same retry loop with Delegate.Remove. Removing a handler that was never added
        // leaves the list as it was.
        ReadFinishHandler? handler = onReadFinished;
        ReadFinishHandler? handler2;
        do
        {
          handler2 = handler;
          ReadFinishHandler? value3 = (ReadFinishHandler)Delegate.Remove(handler2, value);
          handler = Interlocked.CompareExchange(ref onReadFinished, value3, handler2);
        }
        while (handler != handler2);
      }
    }

    public event WriteFinishHandler? WriteFinishEvent
    { 
      add
      {
        // Follows the same compare-exchange pattern as ReadFinishEvent.
        WriteFinishHandler? handler = writeFinishHandler;
        WriteFinishHandler? handler2;
        do
        {
          handler2 = handler;
          WriteFinishHandler? value3 = (WriteFinishHandler)Delegate.Combine(handler2, value);
          handler = Interlocked.CompareExchange(ref writeFinishHandler, value3, handler2);
        }
        while (handler != handler2);
      }
      remove
      {
        WriteFinishHandler? handler = writeFinishHandler;
        WriteFinishHandler? handler2;
        do
        {
          handler2 = handler;
          WriteFinishHandler? value3 = (WriteFinishHandler)Delegate.Remove(handler2, value);
          handler = Interlocked.CompareExchange(ref writeFinishHandler, value3, handler2);
        }
        while (handler != handler2);
      }
    }


    public event SendLogHandler? SendLogEvent
    { 
      add
      {
        // Follows the same compare-exchange pattern as ReadFinishEvent.
        SendLogHandler? handler = logHandler;
        SendLogHandler? handler2;
        do
        {
          handler2 = handler;
          SendLogHandler? value3 = (SendLogHandler)Delegate.Combine(handler2, value);
          handler = Interlocked.CompareExchange(ref logHandler, value3, handler2);
        }
        while (handler != handler2);
      }
      remove
      {
        SendLogHandler? handler = logHandler;
        SendLogHandler? handler2;
        do
        {
          handler2 = handler;
          SendLogHandler? value3 = (SendLogHandler)Delegate.Remove(handler2, value);
          handler = Interlocked.CompareExchange(ref logHandler, value3, handler2);
        }
        while (handler != handler2);
      }
    }

    public int Connect(Configuration config)
    {
      // Each call creates new dictionaries, which drops any mappings left from an earlier Connect.
      itemTags = new Dictionary<DriverItem, Tag>();
      defaultTags = new Dictionary<DriverItem, Tag>();
      itemsByTagName = new Dictionary<String, List<DriverItem>>();

      this.config = config;
      // Random.Next with bounds 1 and 1000 gives a value from 1 to 999, because the upper bound is
      // exclusive.
      connectJitter = new Random().Next(1, 1000);
      // Each log call first checks for subscribers, because invoking a null delegate would throw.
      if (logHandler != null)
        logHandler(4, "Connecting AB Driver v1.1");

      if (logHandler != null)
        logHandler(4, "AB Driver IP: " + config.Ip);

      if (logHandler != null)
        logHandler(4, "AB Driver Timeout: " + config.Timeout);

      if (logHandler != null)
        logHandler(4, "Connected AB Driver");
      return 0;
    }

    public Boolean IsConnected()
    {
      // Reports connected once Connect has stored a non-null configuration.
      return config != null;
    }

    public int Disconnect()
    {
      // Disconnecting when not connected succeeds and returns 0.
      if (!IsConnected())
        return 0;
      try
      {
        // If CloseTags throws, the message is logged at level 1 and the method returns 2 instead
        // of 0.
        CloseTags();
      }
      catch (Exception ex)
      {
        if (logHandler != null)
          logHandler(1, "Allen Bradley - Unexpected exception on disconnect: " + ex.Message);
        return 2;
      }

      return 0;
    }
  }
}
