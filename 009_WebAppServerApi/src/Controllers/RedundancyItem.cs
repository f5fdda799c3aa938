/*
 * Carries the redundancy snapshot that RedundancyController serializes to JSON. Each property is a
 * plain get and set over a private field, with no validation, and any property left unset keeps
 * its default value.
 */
using System.Collections.Generic;

namespace WebAppServerApi.Controllers
{
    public class RedundancyItem
    {
        private bool isEnabled;
        private string defaultMainServer;
        private string server1;
        private string server2;
        /// <summary>
        /// Holds RedundancyHelper.ServerStatus cast to an int, while OtherStatus holds
        /// OtherServerStatus the same way.
        /// </summary>
        private int status;
        private int otherStatus;
        /// <summary>
        /// Holds whichever configured server address appears among the local addresses, or an empty
        /// string when none does.
        /// </summary>
        private string currentServer;
        private string peerServer;
        private List<string> localIpAddresses;

        public bool IsEnabled
        {
            get => isEnabled;
            set => isEnabled = value;
        }

        public string DefaultMainServer
        {
            get => defaultMainServer;
            set => defaultMainServer = value;
        }

        public string Server1
        {
            get => server1;
            set => server1 = value;
        }

        public string Server2
        {
            get => server2;
            set => server2 = value;
        }

        public int Status
        {
            get => status;
            set => status = value;
        }

        public int OtherStatus
        {
            get => otherStatus;
            set => otherStatus = value;
        }

        public string CurrentServer
        {
            get => currentServer;
            set => currentServer = value;
        }

        public string PeerServer
        {
            get => peerServer;
            set => peerServer = value;
        }

        /// <summary>
        /// The controller assigns the list returned by NetworkHelper directly, without building a
        /// new one.
        /// </summary>
        public List<string> LocalIpAddresses
        {
            get => localIpAddresses;
            set => localIpAddresses = value;
        }
    }
}
