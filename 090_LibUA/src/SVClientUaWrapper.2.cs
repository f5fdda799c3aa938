/*
 * Declares the wrapper's fields: a client, three readonly values set only at construction, two
 * public tag collections and one static list.
 */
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

        /// <summary>
        /// Static, so every wrapper instance shares this one list.
        /// </summary>
        private static List<SVClientUaWrapper> ActiveClients;

    }
}
