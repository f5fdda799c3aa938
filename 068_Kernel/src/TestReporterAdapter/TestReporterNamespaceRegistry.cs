/*
 * Keeps an in-memory tree of namespace nodes built from slash-separated paths, indexed two ways: a
 * case-insensitive dictionary from full path to node, and a root list whose nodes hold their
 * children. Register creates any missing folders along a path and fills in the final segment as a
 * tag. Unregister removes a leaf and prunes ancestors that are left empty. Update refreshes the
 * runtime fields of a node that is already registered. Each public member normalizes its path and
 * does its work under one lock, so the dictionary and the tree change together.
 */
using ServiceCommonTypes.DataExchange;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServiceCommonTypes.DataExchange;

public sealed class NamespaceMetadataRegistry : INamespaceRegistry
{
    /// <summary>
    /// Holds the same node objects as the tree under roots. Paths that differ only in letter case
    /// resolve to one node, so they never get a second tree entry.
    /// </summary>
    private readonly Dictionary<string, NamespaceNodeMetadata> nodes = new(StringComparer.OrdinalIgnoreCase);
    private readonly List<NamespaceNodeMetadata> roots = new();
    private readonly object sync = new();

    public void Register(PublishedTagDescriptor descriptor)
    {
        if (descriptor is null || string.IsNullOrWhiteSpace(descriptor.NamespacePath)) return;
        lock (sync)
        {
            var normalized = NamespacePathValidator.NormalizePath(descriptor.NamespacePath);
            var segments = normalized.Split('/');
            var current = "";
            // Tracks the child list the next segment belongs in. It starts at the roots and moves
            // down one level per segment.
            var siblings = roots;
            NamespaceNodeMetadata? node = null;

            for (var index = 0; index < segments.Length; index++)
            {
                var segment = segments[index];
                current = string.IsNullOrEmpty(current) ? segment : current + "/" + segment;
                // For a normalized path Plant/Line1/Temp, this creates Plant and Plant/Line1 as
                // folders and Plant/Line1/Temp as the tag.
                var isTag = index == segments.Length - 1;
                // Existing nodes are reused, so registering the same path again updates the tag in
                // place and adds no duplicate to the tree.
                if (!nodes.TryGetValue(current, out node))
                {
                    // A new intermediate segment starts as a folder. An intermediate node that was
                    // already registered as a tag keeps that type, because only the final segment
                    // is rewritten below.
                    node = new NamespaceNodeMetadata { Name = segment, FullPath = current, NodeType = isTag ? NamespaceNodeType.Tag : NamespaceNodeType.Folder };
                    nodes[current] = node;
                    siblings.Add(node);
                }

                if (isTag)
                {
                    // An existing folder becomes a tag here and keeps its children. Null
                    // descriptor strings become empty, and a blank profile becomes Custom.
                    node.NodeType = NamespaceNodeType.Tag;
                    node.DataType = descriptor.DataType ?? "";
                    node.SourceApplicationName = descriptor.SourceApplicationName ?? "";
                    node.SourceMachineName = descriptor.SourceMachineName ?? "";
                    node.SourceTagName = descriptor.SourceTagName ?? "";
                    node.AccessMode = descriptor.AccessMode;
                    node.Description = descriptor.Description ?? "";
                    node.EngineeringUnit = descriptor.EngineeringUnit ?? "";
                    node.NamespaceProfile = string.IsNullOrWhiteSpace(descriptor.NamespaceProfile) ? "Custom" : descriptor.NamespaceProfile;
                    node.Protocol = "GrpcSmartView";
                    node.SourceAddress = normalized;
                    node.IsOnline = true;
                    node.IsWritable = descriptor.AccessMode == PublishAccess.Write;
                }

                siblings = node.Children;
            }
        }
    }

    public void Unregister(string namespacePath)
    {
        var normalized = NamespacePathValidator.NormalizePath(namespacePath);
        if (string.IsNullOrWhiteSpace(normalized)) return;
        lock (sync)
        {
            // Paths that were never registered are ignored.
            if (!nodes.ContainsKey(normalized)) return;

            // A tag that still has children stays as a folder, so its descendants keep their
            // place in both the lookup and the tree.
            if (nodes[normalized].Children.Count > 0) { nodes[normalized].NodeType = NamespaceNodeType.Folder; return; }

            var segments = normalized.Split('/');
            // Walks from the leaf toward the root. With tags A/B and A/C registered, unregistering
            // A/B removes B and then stops at A, which still holds C. Unregistering A/C afterwards
            // removes C and then A.
            for (var index = segments.Length - 1; index >= 0; index--)
            {
                var prefix = string.Join("/", segments.Take(index + 1));
                if (!nodes.TryGetValue(prefix, out var current)) return;
                // The childless leaf is removed. Removal stops at the first ancestor that still has
                // children or is itself a tag, so shared folders and registered tags survive.
                if (index < segments.Length - 1 && (current.Children.Count > 0 || current.NodeType == NamespaceNodeType.Tag)) return;

                // Drops the node from both the tree and the dictionary, so the two indexes stay in
                // step.
                RemoveFromParent(segments, index, current);
                nodes.Remove(prefix);
            }
        }
    }

    public void Update(DataExchangeValuePayload payload)
    {
        // Payloads for paths that are not registered are dropped, so Update never creates nodes.
        if (payload is not null && !string.IsNullOrWhiteSpace(payload.NamespacePath))
        {
            lock (sync)
            {
                if (nodes.TryGetValue(NamespacePathValidator.NormalizePath(payload.NamespacePath), out var node))
                {
                    node.IsOnline = true;
                    node.HasValue = payload.HasValue;
                    // If the payload's data type or source names are null, the stored values are
                    // kept. A null quality, by contrast, is cleared to empty.
                    node.DataType = payload.DataType ?? node.DataType;
                    node.Quality = payload.Quality ?? "";
                    node.SourceApplicationName = payload.SourceApplicationName ?? node.SourceApplicationName;
                    node.SourceMachineName = payload.SourceMachineName ?? node.SourceMachineName;
                    node.SourceTagName = payload.SourceTagName ?? node.SourceTagName;
                    node.AccessMode = payload.AccessMode;
                    node.IsWritable = payload.AccessMode == PublishAccess.Write;
                    node.LastTimestampUtc = payload.TimestampUtc;
                    node.Protocol = "GrpcSmartView";
                    // Falls back to the normalized namespace path when the payload carries no
                    // source address.
                    node.SourceAddress = string.IsNullOrWhiteSpace(payload.SourceAddress) ? NamespacePathValidator.NormalizePath(payload.NamespacePath) : payload.SourceAddress;
                }
            }
        }
    }

    public bool TryGetNode(string namespacePath, out NamespaceNodeMetadata node)
    {
        // Returns the stored node itself rather than a Clone, unlike Browse.
        lock (sync) return nodes.TryGetValue(NamespacePathValidator.NormalizePath(namespacePath), out node!);
    }

    public IReadOnlyList<NamespaceNodeMetadata> Browse(string namespacePath)
    {
        lock (sync)
        {
            var normalized = NamespacePathValidator.NormalizePath(namespacePath);
            // An empty path lists every root with its whole subtree. Any other path returns just
            // that node, with its subtree, in a one-item list, or an empty list when the path is
            // unknown.
            if (string.IsNullOrEmpty(normalized)) return roots.Select(Clone).ToList();
            return nodes.TryGetValue(normalized, out var node) ? new List<NamespaceNodeMetadata> { Clone(node) } : Array.Empty<NamespaceNodeMetadata>();
        }
    }

    private void RemoveFromParent(string[] segments, int index, NamespaceNodeMetadata node)
    {
        // Top-level nodes are kept in roots rather than in a parent's Children.
        if (index == 0)
        {
            roots.Remove(node);
            return;
        }

        // For segments A, B, C and index 2, the parent path is A/B.
        var parentPath = string.Join("/", segments.Take(index));
        if (nodes.TryGetValue(parentPath, out var parent)) parent.Children.Remove(node);
    }

    /// <summary>
    /// Copies recursively, so a returned tree shares no Children lists with the registry. A blank
    /// Protocol is reported as GrpcSmartView.
    /// </summary>
    private static NamespaceNodeMetadata Clone(NamespaceNodeMetadata source) => new()
    {
        Name = source.Name,
        FullPath = source.FullPath,
        NodeType = source.NodeType,
        DataType = source.DataType,
        SourceApplicationName = source.SourceApplicationName,
        SourceMachineName = source.SourceMachineName,
        SourceTagName = source.SourceTagName,
        AccessMode = source.AccessMode,
        Quality = source.Quality,
        LastTimestampUtc = source.LastTimestampUtc,
        HasValue = source.HasValue,
        Description = source.Description,
        EngineeringUnit = source.EngineeringUnit,
        NamespaceProfile = source.NamespaceProfile,
        Protocol = string.IsNullOrWhiteSpace(source.Protocol) ? "GrpcSmartView" : source.Protocol,
        SourceAddress = source.SourceAddress,
        IsOnline = source.IsOnline,
        IsWritable = source.IsWritable,
        SourceGroupId = source.SourceGroupId,
        SourceNodeId = source.SourceNodeId,
        SourceDeviceId = source.SourceDeviceId,
        EndpointKey = source.EndpointKey,
        LastBirthUtc = source.LastBirthUtc,
        LastDeathUtc = source.LastDeathUtc,
        LastDataUtc = source.LastDataUtc,
        IsRetained = source.IsRetained,
        Children = source.Children.Select(Clone).ToList()
    };
}
