/*
 * Ranks log message severity, from CriticalError at 0 to Debug at 4.
 */
namespace ConfigSuite.ProjectSettings.LogLevel
{
    public enum MessageSeverity
    {
        CriticalError,
        Error,
        Warning,
        Info,
        Debug
    }
}
