/*
 * Routes find-tag log messages into the shared logging path. Each Log overload wraps its input in
 * a MessageData stamped with the caller and passes it to Log(MessageData). That method hands it to
 * LogInternal with the find-tag message type and the default flag that the static constructor sets
 * to false.
 */
using System;
using ConfigSuite.Commons;
using ConfigSuite.Internationalization;
using Kernel.Engine;
using Kernel.EngineProperty;
using Kernel.Helpers;
using Kernel.Properties;
using Kernel.Streams;
using Kernel.Messages;

namespace Kernel.Helpers
{
    /// <summary>
    ///     Logger for messages of the find-tag type.
    /// </summary>
    public class FindTagLogger : Logger
    {
        private static MessageType _mt;
        private static bool _useDefault;

        public static void Log(Exception e)
        {
            Log(new MessageData(e, GetCaller()));
        }

        public static void Log(string prefix, Exception e)
        {
            Log(new MessageData(prefix, e, GetCaller()));
        }

        public static void Log(IEngine engine, object data, string msg)
        {
            // Builds the text from a format string whose arguments are the engine's module name,
            // the message and the data, in that order.
            Log(new MessageData(string.Format(StringTable.Logger_Format1, engine.GetType().Module.Name, msg, data), GetCaller()));
        }

        public static void Log(string msg)
        {
            Log(new MessageData(msg, GetCaller()));
        }

        public static void Log(MessageData msg)
        {
            LogInternal(msg, _mt, _useDefault);
        }

        static FindTagLogger()
        {
            _mt = MessageType.FindTag;
            _useDefault = false;
        }
    }
}
