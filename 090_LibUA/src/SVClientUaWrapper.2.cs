using System.Collections.Generic;
using System.Threading;
using Kernel.Tag;

namespace LibUA
{
    public partial class SVClientUaWrapper
    {
        private SVClientUa client;

        private readonly string EndpointUrl;
        private readonly int Port;
        private readonly List<string> DocumentNames;

        public List<ITag> lTagsMonitored;
        public Dictionary<ITag, string> itemsToSubscribe;

        private static List<SVClientUaWrapper> ActiveClients;

        /// <summary>
        /// Thread entry point: the argument must be an SVClientUaWrapper. Blocks until connected,
        /// then leaves the pending list and subscribes.
        /// </summary>
        private static void MonitorConnection(object e)
        {
            bool status = ((SVClientUaWrapper)e).IsConnected();
            // Polls with no delay or limit, so this thread never returns while the server stays
            // unreachable.
            while (!status)
            {
                ((SVClientUaWrapper)e).CheckClient();
                status = ((SVClientUaWrapper)e).IsConnected();
            }
            bool lockTaken = false;
            try
            {
                // Other threads share ActiveClients, so removal happens under its lock.
                Monitor.Enter(ActiveClients, ref lockTaken);
                ActiveClients.Remove((SVClientUaWrapper)e);
            }
            finally
            {
                // Releases only if Enter actually took the lock.
                if (lockTaken) Monitor.Exit(ActiveClients);
            }
            ((SVClientUaWrapper)e).client.lTagsMonitored = ((SVClientUaWrapper)e).lTagsMonitored;
            ((SVClientUaWrapper)e).Subscribe(((SVClientUaWrapper)e).itemsToSubscribe, null);
        }
        public string GetServerUri()
        {
            return EndpointUrl + ":" + Port.ToString();
        }
        public List<string> GetDocName()
        {
            return DocumentNames;
        }
    }
}
