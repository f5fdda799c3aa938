/*
 * Plain data holder for a broker-wide status reading. Its rate, total and latency properties have
 * the same names and types as DataExchangeMetricCounters, and per-connection detail lives in
 * Connections. It has no logic, so every value is whatever its producer stored, and a new instance
 * has zero numbers, a null time and empty lists.
 */
using System;
using System.Collections.Generic;

namespace ServiceCommonTypes.DataExchange
{
    /// <summary>
    /// Status of a data exchange broker with its counters and the status of each connection.
    /// </summary>
    public class BrokerStatusSnapshot
    {
        public bool Connected { get; set; }

        public int PublishedTagCount { get; set; }

        public int RemoteTagCount { get; set; }

        public int BadQualityRemoteTagCount { get; set; }

        public int PendingWriteCount { get; set; }

        /// <summary>
        /// Nullable, so it stays null until a producer sets it rather than holding DateTime's
        /// default.
        /// </summary>
        public DateTime? LastUpdateUtc { get; set; }

        /// <summary>
        /// Starts as an empty list, so a snapshot with no messages can be enumerated without a null
        /// check.
        /// </summary>
        public List<string> Diagnostics { get; set; } = new List<string>();

        public int ActiveSessionCount { get; set; }

        public double PublishValuesPerSecond { get; set; }

        public double PublishBatchesPerSecond { get; set; }

        public double SnapshotRequestsPerSecond { get; set; }

        public double SnapshotValuesPerSecond { get; set; }

        public long TotalPublishValues { get; set; }

        public long TotalPublishBatches { get; set; }

        public long TotalSnapshotRequests { get; set; }

        public long TotalSnapshotValues { get; set; }

        public double AverageLatencyMs { get; set; }

        public double LastLatencyMs { get; set; }

        public List<DataExchangeConnectionStatusSnapshot> Connections { get; set; } = new List<DataExchangeConnectionStatusSnapshot>();
    }
}
