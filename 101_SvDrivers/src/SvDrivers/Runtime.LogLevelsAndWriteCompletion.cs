using System;
using System.Collections.Generic;
using libplctag;
using libplctag.NativeImport;

namespace SvDrivers
{
    /// <summary>
    /// Severities of SendLogEvent, as the driver engine maps them (0 critical error ... 4 debug).
    /// </summary>
    public static class Logger
    {
        public enum LogLevel
        {
            CriticalError = 0,
            Error = 1,
            Warning = 2,
            Info = 3,
            Debug = 4
        }
    }

    /// <summary>
    /// Severity of SendLogEvent messages, by kind.
    /// </summary>
    public static class MessageType
    {
        public const int ERROR = (int)Logger.LogLevel.Error;
    }

    public partial class Runtime
    {
        /// <summary>
        /// A write of a tag finished: every item grouped under its name is completed with status 0, or 4 (write
        /// error) when the write failed. The item's address leaves lastErrorTimes, where Write marks it while busy.
        /// </summary>
        private void OnWriteCompleted(object sender, TagEventArgs e)
        {
            Tag tag = sender as Tag;
            if (tag == null) return;
            try
            {
                if (lastErrorTimes != null)
                    lock (lastErrorTimes) lastErrorTimes.Remove(tag.Name);
                if (tagGroups != null)
                    if (tagGroups.TryGetValue(tag.Name, out List<DriverItem> list))
                        foreach (var item in list)
                        {
                            if (e.Status == Status.Ok)
                            {
                                item.Status = 0;
                                writeFinishHandler?.Invoke(item);
                            }
                            else
                            {
                                NotifyItemFinished(item, 4, false);
                                sendLog?.Invoke((int)Logger.LogLevel.Error, $"Error: '{plctag.plc_tag_decode_error((int)e.Status)}'. It wasn't possible to write item '{item.Address}' from document '{configuration.Ip}'");
                            }
                        }
            }
            catch { }
        }
    }
}
