using System;

namespace ConfigSuite.RuntimeConfiguration
{
    /// <summary>
    /// Process-wide flags telling which program runs this code (runtime, viewer, data watcher) and
    /// where its server is.
    /// </summary>
    public static class Program
    {
        public static bool IsRuntime = false;

        public static bool IsViewer = false;

        public static bool IsDatawatcher = false;

        /// <summary>
        /// True when this process talks to a runtime through RemoteIP/RemotePort.
        /// </summary>
        public static bool IsRemote = false;

        public static bool IsRemoteViewer = false;

        public static bool ViewerOpenedByRuntime = false;

        public static bool StopViewer = false;

        public static bool AbortAllGraphicsThreads = false;

        public static string RemoteIP = "localhost";

        public static int RemotePort;

        /// <summary>
        /// Identifies this process; callers append it to mutex names and pass it as viewer id.
        /// </summary>
        public static string ProcessGuid = Guid.NewGuid().ToString();

        /// <summary>
        /// Lock object shared by the callers that start and stop the process parts.
        /// </summary>
        public static string _processLock = "ProcessLock" + ProcessGuid;

        /// <summary>
        /// True when the runtime is on this machine: not remote, or the remote address is this host.
        /// </summary>
        public static bool IsLocal => !IsRemote || string.IsNullOrEmpty(RemoteIP)
            || RemoteIP.Equals("localhost", StringComparison.OrdinalIgnoreCase) || RemoteIP == "127.0.0.1" || RemoteIP == "::1";
    }
}
