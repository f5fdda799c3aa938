using System;

namespace ServiceCommonTypes.DataExchange
{
    /// <summary>
    /// A request from a consuming application to write a value to a namespace path owned by another one.
    /// </summary>
    public class DataExchangeWriteRequest
    {
        public string RequestId { get; set; } = "";

        public string NamespacePath { get; set; } = "";

        public string RequestedValue { get; set; } = "";

        public string RequestedByApplicationName { get; set; } = "";

        public string RequestedByMachineName { get; set; } = "";

        /// <summary>
        /// The time the request object is made, unless the sender sets it.
        /// </summary>
        public DateTime RequestedAtUtc { get; set; } = DateTime.UtcNow;

        public string SourceAddress { get; set; } = "";

        public string RequesterSessionId { get; set; } = "";

        public string RequesterConnectionName { get; set; } = "";
    }
}
