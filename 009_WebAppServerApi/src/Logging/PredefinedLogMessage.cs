/*
 * Holds one log entry made of a severity, a runtime source and a message template, set once in the
 * constructor and exposed read-only; LogController builds its table of numbered predefined
 * messages from these.
 */
using ConfigSuite.ProjectSettings;
using Kernel.Messages;

namespace WebAppServerApi.Logging;

internal class PredefinedLogMessage
{
    private readonly LogLevel.MessageSeverity severity;
    //The severity level of the message
    private readonly RuntimeSource source;
    //The source of the message
    private readonly string message;
    //The message to log

    private static object instance;

    public LogLevel.MessageSeverity Severity
    {
        get { return severity; }
    }

    public RuntimeSource Source
    {
        get { return source; }
    }

    public string Message
    {
        get { return message; }
    }

    public PredefinedLogMessage(LogLevel.MessageSeverity severity, RuntimeSource source, string message)
    {
        this.severity = severity;
        this.source = source;
        // The message is stored unformatted, and the caller fills its placeholders with
        // string.Format when logging.
        this.message = message;
    }

    internal static bool HasNoInstance()
    {
        return instance == null;
    }

    internal static PredefinedLogMessage GetInstance()
    {
        return (PredefinedLogMessage)instance;
    }
}
