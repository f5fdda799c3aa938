/*
 * Plans how a remote namespace folder maps onto local tags. It checks that a folder has leaf
 * descendants, proposes unique local root and data type names, normalizes local and remote paths,
 * and builds a link plan that pairs each remote leaf with an existing local field. The link
 * planner collects the structure's leaves once and walks them in order. Each leaf gets a preview
 * row, but only leaves whose local field resolves and accepts the remote type also get a bulk link
 * item. Names are made unique against existing local tags or the tag manager's data type list.
 */
using ServiceCommonTypes.DataExchange;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Kernel.DataExchange
{

    /// <summary>
    /// 構造ノードのマッピング計画。
    /// </summary>
    public abstract partial class DataExchangeStructureMappingPlanner
    {
        /// <summary>
        /// A folder counts as linkable only when at least one leaf sits somewhere below it, so a
        /// leaf node itself or an empty folder returns false.
        /// </summary>
        public static bool IsStructureLinkable(NamespaceNodeMetadata node) => node is not null && node.NodeType == NamespaceNodeType.Folder && CountDescendantLeafTags(node) > 0;

        /// <summary>
        /// Recurses through the children and counts each leaf node as one. A null Children list
        /// counts as no children, so such a folder yields 0.
        /// </summary>
        public static int CountDescendantLeafTags(NamespaceNodeMetadata node) => node is null ? 0 : node.NodeType == NamespaceNodeType.Leaf ? 1 : (node.Children ?? Enumerable.Empty<NamespaceNodeMetadata>()).Sum(CountDescendantLeafTags);

        public static string BuildSuggestedLocalRootName(NamespaceNodeMetadata node) => BuildUniqueLocalRootTagName(GetNodeName(node));

        /// <summary>
        /// The sanitized node name gets a "DX_" prefix before being made unique among data types.
        /// </summary>
        public static string BuildSuggestedDataTypeName(NamespaceNodeMetadata node) => BuildUniqueDataTypeName("DX_" + Bellatro95NamespaceHelper.SanitizeSegment(GetNodeName(node)));

        public static string BuildUniqueLocalRootTagName(string baseName)
        {
            var candidate = Bellatro95NamespaceHelper.SanitizeSegment(baseName);
            return MakeUniqueName(candidate, tagPath => LocalTagExists(tagPath));
        }

        public static string BuildUniqueDataTypeName(string baseName)
        {
            // Snapshot of the existing data type names, compared case-insensitively, so "Tank" and
            // "tank" collide. A null list yields an empty set.
            var existing = new HashSet<string>(Kernel.Tag.TagManager.UDTList ?? Array.Empty<string>(), StringComparer.OrdinalIgnoreCase);
            return MakeUniqueName(SanitizeDataTypeName(baseName), candidate => existing.Contains(candidate));
        }

        public static Kernel.Tag.ITag? ResolveLocalLeafTag(string localPath) => ResolveLocalTagObject(localPath) as Kernel.Tag.ITag;
        // Normalize local path so [0], [1] etc. resolve.
        public static string NormalizeLocalTagPath(string localPath)
        {
            var normalized = CleanLocalPath(localPath);
            // Empty or whitespace-only input yields an empty string rather than a path.
            if (string.IsNullOrWhiteSpace(normalized)) return "";
            var segments = normalized.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.Trim()).Where(s => !string.IsNullOrEmpty(s)).ToArray();
            if (segments.Length == 0) return "";
            var result = new List<string>(segments.Length);
            foreach (var seg in segments)
            {
                // If any segment fails to parse as a name with optional indices, the whole cleaned
                // path is returned unchanged instead of a partial rebuild.
                if (!TryParseArraySegment(seg, out var baseName, out var indices))
                    return normalized;
                // Indices are rejoined comma-separated inside one pair of brackets, so base
                // "tanks" with indices 0 and 1 becomes "tanks[0,1]". A segment with no indices
                // keeps only its base name.
                result.Add(indices.Length == 0 ? baseName : baseName + "[" + string.Join(",", indices) + "]");
            }
            return string.Join(".", result);
        }
        public static bool TryBuildLocalRelativePath(NamespaceNodeMetadata root, string remoteLeafPath, out string localRelativePath)
        {
            localRelativePath = "";
            // Normalization runs before the null check on root, and the output stays empty on
            // every false return.
            var normalized = NormalizeRemotePath(remoteLeafPath);
            if (root is null) return false;
            if (string.IsNullOrWhiteSpace(normalized)) return false;

            var collection = CollectStructureLeaves(root, out var error);
            // Any collection error aborts the lookup, even if a matching leaf might exist.
            if (!string.IsNullOrWhiteSpace(error)) return false;

            // The first leaf whose stored full path equals the normalized remote path wins, and
            // any later duplicates are ignored.
            var matchedLeaf = collection.GetLeaves().FirstOrDefault(leaf => StoredPathEquals(leaf.GetNode()?.FullPath, normalized));
            if (matchedLeaf is null) return false;

            localRelativePath = matchedLeaf.GetRelativePath() ?? "";
            return !string.IsNullOrWhiteSpace(localRelativePath);
        }
        public static bool IsRemotePathUnderStructure(DataExchangeBulkPlanItem row, string? connectionName, string structureRootPath)
        {
            if (row is null) return false;
            var connAttr = (connectionName ?? "").Trim();
            // The connection filter applies only when a connection name is given. The comparison
            // trims both sides and ignores case.
            if (!string.IsNullOrEmpty(connAttr) && !string.Equals((row.ConnectionName ?? "").Trim(), connAttr, StringComparison.OrdinalIgnoreCase)) return false;
            var structureRoot = NamespacePathValidator.NormalizePath(structureRootPath);
            if (string.IsNullOrWhiteSpace(structureRoot)) return false;
            var name = NamespacePathValidator.NormalizePath(row.StructureRootPath);
            // The row's recorded structure root is checked first. If it is blank or not under the
            // root, the row's remote namespace path decides.
            if (!string.IsNullOrWhiteSpace(name) && UnderLocalPath(name, structureRoot)) return true;
            return UnderLocalPath(NamespacePathValidator.NormalizePath(row.RemoteNamespacePath), structureRoot);
        }
        public static DataExchangeStructurePlan BuildExistingStructureLinkPlan(NamespaceNodeMetadata root, string? connectionName, string localRootName, int remoteTimeoutMs)
        {
            var suggested = GetSuggestedLocalRootName(root);
            var rows = new List<DataExchangeStructurePreviewRow>();
            var linkRows = new List<DataExchangeBulkPlanItem>();
            var collection = CollectStructureLeaves(root, out var error);
            var leaves = collection.GetLeaves();
            var localRootPath = NormalizeLocalRootPath(localRootName);
            var planGroup = BuildPlanGroupName(connectionName, suggested, localRootPath, "Existing");
            var structureRootPath = BuildStructureRootPath(root, localRootPath);

            // An array index node such as 'tanks/0' is rejected before any other check, because
            // the plan expects the parent structure.
            if (IsArrayIndexSegment(GetNodeName(root)))
            {
                rows.Add(CreateIssueRow(root, "Select the parent structure node instead of an array index node."));
                return CreatePlan(suggested, rows, linkRows, CountDescendantLeafTags(root), 0, "Select the parent node, for example 'tanks' instead of 'tanks/0'.");
            }

            // This runs before the collection error check, so a folder with no leaves reports this
            // message even if collection also failed.
            if (!IsStructureLinkable(root))
                return CreatePlan(suggested, rows, linkRows, leaves.Count, 0, "Selected folder has no descendant leaf tags.");

            if (!string.IsNullOrWhiteSpace(error))
            {
                rows.Add(CreateIssueRow(root, error));
                return CreatePlan(suggested, rows, linkRows, CountDescendantLeafTags(root), 0, error);
            }

            if (string.IsNullOrWhiteSpace(localRootPath))
                return CreatePlan(suggested, rows, linkRows, leaves.Count, 0, "Select an existing structured local tag.");

            // When the local root is missing, every leaf still gets a non-linkable preview row,
            // but no folder rows are added.
            var localRootExists = LocalTagExists(localRootPath);
            if (localRootExists)
                AddFolderRows(rows, collection.GetFolders(), localRootPath);

            foreach (var leaf in leaves)
            {
                var localPath = BuildLocalTagPath(localRootPath, leaf.GetRelativePath());
                var localTag = localRootExists ? ResolveLocalLeafTag(localPath) : null;
                var remoteType = NormalizeRemoteTypeName(leaf.GetNode()?.DataType);

                if (!localRootExists)
                {
                    AddPreviewRow(rows, "Link", leaf.GetNode(), localPath, remoteType, false, "Local structure not found.");
                    continue;
                }

                if (localTag is null)
                {
                    AddPreviewRow(rows, "Link", leaf.GetNode(), localPath, remoteType, false,
                        IsOutsideLocalArrayBounds(localPath) ? "Outside local array bounds." : "Local field not found.");
                    continue;
                }

                if (!DataExchangeNamespaceBulkPlanner.IsTagTypeCompatible(localTag, leaf.GetNode()?.DataType))
                {
                    AddPreviewRow(rows, "Link", leaf.GetNode(), localPath, remoteType, false, "Type mismatch.");
                    continue;
                }

                var remoteDataType = leaf.GetNode()?.DataType;
                // A blank or "Unknown" remote type still links once the local tag passes the
                // compatibility check; only the message differs.
                var compatible = !string.IsNullOrWhiteSpace(remoteDataType) && !string.Equals(remoteDataType, "Unknown", StringComparison.OrdinalIgnoreCase);
                AddPreviewRow(rows, "Link", leaf.GetNode(), localPath, remoteType, true,
                    compatible ? "Compatible local field." : "Unknown remote type; compatible local field will be linked.");

                // The link count before adding is passed in, so the first item receives 0, the
                // next 1, and so on in leaf order.
                linkRows.Add(CreateLinkItem(
                    leaf.GetNode(),
                    connectionName,
                    localPath,
                    GetLocalTypeName(localTag),
                    suggested,
                    localRootPath,
                    planGroup,
                    structureRootPath,
                    remoteTimeoutMs,
                    linkRows.Count));
            }

            // The total uses the recursive leaf count of the root, not the collected leaves, while
            // the linked count is the number of link items.
            return CreatePlan(
                suggested,
                rows,
                linkRows,
                CountDescendantLeafTags(root),
                linkRows.Count,
                linkRows.Count == 0
                    ? "No compatible descendant leaf fields were found."
                    : $"{linkRows.Count} descendant leaf link(s) are ready for Review & Apply.");
        }
    }
}
