using ConfigSuite.Configuration;

namespace ConfigSuite.Log
{
    /// <summary>
    /// Log class for system errors, debug mode and others log messages.
    /// </summary>
    public class LogHelper
    {
        /// <summary>
        /// Variable to pause or Play output visualization.
        /// </summary>
        private static bool _pause_output = false;

        /// <summary>
        /// Variable to pause or Play log of messages.
        /// </summary>
        private static bool _pause_log = false;

        /// <summary>
        /// Pause or Play output visualization.
        /// </summary>
        public static bool PauseOutPut
        {
            // Static and unsynchronized: the flag is shared by every caller in the process and is
            // not guarded for cross-thread visibility.
            get { return _pause_output; }
            set { _pause_output = value; }
        }

        /// <summary>
        /// Pause or Play log of messages.
        /// </summary>
        public static bool PauseLog
        {
            // Independent of PauseOutPut; pausing one leaves the other as it is.
            get { return _pause_log; }
            set { _pause_log = value; }
        }
    }
}
