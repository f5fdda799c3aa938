/*
 * Works out how remote data-exchange paths are linked to local targets for a selected node, and
 * summarises the result for display. AnalyzeLeaf and AnalyzeStructure filter the caller's mapping
 * rows by connection and remote path and copy them through CloneWithKey. The structure path then
 * merges each local root's rows into one synthetic Structure row. Both paths end in BuildAnalysis,
 * which sorts every row into a status with ResolveIndividualStatus, counts the statuses and picks
 * an overall status. All members are static and keep no state between calls.
 */
using System.Globalization;
using ServiceCommonTypes.DataExchange;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Kernel.DataExchange;

public abstract class DataExchangeConsumeMappingAnalyzer
{
    /// <summary>
    /// Builds "CONNECTION|remote|local" from normalized parts, so spacing, connection-name case and
    /// a local "@" or "#" prefix do not change the key. For example, (" plc1 ", r, "@ Motor") gives
    /// "PLC1|" + normalized r + "|Motor".
    /// </summary>
    public static string BuildLocalMappingKey(
        string? connectionName,
        string? remotePathOrRoot,
        string? localPathOrRoot)
    {
        return string.Format(
            CultureInfo.InvariantCulture,
            "{0}|{1}|{2}",
            NormalizeConnectionName(connectionName),
            NormalizeRemotePath(remotePathOrRoot),
            NormalizeLocalPath(localPathOrRoot));
    }

    /// <summary>
    /// A non-Structure row counts as fully linked unless it is write-enabled and has no remote
    /// source address. A Structure row needs at least one mapped leaf, every leaf mapped, and, when
    /// writable, every mapped leaf write-ready. So 3 of 3 mapped but only 2 write-ready is false.
    /// </summary>
    public static bool IsFullyLinked(DataExchangeConsumeMappingSnapshot? mapping)
    {
        if (mapping is null)
            return false;

        if (mapping.Kind != DataExchangeConsumeMappingKind.Structure)
            return !mapping.WriteEnabled || !string.IsNullOrWhiteSpace(mapping.RemoteSourceAddress);

        return mapping.MappedLeafCount > 0
               && mapping.MappedLeafCount >= mapping.LeafCount
               && (!mapping.WriteEnabled || mapping.WriteReadyLeafCount >= mapping.MappedLeafCount);
    }

    public static DataExchangeConsumeMappingStatus ResolveIndividualStatus(DataExchangeConsumeMappingSnapshot? mapping)
    {
        if (mapping is null)
            return DataExchangeConsumeMappingStatus.NotLinked;

        // Pending states win over everything else, so a PendingLink row with missing write
        // metadata still reports PendingLink. Any other state falls through to the kind-specific
        // write checks. Then come the link checks: a Structure with 2 of 3 leaves mapped and no
        // write gap lands on Linked.
        return mapping.State switch
        {
            DataExchangeConsumeMappingState.PendingCreate => DataExchangeConsumeMappingStatus.PendingCreate,
            DataExchangeConsumeMappingState.PendingLink => DataExchangeConsumeMappingStatus.PendingLink,
            DataExchangeConsumeMappingState.PendingUnlink => DataExchangeConsumeMappingStatus.PendingUnlink,
            _ when mapping.Kind == DataExchangeConsumeMappingKind.Structure
                   && mapping.WriteEnabled
                   && mapping.WriteReadyLeafCount < mapping.MappedLeafCount => DataExchangeConsumeMappingStatus.LinkedWriteMetadataMissing,
            _ when mapping.Kind == DataExchangeConsumeMappingKind.Leaf
                   && mapping.WriteEnabled
                   && string.IsNullOrWhiteSpace(mapping.RemoteSourceAddress) => DataExchangeConsumeMappingStatus.LinkedWriteMetadataMissing,
            _ when !IsFullyLinked(mapping) => DataExchangeConsumeMappingStatus.Linked,
            _ => DataExchangeConsumeMappingStatus.FullyLinked
        };
    }

    public static DataExchangeSelectedNodeMappingAnalysis AnalyzeLeaf(
        string? activeConnectionName,
        string? remotePath,
        IEnumerable<DataExchangeConsumeMappingSnapshot>? mappings)
    {
        // The active name is trimmed here, and IsSameConnection trims both sides again and ignores
        // case.
        var normalizedActiveConnectionName = (activeConnectionName ?? "").Trim();
        var normalizedRemotePath = NormalizeRemotePath(remotePath);
        // Only Leaf rows for the same connection whose normalized remote path matches are kept.
        // Ordering by local path and then state gives the caller a stable list order.
        var items = (mappings ?? [])
            .Where(item => item is not null
                           && item.Kind == DataExchangeConsumeMappingKind.Leaf
                           && IsSameConnection(item.ConnectionName, normalizedActiveConnectionName)
                           && string.Equals(NormalizeRemotePath(item.RemotePath), normalizedRemotePath, StringComparison.OrdinalIgnoreCase))
            .Select(CloneWithKey)
            .OrderBy(item => item.LocalPath, StringComparer.OrdinalIgnoreCase)
            .ThenBy(item => item.State)
            .ToList();

        // A leaf node counts as one leaf unless its path normalizes to empty, in which case the
        // leaf count is 0.
        return BuildAnalysis(items, normalizedRemotePath.Length > 0 ? 1 : 0);
    }

    public static DataExchangeSelectedNodeMappingAnalysis AnalyzeStructure(
        string? activeConnectionName,
        string? remoteRootPath,
        IReadOnlyList<string>? descendantLeafPaths,
        IEnumerable<DataExchangeConsumeMappingSnapshot>? mappings)
    {
        var normalizedActiveConnectionName = (activeConnectionName ?? "").Trim();
        var normalizedRoot = NormalizeRemotePath(remoteRootPath);
        // Blank paths are dropped, and the case-insensitive set merges duplicate descendants, so
        // LeafCount is the number of distinct leaves below the root.
        var normalizedLeafPaths = (descendantLeafPaths ?? Array.Empty<string>())
            .Select(NormalizeRemotePath)
            .Where(path => !string.IsNullOrWhiteSpace(path))
            .ToHashSet(StringComparer.OrdinalIgnoreCase);

        // Rows without a LocalRootPath cannot be assigned to a local group, so they take no part
        // in structure analysis.
        var filteredRows = (mappings ?? [])
            .Where(item => item is not null
                           && item.Kind == DataExchangeConsumeMappingKind.Leaf
                           && IsSameConnection(item.ConnectionName, normalizedActiveConnectionName)
                           && normalizedLeafPaths.Contains(NormalizeRemotePath(item.RemotePath))
                           && !string.IsNullOrWhiteSpace(item.LocalRootPath))
            .ToList();

        // Rows are grouped by normalized local root, so "@Tank" and "Tank" fall into one group. A
        // root that is only a prefix character normalizes to empty and its group is discarded.
        var localGroups = filteredRows
            .GroupBy(item => NormalizeLocalPath(item.LocalRootPath), StringComparer.OrdinalIgnoreCase)
            .Where(group => !string.IsNullOrWhiteSpace(group.Key))
            .ToDictionary(group => group.Key, group => group.Select(CloneWithKey).ToList(), StringComparer.OrdinalIgnoreCase);

        // Each local root yields one synthetic Structure row that summarises its leaf rows.
        var visibleRows = new List<DataExchangeConsumeMappingSnapshot>();
        foreach (var localGroup in localGroups)
        {
            // Counts distinct remote leaves, so two rows that map the same leaf count once. The
            // write-ready count below also counts distinct leaves, each ready only when all its
            // rows are. With leaves A, B, C and write-ready rows A, A, B, the reason reads
            // "2/3 mapped, 2/2 write-ready".
            var mappedCount = localGroup.Value
                .Select(item => NormalizeRemotePath(item.RemotePath))
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .Count();
            var writeReadyCount = localGroup.Value
                .GroupBy(item => NormalizeRemotePath(item.RemotePath), StringComparer.OrdinalIgnoreCase)
                .Count(group => group.All(item => !string.IsNullOrWhiteSpace(item.RemoteSourceAddress) || !item.WriteEnabled));
            // The group's pending states merge into one state, which ResolveIndividualStatus later
            // checks before the counts.
            var state = ResolveStructureRowState(localGroup.Value);
            // Data types and document name come from the first cloned row of the group; the others
            // are not compared.
            var representative = localGroup.Value.FirstOrDefault();

            // The counts set here decide IsFullyLinked for this row. RemoteSourceAddress is
            // non-empty only when every mapped leaf is write-ready.
            visibleRows.Add(new DataExchangeConsumeMappingSnapshot
            {
                Kind = DataExchangeConsumeMappingKind.Structure,
                State = state,
                ConnectionName = normalizedActiveConnectionName,
                RemotePath = normalizedRoot,
                RemoteRootPath = normalizedRoot,
                LocalPath = localGroup.Key,
                LocalRootPath = localGroup.Key,
                DataType = representative?.DataType ?? "",
                LocalDataType = representative?.LocalDataType ?? "",
                DocumentName = representative?.DocumentName ?? "",
                WriteEnabled = localGroup.Value.Any(item => item.WriteEnabled),
                RemoteSourceAddress = writeReadyCount == mappedCount ? "complete" : "",
                MappedLeafCount = mappedCount,
                LeafCount = normalizedLeafPaths.Count,
                WriteReadyLeafCount = writeReadyCount,
                StatusReason = BuildStructureStatusReason(
                    mappedCount,
                    normalizedLeafPaths.Count,
                    writeReadyCount,
                    mappedCount)
            });
        }

        // Dictionary iteration order is not relied on; sorting by local root fixes the row order.
        return BuildAnalysis(
            visibleRows.OrderBy(item => item.LocalRootPath, StringComparer.OrdinalIgnoreCase).ToList(),
            normalizedLeafPaths.Count);
    }

    /// <summary>
    /// Returns a copy with all paths normalized and null strings turned into "". Its key uses the
    /// root paths for a Structure row and the leaf paths otherwise.
    /// </summary>
    public static DataExchangeConsumeMappingSnapshot? CloneWithKey(DataExchangeConsumeMappingSnapshot? mapping)
    {
        if (mapping is null)
            return null;

        var remotePath = mapping.Kind == DataExchangeConsumeMappingKind.Structure
            ? mapping.RemoteRootPath
            : mapping.RemotePath;
        var localPath = mapping.Kind == DataExchangeConsumeMappingKind.Structure
            ? mapping.LocalRootPath
            : mapping.LocalPath;

        return new DataExchangeConsumeMappingSnapshot
        {
            Kind = mapping.Kind,
            State = mapping.State,
            ConnectionName = mapping.ConnectionName ?? "",
            RemotePath = NormalizeRemotePath(mapping.RemotePath),
            RemoteRootPath = NormalizeRemotePath(mapping.RemoteRootPath),
            LocalPath = NormalizeLocalPath(mapping.LocalPath),
            LocalRootPath = NormalizeLocalPath(mapping.LocalRootPath),
            LocalMappingKey = BuildLocalMappingKey(mapping.ConnectionName, remotePath, localPath),
            DataType = mapping.DataType ?? "",
            LocalDataType = mapping.LocalDataType ?? "",
            DocumentName = mapping.DocumentName ?? "",
            WriteEnabled = mapping.WriteEnabled,
            RemoteSourceAddress = mapping.RemoteSourceAddress ?? "",
            StatusReason = mapping.StatusReason ?? "",
            MappedLeafCount = mapping.MappedLeafCount,
            LeafCount = mapping.LeafCount,
            WriteReadyLeafCount = mapping.WriteReadyLeafCount
        };
    }

    /// <summary>
    /// Each count re-resolves every row's status; a row with missing write metadata counts both in
    /// WriteIncompleteCount and in LinkedCount.
    /// </summary>
    private static DataExchangeSelectedNodeMappingAnalysis BuildAnalysis(
        IReadOnlyList<DataExchangeConsumeMappingSnapshot> mappings,
        int leafCount)
    {
        mappings ??= Array.Empty<DataExchangeConsumeMappingSnapshot>();

        var fullyLinkedCount = mappings.Count(item => ResolveIndividualStatus(item) == DataExchangeConsumeMappingStatus.FullyLinked);
        var writeIncompleteCount = mappings.Count(item => ResolveIndividualStatus(item) == DataExchangeConsumeMappingStatus.LinkedWriteMetadataMissing);
        var pendingLinkCount = mappings.Count(item => ResolveIndividualStatus(item) == DataExchangeConsumeMappingStatus.PendingLink);
        var pendingUnlinkCount = mappings.Count(item => ResolveIndividualStatus(item) == DataExchangeConsumeMappingStatus.PendingUnlink);
        var pendingCreateCount = mappings.Count(item => ResolveIndividualStatus(item) == DataExchangeConsumeMappingStatus.PendingCreate);
        // Covers all three linked statuses, so LinkedCount is at least FullyLinkedCount +
        // WriteIncompleteCount.
        var linkedCount = mappings.Count(item =>
        {
            var status = ResolveIndividualStatus(item);
            return status == DataExchangeConsumeMappingStatus.FullyLinked
                   || status == DataExchangeConsumeMappingStatus.LinkedWriteMetadataMissing
                   || status == DataExchangeConsumeMappingStatus.Linked;
        });

        return new DataExchangeSelectedNodeMappingAnalysis
        {
            Mappings = mappings,
            LeafCount = leafCount,
            FullyLinkedCount = fullyLinkedCount,
            LinkedCount = linkedCount,
            WriteIncompleteCount = writeIncompleteCount,
            PendingLinkCount = pendingLinkCount,
            PendingUnlinkCount = pendingUnlinkCount,
            PendingCreateCount = pendingCreateCount,
            AggregateStatus = ResolveAggregateStatus(mappings)
        };
    }

    /// <summary>
    /// With no rows the result is NotLinked, and when all rows share one status that status is
    /// returned. Otherwise any pending status makes the result Mixed.
    /// </summary>
    private static DataExchangeConsumeMappingStatus ResolveAggregateStatus(IReadOnlyList<DataExchangeConsumeMappingSnapshot> mappings)
    {
        if (mappings is null || mappings.Count == 0)
            return DataExchangeConsumeMappingStatus.NotLinked;

        var statuses = mappings.Select(ResolveIndividualStatus).ToHashSet();
        if (statuses.Count == 1)
            return statuses.First();

        if (statuses.Any(item => item == DataExchangeConsumeMappingStatus.PendingCreate
                                  || item == DataExchangeConsumeMappingStatus.PendingLink
                                  || item == DataExchangeConsumeMappingStatus.PendingUnlink))
        {
            return DataExchangeConsumeMappingStatus.Mixed;
        }

        // If no row is pending but write metadata is missing beside fully linked rows, the write
        // gap is reported. A Linked row may also be present. A mix without both of these, such as
        // Linked with FullyLinked, falls to Mixed.
        if (statuses.Contains(DataExchangeConsumeMappingStatus.LinkedWriteMetadataMissing)
            && statuses.Contains(DataExchangeConsumeMappingStatus.FullyLinked))
        {
            return DataExchangeConsumeMappingStatus.LinkedWriteMetadataMissing;
        }

        return DataExchangeConsumeMappingStatus.Mixed;
    }

    /// <summary>
    /// An empty group counts as Applied. Only a unanimous PendingUnlink or PendingCreate keeps that
    /// state. Otherwise any create or link wins as PendingLink: [PendingCreate, Applied] and
    /// [PendingUnlink, PendingLink] both give PendingLink, while [PendingUnlink, Applied] gives
    /// PendingUnlink.
    /// </summary>
    private static DataExchangeConsumeMappingState ResolveStructureRowState(IReadOnlyList<DataExchangeConsumeMappingSnapshot> rows)
    {
        if (rows is null || rows.Count == 0)
            return DataExchangeConsumeMappingState.Applied;

        if (rows.All(item => item.State == DataExchangeConsumeMappingState.PendingUnlink))
            return DataExchangeConsumeMappingState.PendingUnlink;

        if (rows.All(item => item.State == DataExchangeConsumeMappingState.PendingCreate))
            return DataExchangeConsumeMappingState.PendingCreate;

        if (rows.Any(item => item.State == DataExchangeConsumeMappingState.PendingCreate
                             || item.State == DataExchangeConsumeMappingState.PendingLink))
        {
            return DataExchangeConsumeMappingState.PendingLink;
        }

        if (rows.Any(item => item.State == DataExchangeConsumeMappingState.PendingUnlink))
            return DataExchangeConsumeMappingState.PendingUnlink;

        return DataExchangeConsumeMappingState.Applied;
    }

    private static string BuildStructureStatusReason(
        int mappedCount,
        int leafCount,
        int writeReadyCount,
        int rowCount)
    {
        // Invariant culture keeps the numbers in the reason text the same under every UI culture.
        return string.Format(
            CultureInfo.InvariantCulture,
            "{0}/{1} mapped, {2}/{3} write-ready",
            mappedCount,
            leafCount,
            writeReadyCount,
            rowCount);
    }

    private static bool IsSameConnection(string? left, string? right)
    {
        return string.Equals((left ?? "").Trim(), (right ?? "").Trim(), StringComparison.OrdinalIgnoreCase);
    }

    private static string NormalizeConnectionName(string? value)
    {
        // Upper-casing gives key text that does not depend on case; matching rows instead goes
        // through IsSameConnection, which compares without regard to case.
        return (value ?? "").Trim().ToUpperInvariant();
    }

    private static string NormalizeRemotePath(string? value)
    {
        return NamespacePathValidator.NormalizePath(value);
    }

    private static string NormalizeLocalPath(string? value)
    {
        var normalized = (value ?? "").Trim();
        // At most one leading "@" or "#" is removed and the rest is trimmed again, so " @ Tank1 "
        // becomes "Tank1" and "@#x" becomes "#x".
        if (normalized.StartsWith("@", StringComparison.Ordinal) || normalized.StartsWith("#", StringComparison.Ordinal))
            normalized = normalized[1..].Trim();

        return normalized;
    }
}
