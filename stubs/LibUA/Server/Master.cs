// Stand-in for the LibUA OPC UA stack: the server host (Master) that 095/014 SVOpcUAServer start
// on the configured port, and the logger it takes. No socket is opened: Start() registers the
// Application in a process-wide table by port, where Client.Connect (opc.tcp to a loopback host
// on that port) finds it; Stop() removes it again.
using System;
using System.Collections.Concurrent;

namespace LibUA.Server
{
    /// <summary>Receives the host's messages (start, stop).</summary>
    public interface ILogger
    {
        void Log(string message);
    }

    public class Master
    {
        private static readonly ConcurrentDictionary<int, Master> Running = new ConcurrentDictionary<int, Master>();

        private readonly ILogger logger;

        internal Application App { get; }
        internal int Port { get; }

        public Master(Application app, int port, int timeoutSeconds, int backlog, int maxClients, ILogger logger, int maxMessageSize)
        {
            App = app ?? throw new ArgumentNullException(nameof(app));
            Port = port;
            this.logger = logger;
        }

        /// <summary>False when the port is out of range or another server already listens on it.</summary>
        public bool Start()
        {
            if (Port <= 0 || Port > 65535 || !Running.TryAdd(Port, this))
            {
                logger?.Log("OPC UA server could not listen on port " + Port);
                return false;
            }
            logger?.Log("OPC UA server listening on port " + Port);
            return true;
        }

        public void Stop()
        {
            if (Running.TryRemove(new System.Collections.Generic.KeyValuePair<int, Master>(Port, this)))
            {
                App.CloseAllSessions();
                logger?.Log("OPC UA server on port " + Port + " stopped");
            }
        }

        internal bool IsRunning => Running.TryGetValue(Port, out Master m) && ReferenceEquals(m, this);

        internal static Master Find(int port)
        {
            return Running.TryGetValue(port, out Master m) ? m : null;
        }
    }
}
