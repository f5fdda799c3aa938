using System;
using System.Collections.Generic;

namespace ServiceCommonTypes.DataExchange
{
    public class DataExchangeBrowseResult
    {
        public bool Success { get; set; }

        public string ErrorMessage { get; set; } = "";

        public List<NamespaceNodeMetadata> Nodes { get; set; } = new List<NamespaceNodeMetadata>();

        public List<string> Diagnostics { get; set; } = new List<string>();

        public DateTime SnapshotUtc { get; set; }

        /// <summary>
        /// True when the browse stopped at its node limit with more matches left.
        /// </summary>
        public bool HasMore { get; set; }
    }
}
