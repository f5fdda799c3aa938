/*
 * Turns a selected remote structure node into preview rows and bulk plan items for the structure
 * mapping tab. One planner creates a local structured tag from an existing DataType and links its
 * compatible leaf fields. Another removes the applied consume links found under the node, and a
 * ranking helper orders plan actions. Both planners collect descendant tag maps first and return
 * early through BuildStructurePlan with a blocked or unsupported preview row when the selection
 * cannot be planned. Preview rows and plan items are built side by side, and a row marked not
 * applicable gets no plan item.
 */
using Kernel.Tag;

using ServiceCommonTypes.DataExchange;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Kernel.DataExchange
{
    /// <summary>
    /// Planning helpers for the Data Exchange structure mapping tab.
    /// This file converts the selected remote structure tree node into structured tag create/link plans.
    /// </summary>
    public abstract partial class DataExchangeStructureMappingPlanner
    {
        /// <summary>
        /// Checks run in this order: array index node, linkable node, descendant collection error,
        /// root name, DataType chosen, root tag not already present, DataType still defined, array
        /// dimensions resolved. The first check that fails returns a plan with zero applicable
        /// items, so later checks never run on a bad selection. Only after every check passes does
        /// it walk the descendants.
        /// </summary>
        public static DataExchangeStructurePlan BuildStructureCreationWithExistingDataTypePlan(
            ServiceCommonTypes.DataExchange.NamespaceNodeMetadata root,
            string connectionName,
            string targetDocumentName,
            string localRootName,
            string existingDataTypeName,
            int remoteTimeoutMs)
        {
            string remote = BuildRemoteStructurePath(root);
            List<DataExchangeStructurePreviewRow> preview = new List<DataExchangeStructurePreviewRow>();
            List<DataExchangeBulkPlanItem> plan = new List<DataExchangeBulkPlanItem>();

            // Descendants are collected before the array index and linkable checks, but their
            // error is only read later, so an array index or non-linkable root reports its own
            // message instead of the collection error.
            List<TagMap> descendants = CollectDescendantTagMaps(root, out string descendants_error).ToTagMapList();
            if (IsArrayIndexSegment(GetStructureNodeName(root)))
            {
                preview.Add(BuildUnsupportedRow(
                    root,
                    "Select the parent structure node instead of an array index node."));
                // The leaf total comes from CountDescendantLeafTags here, not from the collected
                // descendant list, which may be incomplete when the node is unsupported.
                return BuildStructurePlan(remote, preview, plan, CountDescendantLeafTags(root), 0, "Select the parent node, for example 'tanks' instead of 'tanks/0'.");
            }

            if (!IsStructureLinkable(root))
            {
                // This exit reports descendants.Count as the total, unlike the other early exits,
                // which recount leaf tags from the root.
                return BuildStructurePlan(remote, preview, plan, descendants.Count, 0, "Selected folder has no descendant leaf tags.");
            }

            if (!string.IsNullOrWhiteSpace(descendants_error))
            {
                preview.Add(BuildUnsupportedRow(root, descendants_error));
                return BuildStructurePlan(remote, preview, plan, CountDescendantLeafTags(root), 0, descendants_error);
            }

            // An explicit local root name takes priority, and only a blank result falls back to a
            // name suggested from the remote node.
            string root_local_name = BuildSelectedLocalStructureName(localRootName);
            if (string.IsNullOrWhiteSpace(root_local_name))
            {
                root_local_name = BuildSuggestedLocalRootName(root);
            }

            string data_type = NormalizeDataTypeName(existingDataTypeName);
            if (string.IsNullOrWhiteSpace(data_type))
            {
                preview.Add(new DataExchangeStructurePreviewRow
                {
                    Operation = "Create root",
                    RemotePath = remote,
                    LocalPath = root_local_name,
                    DataType = "",
                    Status = "Blocked",
                    Message = "Select an existing DataType.",
                    CanApply = false
                });
                return BuildStructurePlan(remote, preview, plan, CountDescendantLeafTags(root), 0, "Select an existing DataType.");
            }

            // The plan always creates a new root tag, so an existing tag with the same local name
            // blocks it rather than being overwritten.
            if (LocalTagExists(root_local_name))
            {
                preview.Add(new DataExchangeStructurePreviewRow
                {
                    Operation = "Create root",
                    RemotePath = remote,
                    LocalPath = root_local_name,
                    DataType = data_type,
                    Status = "Blocked",
                    Message = "Local tag already exists. Use existing structure mode instead.",
                    CanApply = false
                });
                return BuildStructurePlan(remote, preview, plan, descendants.Count, 0, $"Local tag '{root_local_name}' already exists.");
            }

            if (!DataTypeExists(data_type))
            {
                preview.Add(new DataExchangeStructurePreviewRow
                {
                    Operation = "Create root",
                    RemotePath = remote,
                    LocalPath = root_local_name,
                    DataType = data_type,
                    Status = "Blocked",
                    Message = "Selected existing DataType is no longer available.",
                    CanApply = false
                });
                return BuildStructurePlan(remote, preview, plan, CountDescendantLeafTags(root), 0, $"DataType '{data_type}' is no longer available.");
            }

            int array_dimension;
            int array_size_1;
            int array_size_2;
            int array_size_3;
            string dimension_error;
            // A null result means the DataType cannot be used for this node, and dimension_error
            // carries the reason. On success, the array dimension and the three sizes are copied
            // onto the root CreateStructuredTag item.
            object existing_data_type = ResolveExistingDataType(root, data_type, out array_dimension, out array_size_1, out array_size_2, out array_size_3, out dimension_error);
            if (existing_data_type == null)
            {
                preview.Add(new DataExchangeStructurePreviewRow
                {
                    Operation = "Create root",
                    RemotePath = remote,
                    LocalPath = root_local_name,
                    DataType = data_type,
                    Status = "Blocked",
                    Message = dimension_error,
                    CanApply = false
                });
                return BuildStructurePlan(remote, preview, plan, CountDescendantLeafTags(root), 0, dimension_error);
            }

            // One review group key and label are shared by the root item and every link item, so
            // they are reviewed together as one group.
            string root_review_group_key = BuildConsumeReviewGroupKey(connectionName, remote, root_local_name, "CreateExistingDataType");
            string root_review_group_label = BuildConsumeReviewGroupLabel(root, root_local_name);

            int linkable = 0;
            // Each descendant's relative path is looked up as a field of the existing DataType. A
            // result that is not an ITag is classed as a type mismatch. A null result is classed
            // as a missing field when the path is not part of the type, and otherwise as outside
            // array bounds. Failed fields still add a preview row but no plan item.
            foreach (TagMap descendant in descendants)
            {
                string field_local_path = CombineLocalStructurePath(root_local_name, descendant.GetRelativePath());
                object field = FindDataTypeField(existing_data_type, descendant.GetRelativePath());
                ITag field_tag = field as ITag;
                string remote_data_type = DefaultDataType(descendant.GetRemoteNode()?.DataType);
                if (field_tag == null)
                {
                    string message;
                    if (field != null)
                    {
                        message = "Type mismatch.";
                    }
                    else if (!DataTypeHasFieldPath(existing_data_type, descendant.GetRelativePath()))
                    {
                        message = "Local field not found.";
                    }
                    else
                    {
                        message = "Outside local array bounds.";
                    }

                    AddPreviewRow(preview, "Link", descendant.GetRemoteNode(), field_local_path, remote_data_type, false, message);
                    continue;
                }

                // A field that exists as an ITag must also accept the remote data type, or it is
                // rejected with the same mismatch message.
                if (!DataExchangeNamespaceBulkPlanner.IsTagTypeCompatible(field_tag, descendant.GetRemoteNode()?.DataType))
                {
                    AddPreviewRow(preview, "Link", descendant.GetRemoteNode(), field_local_path, remote_data_type, false, "Type mismatch.");
                    continue;
                }

                // A missing remote type, or one equal to "Unknown" in any letter case, does not
                // block linking once the compatibility check has passed. Only the preview message
                // changes.
                bool known_remote_type = !string.IsNullOrWhiteSpace(descendant.GetRemoteNode()?.DataType)
                    && !string.Equals(descendant.GetRemoteNode().DataType, "Unknown", StringComparison.OrdinalIgnoreCase);
                AddPreviewRow(
                    preview,
                    "Link",
                    descendant.GetRemoteNode(),
                    field_local_path,
                    remote_data_type,
                    true,
                    known_remote_type ? "Compatible existing field." : "Unknown remote type; compatible existing field will be linked.");
                linkable++;
                // SortOrder starts each link at 3000000 plus the plan size so far, giving 3000000,
                // 3000001 and so on in descendant order. The root uses 2000000, and these bands
                // matter only within an action because the final sort ranks by action first.
                plan.Add(BuildStructureLinkExistingItem(
                    descendant.GetRemoteNode(),
                    connectionName,
                    field_local_path,
                    targetDocumentName,
                    remote,
                    root_local_name,
                    root_review_group_key,
                    root_review_group_label,
                    remoteTimeoutMs,
                    3000000 + plan.Count));
            }

            // When no field could be linked, an empty plan array is returned, so the root tag is
            // never created on its own. The explanatory row goes to the top of the preview.
            if (linkable == 0)
            {
                preview.Insert(0, new DataExchangeStructurePreviewRow
                {
                    Operation = "Create root",
                    RemotePath = remote,
                    LocalPath = root_local_name,
                    DataType = data_type,
                    Status = "Not applicable",
                    Message = "No compatible descendant leaf field was found in the selected existing DataType.",
                    CanApply = false
                });
                return BuildStructurePlan(remote, preview, Array.Empty<DataExchangeBulkPlanItem>(), CountDescendantLeafTags(root), 0, $"No compatible descendant leaf tag was found in DataType '{data_type}'.");
            }

            // The root row is inserted at index 0 after the loop, so it sits above the link rows
            // and is only marked Ready once at least one link succeeded.
            preview.Insert(0, new DataExchangeStructurePreviewRow
            {
                Operation = "Create root",
                RemotePath = remote,
                LocalPath = root_local_name,
                DataType = data_type,
                Status = "Ready",
                Message = "Selected existing DataType will be reused without changes.",
                CanApply = true
            });

            // Null connection and document names are stored as empty strings. The root is planned
            // under the same remote path for namespace, structure root and mapping.
            plan.Insert(0, new DataExchangeBulkPlanItem
            {
                Action = "CreateStructuredTag",
                LocalTagName = root_local_name,
                DataType = data_type,
                FieldTypeName = data_type,
                ArrayDimension = array_dimension,
                ArraySize1 = array_size_1,
                ArraySize2 = array_size_2,
                ArraySize3 = array_size_3,
                TargetDocumentName = targetDocumentName ?? "",
                RemoteNamespacePath = remote,
                NamespacePath = remote,
                ConnectionName = connectionName ?? "",
                StructureRootPath = remote,
                MappingRemotePath = remote,
                MappingLocalPath = root_local_name,
                LocalMappingKey = DataExchangeConsumeMappingAnalyzer.BuildLocalMappingKey(connectionName, remote, root_local_name),
                ReviewGroupKey = root_review_group_key,
                ReviewGroupLabel = root_review_group_label,
                GeneratedLocalPath = root_local_name,
                CanApply = true,
                IsSelectedForApply = true,
                SortOrder = 2000000
            });

            // Items are ordered by GetStructureActionOrder and then by SortOrder. The root's
            // CreateStructuredTag (rank 2) therefore comes before any item with a higher rank,
            // whatever its insertion index.
            return BuildStructurePlan(
                remote,
                preview,
                plan.OrderBy(p => GetStructureActionOrder(p.Action)).ThenBy(p => p.SortOrder).ToList(),
                CountDescendantLeafTags(root),
                linkable,
                $"{linkable} descendant leaf tag(s) can be created using existing DataType '{data_type}' and linked.");
        }

        /// <summary>
        /// Plans removal of descendant structure consume links.
        /// Only exact applied links whose remote namespace is under the selected structure are included.
        /// </summary>
        public static DataExchangeStructurePlan BuildStructureUnlinkPlan(
            ServiceCommonTypes.DataExchange.NamespaceNodeMetadata root,
            string connectionName,
            IEnumerable<Kernel.Tag.ITag> editableTags,
            string localRootName = "")
        {
            // A blank localRootName leaves the unlink unrestricted. A non-blank one limits
            // unlinking to links that resolve to that local mapping root.
            string remote = BuildRemoteStructurePath(root);
            string selected_mapping_local_path = NormalizeLocalTagPath(localRootName);
            var preview = new List<DataExchangeStructurePreviewRow>();
            var plan = new List<DataExchangeBulkPlanItem>();

            // Unlike the creation planner, there is no linkable check here. An array index node is
            // rejected before the collection error is considered.
            var linkableRemotes = CollectDescendantTagMaps(root, out string mapping_error).ToTagMapList();
            if (IsArrayIndexSegment(GetStructureNodeName(root)))
            {
                preview.Add(BuildUnsupportedRow(
                    root,
                    "Select the parent structure node instead of an array index node."));
                return BuildStructurePlan(
                    remote,
                    preview,
                    plan,
                    CountDescendantLeafTags(root),
                    0,
                    "Select the parent node, for example 'tanks' instead of 'tanks/0'.");
            }

            if (!string.IsNullOrWhiteSpace(mapping_error))
            {
                preview.Add(BuildUnsupportedRow(root, mapping_error));
                return BuildStructurePlan(
                    remote,
                    preview,
                    plan,
                    CountDescendantLeafTags(root),
                    0,
                    mapping_error);
            }
            // These are the normalized local paths of the descendant mappings, compared without
            // letter case and with blanks dropped. They decide which editable tags can belong to
            // this structure.
            var descendantTargetPaths = new HashSet<string>(
                linkableRemotes
                    .Select(mapping => NormalizeLocalTagPath(mapping.LocalPath))
                    .Where(localPath => !string.IsNullOrWhiteSpace(localPath)),
                StringComparer.OrdinalIgnoreCase);

            // A null tag list is treated as empty. Qualifying tags are grouped by their normalized
            // remote namespace path, case-insensitively, so each descendant can find every local
            // tag that consumes it.
            var tagsByRemote = (editableTags ?? Enumerable.Empty<Kernel.Tag.ITag>())
                .Where(tag => IsStructureTagAssignableToDescendantTarget(tag, descendantTargetPaths))
                .GroupBy(tag => NormalizeRemotePath(tag.RemoteNamespacePath), StringComparer.OrdinalIgnoreCase)
                .ToDictionary(group => group.Key, group => group.ToList(), StringComparer.OrdinalIgnoreCase);

            foreach (var mapping in linkableRemotes)
            {
                // The descendant's remote path is rebuilt from its node so it can be matched
                // against the grouped tag keys.
                string mapping_remote = BuildRemoteStructurePath(mapping.GetRemoteNode());
                // A descendant with no consuming tag gets a non-applicable Not linked row and no
                // plan item.
                if (!tagsByRemote.TryGetValue(mapping_remote, out var ownerCandidates) || ownerCandidates.Count == 0)
                {
                    AddPreviewRow(
                        preview,
                        "Unlink",
                        mapping.GetRemoteNode(),
                        "",
                        DefaultDataType(mapping.GetRemoteNode()?.DataType),
                        false,
                        "Not linked.");
                    continue;
                }

                int added_for_remote = 0;
                foreach (var owner in ownerCandidates)
                {
                    string localPath = BuildLocalTagPath(owner);
                    // An owner whose local path does not fit the descendant's relative path within
                    // some structure root is reported as linked outside the selection. It cannot
                    // be applied.
                    if (!TryResolveStructureMappingLocalPath(localPath, mapping.GetRelativePath(), out string mapping_local))
                    {
                        AddPreviewRow(
                            preview,
                            "Unlink",
                            mapping.GetRemoteNode(),
                            localPath,
                            DefaultDataType(mapping.GetRemoteNode()?.DataType),
                            false,
                            "Linked outside the selected structure.");
                        continue;
                    }

                    // When a local root was requested, owners that resolve to a different mapping
                    // root are skipped without any preview row. Only the check after the loop
                    // reports the outcome.
                    if (!string.IsNullOrWhiteSpace(selected_mapping_local_path)
                        && !string.Equals(mapping_local, selected_mapping_local_path, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    string groupKey = BuildConsumeReviewGroupKey(connectionName, remote, mapping_local, "Unlink");
                    string groupLabel = BuildConsumeReviewGroupLabel(root, mapping_local);
                    AddPreviewRow(
                        preview,
                        "Unlink",
                        mapping.GetRemoteNode(),
                        localPath,
                        DefaultDataType(mapping.GetRemoteNode()?.DataType),
                        true,
                        "Current link will be removed.");

                    // Each accepted owner becomes one UnlinkConsume item. ExistingNamespacePath
                    // records the owner's current remote path, and SortOrder is the running plan
                    // size, so items keep insertion order as 0, 1, 2 and so on.
                    plan.Add(new DataExchangeBulkPlanItem
                    {
                        Action = "UnlinkConsume",
                        LocalTagName = localPath,
                        TargetDocumentName = EffectiveTargetDocumentName(owner),
                        ExistingNamespacePath = NamespacePathValidator.NormalizePath(owner.RemoteNamespacePath),
                        RemoteNamespacePath = mapping_remote,
                        NamespacePath = mapping_remote,
                        ConnectionName = connectionName ?? "",
                        SourceAddress = owner.RemoteSourceAddress ?? "",
                        StructureRootPath = remote,
                        MappingRemotePath = remote,
                        MappingLocalPath = mapping_local,
                        LocalMappingKey = DataExchangeConsumeMappingAnalyzer.BuildLocalMappingKey(connectionName, remote, mapping_local),
                        ReviewGroupKey = groupKey,
                        ReviewGroupLabel = groupLabel,
                        IsWritable = false,
                        IsSelectedForApply = true,
                        CanApply = true,
                        SortOrder = plan.Count
                    });
                    added_for_remote++;
                }

                // This row appears only when a local root filter was given and no owner of this
                // descendant matched it. Without a filter, each rejected owner already has its own
                // row.
                if (added_for_remote == 0 && !string.IsNullOrWhiteSpace(selected_mapping_local_path))
                {
                    AddPreviewRow(
                        preview,
                        "Unlink",
                        mapping.GetRemoteNode(),
                        selected_mapping_local_path,
                        DefaultDataType(mapping.GetRemoteNode()?.DataType),
                        false,
                        "Selected local mapping is not linked.");
                }
            }

            // Every plan item is exactly one unlink, so the applicable count equals plan.Count.
            // The summary message switches on whether it is zero.
            return BuildStructurePlan(
                remote,
                preview,
                plan,
                CountDescendantLeafTags(root),
                plan.Count,
                plan.Count == 0
                    ? "No applied descendant consume link was found."
                    : $"{plan.Count} applied descendant consume link(s) are ready to unlink.");
        }

        /// <summary>
        /// Action names are trimmed and compared without letter case, so " linkexisting " ranks 3.
        /// Null becomes an empty string, and it and any unrecognized action rank 10, sorting after
        /// all known actions. CreateDataType and CreateDataTypeField rank 0 and 1, ahead of
        /// structured tag creation, links and unlinks.
        /// </summary>
        public static int GetStructureActionOrder(string action)
        {
            string normalized = (action ?? "").Trim();
            if (string.Equals(normalized, "CreateDataType", StringComparison.OrdinalIgnoreCase))
            {
                return 0;
            }

            if (string.Equals(normalized, "CreateDataTypeField", StringComparison.OrdinalIgnoreCase))
            {
                return 1;
            }

            if (string.Equals(normalized, "CreateStructuredTag", StringComparison.OrdinalIgnoreCase))
            {
                return 2;
            }

            if (string.Equals(normalized, "LinkExisting", StringComparison.OrdinalIgnoreCase))
            {
                return 3;
            }

            if (string.Equals(normalized, "UnlinkConsume", StringComparison.OrdinalIgnoreCase))
            {
                return 4;
            }

            return 10;
        }
    }
}
