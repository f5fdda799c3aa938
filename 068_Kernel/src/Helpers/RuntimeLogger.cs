/*
 * Filters runtime log messages by severity and source, then passes them to the general Logger,
 * echoes them to the console on Linux and, if enabled, appends them to text log files. Every Log
 * overload wraps its arguments in a MessageData carrying a RuntimeReference and calls
 * Log(severity, MessageData), which checks the project log level and the per-source switch before
 * dispatching. File output is queued: AddLogToRunTimeLogFile formats a line and enqueues it
 * together with a remote IP key, then starts LogWritingTask on the thread pool when no writer is
 * counted as active. The writer drains the shared queue, locking per key, writes a header the
 * first time a key is seen in the process, and appends each line to a file named after the current
 * date.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Concurrent;

using ConfigSuite;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;

using Kernel.Engine;
using Kernel.Messages;
using Kernel.Tag;

using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Kernel.Helpers
{
    /// <summary>
    /// Every member is static and all state lives in the static fields, so the class is used only
    /// through its static methods.
    /// </summary>
    public abstract class RuntimeLogger
    {
        /// <summary>
        /// Passed to Logger.Log with every runtime message so the general logger records it as a
        /// runtime log entry.
        /// </summary>
        internal static Kernel.Messages.MessageType s_RuntimeMessageType;
        internal static bool s_IsRuntimeLog;
        private static int s_LogCounter;
        /// <summary>
        /// Culture used to format timestamps in file lines; it stays null until the first file
        /// entry and is then kept for the rest of the process.
        /// </summary>
        private static CultureInfo s_LogFileCulture;
        /// <summary>
        /// Pending file lines, each paired with its remote IP key; the key is an empty string for
        /// the local runtime log.
        /// </summary>
        private static ConcurrentQueue<(string remoteIp, string serialized)> s_LogQueue;
        /// <summary>
        /// Keys whose header has already been written during this process; Contains on a
        /// ConcurrentBag scans every element.
        /// </summary>
        private static ConcurrentBag<string> s_InitializedLogFiles;
        /// <summary>
        /// Counts items currently being written. It is raised and lowered around each dequeued
        /// item, and AddLogToRunTimeLogFile starts a new writer only while it reads zero.
        /// </summary>
        private static int s_ActiveWriters;
        /// <summary>
        /// Keeps the colour changes and the two output lines of one message together when several
        /// console tasks run in parallel.
        /// </summary>
        private static readonly object s_ConsoleLock = new object();

        /// <summary>
        /// Runs once before the first use of any member and sets up the flags, the empty queue and
        /// the empty key set.
        /// </summary>
        static RuntimeLogger()
        {
            s_RuntimeMessageType = Kernel.Messages.MessageType.RuntimeLog;
            s_IsRuntimeLog = true;
            s_LogCounter = 0;
            s_LogFileCulture = null;
            s_LogQueue = new ConcurrentQueue<(string remoteIp, string serialized)>();
            s_InitializedLogFiles = new ConcurrentBag<string>();
            s_ActiveWriters = 0;
        }

        /// <summary>
        /// Wraps the exception with the given source; the empty string is passed as the second
        /// MessageData argument in every overload.
        /// </summary>
        public static object Log(MessageSeverity severity, RuntimeSource source, Exception e)
        {
            return Log(severity, new MessageData(e, "", new RuntimeReference { Source = source }));
        }

        public static object Log(MessageSeverity severity, RuntimeSource source, string prefix, Exception e)
        {
            return Log(severity, new MessageData(prefix, e, "", new RuntimeReference { Source = source }));
        }

        /// <summary>
        /// Fills the Logger_Format1 template with the module name of the engine's type, the message
        /// and the data; engine is dereferenced, so it must not be null.
        /// </summary>
        public static object Log(MessageSeverity severity, RuntimeSource source, IEngine engine, object data, string msg)
        {
            return Log(severity, new MessageData(String.Format(StringTable.Logger_Format1, engine.GetType().Module.Name, msg, data), "", new RuntimeReference { Source = source }));
        }

        /// <summary>
        /// Builds a message from the sender module, the receiver module and the event id. ev.To is
        /// dereferenced without a check, so only the sender side may be missing.
        /// </summary>
        public static object LogInvalidEvent(MessageSeverity severity, RuntimeSource source, IEvent ev)
        {
            string eventSender = "";

            // If there is no sender or the sender has no engine, the sender name stays empty.
            if (ev.From != null && ev.From.Engine != null)
                eventSender = ev.From.Engine.GetType().Module.Name;

            return Log(severity, new MessageData(String.Format(StringTable.Logger_Format2, eventSender, ev.To.GetType().Module.Name, ev.Id.ToString()), "", new RuntimeReference { Source = source }));
        }

        public static object Log(MessageSeverity severity, RuntimeSource source, string msg)
        {
            return Log(severity, new MessageData(msg, "", new RuntimeReference { Source = source }));
        }

        /// <summary>
        /// Returns null on every path, so callers get no information from the result. A null
        /// message is ignored.
        /// </summary>
        public static object Log(MessageSeverity severity, MessageData msg)
        {
            if (msg == null)
                return null;

            // Messages whose reference is not a RuntimeReference are filtered as System messages.
            RuntimeSource source = Kernel.Messages.RuntimeSource.System;
            RuntimeReference reference = msg.m_Reference as RuntimeReference;
            if (reference != null)
                source = reference.Source;

            // Compares the underlying enum values: a message passes only if its severity's value
            // is not greater than the configured level's. With a level whose value is 3,
            // severities with values 0 to 3 pass and 4 is dropped.
            if ((int) ProjectSettingsHandler.LogLevel < (int) severity)
                return null;
            if (!RuntimeLoggerSource(source))
                return null;

            // Stored on the message so the Logger, console and file outputs all use the severity
            // that passed the filter.
            msg.m_Severity = severity;
            Logger.Log(msg, s_RuntimeMessageType, s_IsRuntimeLog);

            // Echo is fire-and-forget on the thread pool, so Log returns without waiting for
            // console output.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                Task.Run(() => ShowRunTimeLogOnConsoleAsync(msg, source));

            // A null remote IP sends the entry to the local runtime log file.
            if (ProjectSettingsHandler.SaveRuntimeLogFiles)
                AddLogToRunTimeLogFile(msg.m_sMessage, msg.m_Severity, source, msg.m_dtMessageDate, null);

            return null;
        }

        /// <summary>
        /// Maps the severity to a colour and a four-letter label. CriticalError is the only case
        /// that sets a background colour, and unknown severities print a green "info". No real
        /// await happens, so the body runs synchronously on the pool thread.
        /// </summary>
        public static async Task ShowRunTimeLogOnConsoleAsync(MessageData msg, RuntimeSource runtimeSource)
        {
            ConsoleColor foreground = ConsoleColor.Black;
            ConsoleColor background = ConsoleColor.Black;
            string level = string.Empty;

            switch (msg.m_Severity)
            {
                case MessageSeverity.CriticalError:
                    foreground = ConsoleColor.Black;
                    background = ConsoleColor.DarkRed;
                    level = "fail";
                    break;

                case MessageSeverity.Error:
                    foreground = ConsoleColor.Red;
                    level = "fail";
                    break;

                case MessageSeverity.Warning:
                    foreground = ConsoleColor.Yellow;
                    level = "warn";
                    break;

                case MessageSeverity.Info:
                    foreground = ConsoleColor.Blue;
                    level = "info";
                    break;

                case MessageSeverity.Debug:
                    foreground = ConsoleColor.DarkYellow;
                    level = "dbug";
                    break;

                default:
                    foreground = ConsoleColor.Green;
                    level = "info";
                    break;
            }

            // Console colours are process-wide state, so setting and resetting them must happen
            // under the same lock as the writes.
            lock (s_ConsoleLock)
            {
                Console.BackgroundColor = background;
                Console.ForegroundColor = foreground;
                Console.Write(level);
                Console.ResetColor();
                // Prints, for example, "warn: Tags [timestamp]" followed by the message indented
                // six spaces on the next line.
                Console.WriteLine($": {runtimeSource} [{msg.m_dtMessageDate}]");
                Console.WriteLine("      " + msg.m_sMessage);
            }

            await Task.CompletedTask;
        }

        /// <summary>
        /// Returns true when the all-sources switch is on; otherwise returns the project setting
        /// for that source. Sources not listed in the switch, such as RuntimeSource.Logger, keep
        /// the default of true.
        /// </summary>
        private static bool RuntimeLoggerSource(RuntimeSource source)
        {
            if (ProjectSettingsHandler.RuntimeLoggerSourceAll)
                return true;

            bool result = true;
            switch (source)
            {
                case Kernel.Messages.RuntimeSource.System:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceSystem;
                    break;

                case Kernel.Messages.RuntimeSource.Tags:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceTags;
                    break;

                case Kernel.Messages.RuntimeSource.Reports:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceReport;
                    break;

                case Kernel.Messages.RuntimeSource.Viewer:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceViewer;
                    break;

                case Kernel.Messages.RuntimeSource.Trigger:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceTrigger;
                    break;

                case Kernel.Messages.RuntimeSource.Recipe:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceRecipe;
                    break;

                case Kernel.Messages.RuntimeSource.Tunneling:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceTunneling;
                    break;

                case Kernel.Messages.RuntimeSource.Database:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceDatabase;
                    break;

                case Kernel.Messages.RuntimeSource.Security:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceSecurity;
                    break;

                case Kernel.Messages.RuntimeSource.Driver:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceDriver;
                    break;

                case Kernel.Messages.RuntimeSource.DriverRead:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceDriverRead;
                    break;

                case Kernel.Messages.RuntimeSource.DriverWrite:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceDriverWrite;
                    break;

                case Kernel.Messages.RuntimeSource.DriverProtocolAnalyzer:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceDriverProtocolAnalyzer;
                    break;

                case Kernel.Messages.RuntimeSource.Web:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceWeb;
                    break;

                case Kernel.Messages.RuntimeSource.UserMessage:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceUserMessage;
                    break;

                case Kernel.Messages.RuntimeSource.Service:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceService;
                    break;

                case Kernel.Messages.RuntimeSource.PI:
                    result = ProjectSettingsHandler.RuntimeLoggerSourcePI;
                    break;

                case Kernel.Messages.RuntimeSource.PIRead:
                    result = ProjectSettingsHandler.RuntimeLoggerSourcePIRead;
                    break;

                case Kernel.Messages.RuntimeSource.PIWrite:
                    result = ProjectSettingsHandler.RuntimeLoggerSourcePIWrite;
                    break;

                case Kernel.Messages.RuntimeSource.Alarm:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceAlarm;
                    break;

                case Kernel.Messages.RuntimeSource.VXL:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceVXL;
                    break;

                case Kernel.Messages.RuntimeSource.OPC:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceOPC;
                    break;

                case Kernel.Messages.RuntimeSource.OPCRead:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceOPCRead;
                    break;

                case Kernel.Messages.RuntimeSource.OPCWrite:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceOPCWrite;
                    break;

                case Kernel.Messages.RuntimeSource.OPCHDA:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceOPCHDA;
                    break;

                case Kernel.Messages.RuntimeSource.OPCUA_Client:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceOpcUaClient;
                    break;

                case Kernel.Messages.RuntimeSource.OPCUA_Server:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceOpcUaServer;
                    break;

                case Kernel.Messages.RuntimeSource.Graphics:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceGraphics;
                    break;

                case Kernel.Messages.RuntimeSource.History:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceHistory;
                    break;

                case Kernel.Messages.RuntimeSource.DataExchange:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceDataExchange;
                    break;

                case Kernel.Messages.RuntimeSource.Audit:
                    result = ProjectSettingsHandler.RuntimeLoggerSourceAudit;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Creates the base log folder, then either the remote or the local runtime folder
        /// depending on whether remoteIp is empty. Exceptions are swallowed here, so a failure only
        /// surfaces when the StreamWriter in LogWritingTask fails to open the file.
        /// </summary>
        private static void CreateLogDirectoriesIfNotExisting(string remoteIp)
        {
            try
            {
                if(!Directory.Exists(Paths.DefaultLogFolderPath)) {
                    Directory.CreateDirectory(Paths.DefaultLogFolderPath);
                }
                if (!string.IsNullOrEmpty(remoteIp)) {
                    if(!Directory.Exists(Paths.DefaultRemoteLogPath)) {
                        Directory.CreateDirectory(Paths.DefaultRemoteLogPath);
                    }
                }
                else if(!Directory.Exists(Paths.DefaultRuntimeLogPath)) {
                    Directory.CreateDirectory(Paths.DefaultRuntimeLogPath);
                }
            }
            catch {}
        }

        /// <summary>
        /// The date format's separator is replaced by dashes so the name holds no path characters.
        /// A format of "dd/MM/yyyy" with separator "/" gives "RuntimeLog_dd-MM-yyyy.txt", or
        /// "RemoteLog_&lt;ip&gt;_dd-MM-yyyy.txt" for a remote key. A new file starts whenever the
        /// formatted date changes.
        /// </summary>
        private static string LogFileName(DateTime timestamp, string remoteIp)
        {
            var datetimeformatFile = ProjectSettingsHandler.DateFormat.Replace(ProjectSettingsHandler.DateSeparator, "-");
            var folder = Paths.DefaultRuntimeLogPath;

            if (!string.IsNullOrEmpty(remoteIp))
            {
                folder = Paths.DefaultRemoteLogPath;
            }

            var fileName = $"{(string.IsNullOrEmpty(remoteIp) ? "RuntimeLog" : $"RemoteLog_{remoteIp}")}_{timestamp.ToString(datetimeformatFile)}.txt";
            return Path.Combine(folder, fileName);
        }

        /// <summary>
        /// Dequeues until the queue is empty and then returns. Any items added after that are
        /// handled by the next writer that AddLogToRunTimeLogFile starts.
        /// </summary>
        public static void LogWritingTask()
        {
            StreamWriter sw = null;

            while(s_LogQueue.TryDequeue(out (string remoteIp, string serialized) item))
            {
                // Marks a write in progress so that new entries do not start another writer while
                // this item is handled.
                Interlocked.Increment(ref s_ActiveWriters);

                try {
                    (string remoteIp, string serialized) = item;
                    // Writers of the same remote IP are serialized through the interned key. The
                    // key is never null because the enqueue side maps null to empty.
                    lock (string.Intern(remoteIp)) {
                        // Uses the time of writing, not the message timestamp, so an entry queued
                        // just before the date changes lands in the next day's file.
                        var fileName = LogFileName(DateTime.Now, remoteIp);

                        // The header is written only the first time a key is seen in the process.
                        // Later files for the same key, such as the next day's, start without it.
                        if (!s_InitializedLogFiles.Contains(remoteIp))
                        {
                            // Directories are checked only on first use of a key. After that the
                            // StreamWriter relies on them still existing.
                            CreateLogDirectoriesIfNotExisting(remoteIp);

                            // Append mode creates the file if it is missing. The writer is opened
                            // and closed for each line, so no file handle stays open between
                            // items.
                            sw = new StreamWriter(fileName, true);
                            sw.WriteLine("---------------------------------------------------------------------------");
                            sw.WriteLine("Version: " + ConfigSuite.Configuration.Version.PhiSuiteVersion);
                            sw.WriteLine("");
                            sw.WriteLine("---------------------------------------------------------------------------");

                            s_InitializedLogFiles.Add(remoteIp);
                        }
                        else
                        {
                            sw = new StreamWriter(fileName, true);
                        }

                        sw.WriteLine(serialized);
                        sw.Close();
                    }
                }
                catch { sw?.Dispose(); }
                // Runs after the catch as well, so a failed write still lowers the counter; the
                // failed line is not retried.
                Interlocked.Decrement(ref s_ActiveWriters);
            }
        }

        /// <summary>
        /// Public entry point for both local entries (null remoteIp) and remote entries keyed by
        /// IP.
        /// </summary>
        public static void AddLogToRunTimeLogFile(string message, MessageSeverity severity, RuntimeSource source, DateTime timestamp, string remoteIp)
        {
            // Limit the maximum logs added. If the queue is longer than 5000 do not add logs to queue and send out of threshold log
            if (s_LogQueue.Count > 5000)
            {
                // The threshold warning goes only to the Logger and the console, never into the
                // queue, and it must pass the same level and source checks. The entry that
                // triggered it is discarded.
                var msgDetails = new MessageData(StringTable.RuntimeLogger_LogThresholdReached, "", new RuntimeReference { Source = RuntimeSource.Logger });
                msgDetails.m_Severity = MessageSeverity.Warning;
                if ((int) ProjectSettingsHandler.LogLevel >= (int) msgDetails.m_Severity && RuntimeLoggerSource(RuntimeSource.Logger))
                {
                    Logger.Log(msgDetails, s_RuntimeMessageType, s_IsRuntimeLog);
                    if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                        Task.Run(() => ShowRunTimeLogOnConsoleAsync(msgDetails, RuntimeSource.Logger));
                }
                return;
            }

            // Decided once, on the first file entry. It uses the current thread's culture unless
            // project settings are loaded and the combined date-time format contains the "tt"
            // AM/PM specifier, in which case en-US is used.
            if (s_LogFileCulture == null)
            {
                s_LogFileCulture = System.Threading.Thread.CurrentThread.CurrentCulture;

                if(ProjectSettingsHandler.CurrentProjectSetting != null)
                {
                    if (ProjectSettingsHandler.DateTimeFormatWithSeparator.IndexOf("tt", 0, ProjectSettingsHandler.DateTimeFormatWithSeparator.Length) != -1)
                        s_LogFileCulture = CultureInfo.CreateSpecificCulture("en-US");
                }
            }

            // Date format, a space, then the time format with milliseconds, rendered in the
            // culture chosen above.
            string timestampString = timestamp.ToString(ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormatWithMillisecond, s_LogFileCulture);
            // Builds the file line from the RuntimeLogSaveWithTime template using the message,
            // severity, source and formatted timestamp.
            string errorStringWithTime = String.Format(StringTable.RuntimeLogSaveWithTime, message, severity, source, timestampString);

            // Null is mapped to an empty string so the lock key and the key-set entry in
            // LogWritingTask are never null.
            s_LogQueue.Enqueue((remoteIp ?? string.Empty, errorStringWithTime));

            // Starts a writer only when none is counted as active; a writer that is already
            // running picks up the new item from the queue.
            if (s_ActiveWriters == 0)
                Task.Run(LogWritingTask);
        }
    }
}
