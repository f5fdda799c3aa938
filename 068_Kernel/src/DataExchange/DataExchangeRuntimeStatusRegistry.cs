/*
 * Keeps the latest runtime status snapshots of data exchange connections in one process-wide table
 * keyed by owner, so producers can publish their connection lists and readers can fetch a combined
 * view. ReplaceConnections swaps in an owner's whole list, ClearOwner and Clear drop entries, and
 * GetConnections flattens every owner's list into one. Every method that touches the shared
 * dictionary takes a single lock. Clone copies snapshots on the way in and on the way out, so
 * callers never hold the instances stored in the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceCommonTypes.DataExchange;

namespace Kernel.DataExchange;

/// <summary>
/// In-memory store for data exchange connection runtime statuses.
/// Connections are grouped by owner, and each owner's list is replaced as a whole.
/// </summary>
public abstract class DataExchangeRuntimeStatusRegistry
{
   /// <summary>
   /// This is the single lock for ConnectionsByOwner. Each method that reads or writes the
   /// dictionary takes it, because Dictionary does not support concurrent mutation.
   /// </summary>
   static readonly object Lock = new();
   /// <summary>
   /// Owner keys ignore case, so "PlantA" and "planta" replace and clear the same list. Stored
   /// lists are never mutated after ReplaceConnections builds them; they are only replaced or
   /// removed.
   /// </summary>
   static readonly Dictionary<string, List<DataExchangeConnectionStatusSnapshot>> ConnectionsByOwner = new(StringComparer.OrdinalIgnoreCase);

   /// <summary>
   /// The owner's previous list is overwritten, not merged. A null or empty sequence leaves an
   /// empty list under the key, whereas ClearOwner removes the key itself.
   /// </summary>
   public static void ReplaceConnections(string ownerKey, IEnumerable<DataExchangeConnectionStatusSnapshot> connections)
   {
      // A null, empty or whitespace-only key maps to the shared "default" owner, the same fallback
      // ClearOwner uses, so both address the same entry.
      if (string.IsNullOrWhiteSpace(ownerKey))
      {
         ownerKey = "default";
      }

      lock (Lock)
      {
         // The caller's sequence is enumerated and cloned while the lock is held, so a lazy source
         // runs under the lock. ToList materialises it, so later changes to the caller's
         // collection or items do not reach the registry.
         ConnectionsByOwner[ownerKey] = (connections ?? Enumerable.Empty<DataExchangeConnectionStatusSnapshot>())
            .Select(Clone)
            .ToList();
      }
   }

   /// <summary>
   /// Returns a new flat list of copies across all owners, taken under the lock so it never mixes a
   /// half-replaced owner list.
   /// </summary>
   public static IReadOnlyList<DataExchangeConnectionStatusSnapshot> GetConnections()
   {
      lock (Lock)
      {
         // Owners follow dictionary enumeration order, which is not guaranteed. Entries with the
         // same ConnectionName under different owners both appear. Each item is cloned again, so
         // callers may modify the result freely.
         return ConnectionsByOwner.Values.SelectMany(item => item).Select(Clone).ToList();
      }
   }

   /// <summary>
   /// The blank-key fallback below matches ReplaceConnections, so clearing a blank owner removes
   /// the "default" list.
   /// </summary>
   public static void ClearOwner(string ownerKey)
   {
      if (string.IsNullOrWhiteSpace(ownerKey))
      {
         ownerKey = "default";
      }

      lock (Lock)
      {
         // Removing a key that is absent does nothing, so clearing an unknown owner is harmless.
         ConnectionsByOwner.Remove(ownerKey);
      }
   }

   /// <summary>
   /// Drops every owner at once; after this, GetConnections returns an empty list until
   /// ReplaceConnections is called again.
   /// </summary>
   public static void Clear()
   {
      lock (Lock)
      {
         ConnectionsByOwner.Clear();
      }
   }

   /// <summary>
   /// Copies a snapshot field by field and builds a new list of copied write events for
   /// RecentWrites. Any property added to the snapshot type must also be listed here, or copies
   /// will lose it.
   /// </summary>
   static DataExchangeConnectionStatusSnapshot Clone(DataExchangeConnectionStatusSnapshot item)
   {
      // A null entry becomes a default snapshot instead of being dropped, so the counts match. For
      // example, three input items with one null store three snapshots.
      if (item is null)
      {
         return new DataExchangeConnectionStatusSnapshot();
      }

      // RecentWrites follows the same rules: a null list becomes an empty list, and a null event
      // becomes a default event rather than being skipped.
      return new DataExchangeConnectionStatusSnapshot
      {
         ConnectionName = item.ConnectionName,
         Role = item.Role,
         Endpoint = item.Endpoint,
         Connected = item.Connected,
         Status = item.Status,
         PublishedTagCount = item.PublishedTagCount,
         RemoteTagCount = item.RemoteTagCount,
         PublishValuesPerSecond = item.PublishValuesPerSecond,
         PublishBatchesPerSecond = item.PublishBatchesPerSecond,
         SnapshotRequestsPerSecond = item.SnapshotRequestsPerSecond,
         SnapshotValuesPerSecond = item.SnapshotValuesPerSecond,
         TotalPublishValues = item.TotalPublishValues,
         TotalPublishBatches = item.TotalPublishBatches,
         TotalSnapshotRequests = item.TotalSnapshotRequests,
         TotalSnapshotValues = item.TotalSnapshotValues,
         AverageLatencyMs = item.AverageLatencyMs,
         LastLatencyMs = item.LastLatencyMs,
         LastError = item.LastError,
         LastErrorUtc = item.LastErrorUtc,
         ReconnectCount = item.ReconnectCount,
         LastConnectedUtc = item.LastConnectedUtc,
         LastDisconnectedUtc = item.LastDisconnectedUtc,
         NextReconnectUtc = item.NextReconnectUtc,
         LastUpdateUtc = item.LastUpdateUtc,
         ApplicationName = item.ApplicationName,
         MachineName = item.MachineName,
         SkippedCyclesPerSecond = item.SkippedCyclesPerSecond,
         TotalSkippedCycles = item.TotalSkippedCycles,
         FailuresPerSecond = item.FailuresPerSecond,
         TotalFailures = item.TotalFailures,
         TimeoutsPerSecond = item.TimeoutsPerSecond,
         TotalTimeouts = item.TotalTimeouts,
         AverageBatchSize = item.AverageBatchSize,
         LastBatchSize = item.LastBatchSize,
         MaxBatchSize = item.MaxBatchSize,
         CurrentBackoffMs = item.CurrentBackoffMs,
         DegradedReason = item.DegradedReason,
         EffectiveSnapshotPollIntervalMs = item.EffectiveSnapshotPollIntervalMs,
         EffectiveWritePollIntervalMs = item.EffectiveWritePollIntervalMs,
         LastCycleDurationMs = item.LastCycleDurationMs,
         PendingWriteCount = item.PendingWriteCount,
         RejectedWriteCount = item.RejectedWriteCount,
         QueuedWriteCount = item.QueuedWriteCount,
         SentWriteCount = item.SentWriteCount,
         AcceptedWriteCount = item.AcceptedWriteCount,
         AppliedWriteCount = item.AppliedWriteCount,
         TimedOutWriteCount = item.TimedOutWriteCount,
         FailedWriteCount = item.FailedWriteCount,
         OldestPendingWriteAgeMs = item.OldestPendingWriteAgeMs,
         LastAcceptedWriteUtc = item.LastAcceptedWriteUtc,
         LastRejectedWriteUtc = item.LastRejectedWriteUtc,
         LastTimedOutWriteUtc = item.LastTimedOutWriteUtc,
         LastAppliedWriteUtc = item.LastAppliedWriteUtc,
         LastFailedWriteUtc = item.LastFailedWriteUtc,
         LastConnectUtc = item.LastConnectUtc,
         LastDisconnectUtc = item.LastDisconnectUtc,
         LastBirthUtc = item.LastBirthUtc,
         LastDeathUtc = item.LastDeathUtc,
         LastRebirthUtc = item.LastRebirthUtc,
         CommandPublishCount = item.CommandPublishCount,
         CommandAckCount = item.CommandAckCount,
         AclRejectedWriteCount = item.AclRejectedWriteCount,
         AuditWriteCount = item.AuditWriteCount,
         EffectivePublishScanIntervalMs = item.EffectivePublishScanIntervalMs,
         LastPublishScanDurationMs = item.LastPublishScanDurationMs,
         LastPublishSendDurationMs = item.LastPublishSendDurationMs,
         LastPublishSendBatchSize = item.LastPublishSendBatchSize,
         LastSnapshotRequestedCount = item.LastSnapshotRequestedCount,
         LastSnapshotReturnedCount = item.LastSnapshotReturnedCount,
         LastSnapshotMissingCount = item.LastSnapshotMissingCount,
         SnapshotCacheValueCount = item.SnapshotCacheValueCount,
         LastSnapshotPollUtc = item.LastSnapshotPollUtc,
         LastSnapshotMissingSamples = item.LastSnapshotMissingSamples,
         ProcessCpuPercent = item.ProcessCpuPercent,
         DiagnosticSummary = item.DiagnosticSummary,
         MqttMessagesPerSecond = item.MqttMessagesPerSecond,
         MqttBytesPerSecond = item.MqttBytesPerSecond,
         MqttIgnoredMessageCount = item.MqttIgnoredMessageCount,
         MqttDataQueueDepth = item.MqttDataQueueDepth,
         MqttControlQueueDepth = item.MqttControlQueueDepth,
         MqttCoalescedDataValueCount = item.MqttCoalescedDataValueCount,
         MqttDroppedDataValueCount = item.MqttDroppedDataValueCount,
         MqttDataPublishLatencyMs = item.MqttDataPublishLatencyMs,
         MqttCommandPublishLatencyMs = item.MqttCommandPublishLatencyMs,
         MqttAckPublishLatencyMs = item.MqttAckPublishLatencyMs,
         MqttDataQoS = item.MqttDataQoS,
         MqttCommandQoS = item.MqttCommandQoS,
         MqttAckQoS = item.MqttAckQoS,
         RecentWrites = (item.RecentWrites ?? new List<DataExchangeWriteEventSnapshot>())
            .Select(c => c is null ? new DataExchangeWriteEventSnapshot() : new DataExchangeWriteEventSnapshot
            {
               RequestId = c.RequestId,
               TagName = c.TagName,
               NamespacePath = c.NamespacePath,
               ConnectionName = c.ConnectionName,
               State = c.State,
               QueuedUtc = c.QueuedUtc,
               SentUtc = c.SentUtc,
               CompletedUtc = c.CompletedUtc,
               LatencyMs = c.LatencyMs,
               Message = c.Message
            })
            .ToList()
      };
   }

}
