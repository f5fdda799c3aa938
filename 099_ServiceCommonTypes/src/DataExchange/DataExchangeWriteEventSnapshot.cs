/*
 * Strings default to empty and the three time stamps are nullable, so any stage without a recorded
 * time can stay null. State is free text, and this type does not check its values.
 */
using System;

namespace ServiceCommonTypes.DataExchange
{
    /// <summary>
    /// One recent write seen by a connection, for the status view.
    /// </summary>
    public class DataExchangeWriteEventSnapshot
    {
        public string RequestId { get; set; } = "";

        public string TagName { get; set; } = "";

        public string NamespacePath { get; set; } = "";

        public string ConnectionName { get; set; } = "";

        public string State { get; set; } = "";

        public DateTime? QueuedUtc { get; set; }

        public DateTime? SentUtc { get; set; }

        public DateTime? CompletedUtc { get; set; }

        public double LatencyMs { get; set; }

        public string Message { get; set; } = "";
    }
}
