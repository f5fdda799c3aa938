using System;
using System.Xml.Serialization;
using ConfigSuite;

namespace OutputTabs
{
    /// <summary>
    /// Represents a row in the log <see cref="System.Data.DataTable"/>.
    /// </summary>
    public class LogDataSet : IDisposable
    {
        private string description;
        private string source;
        private string severity;
        /// <summary>
        /// Kept apart from the string Severity. Setting one never changes the other, so the two can
        /// disagree unless both are set.
        /// </summary>
        private ProjectSettings.LogLevel.MessageSeverity eSeverity;
        private string icon;
        private string timeStamp;

        /// <summary>
        /// The severity of the log as a string.
        /// </summary>
        public string Severity
        {
            get
            {
                return severity;
            }
            set
            {
                severity = value;
            }
        }
        /// <summary>
        /// The severity of the log as an enum.
        /// </summary>
        public ProjectSettings.LogLevel.MessageSeverity ESeverity
        {
            get
            {
                return eSeverity;
            }
            set
            {
                eSeverity = value;
            }
        }
        /// <summary>
        /// The icon that represents the <see cref="Severity"/>.
        /// </summary>
        public string Icon
        {
            get
            {
                return icon;
            }
            set
            {
                icon = value;
            }
        }
        /// <summary>
        /// The source of the log.
        /// </summary>
        public string Source
        {
            get
            {
                return source;
            }
            set
            {
                source = value;
            }
        }
        /// <summary>
        /// The message of the log.
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }
        /// <summary>
        /// The time at which the log was made represented in a string.
        /// </summary>
        public string TimeStamp
        {
            get
            {
                return timeStamp;
            }
            set
            {
                timeStamp = value;
            }
        }
        /// <summary>
        /// Only drops references so the strings can be collected. Calling it twice is harmless, and
        /// the setters still work afterwards, so the row can be filled again.
        /// </summary>
        public void Dispose()
        {
            // ESeverity holds an enum value, which cannot be null, so it keeps its last value
            // while the string properties read null.
            description = null;
            severity = null;
            icon = null;
            source = null;
            timeStamp = null;
        }
    }
}
