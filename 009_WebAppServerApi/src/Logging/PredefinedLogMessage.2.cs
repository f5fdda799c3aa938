/*
 * Holds a severity, a runtime source and a message template that LogController indexes by code and
 * formats with parameters supplied by the client.
 */
namespace WebAppServerApi.Logging;

using ConfigSuite.ProjectSettings;
using Kernel.Messages;

internal class PredefinedLogMessage
    {
        public PredefinedLogMessage(LogLevel.MessageSeverity severity, RuntimeSource source, string message)
        {
            this.severity = severity;
            this.source = source;
            this.message = message;
        }
        public ConfigSuite.ProjectSettings.LogLevel.MessageSeverity Severity
        {
            get { return severity; }
        }
        public Kernel.Messages.RuntimeSource Source
        {
            get { return source; }
        }
        public string Message
        {
            get { return message; }
        }
        private readonly ConfigSuite.ProjectSettings.LogLevel.MessageSeverity severity;
        private readonly Kernel.Messages.RuntimeSource source;
        /// <summary>
        /// The message is a composite format string whose placeholders are filled by string.Format
        /// when it is logged.
        /// </summary>
        private readonly string message;
    }
