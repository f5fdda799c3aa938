using ConfigSuite.ProjectSettings.LogLevel;
using Kernel.Messages;

namespace Kernel.Helpers
{
    public class BuildLogger : Logger
    {
        #region Private Data

        /// <summary>
        /// These fields are static, so every Log overload and every BuildLogger instance shares one
        /// message type and one file-logging flag.
        /// </summary>
        internal static MessageType LogMessageType = MessageType.BuildOutput;
        internal static bool          FileLoggingField = false;

        #endregion
        /// <summary>
        /// Add a log entry with the specified MessageSeverity and message without source.
        /// </summary>
        /// <param name="severity">Type of the log</param>
        /// <param name="msg">Message to log</param>
        public static void Log(MessageSeverity severity, string msg)
        {
            // The message is logged with no source attached.
            Log(severity, new MessageData(msg, null));
        }

        /// <summary>
        /// Add a log entry with the specified MessageSeverity and message.
        /// </summary>
        /// <param name="severity">Type of the log</param>
        /// <param name="msg">Message data to log</param>
        public static void Log(MessageSeverity severity, MessageData msg)
        {
            // Overwrites the severity on the caller's MessageData object itself, so the caller
            // sees the change after this call.
            msg.m_Severity = severity;
            Log(msg, LogMessageType, FileLoggingField);
        }

        /// <summary>
        /// Wraps a MessageData into a log message.
        /// </summary>
        /// <param name="msg">Message data to log</param>
        public static void Log(MessageData msg)
        {
            Log(msg, LogMessageType, FileLoggingField);
        }

        /// <summary>
        /// Change the logging to both console and file.
        /// </summary>
        public BuildLogger()
        {
            // Creating any instance turns on file logging for all later static Log calls in the
            // process; nothing here turns it back off.
            FileLoggingField = true;
            LogMessageType = MessageType.BuildOutput;
        }
    }
}
