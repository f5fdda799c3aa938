namespace ServiceCommonTypes.DataExchange
{
    public class DataExchangeBrowseRequest
    {
        public string PathPrefix { get; set; } = "";

        /// <summary>
        /// See DataExchangeBrowseScopes; blank means all groups.
        /// </summary>
        public string BrowseScope { get; set; } = "";

        /// <summary>
        /// Blank means no group filter.
        /// </summary>
        public string GroupFilter { get; set; }

        /// <summary>
        /// Null means no filter given, so the browse scope decides.
        /// </summary>
        public string NodeFilter { get; set; }

        /// <summary>
        /// Null means no filter given, so the browse scope decides.
        /// </summary>
        public string DeviceFilter { get; set; }

        public string SearchText { get; set; } = "";

        public bool IncludeFolders { get; set; } = true;

        public bool IncludeTags { get; set; } = true;

        /// <summary>
        /// Zero or less means no limit.
        /// </summary>
        public int MaxDepth { get; set; }

        /// <summary>
        /// Zero or less means no limit.
        /// </summary>
        public int MaxNodes { get; set; }

        /// <summary>
        /// Zero or less lets the browser choose.
        /// </summary>
        public int BrowseTimeoutMs { get; set; }
    }
}
