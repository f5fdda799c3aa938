/*
 * Holds one log message together with the local time it was created, and Serialize turns the pair
 * into a single text line: the timestamp formatted with the project's date format and millisecond
 * time format, then a space, then the message.
 */
using System;

namespace Kernel.Helpers
{
    public class RedundancyLoggerItem
    {
        #region Attributes

        private string message;
        private DateTime timestamp;

        #endregion

        #region Constructor
        public RedundancyLoggerItem(string msg)
        {
            // Set from the local clock once, at construction, so the time records when the entry
            // was made, not when it was written out.
            Timestamp = DateTime.Now;
            Message = msg;
        }
        #endregion

        #region Properties
        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }
        public DateTime Timestamp
        {
            get
            {
                return timestamp;
            }
            set
            {
                timestamp = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Method to serialize the current instance to a string
        /// </summary>
        /// <returns>A string containing the instance in a serialized form</returns>
        public string Serialize()
        {
            // The date and time formats are joined with one space and applied with the current
            // thread's culture, so the output can vary by culture.
            string timestampToString = timestamp.ToString(ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateFormat + " " + ConfigSuite.ProjectSettings.ProjectSettingsHandler.TimeFormatWithMillisecond, System.Threading.Thread.CurrentThread.CurrentCulture);
            // A null message leaves only the timestamp and a trailing space.
            return string.Format(@"{0} {1}", timestampToString, message);
        }
        #endregion
    }
}
