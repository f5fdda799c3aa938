using System;

namespace ServiceCommonTypes.DataExchange
{
    public class DataExchangeWriteResult
    {
        public string RequestId { get; set; } = "";

        public bool Accepted { get; set; }

        public string Message { get; set; } = "";

        /// <summary>
        /// One of the names kept by DataExchangeWriteLifecycleStates (Accepted, Applied, Rejected, TimedOut,
        /// Failed, ...).
        /// </summary>
        public string State { get; set; } = "";

        /// <summary>
        /// Null while the write is still pending.
        /// </summary>
        public DateTime? CompletedAtUtc { get; set; }

        public string OwnerApplicationName { get; set; } = "";

        public string OwnerMachineName { get; set; } = "";

        public string ErrorCode { get; set; } = "";

        public string NamespacePath { get; set; } = "";
    }
}
