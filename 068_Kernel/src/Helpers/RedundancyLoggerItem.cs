/*
 * Holds one log message with the local time it was created and renders the pair as a single text
 * line whose timestamp comes first.
 */
using System;

namespace Kernel.Helpers
{
    public class RedundancyLoggerItem
    {
        private string msg;
        private DateTime ts;

        public RedundancyLoggerItem(string msg)
        {
            Message = msg;
            Timestamp = System.DateTime.Now;
        }

        public string Message
        {
            get { return msg; }
            set { msg = value; }
        }

        public DateTime Timestamp
        {
            get { return ts; }
            set { ts = value; }
        }

        public string Serialize()
        {
            string data;

            // The timestamp pattern is the project date format and the millisecond time format
            // joined by a space, written with the current thread's culture, so the text changes if
            // those settings change; the result reads "<timestamp> <message>".
            data = this.ts.ToString(ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateFormat + " " + ConfigSuite.ProjectSettings.ProjectSettingsHandler.TimeFormatWithMillisecond, System.Threading.Thread.CurrentThread.CurrentCulture);

            return string.Format("{0} {1}", data, this.msg);
        }
    }
}
