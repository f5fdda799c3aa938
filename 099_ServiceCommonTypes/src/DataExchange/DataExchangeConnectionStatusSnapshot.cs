/*
 * Flat data holder for one connection's status, loosely grouped into identity and endpoint text,
 * connect and reconnect history, traffic rates and totals, write pipeline counts with recent write
 * events, Sparkplug birth and death times, and MQTT queue, latency and QoS figures. It holds no
 * logic, so each value is only what its producer stored. A fresh instance has empty strings, zero
 * numbers, null times and an empty RecentWrites list.
 */
using System;
using System.Collections.Generic;

namespace ServiceCommonTypes.DataExchange
{
    /// <summary>
    /// Status and counters of one data exchange connection or broker session.
    /// </summary>
    public class DataExchangeConnectionStatusSnapshot
    {
        /// <summary>
        /// Like every string property in this type, it defaults to an empty string, so a new
        /// snapshot holds no null text unless a producer assigns null.
        /// </summary>
        public string ConnectionName { get; set; } = "";

        public string Role { get; set; } = "";

        public string Endpoint { get; set; } = "";

        public bool Connected { get; set; }

        public string Status { get; set; } = "";

        public int PublishedTagCount { get; set; }

        public int RemoteTagCount { get; set; }

        /// <summary>
        /// These rate, total and latency properties, and the skipped-cycle, failure, timeout and
        /// batch-size ones further down, have the same names and types as
        /// DataExchangeMetricCounters, so those values map across one to one.
        /// </summary>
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

        public string LastError { get; set; } = "";

        /// <summary>
        /// Nullable like every time stamp in this type, so an unset time stays null rather than
        /// holding DateTime's default value.
        /// </summary>
        public DateTime? LastErrorUtc { get; set; }

        /// <summary>
        /// A plain int count that nothing in this type resets or bounds.
        /// </summary>
        public int ReconnectCount { get; set; }

        public DateTime? LastConnectedUtc { get; set; }

        public DateTime? LastDisconnectedUtc { get; set; }

        public DateTime? NextReconnectUtc { get; set; }

        public DateTime? LastUpdateUtc { get; set; }

        public string ApplicationName { get; set; } = "";

        public string MachineName { get; set; } = "";

        public double SkippedCyclesPerSecond { get; set; }

        public long TotalSkippedCycles { get; set; }

        public double FailuresPerSecond { get; set; }

        public long TotalFailures { get; set; }

        public double TimeoutsPerSecond { get; set; }

        public long TotalTimeouts { get; set; }

        public double AverageBatchSize { get; set; }

        public int LastBatchSize { get; set; }

        public int MaxBatchSize { get; set; }

        /// <summary>
        /// Milliseconds held in an int, so it can represent at most 2,147,483,647 ms, about 24.8
        /// days.
        /// </summary>
        public int CurrentBackoffMs { get; set; }

        public string DegradedReason { get; set; } = "";

        public int EffectiveSnapshotPollIntervalMs { get; set; }

        public int EffectiveWritePollIntervalMs { get; set; }

        public double LastCycleDurationMs { get; set; }

        public int PendingWriteCount { get; set; }

        public long RejectedWriteCount { get; set; }

        public long QueuedWriteCount { get; set; }

        public long SentWriteCount { get; set; }

        public long AcceptedWriteCount { get; set; }

        public long TimedOutWriteCount { get; set; }

        public long AppliedWriteCount { get; set; }

        public long FailedWriteCount { get; set; }

        public double OldestPendingWriteAgeMs { get; set; }

        public DateTime? LastAcceptedWriteUtc { get; set; }

        public DateTime? LastRejectedWriteUtc { get; set; }

        public DateTime? LastTimedOutWriteUtc { get; set; }

        public DateTime? LastAppliedWriteUtc { get; set; }

        public DateTime? LastFailedWriteUtc { get; set; }

        /// <summary>
        /// Starts empty, and this type sets no size limit on the list, so how many entries it keeps
        /// depends on whoever fills it.
        /// </summary>
        public List<DataExchangeWriteEventSnapshot> RecentWrites { get; set; } = new List<DataExchangeWriteEventSnapshot>();

        public DateTime? LastConnectUtc { get; set; }

        public DateTime? LastDisconnectUtc { get; set; }

        public DateTime? LastBirthUtc { get; set; }

        public DateTime? LastDeathUtc { get; set; }

        public DateTime? LastRebirthUtc { get; set; }

        public long CommandPublishCount { get; set; }

        public long CommandAckCount { get; set; }

        public long AclRejectedWriteCount { get; set; }

        public long AuditWriteCount { get; set; }

        public int EffectivePublishScanIntervalMs { get; set; }

        public double LastPublishScanDurationMs { get; set; }

        public double ProcessCpuPercent { get; set; }

        /// <summary>
        /// Free text; this type enforces no structure on it.
        /// </summary>
        public string DiagnosticSummary { get; set; } = "";

        public double MqttMessagesPerSecond { get; set; }

        public double MqttBytesPerSecond { get; set; }

        public long MqttIgnoredMessageCount { get; set; }

        public double LastPublishSendDurationMs { get; set; }

        public int LastPublishSendBatchSize { get; set; }

        public int LastSnapshotRequestedCount { get; set; }

        public int LastSnapshotReturnedCount { get; set; }

        public int LastSnapshotMissingCount { get; set; }

        public int SnapshotCacheValueCount { get; set; }

        public DateTime? LastSnapshotPollUtc { get; set; }

        /// <summary>
        /// A single string, so a producer that reports several missing samples must pack them into
        /// one text.
        /// </summary>
        public string LastSnapshotMissingSamples { get; set; } = "";

        public int MqttDataQueueDepth { get; set; }

        public int MqttControlQueueDepth { get; set; }

        public long MqttCoalescedDataValueCount { get; set; }

        public long MqttDroppedDataValueCount { get; set; }

        public double MqttDataPublishLatencyMs { get; set; }

        public double MqttCommandPublishLatencyMs { get; set; }

        public double MqttAckPublishLatencyMs { get; set; }

        /// <summary>
        /// QoS levels are plain ints, and this type applies no range check to them.
        /// </summary>
        public int MqttDataQoS { get; set; }

        public int MqttCommandQoS { get; set; }

        public int MqttAckQoS { get; set; }
    }
}
