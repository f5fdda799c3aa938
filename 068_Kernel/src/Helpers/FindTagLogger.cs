/*
 * Wraps exceptions, plain text and engine-tagged messages in MessageData with
 * CommandSource.Unknown; every overload funnels into Log(MessageData), which passes the message to
 * the inherited LogMessage with the FindTag type and a LocalState flag of false.
 */
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using Kernel.Engine;
using Kernel.Messages;
using System;

namespace Kernel.Helpers
{
    public class FindTagLogger : Logger
    {
        private static MessageType logtype;
        private readonly static bool LocalState;

        static FindTagLogger()
        {
            logtype = MessageType.FindTag;
            LocalState = false;
        }

        public static void Log(Exception e)
        {
            Log(new MessageData(e, CommandSource.Unknown));
        }

        public static void Log(string prefix, Exception e)
        {
            Log(new MessageData(prefix, e, CommandSource.Unknown));
        }

        public static void Log(IEngine engine, object data, string msg)
        {
            // The engine's module name, the message and the data fill the format string in that
            // order; a null engine throws before anything is logged.
            Log(new MessageData(String.Format(StringTable.Logger_Format1, engine.GetType().Module.Name, msg, data), CommandSource.Unknown));
        }

        public static void Log(string msg)
        {
            Log(new MessageData(msg, CommandSource.Unknown));
        }

        public static void Log(MessageData msg)
        {
            LogMessage(msg, logtype, LocalState);
        }
    }
}
