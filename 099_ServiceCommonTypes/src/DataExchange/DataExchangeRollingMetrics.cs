/*
 * Each record call lands in the bucket for the current monotonic second. CurrentBucket chooses
 * that bucket and clears a slot whose stored second is stale before reusing it. GetSnapshot sums
 * only the buckets whose second is less than WindowSeconds behind now, and pairs those sums with
 * the life-long fields kept outside the buckets. No call order is required: a snapshot taken
 * before anything is recorded returns all zeros.
 */
using System;
using System.Diagnostics;

namespace ServiceCommonTypes.DataExchange
{
    /// <summary>
    /// Publish, snapshot, batch and latency counters of a broker or a session. Rates and averages cover the
    /// last WindowSeconds seconds, kept in one bucket per second; totals, the last values and the largest
    /// batch cover the whole life of the object. Not thread-safe: callers serialize access.
    /// </summary>
    public class DataExchangeRollingMetrics
    {
        /// <summary>
        /// Sets both the number of buckets and the divisor of every per-second rate, so changing it
        /// changes both together.
        /// </summary>
        private const int WindowSeconds = 10;

        /// <summary>
        /// Slot i holds a second s with s % WindowSeconds == i, and the bucket's Second field tells
        /// which such second it currently holds.
        /// </summary>
        private readonly Bucket[] buckets = new Bucket[WindowSeconds];

        private long totalPublishValues;
        private long totalPublishBatches;
        private long totalSnapshotRequests;
        private long totalSnapshotValues;
        private double lastLatencyMs;
        private int lastBatchSize;
        private int maxBatchSize;

        /// <summary>
        /// Second = -1 marks a slot that was never used. GetSnapshot skips negative seconds, so
        /// these slots never count as recent.
        /// </summary>
        public DataExchangeRollingMetrics()
        {
            for (int i = 0; i < buckets.Length; i++)
                buckets[i] = new Bucket { Second = -1 };
        }

        /// <summary>
        /// Both counts are added as given, with nothing rejecting negatives. Batches counted here
        /// feed only PublishBatchesPerSecond, while RecordBatch feeds the batch-size figures, so a
        /// caller that wants both must call both.
        /// </summary>
        public void RecordPublish(int valueCount, int batchCount)
        {
            Bucket bucket = CurrentBucket();
            bucket.PublishValues += valueCount;
            bucket.PublishBatches += batchCount;
            totalPublishValues += valueCount;
            totalPublishBatches += batchCount;
        }

        public void RecordSnapshot(int requestCount, int valueCount)
        {
            Bucket bucket = CurrentBucket();
            bucket.SnapshotRequests += requestCount;
            bucket.SnapshotValues += valueCount;
            totalSnapshotRequests += requestCount;
            totalSnapshotValues += valueCount;
        }

        /// <summary>
        /// Batch counts have no life-long total, unlike publish and snapshot counts. Only the last
        /// size and the largest size outlive the window, and because maxBatchSize starts at 0, a
        /// size of zero or less never becomes the maximum.
        /// </summary>
        public void RecordBatch(int batchSize)
        {
            Bucket bucket = CurrentBucket();
            bucket.BatchCount++;
            bucket.BatchTotal += batchSize;
            lastBatchSize = batchSize;
            if (batchSize > maxBatchSize)
                maxBatchSize = batchSize;
        }

        /// <summary>
        /// Uses TimeSpan.TotalMilliseconds, a double, so sub-millisecond latencies keep their
        /// fraction in both the average and the last value.
        /// </summary>
        public void RecordLatency(TimeSpan elapsed)
        {
            Bucket bucket = CurrentBucket();
            bucket.LatencyCount++;
            bucket.LatencyTotalMs += elapsed.TotalMilliseconds;
            lastLatencyMs = elapsed.TotalMilliseconds;
        }

        /// <summary>
        /// Rates divide the window sum by WindowSeconds even when only part of the window has data:
        /// 30 values recorded two seconds ago and nothing else give PublishValuesPerSecond 3.0.
        /// AverageLatencyMs is a mean over samples, not a rate, so latencies of 10 ms and 30 ms
        /// give 20.
        /// </summary>
        public DataExchangeMetricCounters GetSnapshot()
        {
            long now = NowSecond();
            long publishValues = 0, publishBatches = 0, snapshotRequests = 0, snapshotValues = 0;
            long latencyCount = 0, batchCount = 0, batchTotal = 0;
            double latencyTotalMs = 0;

            foreach (Bucket bucket in buckets)
            {
                // Buckets older than the window still hold their last second's counts and are skipped.
                if (bucket.Second < 0 || now - bucket.Second >= WindowSeconds)
                    continue;

                publishValues += bucket.PublishValues;
                publishBatches += bucket.PublishBatches;
                snapshotRequests += bucket.SnapshotRequests;
                snapshotValues += bucket.SnapshotValues;
                latencyCount += bucket.LatencyCount;
                latencyTotalMs += bucket.LatencyTotalMs;
                batchCount += bucket.BatchCount;
                batchTotal += bucket.BatchTotal;
            }

            return new DataExchangeMetricCounters
            {
                PublishValuesPerSecond = (double)publishValues / WindowSeconds,
                PublishBatchesPerSecond = (double)publishBatches / WindowSeconds,
                SnapshotRequestsPerSecond = (double)snapshotRequests / WindowSeconds,
                SnapshotValuesPerSecond = (double)snapshotValues / WindowSeconds,
                TotalPublishValues = totalPublishValues,
                TotalPublishBatches = totalPublishBatches,
                TotalSnapshotRequests = totalSnapshotRequests,
                TotalSnapshotValues = totalSnapshotValues,
                AverageLatencyMs = latencyCount == 0 ? 0 : latencyTotalMs / latencyCount,
                LastLatencyMs = lastLatencyMs,
                AverageBatchSize = batchCount == 0 ? 0 : (double)batchTotal / batchCount,
                LastBatchSize = lastBatchSize,
                MaxBatchSize = maxBatchSize
            };
        }

        private Bucket CurrentBucket()
        {
            long now = NowSecond();
            // The same second always maps to the same slot: second 123 uses slot 3, and second 133
            // reuses that slot after the reset below clears it.
            Bucket bucket = buckets[now % WindowSeconds];
            if (bucket.Second != now)
            {
                // The slot last held a second that has left the window, so it starts again from zero.
                bucket.Second = now;
                bucket.PublishValues = 0;
                bucket.PublishBatches = 0;
                bucket.SnapshotRequests = 0;
                bucket.SnapshotValues = 0;
                bucket.LatencyCount = 0;
                bucket.LatencyTotalMs = 0;
                bucket.BatchCount = 0;
                bucket.BatchTotal = 0;
            }
            return bucket;
        }

        /// <summary>
        /// Integer division truncates Stopwatch ticks to whole seconds, so every call within the
        /// same second lands in the same bucket.
        /// </summary>
        private static long NowSecond()
        {
            // The monotonic clock keeps the window right when the wall clock is changed.
            return Stopwatch.GetTimestamp() / Stopwatch.Frequency;
        }

        /// <summary>
        /// A class rather than a struct, so CurrentBucket returns the array element itself and the
        /// record methods update it in place; a struct copy would lose the increments.
        /// </summary>
        private sealed class Bucket
        {
            public long Second;
            public long PublishValues;
            public long PublishBatches;
            public long SnapshotRequests;
            public long SnapshotValues;
            public long LatencyCount;
            public double LatencyTotalMs;
            public long BatchCount;
            public long BatchTotal;
        }
    }
}
