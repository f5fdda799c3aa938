/*
 * Holds the Allen-Bradley runtime's events, its shared state and its connect and disconnect entry
 * points; PLC tags are handled through libplctag Tag objects. Connect must run first: it creates
 * the tag maps, stores the configuration that IsConnected checks, and picks a connection number
 * that appears in log messages. Event subscriptions use lock-free compare-and-swap loops, so
 * handlers can be added or removed from any thread. SendLog and LogError send text through the
 * SendLogEvent handlers at level 4 or 1. Disconnect hands teardown to Shutdown and reports the
 * result as a return code.
 */
using libplctag;
using libplctag.DataTypes;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace SvDrivers
{
    public partial class Runtime
    {
        #region Drv Events And Methods

        #region Events And Variables

        #region ReadFinish

        /// <summary>
        /// Subscriptions use a compare-and-swap loop instead of a lock, so concurrent add and
        /// remove calls cannot lose each other's handlers.
        /// </summary>
        public event ReadFinishHandler ReadFinishEvent
        {
            add
            {
                ReadFinishHandler initialValue = readFinishHandler;
                ReadFinishHandler comparand;
                ReadFinishHandler newValue;
                do
                {
                    comparand = initialValue;
                    // Combine with a null comparand yields value itself, so the first subscriber
                    // needs no special case.
                    newValue = (ReadFinishHandler)Delegate.Combine(comparand, value);
                    // CompareExchange stores newValue only if the field still holds comparand, and
                    // returns what the field actually held. If another thread swapped in a
                    // different list meanwhile, the loop repeats with that list.
                    initialValue = System.Threading.Interlocked.CompareExchange(ref readFinishHandler, newValue, comparand);
                }
                while ((object)initialValue != (object)comparand);
            }
            remove
            {
                ReadFinishHandler initialValue = readFinishHandler;
                ReadFinishHandler comparand;
                ReadFinishHandler newValue;
                do
                {
                    comparand = initialValue;
                    // Remove returns null once the last handler is taken out, so later ?.Invoke
                    // calls on the field do nothing.
                    newValue = (ReadFinishHandler)Delegate.Remove(comparand, value);
                    initialValue = System.Threading.Interlocked.CompareExchange(ref readFinishHandler, newValue, comparand);
                }
                while ((object)initialValue != (object)comparand);
            }
        }

        private ReadFinishHandler readFinishHandler;

        #endregion

        #region WriteFinish

        /// <summary>
        /// Uses the same compare-and-swap add and remove pattern as ReadFinishEvent, backed by
        /// writeFinishCallback.
        /// </summary>
        public event WriteFinishHandler WriteFinishEvent
        {
            add
            {
                WriteFinishHandler initialValue = writeFinishCallback;
                WriteFinishHandler comparand;
                WriteFinishHandler newValue;
                do
                {
                    comparand = initialValue;
                    newValue = (WriteFinishHandler)Delegate.Combine(comparand, value);
                    initialValue = System.Threading.Interlocked.CompareExchange(ref writeFinishCallback, newValue, comparand);
                }
                while ((object)initialValue != (object)comparand);
            }
            remove
            {
                WriteFinishHandler initialValue = writeFinishCallback;
                WriteFinishHandler comparand;
                WriteFinishHandler newValue;
                do
                {
                    comparand = initialValue;
                    newValue = (WriteFinishHandler)Delegate.Remove(comparand, value);
                    initialValue = System.Threading.Interlocked.CompareExchange(ref writeFinishCallback, newValue, comparand);
                }
                while ((object)initialValue != (object)comparand);
            }
        }

        private WriteFinishHandler writeFinishCallback;

        #endregion

        #region SendLog

        /// <summary>
        /// Uses the same compare-and-swap pattern, backed by sendLogHandler. The int passed to
        /// handlers is a level: 4 for normal messages and 1 for errors here.
        /// </summary>
        public event SendLogHandler SendLogEvent
        {
            add
            {
                SendLogHandler initialValue = sendLogHandler;
                SendLogHandler comparand;
                SendLogHandler newValue;
                do
                {
                    comparand = initialValue;
                    newValue = (SendLogHandler)Delegate.Combine(comparand, value);
                    initialValue = System.Threading.Interlocked.CompareExchange(ref sendLogHandler, newValue, comparand);
                }
                while ((object)initialValue != (object)comparand);
            }
            remove
            {
                SendLogHandler initialValue = sendLogHandler;
                SendLogHandler comparand;
                SendLogHandler newValue;
                do
                {
                    comparand = initialValue;
                    newValue = (SendLogHandler)Delegate.Remove(comparand, value);
                    initialValue = System.Threading.Interlocked.CompareExchange(ref sendLogHandler, newValue, comparand);
                }
                while ((object)initialValue != (object)comparand);
            }
        }

        private SendLogHandler sendLogHandler;

        #endregion

        /// <summary>
        /// Both maps are keyed by DriverItem. Connect replaces them with empty maps, discarding any
        /// earlier entries.
        /// </summary>
        private Dictionary<DriverItem, Tag> readTags;
        private Dictionary<DriverItem, Tag> writeTags;
        private Dictionary<string, List<DriverItem>> itemsByTagName;
        private Dictionary<string, DateTime> AddressTimestamps;
        private Dictionary<DriverItem, DateTime> LastReadTimes;
        private Dictionary<DriverItem, DateTime> LastWriteTimes;
        private HashSet<DriverItem> totallyFailedReadItemDict;
        private object tagLockObject;
        private Configuration configuration;
        private int connectionNr;
        private bool RetryOnFailure;
        private Dictionary<string, NodeInfo> TagStates;
        private Dictionary<int, UdtInfo> cachedTypeUdtInfo;
        private int elementsDispatchedTotal;
        private int AutoReadIntervalMs;
        private object AutoReadLock;
        private List<DriverItem> AutoReadItems;
        private System.Threading.CancellationTokenSource cancellationSource;
        private static Runtime instance;

        #endregion

        #region Main Methods

        /// <summary>
        /// Performs no network I/O: it only resets state and writes log messages, and it always
        /// returns 0.
        /// </summary>
        public int Connect(Configuration config)
        {
            Stopwatch watch = Stopwatch.StartNew();

            readTags = new Dictionary<DriverItem, Tag>();
            writeTags = new Dictionary<DriverItem, Tag>();
            itemsByTagName = new Dictionary<string, List<DriverItem>>();
            configuration = config;
            // ClearCaches runs after the new maps exist and the configuration is stored.
            ClearCaches();

            Random rnd = new Random();
            // Next(1, 1000) excludes the upper bound, so the number falls between 1 and 999. Here
            // it is used to mark this session's log lines.
            connectionNr = rnd.Next(1, 1000);
            RetryOnFailure = false;

            // Invoked directly rather than through SendLog, so the banner carries no action text.
            sendLogHandler?.Invoke(4, "Driver Allen-Bradley - v2.0");

            SendLog("Connect", $"IP: {config.Ip} - Timeout(ms): {config.Timeout} - ConnNr: {connectionNr}");
            // The measured time covers only map creation, cache clearing and the first log
            // message.
            watch.Stop();
            SendLog("Connect", $"Success - Time(ms): {watch.ElapsedMilliseconds} - ConnNr: {connectionNr}");
            return 0;
        }

        public bool IsConnected()
        {
            // Only a null check on the stored configuration; it does not probe the PLC link.
            return configuration != null;
        }

        public int Disconnect()
        {
            try
            {
                // Any exception from Shutdown is logged at error level and returned as 2; success
                // returns 0.
                Shutdown();
            }
            catch (Exception ex)
            {
                LogError("Disconnect", $"Failed - Error: {ex.Message}");
                return 2;
            }
            SendLog("Disconnect", "Success");
            return 0;
        }

        #endregion

        #endregion

        #region Log Methods

        private void SendLog(string action, string Message)
        {
            // Level 4 is used for normal progress messages.
            sendLogHandler?.Invoke(4, $"Driver Allen-Bradley - {action} {Message}");
        }

        private void LogError(string action, string Message)
        {
            // Level 1 marks failures, for example a failed Disconnect.
            sendLogHandler?.Invoke(1, $"Driver Allen-Bradley - {action} {Message}");
        }

        private void LogDebug(string Message)
        {
            try
            {
                // Appends one line with a millisecond timestamp to a fixed file in the temp
                // directory. Any I/O failure is swallowed, so debug logging never interrupts the
                // caller.
                File.AppendAllText(Path.Combine(Path.GetTempPath(), "ADSV-7531-ab-array-expand.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " SvDriverAB.Runtime [ADSV-7531] " + Message + Environment.NewLine);
            }
            catch
            {
            }
        }

        #endregion
    }
}
