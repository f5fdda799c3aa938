/*
 * Plans the creation of a new local structured tag that mirrors a selected remote namespace node,
 * and the linking of that tag's descendant leaves. The method first collects the leaf mappings
 * under the node. It rejects array-index selections, nodes that cannot be linked, structure errors
 * and existing local tags by returning a plan early, with a zero create count and a message.
 * Otherwise it fills in blank root and type names with suggestions and builds the local structure
 * tree, which writes into the same bulk plan list. Finally it adds preview rows, the root creation
 * item and one link item per mappable leaf, then sorts the plan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kernel.Tag;
using ServiceCommonTypes.DataExchange;

namespace Kernel.DataExchange
{
    public abstract partial class DataExchangeStructureMappingPlanner
    {
        public static DataExchangeStructurePlan BuildStructureCreationPlan(
            NamespaceNodeMetadata root,
            string connectionName,
            string targetDocumentName,
            string localRootName,
            string rootDataTypeName,
            int remoteTimeoutMs)
        {
            string remoteRootPath = GetRemoteRootPath(root);
            List<DataExchangeStructurePreviewRow> preview = new List<DataExchangeStructurePreviewRow>();
            List<DataExchangeBulkPlanItem> bulkPlan = new List<DataExchangeBulkPlanItem>();

            string structureError;
            // Leaves are collected before any check so their count is ready for the early returns;
            // a non-blank structureError is only acted on after the array-index and linkability
            // checks.
            List<LeafTagConsumeMapping> leafMappings = CollectDescendantLeafMappings(root, out structureError).ToList();

            // An index node such as 'tanks/0' is rejected first, even if it has leaves, so the
            // user is told to pick the parent.
            if (IsArrayIndexName(GetNodeName(root)))
            {
                preview.Add(BuildStructureLevelRow(root, "Select the parent structure node instead of an array index node."));
                return BuildStructurePlan(remoteRootPath, preview, bulkPlan, CountDescendantLeafTags(root), 0, "Select the parent node, for example 'tanks' instead of 'tanks/0'.");
            }

            if (!IsStructureLinkable(root))
            {
                return BuildStructurePlan(remoteRootPath, preview, bulkPlan, leafMappings.Count, 0, "Selected folder has no descendant leaf tags.");
            }

            if (!string.IsNullOrWhiteSpace(structureError))
            {
                preview.Add(BuildStructureLevelRow(root, structureError));
                return BuildStructurePlan(remoteRootPath, preview, bulkPlan, CountDescendantLeafTags(root), 0, structureError);
            }

            // Both names are normalized first, so a value that is blank after normalizing is
            // replaced by a name suggested from the root node.
            string cleanLocalRootName = NormalizeRemotePathForPlanner(localRootName);
            string cleanDataTypeName = NormalizeRemotePathForPlanner(rootDataTypeName);
            if (string.IsNullOrWhiteSpace(cleanLocalRootName))
            {
                cleanLocalRootName = BuildSuggestedLocalRootName(root);
            }

            if (string.IsNullOrWhiteSpace(cleanDataTypeName))
            {
                cleanDataTypeName = BuildSuggestedDataTypeName(root);
            }

            // An existing local root blocks the whole plan: one non-applicable Create row is
            // returned and no bulk items are added.
            if (LocalTagExists(cleanLocalRootName))
            {
                preview.Add(new DataExchangeStructurePreviewRow
                {
                    Operation = "Create",
                    RemotePath = remoteRootPath,
                    LocalPath = cleanLocalRootName,
                    DataType = cleanDataTypeName,
                    Status = "Blocked",
                    Message = "Local tag already exists. Use existing structure mode instead.",
                    CanApply = false
                });
                return BuildStructurePlan(remoteRootPath, preview, bulkPlan, leafMappings.Count, 0, "Local tag '" + cleanLocalRootName + "' already exists.");
            }

            // The name set starts from the existing UDT list, compared ignoring case, and a null
            // list gives an empty set; BuildLocalStructureNode receives it with the shared bulk
            // plan and node counter.
            HashSet<string> usedNames = new HashSet<string>(TagManager.UDTList ?? Array.Empty<string>(), StringComparer.OrdinalIgnoreCase);
            // The same review group key and label go on the root creation item and on every leaf
            // link item, so they form one review group.
            string reviewGroupKey = BuildRemoteReviewGroupKey(connectionName, remoteRootPath, cleanLocalRootName, "Create");
            string reviewGroupLabel = BuildRemoteReviewGroupLabel(root, cleanLocalRootName);

            int structureNodeCount = 0;
            LocalStructureNode structureRoot = BuildLocalStructureNode(
                root,
                cleanDataTypeName,
                "",
                cleanLocalRootName,
                connectionName,
                targetDocumentName,
                remoteRootPath,
                reviewGroupKey,
                reviewGroupLabel,
                remoteTimeoutMs,
                usedNames,
                bulkPlan,
                ref structureNodeCount);

            // Every leaf gets a preview row, including those whose remote type does not map to a
            // tag type; those rows are marked not applicable and get no type name.
            foreach (LeafTagConsumeMapping leaf in leafMappings)
            {
                string localFieldName = BuildLocalFieldPath(cleanLocalRootName, leaf.Path);
                string remoteDataType = FormatRemoteDataType(leaf.NamespaceNode == null ? null : leaf.NamespaceNode.DataType);
                string tagTypeName;
                if (!DataExchangeNamespaceBulkPlanner.TryMapDataTypeToTagTypeName(leaf.NamespaceNode == null ? null : leaf.NamespaceNode.DataType, out tagTypeName))
                {
                    AddPreviewRow(preview, "Create field", leaf.NamespaceNode, localFieldName, remoteDataType, false, "Unknown type / Not creatable.");
                    continue;
                }

                AddPreviewRow(preview, "Create field", leaf.NamespaceNode, localFieldName, tagTypeName, true, "Creatable.");
            }

            // When nothing in the tree can be created, the preview rows are still returned, with a
            // create count of zero.
            if (structureRoot == null || structureRoot.GetCreateCount() == 0)
            {
                return BuildStructurePlan(remoteRootPath, preview, bulkPlan, leafMappings.Count, 0, "No creatable descendant leaf tag was found.");
            }

            // SortOrder 2000000 is below the 3000000-based leaf link orders, so after the final
            // sort the structure is created before any of its fields are linked.
            bulkPlan.Add(new DataExchangeBulkPlanItem
            {
                Action = "CreateStructuredTag",
                LocalTagName = cleanLocalRootName,
                DataType = structureRoot.DataTypeName,
                FieldTypeName = structureRoot.DataTypeName,
                ArrayDimension = structureRoot.ArrayDimension,
                ArraySize1 = structureRoot.ArraySize1,
                ArraySize2 = structureRoot.ArraySize2,
                ArraySize3 = structureRoot.ArraySize3,
                TargetDocumentName = targetDocumentName ?? "",
                RemoteNamespacePath = remoteRootPath,
                NamespacePath = remoteRootPath,
                ConnectionName = connectionName ?? "",
                StructureRootPath = remoteRootPath,
                MappingRemotePath = remoteRootPath,
                MappingLocalPath = cleanLocalRootName,
                LocalMappingKey = DataExchangeConsumeMappingAnalyzer.BuildLocalMappingKey(connectionName, remoteRootPath, cleanLocalRootName),
                ReviewGroupKey = reviewGroupKey,
                ReviewGroupLabel = reviewGroupLabel,
                GeneratedLocalPath = cleanLocalRootName,
                CanApply = true,
                IsSelectedForApply = true,
                SortOrder = 2000000
            });

            // The type mapping is repeated here so that link items exist only for the leaves the
            // preview marked as creatable.
            foreach (LeafTagConsumeMapping leaf in leafMappings)
            {
                string tagTypeName;
                if (!DataExchangeNamespaceBulkPlanner.TryMapDataTypeToTagTypeName(leaf.NamespaceNode == null ? null : leaf.NamespaceNode.DataType, out tagTypeName))
                {
                    continue;
                }

                string localFieldName = BuildLocalFieldPath(cleanLocalRootName, leaf.Path);
                // The sort order grows with the plan size, which keeps leaves in their collected
                // order. For example, with 4 items already in the plan, the first leaf gets
                // 3000004 and the next gets 3000005.
                bulkPlan.Add(BuildLeafLinkPlanItem(
                    leaf.NamespaceNode,
                    connectionName,
                    localFieldName,
                    targetDocumentName,
                    remoteRootPath,
                    cleanLocalRootName,
                    reviewGroupKey,
                    reviewGroupLabel,
                    remoteTimeoutMs,
                    3000000 + bulkPlan.Count));
            }

            // Items are ordered by SortOrder, and ties are broken by local tag name. The create
            // count and message come from the structure tree, while the leaf total is recounted
            // from the root.
            return BuildStructurePlan(
                remoteRootPath,
                preview,
                bulkPlan.OrderBy(x => x.SortOrder).ThenBy(x => x.LocalTagName).ToList(),
                CountDescendantLeafTags(root),
                structureRoot.GetCreateCount(),
                structureRoot.GetCreateCount() + " descendant leaf tag(s) can be created and linked.");
        }
    }
}
