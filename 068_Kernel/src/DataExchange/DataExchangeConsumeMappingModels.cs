/*
 * Carries consume-mapping data with no logic beyond one count: a settable snapshot of one
 * mapping's paths, types, state and leaf counts, and an init-only analysis that bundles such
 * snapshots with tallies and an aggregate status.
 */
using System;
using System.Collections.Generic;

namespace Kernel.DataExchange;

/// <summary>
/// Every string starts empty, so readers see no null unless one is assigned.
/// </summary>
public sealed class DataExchangeConsumeMappingSnapshot
{
    public DataExchangeConsumeMappingKind Kind { get; set; }

    public DataExchangeConsumeMappingState State { get; set; }

    public string ConnectionName { get; set; } = "";

    public string RemotePath { get; set; } = "";

    public string RemoteRootPath { get; set; } = "";

    public string LocalPath { get; set; } = "";

    public string LocalRootPath { get; set; } = "";

    public string LocalMappingKey { get; set; } = "";

    public string DataType { get; set; } = "";

    public string LocalDataType { get; set; } = "";

    public string DocumentName { get; set; } = "";

    public bool WriteEnabled { get; set; }

    public string RemoteSourceAddress { get; set; } = "";

    public string StatusReason { get; set; } = "";

    public int MappedLeafCount { get; set; }

    public int LeafCount { get; set; }

    public int WriteReadyLeafCount { get; set; }
}

public sealed class DataExchangeSelectedNodeMappingAnalysis
{
    /// <summary>
    /// Defaults to a shared empty array, so an analysis built without mappings reports zero
    /// mappings.
    /// </summary>
    public IReadOnlyList<DataExchangeConsumeMappingSnapshot> Mappings { get; init; } =
        Array.Empty<DataExchangeConsumeMappingSnapshot>();

    public int LeafCount { get; init; }

    /// <summary>
    /// Computed on each read so it always matches Mappings, and returns 0 if an initializer sets
    /// Mappings to null.
    /// </summary>
    public int MappingCount => Mappings?.Count ?? 0;

    public int FullyLinkedCount { get; init; }

    public int LinkedCount { get; init; }

    public int WriteIncompleteCount { get; init; }

    public int PendingLinkCount { get; init; }

    public int PendingUnlinkCount { get; init; }

    public int PendingCreateCount { get; init; }

    public DataExchangeConsumeMappingStatus AggregateStatus { get; init; }
}
