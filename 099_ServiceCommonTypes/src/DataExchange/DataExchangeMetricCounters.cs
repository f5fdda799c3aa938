/*
 * Result type of DataExchangeRollingMetrics.GetSnapshot. Every property is a value type assigned
 * once when the object is built, so later recording into the metrics does not change an instance
 * that has already been returned.
 */
namespace ServiceCommonTypes.DataExchange
{
    /// <summary>
    /// Counters read from DataExchangeRollingMetrics at one moment. Rates are per second over the rolling
    /// window; totals count since the metrics were made.
    /// </summary>
    public class DataExchangeMetricCounters
    {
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

        public double SkippedCyclesPerSecond { get; set; }

        public long TotalSkippedCycles { get; set; }

        public double FailuresPerSecond { get; set; }

        public long TotalFailures { get; set; }

        public double TimeoutsPerSecond { get; set; }

        public long TotalTimeouts { get; set; }

        /// <summary>
        /// Zero when no batch was recorded inside the window, which avoids a division by zero.
        /// Otherwise it is the window's batch total divided by its batch count: for example, sizes
        /// 4 and 8 give 6.
        /// </summary>
        public double AverageBatchSize { get; set; }

        public int LastBatchSize { get; set; }

        public int MaxBatchSize { get; set; }
    }
}
