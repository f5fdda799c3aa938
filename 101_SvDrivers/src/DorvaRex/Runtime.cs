/*
 * Holds the connection state of a libplctag-based driver and the callbacks it reports through.
 * Connect resets the read, write and group maps, stores the configuration, draws a connection
 * number and logs the settings through SendLogEvent. IsConnected then reports true because a
 * configuration is held. Disconnect calls ReleaseTags and turns any exception into a logged error
 * and return code 2. The three events use lock-free accessors, so subscribers can be added or
 * removed from several threads.
 */
using libplctag;
using libplctag.DataTypes;
using libplctag.NativeImport;
using System;
using System.Collections.Generic;
using System.Threading;
namespace SvDrivers;

public partial class Runtime
{
    private ReadFinishHandler readFinishHandler;

    private WriteFinishHandler writeFinishHandler;

    private SendLogHandler sendLog;

    /// <summary>
    /// Connect replaces this map, like writeTags and tagGroups, with a new empty one, so entries
    /// from an earlier connection can no longer be reached through it.
    /// </summary>
    private Dictionary<DriverItem, Tag> readTags;

    private Dictionary<DriverItem, Tag> writeTags;

    private Dictionary<string, List<DriverItem>> tagGroups;

    private Dictionary<string, DateTime> lastErrorTimes;

    private Configuration configuration;

    private int connectionNumber;

    private bool useLock;

    private int autoReadIntervalMs;

    private object syncLock;

    private List<DriverItem> items2;

    internal static Runtime Current;

    public event ReadFinishHandler ReadFinishEvent
    {
       add
        {
            // Lock-free add: the handler is combined with a snapshot of the field, and the result
            // is published only if the field still equals that snapshot. If another thread changed
            // the field meanwhile, CompareExchange returns the newer delegate and the loop retries
            // from it, so no concurrent subscription is lost.
            ReadFinishHandler readFinishHandler = this.readFinishHandler;
            ReadFinishHandler readFinishHandler2;
            do
            {
                readFinishHandler2 = readFinishHandler;
                ReadFinishHandler value2 = (ReadFinishHandler)Delegate.Combine(readFinishHandler2, value);
                readFinishHandler = Interlocked.CompareExchange(ref this.readFinishHandler, value2, readFinishHandler2);
            }
            while ((object)readFinishHandler != readFinishHandler2);
        }
        remove
        {
            // Same retry loop as add, using Delegate.Remove; removing a handler that is not
            // subscribed leaves the list unchanged.
            ReadFinishHandler readFinishHandler = this.readFinishHandler;
            ReadFinishHandler readFinishHandler2;
            do
            {
                readFinishHandler2 = readFinishHandler;
                ReadFinishHandler value2 = (ReadFinishHandler)Delegate.Remove(readFinishHandler2, value);
                readFinishHandler = Interlocked.CompareExchange(ref this.readFinishHandler, value2, readFinishHandler2);
            }
            while ((object)readFinishHandler != readFinishHandler2);
        }
    }

    public event WriteFinishHandler WriteFinishEvent
    {
        add
        {
            // Same compare-and-swap loop as ReadFinishEvent, applied to writeFinishHandler.
            WriteFinishHandler writeFinishHandler = this.writeFinishHandler;
            WriteFinishHandler writeFinishHandler2;
            do
            {
                writeFinishHandler2 = writeFinishHandler;
                WriteFinishHandler value2 = (WriteFinishHandler)Delegate.Combine(writeFinishHandler2, value);
                writeFinishHandler = Interlocked.CompareExchange(ref this.writeFinishHandler, value2, writeFinishHandler2);
            }
            while ((object)writeFinishHandler != writeFinishHandler2);
        }
        remove
        {
            WriteFinishHandler writeFinishHandler = this.writeFinishHandler;
            WriteFinishHandler writeFinishHandler2;
            do
            {
                writeFinishHandler2 = writeFinishHandler;
                WriteFinishHandler value2 = (WriteFinishHandler)Delegate.Remove(writeFinishHandler2, value);
                writeFinishHandler = Interlocked.CompareExchange(ref this.writeFinishHandler, value2, writeFinishHandler2);
            }
            while ((object)writeFinishHandler != writeFinishHandler2);
        }
    }

    public event SendLogHandler SendLogEvent
    {
        add
        {
            // Same compare-and-swap loop as ReadFinishEvent, applied to the sendLog field.
            SendLogHandler sendLogHandler = sendLog;
            SendLogHandler sendLogHandler2;
            do
            {
                sendLogHandler2 = sendLogHandler;
                SendLogHandler value2 = (SendLogHandler)Delegate.Combine(sendLogHandler2, value);
                sendLogHandler = Interlocked.CompareExchange(ref sendLog, value2, sendLogHandler2);
            }
            while ((object)sendLogHandler != sendLogHandler2);
        }
        remove
        {
            SendLogHandler sendLogHandler = sendLog;
            SendLogHandler sendLogHandler2;
            do
            {
                sendLogHandler2 = sendLogHandler;
                SendLogHandler value2 = (SendLogHandler)Delegate.Remove(sendLogHandler2, value);
                sendLogHandler = Interlocked.CompareExchange(ref sendLog, value2, sendLogHandler2);
            }
            while ((object)sendLogHandler != sendLogHandler2);
        }
    }

    public int Connect(Configuration config)
    {
        // Clears libplctag's ForceExtractLibrary flag if it is set; after this step the flag is
        // always false.
        if (plctag.ForceExtractLibrary)
        {
            plctag.ForceExtractLibrary = false;
        }
        // Each call starts with fresh maps, so calling Connect twice discards the tags recorded by
        // the first call.
        readTags = new Dictionary<DriverItem, Tag>();
        writeTags = new Dictionary<DriverItem, Tag>();
        tagGroups = new Dictionary<string, List<DriverItem>>();
        configuration = config;
        Random random = new Random();
        // Random.Next excludes its upper bound, so the number lies between 1 and 999.
        connectionNumber = random.Next(1, 1000);
        // The handler is copied to a local before the null check, so an unsubscribe between the
        // check and the call cannot cause a null invocation; each log line below repeats this
        // pattern.
        SendLogHandler? sendLogHandler = sendLog;
        if (sendLogHandler != null)
        {
            sendLogHandler(4, "Connecting AB Driver v1.1");
        }
        SendLogHandler? sendLogHandler2 = sendLog;
        if (sendLogHandler2 != null)
        {
            sendLogHandler2(4, "AB Driver IP: " + config.Ip);
        }
        SendLogHandler? sendLogHandler3 = sendLog;
        if (sendLogHandler3 != null)
        {
            sendLogHandler3(4, "AB Driver Timeout: " + config.Timeout);
        }
        SendLogHandler? sendLogHandler4 = sendLog;
        if (sendLogHandler4 != null)
        {
            sendLogHandler4(4, "Connected AB Driver");
        }
        // No controller is contacted here, and the method returns 0 in every case.
        return 0;
    }

    public bool IsConnected()
    {
        // True after any Connect with a non-null config; Disconnect leaves configuration set, so
        // this stays true after disconnecting.
        return configuration != null;
    }

    public int Disconnect()
    {
        // Any exception from ReleaseTags is logged with its message and reported as return code 2
        // instead of propagating; 0 means the release succeeded.
        try
        {
            ReleaseTags();
        }
        catch (Exception ex)
        {
            SendLogHandler? sendLogHandler = sendLog;
            if (sendLogHandler != null)
            {
                sendLogHandler(MessageType.ERROR, "Allen Bradley - Unexpected exception on disconnect: " + ex.Message);
            }
            return 2;
        }
        return 0;
    }
}
