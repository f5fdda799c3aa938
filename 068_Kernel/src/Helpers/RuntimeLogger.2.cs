/*
 * Filters runtime log messages by the configured log level and by per-source switches, then hands
 * each message to Logger.GMXZf9qbJP. On Linux it also prints the message to the console, and when
 * enabled it queues the message for a text file. The Log overloads wrap their inputs in a
 * MessageData whose RuntimeReference carries the source, and all of them end in Log(severity,
 * MessageData). File output runs through a shared concurrent queue of (target key, formatted text)
 * pairs: AddLogToRunTimeLogFile enqueues and starts LogWritingTask when no writer is counted
 * active, and the task drains the queue into per-date files, writing a version header the first
 * time each path is opened in the process.
 */
using System.Collections.Concurrent;
using System.Globalization;
using System.Runtime.InteropServices;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Engine;
using Kernel.Messages;
using Kernel.Tag;

namespace Kernel.Helpers;

/// <summary>
///     Service Logger Class.
///     Только через этот класс надо писать логи работы сервиса!
/// </summary>
public abstract class RuntimeLogger
{
    #region prop

    /// <summary>
    /// Creates the shared queue and the bag of prepared paths before any member runs. s_culture
    /// starts as null so the culture is resolved on the first file write.
    /// </summary>
    static RuntimeLogger()
    {
        RuntimeLogMessageType = MessageType.RuntimeLog;

        RuntimeLogFlag = true;

        s_counter = 0;

        s_culture = null;

        s_logQueue = new ConcurrentQueue<(string, string)>();
        s_preparedLogTargets = new ConcurrentBag<string>();

        s_activeWriters = 0;
    }

    #endregion

    #region messages

    /// <summary>
    ///     Пишет сообщение в логгер
    /// </summary>
    /// <param name="severity">Важность сообщения</param>
    /// <param name="source">Источник сообщения</param>
    /// <param name="e">Объект исключения</param>
    public static object? Log(LogLevel.MessageSeverity severity, RuntimeSource source, Exception e)
    {
        // The exception is passed with empty text. The source is stored in a RuntimeReference so
        // that Log(severity, MessageData) can read it back for filtering.
        return Log(severity,
            new MessageData(e, string.Empty, new RuntimeReference { Source = source }));
    }

    /// <summary>
    ///     Пишет сообщение в логгер
    /// </summary>
    /// <param name="severity">Важность сообщения</param>
    /// <param name="source">Источник сообщения</param>
    /// <param name="prefix">Префикс сообщения</param>
    /// <param name="e">Объект исключения</param>
    public static object? Log(
        LogLevel.MessageSeverity severity,
        RuntimeSource source,
        string prefix,
        Exception e)
    {
        // Same as the exception overload, but the prefix is handed to MessageData along with the
        // exception.
        return Log(severity,
            new MessageData(prefix, e, string.Empty, new RuntimeReference() { Source = source }));
    }

    /// <summary>
    ///     Пишет сообщение в логгер
    /// </summary>
    /// <param name="severity">Важность сообщения</param>
    /// <param name="source">Источник сообщения</param>
    /// <param name="engine">Экземпляр модуля, из которого запрошен лог</param>
    /// <param name="data">Информация, по которой создается лог</param>
    /// <param name="msg">Сообщение</param>
    public static object? Log(
        LogLevel.MessageSeverity severity,
        RuntimeSource source,
        IEngine engine,
        object data,
        string msg)
    {
        // The text comes from StringTable.Logger_Format1, filled with the module name of the
        // engine's runtime type, then msg, then data. engine must not be null, because its type is
        // read.
        return Log(severity,
            new MessageData(string.Format(StringTable.Logger_Format1, engine.GetType().Module.Name, msg, data),
                string.Empty,
                new RuntimeReference() { Source = source }));
    }

    /// <summary>
    ///     Пишет сообщение об ошибке в логгер
    /// </summary>
    /// <param name="severity">Важность сообщения</param>
    /// <param name="source">Источник сообщения</param>
    /// <param name="ev"> Событие</param>
    public static object? LogInvalidEvent(
        LogLevel.MessageSeverity severity,
        RuntimeSource source,
        IEvent ev)
    {
        // The sending module name stays empty when the event has no From or From has no Engine.
        // ev.To is read unconditionally, so it must be set.
        string str = string.Empty;
        if ((ev.From != null)
            && (ev.From.Engine != null))
        {
            str = ev.From.Engine.GetType().Module.Name;
        }

        // Logger_Format2 receives the sender module, the receiver module and the event id, in that
        // order.
        return Log(severity,
            new MessageData(
                string.Format(StringTable.Logger_Format2, str, ev.To.GetType().Module.Name,
                    ev.Id.ToString()), string.Empty,
                new RuntimeReference() { Source = source }));
    }

    /// <summary>
    ///     Пишет сообщение в логгер
    /// </summary>
    /// <param name="severity">Важность сообщения</param>
    /// <param name="source">Источник сообщения</param>
    /// <param name="msg">Сообщение</param>
    public static object? Log(
        LogLevel.MessageSeverity severity,
        RuntimeSource source,
        string msg)
    {
        // Plain-text overload; it only attaches the source before delegating.
        return Log(severity,
            new MessageData(msg, string.Empty, new RuntimeReference { Source = source }));
    }

    /// <summary>
    ///     Пишет сообщение в логгер
    /// </summary>
    /// <param name="severity">Важность сообщения</param>
    /// <param name="msg">сообщение</param>
    public static object? Log(LogLevel.MessageSeverity severity, MessageData msg)
    {
        // A null message is ignored. Every path of this method returns null, so callers get no
        // result from it.
        if (msg == null)
        {
            return null;
        }

        RuntimeSource source;

        // Any reference that is not a RuntimeReference, including a null one, is treated as coming
        // from RuntimeSource.System.
        if (msg.m_Reference is RuntimeReference runtimeReference)
        {
            source = runtimeReference.Source;
        }
        else
        {
            source = RuntimeSource.System;
        }

        // The message is dropped when its severity's numeric value is greater than the configured
        // level. For example, a configured value of 2 and a severity of 3 gives 2 < 3, so nothing
        // is logged.
        if ((int)ProjectSettingsHandler.LogLevel < (int)severity)
        {
            return null;
        }

        // сообщение пишется, только если включен его источник
        if (!IsSourceEnabled(source))
        {
            return null;
        }

        // The severity is stamped only after filtering, so console and file output use the
        // severity passed here rather than any earlier value on the message.
        msg.m_Severity = severity;

        Logger.GMXZf9qbJP(msg, RuntimeLogMessageType, RuntimeLogFlag);

        if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
            // The console write runs on the thread pool and is not awaited, so Log returns at
            // once. Console lines from concurrent calls may therefore appear out of order.
            _ = Task.Run(async () =>
            {
                await ShowRunTimeLogOnConsoleAsync(msg, source);
            });
        }

        // A null remote address sends the entry to the local runtime log file rather than to a
        // remote one.
        if (ProjectSettingsHandler.SaveRuntimeLogFiles)
        {
            AddLogToRunTimeLogFile(msg.m_sMessage, msg.m_Severity, source, msg.m_dtMessageDate,
                null);
        }

        return null;
    }

    #endregion

    #region functions

    /// <summary>
    /// Prints a four-letter tag colored by severity, then the source and timestamp, then the
    /// message indented by six spaces. Error and CriticalError both print "fail"; CriticalError is
    /// told apart only by its dark red background. Unknown severities print "info" in green. The
    /// method contains no real await, so it finishes synchronously.
    /// </summary>
    public static async Task ShowRunTimeLogOnConsoleAsync(MessageData msg,
        RuntimeSource runtimeSource)
    {
        ConsoleColor color = ConsoleColor.Black;
        ConsoleColor BackColor = ConsoleColor.Black;
        string context = string.Empty;

        switch (msg.m_Severity)
        {
            case LogLevel.MessageSeverity.Debug:
                context = "dbug";
                color = ConsoleColor.DarkYellow;

                break;

            case LogLevel.MessageSeverity.Info:
                context = "info";
                color = ConsoleColor.Blue;

                break;

            case LogLevel.MessageSeverity.Warning:
                context = "warn";
                color = ConsoleColor.Yellow;

                break;

            case LogLevel.MessageSeverity.Error:
                context = "fail";
                color = ConsoleColor.Red;

                break;

            case LogLevel.MessageSeverity.CriticalError:
                context = "fail";
                color = ConsoleColor.Black;
                BackColor = ConsoleColor.DarkRed;

                break;

            default:
                context = "info";
                color = ConsoleColor.Green;

                break;
        }

        Console.BackgroundColor = BackColor;
        Console.ForegroundColor = color;
        Console.Write(context);
        // Colors are reset right after the tag, so only the tag is colored.
        Console.ResetColor();

        Console.WriteLine($": {runtimeSource} [{msg.m_dtMessageDate}]");

        Console.WriteLine("      " + msg.m_sMessage);

        await Task.CompletedTask;
    }

    /// <summary>
    ///     Проверить, включен ли вывод сообщений для источника.
    /// </summary>
    /// <param name="c">Источник сообщения</param>
    static bool IsSourceEnabled(RuntimeSource c)
    {
        // The "all sources" setting overrides every per-source flag below.
        if (ProjectSettingsHandler.RuntimeLoggerSourceAll)
        {
            return true;
        }

        switch (c)
        {
            case RuntimeSource.Alarm:
                return ProjectSettingsHandler.RuntimeLoggerSourceAlarm;
            case RuntimeSource.Database:
                return ProjectSettingsHandler.RuntimeLoggerSourceDatabase;
            case RuntimeSource.Graphics:
                return ProjectSettingsHandler.RuntimeLoggerSourceGraphics;
            case RuntimeSource.OPC:
                return ProjectSettingsHandler.RuntimeLoggerSourceOPC;
            case RuntimeSource.Security:
                return ProjectSettingsHandler.RuntimeLoggerSourceSecurity;
            case RuntimeSource.Service:
                return ProjectSettingsHandler.RuntimeLoggerSourceService;
            case RuntimeSource.System:
                return ProjectSettingsHandler.RuntimeLoggerSourceSystem;
            case RuntimeSource.Tunneling:
                return ProjectSettingsHandler.RuntimeLoggerSourceTunneling;
            case RuntimeSource.VXL:
                return ProjectSettingsHandler.RuntimeLoggerSourceVXL;
            case RuntimeSource.OPCHDA:
                return ProjectSettingsHandler.RuntimeLoggerSourceOPCHDA;
            case RuntimeSource.History:
                return ProjectSettingsHandler.RuntimeLoggerSourceHistory;
            case RuntimeSource.Reports:
                return ProjectSettingsHandler.RuntimeLoggerSourceReport;
            case RuntimeSource.Recipe:
                return ProjectSettingsHandler.RuntimeLoggerSourceRecipe;
            case RuntimeSource.PI:
                return ProjectSettingsHandler.RuntimeLoggerSourcePI;
            case RuntimeSource.PIRead:
                return ProjectSettingsHandler.RuntimeLoggerSourcePIRead;
            case RuntimeSource.PIWrite:
                return ProjectSettingsHandler.RuntimeLoggerSourcePIWrite;
            case RuntimeSource.Driver:
                return ProjectSettingsHandler.RuntimeLoggerSourceDriver;
            case RuntimeSource.DriverRead:
                return ProjectSettingsHandler.RuntimeLoggerSourceDriverRead;
            case RuntimeSource.DriverWrite:
                return ProjectSettingsHandler.RuntimeLoggerSourceDriverWrite;
            case RuntimeSource.DriverProtocolAnalyzer:
                return ProjectSettingsHandler.RuntimeLoggerSourceDriverProtocolAnalyzer;
            case RuntimeSource.OPCRead:
                return ProjectSettingsHandler.RuntimeLoggerSourceOPCRead;
            case RuntimeSource.OPCWrite:
                return ProjectSettingsHandler.RuntimeLoggerSourceOPCWrite;
            case RuntimeSource.Trigger:
                return ProjectSettingsHandler.RuntimeLoggerSourceTrigger;
            case RuntimeSource.Viewer:
                return ProjectSettingsHandler.RuntimeLoggerSourceViewer;
            case RuntimeSource.Web:
                return ProjectSettingsHandler.RuntimeLoggerSourceWeb;
            case RuntimeSource.OPCUA_Client:
                return ProjectSettingsHandler.RuntimeLoggerSourceOpcUaClient;
            case RuntimeSource.OPCUA_Server:
                return ProjectSettingsHandler.RuntimeLoggerSourceOpcUaServer;
            case RuntimeSource.UserMessage:
                return ProjectSettingsHandler.RuntimeLoggerSourceUserMessage;
            case RuntimeSource.Tags:
                return ProjectSettingsHandler.RuntimeLoggerSourceTags;
            case RuntimeSource.Audit:
                return ProjectSettingsHandler.RuntimeLoggerSourceAudit;
            // Any source without its own setting is always enabled. This includes
            // RuntimeSource.Logger, which the queue-threshold warning uses.
            default:
                return true;
        }
    }

    /// <summary>
    ///     Проверить и создать директорию журналов.
    /// </summary>
    /// <param name="c">Адрес удаленного узла</param>
    private static void EnsureLogDirectories(object? c)
    {
        // проверить наличие папки для файлов журнала
        while (true)
        {
            // The loop body runs once, since the break follows the try. Any failure to create a
            // directory is swallowed here. A later StreamWriter on the missing folder then throws,
            // and LogWritingTask swallows that as well.
            try
            {
                // The root log folder is ensured before the local or remote log folder.
                if (!Directory.Exists(Paths.DefaultLogFolderPath))
                {
                    Directory.CreateDirectory(Paths.DefaultLogFolderPath);
                }

                // Если адрес не задан — папка локального журнала, иначе — папка удаленных журналов
                if (string.IsNullOrEmpty((string?)c))
                {
                    if (!Directory.Exists(Paths.DefaultRuntimeLogPath))
                    {
                        Directory.CreateDirectory(Paths.DefaultRuntimeLogPath);
                    }
                }
                else
                {
                    if (!Directory.Exists(Paths.DefaultRemoteLogPath))
                    {
                        Directory.CreateDirectory(Paths.DefaultRemoteLogPath);
                    }
                }
            }
            catch
            {
            }

            break;
        }
    }

    /// <summary>
    ///     Формирование пути файла рантайм лога.
    ///     В зависимости от переданного параметра вернет путь к локальному рантайм логу,
    ///     либо же путь удаленного
    /// </summary>
    /// <param name="c">Время</param>
    /// <param name="d">
    ///     Если строка пуста вернет путь к локальному рантайм логу,
    ///     иначе вернет путь к удаленному рантайм логу
    /// </param>
    /// <returns></returns>
    static string GetLogFilePath(DateTime c, Object? d)
    {
        // The configured date separator is replaced with "-" so the date can safely appear in a
        // file name. For example, "dd/MM/yyyy" with separator "/" becomes "dd-MM-yyyy".
        string format = ProjectSettingsHandler.DateFormat.Replace(ProjectSettingsHandler.DateSeparator, "-");

        string text;

        // The local runtime log folder is used when the key is null or empty, and the remote log
        // folder otherwise.
        if (string.IsNullOrEmpty((string?)d))
        {
            text = Paths.DefaultRuntimeLogPath;
        }
        else
        {
            text = Paths.DefaultRemoteLogPath;
        }

        // For key "X" the name is RemoteLog_X_<date>.txt; an empty key gives
        // RuntimeLog_<date>.txt. A new file begins whenever the formatted date changes.
        string str = (string.IsNullOrEmpty((string?)d)
            ? "RuntimeLog"
            : "RemoteLog_" + (string?)d);

        string t = c.ToString(format);

        string? result = Path.Combine(text, string.Format("{0}_{1}.{2}", str, t, "txt"));

        return result;
    }
    
    /// <summary>
    /// Drains the queue until TryDequeue fails, then exits. s_activeWriters is only raised between
    /// dequeue and finishing an item, so AddLogToRunTimeLogFile can see zero and start another task
    /// while this one is still running. Several writer tasks may therefore run at once.
    /// </summary>
    public static void LogWritingTask()
    {
        while (true)
        {
            if (!s_logQueue.TryDequeue(out (string, string) tuple))
            {
                break;
            }

            // The counter is raised after the item is taken. The short gap before the increment is
            // one of the moments when a second writer may be started.
            Interlocked.Increment(ref s_activeWriters);

            try
            {
                (string Item1, string Item2) tuple2 = tuple;
                // Item1 is the target key (a remote address or empty), and Item2 is the fully
                // formatted entry.
                string item = tuple2.Item1;
                string message = tuple2.Item2;

                // Writes to the same target key are serialized through the interned key string.
                lock (string.Intern(item))
                {
                    // The path is computed from the time of writing, not the message timestamp. An
                    // entry queued just before midnight can land in the next day's file.
                    string uri = GetLogFilePath(DateTime.Now, item);

                    StreamWriter? streamWriter = null;

                    try
                    {
                    // The version header and separator are written the first time a log file is
                    // opened in this process, or when the file no longer exists.
                    if (!s_preparedLogTargets.Contains(uri) || !File.Exists(uri))
                    {
                        EnsureLogDirectories(item);

                        // The file is opened in append mode, so existing content is kept when the
                        // header is added.
                        streamWriter = new StreamWriter(uri, true);

                        streamWriter.WriteLine("Version: " + ConfigSuite.Configuration.Version.PhiSuiteVersion);

                        streamWriter.WriteLine("");

                        streamWriter.WriteLine("---------------------------------------------------------------------------");

                        s_preparedLogTargets.Add(uri);
                    }
                    else
                    {
                        streamWriter = new StreamWriter(uri, true);
                    }

                    // Each entry is followed by a separator line, matching the header layout.
                    streamWriter.WriteLine(message);

                    streamWriter.WriteLine("---------------------------------------------------------------------------");

                    }
                    finally
                    {
                        // The writer is closed in finally, so the file handle is released even if
                        // a write throws.
                        streamWriter?.Close();
                    }
                }
            }
            catch
            {
            }


            // The decrement sits after the catch, so it runs even when writing failed. In that
            // case the entry is lost without notice.
            Interlocked.Decrement(ref s_activeWriters);
        }
    }

    /// <summary>
    ///     Записать сообщение в коллекцию с сообщениями для RuntimeLog.log
    /// </summary>
    /// <param name="message"></param>
    /// <param name="severity"></param>
    /// <param name="source"></param>
    /// <param name="timestamp"></param>
    /// <param name="remoteIp"></param>
    public static void AddLogToRunTimeLogFile(
        string message,
        LogLevel.MessageSeverity severity,
        RuntimeSource source,
        DateTime timestamp,
        string? remoteIp)
    {
        string? session;
        MessageData msg;

        // Above 5000 pending entries, the new entry is discarded, not queued. Instead a warning
        // from RuntimeSource.Logger is sent to Logger.GMXZf9qbJP and the console, subject to the
        // same level and source checks. For example, with 5001 entries waiting, this call only
        // emits the warning.
        if (s_logQueue.Count > 5000)
        {
            msg = new MessageData(StringTable.RuntimeLogger_LogThresholdReached, string.Empty,
                new RuntimeReference() { Source = RuntimeSource.Logger });

            msg.m_Severity = LogLevel.MessageSeverity.Warning;

            if ((int)ProjectSettingsHandler.LogLevel < (int)msg.m_Severity)
            {
                return;
            }

            if (!IsSourceEnabled(RuntimeSource.Logger))
            {
                return;
            }

            //вывод сообщения на консоль
            Logger.GMXZf9qbJP(msg, RuntimeLogMessageType, RuntimeLogFlag);

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                _ = Task.Run(async () =>
                {
                    await ShowRunTimeLogOnConsoleAsync(msg, RuntimeSource.Logger);
                });
            }

            return;
        }

        // The culture is resolved once and cached for the life of the process, so later changes to
        // settings or thread culture have no effect. A date-time format containing "tt" selects
        // en-US so the AM/PM designator is rendered in English. Otherwise the culture of the first
        // calling thread is used.
        if (s_culture == null)
        {
            if (ProjectSettingsHandler.CurrentProjectSetting != null
                && ProjectSettingsHandler.DateTimeFormatWithSeparator.IndexOf("tt", 0,
                    ProjectSettingsHandler.DateTimeFormatWithSeparator.Length) != -1)
            {
                s_culture = CultureInfo.CreateSpecificCulture("en-US");
            }
            else
            {
                s_culture = Thread.CurrentThread.CurrentCulture;
            }
        }

        // The date format and the millisecond time format are joined with a space and rendered in
        // the cached culture.
        session = timestamp.ToString(ProjectSettingsHandler.DateFormat + " " +
                                     ProjectSettingsHandler.TimeFormatWithMillisecond, s_culture);

        // StringTable.RuntimeLogSaveWithTime receives the message, severity, source and formatted
        // time, in that order.
        string text = string.Format(StringTable.RuntimeLogSaveWithTime,
            message, severity, source, session);

        // A null remote address becomes an empty key. GetLogFilePath maps that to the local log,
        // and the same string serves as the writer's lock key.
        s_logQueue.Enqueue((remoteIp ?? string.Empty, text));

        // A new writer starts only when the counter reads zero. If a writer is busy with an item,
        // it picks up this entry on its next loop.
        if (s_activeWriters == 0)
        {
            Task.Run(LogWritingTask);
        }
    }

    #endregion


    #region fields

    /// <summary>
    /// Passed on every call to Logger.GMXZf9qbJP; set to MessageType.RuntimeLog by the static
    /// constructor.
    /// </summary>
    internal static MessageType RuntimeLogMessageType;

    /// <summary>
    /// Passed alongside the message type on every call to Logger.GMXZf9qbJP; initialized to true.
    /// </summary>
    internal static bool RuntimeLogFlag;

    #endregion

    #region temp

    private static int s_counter;
    private static CultureInfo? s_culture;
    /// <summary>
    /// Pending file entries as (target key, formatted text) pairs. Its size drives the 5000-entry
    /// limit.
    /// </summary>
    private static ConcurrentQueue<(string, string)> s_logQueue;
    /// <summary>
    /// Paths whose version header has already been written in this process. A path is headered
    /// again if its file disappears.
    /// </summary>
    private static ConcurrentBag<string> s_preparedLogTargets;
    /// <summary>
    /// Count of entries being written at this moment across all writer tasks. It is changed only
    /// with Interlocked and read to decide whether to start a writer.
    /// </summary>
    private static int s_activeWriters;

    #endregion
}
