/*
 * Routes the Kernel's log messages. The severity overloads wrap text or exceptions in a
 * MessageData and pass it to RuntimeLogger, while Log(MessageData, MessageType, bool) stamps a
 * type on a message and raises the matching static MessageData event. Exceptions can also go to a
 * per-day dump file, guarded by the project setting, or to a standalone crash report file, and an
 * AppDomain hook sends uncaught exceptions to a registered crash handler. The last two methods
 * copy the runtime logger settings between ProjectSettingsHandler and an
 * UpdateRuntimeLoggerRequest, one in each direction. The only state the class owns is the appCrash
 * delegate; the settings live in ProjectSettingsHandler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ConfigSuite.ProjectSettings;
using GrpcProto.Protos;
using Kernel.Engine;
using Kernel.Messages;
using Kernel.Tag;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Kernel.Helpers
{
    /// <summary>
    /// Central log of the Kernel. The severity overloads wrap their text or exception in a
    /// MessageData and pass it to RuntimeLogger, which filters it by level and source, echoes it
    /// to the console and the log file, and hands it back to Log(MessageData, MessageType, bool),
    /// which raises the MessageData events of the output windows. BuildLogger and the other
    /// loggers derive from this class.
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Passes the caller's MessageData through unchanged, with no null check of its own.
        /// </summary>
        public static void Log(MessageSeverity severity, MessageData msg) => RuntimeLogger.Log(severity, msg);

        /// <summary>
        /// The string and exception overloads give the message an empty source; only the (severity,
        /// exception, source) overload sets one.
        /// </summary>
        public static void Log(MessageSeverity severity, string msg) => RuntimeLogger.Log(severity, new MessageData(msg, ""));

        /// <summary>
        /// The exception itself goes into MessageData, so its message and stack trace are taken
        /// there rather than here.
        /// </summary>
        public static void Log(MessageSeverity severity, Exception e) => RuntimeLogger.Log(severity, new MessageData(e, ""));

        /// <summary>
        /// <paramref name="source"/> names the place that failed (for example "Class.Method").
        /// </summary>
        public static void Log(MessageSeverity severity, Exception e, string source) => RuntimeLogger.Log(severity, new MessageData(e, source));

        /// <summary>
        /// The prefix overload uses the three-argument MessageData constructor, again with an empty
        /// source.
        /// </summary>
        public static void Log(MessageSeverity severity, string prefix, Exception e) => RuntimeLogger.Log(severity, new MessageData(prefix, e, ""));

        /// <summary>
        /// The source is always RuntimeSource.System, whatever the event is.
        /// </summary>
        public static void LogInvalidEvent(MessageSeverity severity, IEvent ev) => RuntimeLogger.LogInvalidEvent(severity, RuntimeSource.System, ev);

        /// <summary>
        /// Logs at the severity given by its number (MessageSeverity: 0 CriticalError .. 4 Debug).
        /// </summary>
        public static void DebugLog(int severity, string msg) => Log((MessageSeverity)severity, msg);

        /// <summary>
        /// Marks the message with its type and raises the event of the window that shows that
        /// type: build output, find results, runtime log (when <paramref name="runtimeLog"/>) or
        /// the output window.
        /// </summary>
        public static void Log(MessageData msg, MessageType type, bool runtimeLog)
        {
            // A null message returns before any event is raised, so no window receives it.
            if (msg == null)
                return;

            // The type is written into the caller's object before the event fires, so handlers can
            // read m_Type from the message they get.
            msg.m_Type = type;

            // The type checks come before runtimeLog, so a BuildOutput or FindTag message goes to
            // its own window even when runtimeLog is true; runtimeLog only chooses between the
            // runtime and output windows for all other types.
            if (type == MessageType.BuildOutput)
                MessageData.onBuildMessage(msg);
            else if (type == MessageType.FindTag)
                MessageData.onFindTagMessage(msg);
            else if (runtimeLog)
                MessageData.onRuntimeMessage(msg);
            else
                MessageData.onOutputMessage(msg);
        }

        /// <summary>
        /// Goes straight to the dump file and skips RuntimeLogger, so neither the log level nor any
        /// window event is involved.
        /// </summary>
        public static void LogDumpFile(Exception e, string source) => AddExceptionToDumpFile(new MessageData(e, source));

        /// <summary>
        /// Appends the message (and its exception, if any) to the day's dump file in
        /// Paths.DumpFilesPath when the project saves dump files. Failures are ignored.
        /// </summary>
        public static void AddExceptionToDumpFile(MessageData msg)
        {
            // A null message returns before the SaveDumpFiles setting is even read.
            if (msg == null)
                return;

            // The setting read, folder creation, and append all sit inside the try, so a failing
            // disk or settings read never throws to the caller.
            try
            {
                // With dump files switched off, nothing is written and the method returns quietly.
                if (!ProjectSettingsHandler.SaveDumpFiles)
                    return;

                // AppendAllText creates a missing file but not a missing folder, so the folder is
                // made first; CreateDirectory does nothing when it already exists.
                Directory.CreateDirectory(Paths.DumpFilesPath);
                // The name uses only the local date (eight digits for year, month, day) plus the
                // dump extension, so every message of one day is appended to the same file.
                string file = Path.Combine(Paths.DumpFilesPath, DateTime.Now.ToString("yyyyMMdd") + "." + Paths.DUMP_FILES_EXTENSION);
                // Record layout: timestamp to milliseconds, file, message, and exception message
                // separated by tabs, then a line break, the stack trace, and argument 4 reused as
                // a closing line break.
                File.AppendAllText(file, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}\t{1}\t{2}\t{3}{4}{5}{4}", msg.m_dtMessageDate, msg.m_sFile, msg.m_sMessage,
                    msg.m_sExceptionMessage, Environment.NewLine, msg.m_sExceptionStackTrace));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Holds the crash handlers; while it is null, RegisterOnAppCrash also treats the
        /// UnhandledException hook as not yet added.
        /// </summary>
        static Action<MessageData> appCrash;

        /// <summary>
        /// Registers the handler that shows an application crash: an exception nobody caught is
        /// turned into a Dump message, written to the dump file and passed to the handler.
        /// Registering the same handler again keeps one subscription.
        /// </summary>
        public static void RegisterOnAppCrash(Action<MessageData> handler)
        {
            // The lambda is attached only on the first registration, so one crash runs it once
            // however many handlers follow.
            if (appCrash == null)
                AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
                {
                    // ExceptionObject need not be an Exception; anything else is wrapped in a new
                    // Exception carrying its ToString text, with "UnhandledException" as the
                    // source.
                    MessageData msg = new MessageData(e.ExceptionObject as Exception ?? new Exception(e.ExceptionObject?.ToString()), "UnhandledException");
                    // Marking the message as Dump before the dump file and handler see it lets
                    // receivers tell a crash from an ordinary log entry.
                    msg.m_Type = MessageType.Dump;
                    // This still depends on SaveDumpFiles, so with dumps off only the handler gets
                    // the crash.
                    AddExceptionToDumpFile(msg);
                    // appCrash is read when the crash happens, so handlers registered after the
                    // hook was attached are called too.
                    appCrash?.Invoke(msg);
                };

            // Removing first makes registration idempotent: registering H twice leaves appCrash
            // holding H once, because removing a delegate that is not in the list does nothing.
            appCrash -= handler;
            appCrash += handler;
        }

        /// <summary>
        /// Writes the crash message to its own file in the dump folder and returns the file's path,
        /// or an empty string when it cannot be written (the caller then uses its emergency log).
        /// </summary>
        public static string TryWriteCrashReport(MessageData message, string processName, string emergencyCrashLogPath)
        {
            // Unlike AddExceptionToDumpFile, this ignores SaveDumpFiles and writes whenever it
            // can.
            try
            {
                Directory.CreateDirectory(Paths.DumpFilesPath);
                // The name is the process name, an underscore, and the local time to milliseconds;
                // WriteAllText replaces any existing file of that name.
                string file = Path.Combine(Paths.DumpFilesPath, processName + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + "." + Paths.DUMP_FILES_EXTENSION);
                // Uses the same record layout as the daily dump file, so both can be read the same
                // way.
                File.WriteAllText(file, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}\t{1}\t{2}\t{3}{4}{5}{4}", message.m_dtMessageDate, message.m_sFile, message.m_sMessage,
                    message.m_sExceptionMessage, Environment.NewLine, message.m_sExceptionStackTrace));
                return file;
            }
            catch
            {
                // Any failure, a null message included, ends here with an empty string instead of
                // an exception.
                return string.Empty;
            }
        }

        /// <summary>
        /// The project's runtime logger settings, as the logger service sends them to the clients.
        /// </summary>
        public static UpdateRuntimeLoggerRequest CreateUpdateRuntimeLoggerRequest()
        {
            // The level travels as its int value, and SourceRuleBasedBasic and
            // SourceRuleBasedAdvanced take the RuleBasedSystem settings; UpdateRuntimeLogger maps
            // them back the same way.
            UpdateRuntimeLoggerRequest request = new UpdateRuntimeLoggerRequest
            {
                LogLevel = (int)ProjectSettingsHandler.LogLevel,
                SaveDumps = ProjectSettingsHandler.SaveDumpFiles,
                DaysToKeepDumpFiles = ProjectSettingsHandler.DaysToKeepDumpFiles,
                SaveRuntimeLogFiles = ProjectSettingsHandler.SaveRuntimeLogFiles,
                NumberOfRuntimeLogFilesToKeep = ProjectSettingsHandler.NumberOfRuntimeLogFilesToKeep,
                SourceAll = ProjectSettingsHandler.RuntimeLoggerSourceAll,
                SourceAlarm = ProjectSettingsHandler.RuntimeLoggerSourceAlarm,
                SourceAudit = ProjectSettingsHandler.RuntimeLoggerSourceAudit,
                SourceDatabase = ProjectSettingsHandler.RuntimeLoggerSourceDatabase,
                SourceDriver = ProjectSettingsHandler.RuntimeLoggerSourceDriver,
                SourceDriverProtocolAnalyzer = ProjectSettingsHandler.RuntimeLoggerSourceDriverProtocolAnalyzer,
                SourceDriverRead = ProjectSettingsHandler.RuntimeLoggerSourceDriverRead,
                SourceDriverWrite = ProjectSettingsHandler.RuntimeLoggerSourceDriverWrite,
                SourceGraphics = ProjectSettingsHandler.RuntimeLoggerSourceGraphics,
                SourceHistory = ProjectSettingsHandler.RuntimeLoggerSourceHistory,
                SourceOPC = ProjectSettingsHandler.RuntimeLoggerSourceOPC,
                SourceOPCRead = ProjectSettingsHandler.RuntimeLoggerSourceOPCRead,
                SourceOPCWrite = ProjectSettingsHandler.RuntimeLoggerSourceOPCWrite,
                SourceOPCHDA = ProjectSettingsHandler.RuntimeLoggerSourceOPCHDA,
                SourceOpcUaClient = ProjectSettingsHandler.RuntimeLoggerSourceOpcUaClient,
                SourceOpcUaServer = ProjectSettingsHandler.RuntimeLoggerSourceOpcUaServer,
                SourceUserMessage = ProjectSettingsHandler.RuntimeLoggerSourceUserMessage,
                SourcePI = ProjectSettingsHandler.RuntimeLoggerSourcePI,
                SourcePIRead = ProjectSettingsHandler.RuntimeLoggerSourcePIRead,
                SourcePIWrite = ProjectSettingsHandler.RuntimeLoggerSourcePIWrite,
                SourceRecipe = ProjectSettingsHandler.RuntimeLoggerSourceRecipe,
                SourceReport = ProjectSettingsHandler.RuntimeLoggerSourceReport,
                SourceSecurity = ProjectSettingsHandler.RuntimeLoggerSourceSecurity,
                SourceService = ProjectSettingsHandler.RuntimeLoggerSourceService,
                SourceSystem = ProjectSettingsHandler.RuntimeLoggerSourceSystem,
                SourceTags = ProjectSettingsHandler.RuntimeLoggerSourceTags,
                SourceTrigger = ProjectSettingsHandler.RuntimeLoggerSourceTrigger,
                SourceTunneling = ProjectSettingsHandler.RuntimeLoggerSourceTunneling,
                SourceViewer = ProjectSettingsHandler.RuntimeLoggerSourceViewer,
                SourceVXL = ProjectSettingsHandler.RuntimeLoggerSourceVXL,
                SourceWeb = ProjectSettingsHandler.RuntimeLoggerSourceWeb,
                SourceRuleBasedBasic = ProjectSettingsHandler.RuntimeLoggerSourceRuleBasedSystem,
                SourceRuleBasedAdvanced = ProjectSettingsHandler.RuntimeLoggerSourceRuleBasedSystemAdvanced,
                SourceMachineLearning = ProjectSettingsHandler.RuntimeLoggerSourceMachineLearning,
                SourceDataExchange = ProjectSettingsHandler.RuntimeLoggerSourceDataExchange
            };

            // A null setting is skipped and leaves the repeated field empty, so after a round trip
            // through UpdateRuntimeLogger it returns as an empty list rather than null.
            if (ProjectSettingsHandler.RuntimeLoggerSourceTagsConfigured != null)
                request.TagsFilter.AddRange(ProjectSettingsHandler.RuntimeLoggerSourceTagsConfigured);
            // Each driver document type becomes one DriverConfigureds entry, and the ?? keeps a
            // null name list from reaching the repeated field.
            if (ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured != null)
                foreach (var kv in ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured)
                    request.DriversConfigured.Add(new DriverConfigureds { DocType = kv.Key, DocsName = { kv.Value ?? new List<string>() } });
            // Rule sets get the same treatment: one RbsConfigureds entry per key, with null name
            // lists sent as empty.
            if (ProjectSettingsHandler.RuntimeLoggerSourceRbsConfigured != null)
                foreach (var kv in ProjectSettingsHandler.RuntimeLoggerSourceRbsConfigured)
                    request.RbsConfigured.Add(new RbsConfigureds { RuleSet = kv.Key, DocsName = { kv.Value ?? new List<string>() } });
            if (ProjectSettingsHandler.RuntimeLoggerSourceMlsConfigured != null)
                request.MlsConfigureds.AddRange(ProjectSettingsHandler.RuntimeLoggerSourceMlsConfigured);

            return request;
        }

        /// <summary>
        /// Takes over the runtime logger settings sent by the logger service.
        /// </summary>
        public static void UpdateRuntimeLogger(UpdateRuntimeLoggerRequest request)
        {
            // A null request leaves every setting as it was.
            if (request == null)
                return;

            // The int is cast back to MessageSeverity without a range check, so a value outside
            // the enum is stored as is.
            ProjectSettingsHandler.LogLevel = (MessageSeverity)request.LogLevel;
            ProjectSettingsHandler.SaveDumpFiles = request.SaveDumps;
            ProjectSettingsHandler.DaysToKeepDumpFiles = request.DaysToKeepDumpFiles;
            ProjectSettingsHandler.SaveRuntimeLogFiles = request.SaveRuntimeLogFiles;
            ProjectSettingsHandler.NumberOfRuntimeLogFilesToKeep = request.NumberOfRuntimeLogFilesToKeep;
            // Each scalar is copied field by field, mirroring CreateUpdateRuntimeLoggerRequest, so
            // a new source must be added to both methods.
            ProjectSettingsHandler.RuntimeLoggerSourceAll = request.SourceAll;
            ProjectSettingsHandler.RuntimeLoggerSourceAlarm = request.SourceAlarm;
            ProjectSettingsHandler.RuntimeLoggerSourceAudit = request.SourceAudit;
            ProjectSettingsHandler.RuntimeLoggerSourceDatabase = request.SourceDatabase;
            ProjectSettingsHandler.RuntimeLoggerSourceDriver = request.SourceDriver;
            ProjectSettingsHandler.RuntimeLoggerSourceDriverProtocolAnalyzer = request.SourceDriverProtocolAnalyzer;
            ProjectSettingsHandler.RuntimeLoggerSourceDriverRead = request.SourceDriverRead;
            ProjectSettingsHandler.RuntimeLoggerSourceDriverWrite = request.SourceDriverWrite;
            ProjectSettingsHandler.RuntimeLoggerSourceGraphics = request.SourceGraphics;
            ProjectSettingsHandler.RuntimeLoggerSourceHistory = request.SourceHistory;
            ProjectSettingsHandler.RuntimeLoggerSourceOPC = request.SourceOPC;
            ProjectSettingsHandler.RuntimeLoggerSourceOPCRead = request.SourceOPCRead;
            ProjectSettingsHandler.RuntimeLoggerSourceOPCWrite = request.SourceOPCWrite;
            ProjectSettingsHandler.RuntimeLoggerSourceOPCHDA = request.SourceOPCHDA;
            ProjectSettingsHandler.RuntimeLoggerSourceOpcUaClient = request.SourceOpcUaClient;
            ProjectSettingsHandler.RuntimeLoggerSourceOpcUaServer = request.SourceOpcUaServer;
            ProjectSettingsHandler.RuntimeLoggerSourceUserMessage = request.SourceUserMessage;
            ProjectSettingsHandler.RuntimeLoggerSourcePI = request.SourcePI;
            ProjectSettingsHandler.RuntimeLoggerSourcePIRead = request.SourcePIRead;
            ProjectSettingsHandler.RuntimeLoggerSourcePIWrite = request.SourcePIWrite;
            ProjectSettingsHandler.RuntimeLoggerSourceRecipe = request.SourceRecipe;
            ProjectSettingsHandler.RuntimeLoggerSourceReport = request.SourceReport;
            ProjectSettingsHandler.RuntimeLoggerSourceSecurity = request.SourceSecurity;
            ProjectSettingsHandler.RuntimeLoggerSourceService = request.SourceService;
            ProjectSettingsHandler.RuntimeLoggerSourceSystem = request.SourceSystem;
            ProjectSettingsHandler.RuntimeLoggerSourceTags = request.SourceTags;
            ProjectSettingsHandler.RuntimeLoggerSourceTrigger = request.SourceTrigger;
            ProjectSettingsHandler.RuntimeLoggerSourceTunneling = request.SourceTunneling;
            ProjectSettingsHandler.RuntimeLoggerSourceViewer = request.SourceViewer;
            ProjectSettingsHandler.RuntimeLoggerSourceVXL = request.SourceVXL;
            ProjectSettingsHandler.RuntimeLoggerSourceWeb = request.SourceWeb;
            ProjectSettingsHandler.RuntimeLoggerSourceRuleBasedSystem = request.SourceRuleBasedBasic;
            ProjectSettingsHandler.RuntimeLoggerSourceRuleBasedSystemAdvanced = request.SourceRuleBasedAdvanced;
            ProjectSettingsHandler.RuntimeLoggerSourceMachineLearning = request.SourceMachineLearning;
            ProjectSettingsHandler.RuntimeLoggerSourceDataExchange = request.SourceDataExchange;
            // The collections are replaced with new lists and dictionaries built from the request,
            // so an empty request field clears the setting and none of them ends up null.
            ProjectSettingsHandler.RuntimeLoggerSourceTagsConfigured = request.TagsFilter.ToList();
            // ToDictionary throws on a repeated DocType; two entries with the same type would stop
            // the method here, after the earlier settings were already assigned.
            ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured = request.DriversConfigured.ToDictionary(d => d.DocType, d => d.DocsName.ToList());
            // The same holds for a RuleSet that appears twice, which would also leave the machine
            // learning list unassigned.
            ProjectSettingsHandler.RuntimeLoggerSourceRbsConfigured = request.RbsConfigured.ToDictionary(r => r.RuleSet, r => r.DocsName.ToList());
            ProjectSettingsHandler.RuntimeLoggerSourceMlsConfigured = request.MlsConfigureds.ToList();
        }
    }
}
