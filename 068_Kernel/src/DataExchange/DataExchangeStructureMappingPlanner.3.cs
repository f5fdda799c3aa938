/*
 * Plans local DataTypes and their fields from a consumed namespace tree, and builds the link items
 * and summary plans used for structure mapping. BuildStructureNodePlanRecursive walks a node's
 * children depth first. Tag children become scalar fields, and structure children become nested
 * types. It appends CreateDataType and CreateDataTypeField items to a caller-owned actions list
 * and advances a shared sortOrder. BuildStructureTypeName either reuses a local DataType whose
 * layout passes CanReuseExistingUdtLayout, or picks a name not yet in the shared usedTagNames set.
 * The other helpers build LinkExisting items, assemble the DataExchangeStructurePlan summary,
 * resolve DataType names, collect leaves and create in-memory sample instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data;
using System.Globalization;
using System.Linq;
using Kernel.Tag;
using ServiceCommonTypes.DataExchange;

namespace Kernel.DataExchange
{
    /// <summary>
    /// Plans structure and DataType mapping actions for consumed namespace nodes.
    /// </summary>
    public abstract partial class DataExchangeStructureMappingPlanner
    {
        /// <summary>
        /// Plans one node and returns its type name, fields, array shape and leaf count. A result
        /// with LeafCount 0 means the caller drops the node. Children are planned before this
        /// node's own CreateDataType item is added, so a nested type's actions and sort orders come
        /// before those of any type that contains it. The usedTagNames, actions and sortOrder
        /// arguments are shared across the whole recursion.
        /// </summary>
        private static StructureNodePlanResult BuildStructureNodePlanRecursive(
            NamespaceNodeMetadata node,
            string pathPrefix,
            string relativePrefix,
            string masterDataType,
            string connectionName,
            string targetDocumentName,
            string structureRootPath,
            string reviewGroupKey,
            string reviewGroupLabel,
            int remoteTimeoutMs,
            HashSet<string> usedTagNames,
            List<DataExchangeBulkPlanItem> actions,
            ref int sortOrder)
        {
            if (node == null)
            {
                return new StructureNodePlanResult();
            }

            // A referenced structure stands for another node, possibly as an array. The shape
            // comes from the reference, and the element type comes from the referenced node.
            if (TryBuildReferencedStructureTag(node, out var referencedStructure))
            {
                var referencedNode = referencedStructure.ReferencedNode;
                if (referencedNode == null)
                {
                    return new StructureNodePlanResult();
                }

                // A reference to a plain tag becomes a scalar-typed array with no new DataType. If
                // the tag's data type cannot be mapped, the reference is dropped as empty.
                if (referencedNode.NodeType == NamespaceNodeType.Tag)
                {
                    if (!DataExchangeNamespaceBulkPlanner.TryMapDataTypeToTagTypeName(referencedNode.DataType, out var scalarTypeName))
                    {
                        return new StructureNodePlanResult();
                    }

                    // LeafCount is counted under the referencing node, not the referenced one.
                    return new StructureNodePlanResult
                    {
                        TagTypeName = scalarTypeName,
                        ArrayDimension = referencedStructure.ArrayDimension,
                        ArraySize1 = referencedStructure.Size1,
                        ArraySize2 = referencedStructure.Size2,
                        ArraySize3 = referencedStructure.Size3,
                        LeafCount = CountStructureLeafNodes(node)
                    };
                }

                // One zero index is appended per array dimension, so a 2-D reference passes two
                // zeros. The unchanged pathPrefix means the referenced type's name seed comes from
                // the referencing node's path.
                var referencedRelativePath = AppendArrayIndexes(relativePrefix, Enumerable.Repeat(0, referencedStructure.ArrayDimension));
                var referencedResult = BuildStructureNodePlanRecursive(
                    referencedNode,
                    pathPrefix,
                    referencedRelativePath,
                    masterDataType,
                    connectionName,
                    targetDocumentName,
                    structureRootPath,
                    reviewGroupKey,
                    reviewGroupLabel,
                    remoteTimeoutMs,
                    usedTagNames,
                    actions,
                    ref sortOrder);
                // A referenced structure with no mappable leaves is dropped rather than producing
                // an empty field.
                if (referencedResult == null || referencedResult.LeafCount == 0)
                {
                    return new StructureNodePlanResult();
                }

                // The type and reuse flag are taken from the referenced plan, while the array
                // shape is taken from the reference. LeafCount is again counted under this node.
                return new StructureNodePlanResult
                {
                    TagTypeName = referencedResult.TagTypeName,
                    ReusesExistingDataType = referencedResult.ReusesExistingDataType,
                    Fields = referencedResult.Fields,
                    ArrayDimension = referencedStructure.ArrayDimension,
                    ArraySize1 = referencedStructure.Size1,
                    ArraySize2 = referencedStructure.Size2,
                    ArraySize3 = referencedStructure.Size3,
                    LeafCount = CountStructureLeafNodes(node)
                };
            }

            var fieldSpecs = new List<UdtFieldSpec>();
            var totalLeafCount = 0;
            // If field names cannot be built, the whole node is abandoned. Children that get no
            // field name from the map are skipped below.
            if (!TryBuildChildFieldNames(node, out var childFieldNames, out _))
            {
                return new StructureNodePlanResult();
            }

            IEnumerable<NamespaceNodeMetadata> children = node.Children;
            foreach (var child in children ?? Enumerable.Empty<NamespaceNodeMetadata>())
            {
                if (child == null || !childFieldNames.TryGetValue(child, out var fieldName))
                {
                    continue;
                }

                var childRelative = BuildRelativePath(relativePrefix, fieldName);
                // A tag child adds one scalar field and one leaf. A tag whose DataType cannot be
                // mapped is skipped silently and contributes no leaf.
                if (child.NodeType == NamespaceNodeType.Tag)
                {
                    if (DataExchangeNamespaceBulkPlanner.TryMapDataTypeToTagTypeName(child.DataType, out var childTypeName))
                    {
                        fieldSpecs.Add(new UdtFieldSpec
                        {
                            Name = fieldName,
                            TypeName = childTypeName
                        });
                        totalLeafCount++;
                    }
                    continue;
                }

                // Non-tag children that are not structure-linkable add nothing.
                if (!IsStructureLinkable(child))
                {
                    continue;
                }

                // The absolute path and the relative path are both passed down, so nested type
                // names are seeded from the full path.
                var childStructurePath = MergePaths(pathPrefix, childRelative);
                var childResult = BuildStructureNodePlanRecursive(
                    child,
                    childStructurePath,
                    childRelative,
                    masterDataType,
                    connectionName,
                    targetDocumentName,
                    structureRootPath,
                    reviewGroupKey,
                    reviewGroupLabel,
                    remoteTimeoutMs,
                    usedTagNames,
                    actions,
                    ref sortOrder);
                // Children that yield no leaves add no field, so empty branches never become empty
                // members.
                if (childResult == null || childResult.LeafCount == 0)
                {
                    continue;
                }

                // The nested field carries the child's type name and array shape, so a referenced
                // array child becomes an array field.
                fieldSpecs.Add(new UdtFieldSpec
                {
                    Name = fieldName,
                    TypeName = childResult.TagTypeName,
                    ArrayDimension = childResult.ArrayDimension,
                    ArraySize1 = childResult.ArraySize1,
                    ArraySize2 = childResult.ArraySize2,
                    ArraySize3 = childResult.ArraySize3
                });
                totalLeafCount += childResult.LeafCount;
            }

            // With no usable fields, no DataType is planned and the caller sees LeafCount 0.
            if (fieldSpecs.Count == 0)
            {
                return new StructureNodePlanResult();
            }

            // The name is chosen only after the fields are known, because reuse depends on
            // matching that field layout.
            var udtName = BuildStructureTypeName(pathPrefix, fieldSpecs, usedTagNames, out var reuseExisting);
            // A reused type emits no actions, but its name is still returned so the parent can use
            // it as a field type.
            if (!reuseExisting)
            {
                // Every item for a new type shares the connection, root path and master-DataType
                // mapping key. Each item takes the next sortOrder, so the fields follow their type
                // in order.
                actions.Add(new DataExchangeBulkPlanItem
                {
                    Action = "CreateDataType",
                    LocalTagName = udtName,
                    DataType = udtName,
                    GeneratedLocalPath = udtName,
                    RemoteNamespacePath = BuildNamespacePath(node),
                    NamespacePath = BuildNamespacePath(node),
                    ConnectionName = connectionName ?? "",
                    TargetDocumentName = targetDocumentName ?? "",
                    StructureRootPath = structureRootPath,
                    MappingRemotePath = structureRootPath,
                    MappingLocalPath = masterDataType,
                    LocalMappingKey = DataExchangeConsumeMappingAnalyzer.BuildLocalMappingKey(connectionName, structureRootPath, masterDataType),
                    ReviewGroupKey = reviewGroupKey,
                    ReviewGroupLabel = reviewGroupLabel,
                    CanApply = true,
                    IsSelectedForApply = true,
                    SortOrder = sortOrder++
                });

                // One CreateDataTypeField item is added per field, in child order. The
                // LocalTagName has the form type name, a dot, then the field name.
                foreach (var field in fieldSpecs)
                {
                    actions.Add(new DataExchangeBulkPlanItem
                    {
                        Action = "CreateDataTypeField",
                        LocalTagName = udtName + "." + field.Name,
                        DataType = field.TypeName,
                        ParentDataTypeName = udtName,
                        FieldName = field.Name,
                        FieldTypeName = field.TypeName,
                        ArrayDimension = field.ArrayDimension,
                        ArraySize1 = field.ArraySize1,
                        ArraySize2 = field.ArraySize2,
                        ArraySize3 = field.ArraySize3,
                        GeneratedLocalPath = udtName + "." + field.Name,
                        RemoteNamespacePath = BuildNamespacePath(node),
                        NamespacePath = BuildNamespacePath(node),
                        ConnectionName = connectionName ?? "",
                        TargetDocumentName = targetDocumentName ?? "",
                        StructureRootPath = structureRootPath,
                        MappingRemotePath = structureRootPath,
                        MappingLocalPath = masterDataType,
                        LocalMappingKey = DataExchangeConsumeMappingAnalyzer.BuildLocalMappingKey(connectionName, structureRootPath, masterDataType),
                        ReviewGroupKey = reviewGroupKey,
                        ReviewGroupLabel = reviewGroupLabel,
                        CanApply = true,
                        IsSelectedForApply = true,
                        SortOrder = sortOrder++
                    });
                }
            }

            // The returned Fields list is the same list used for the field items above.
            return new StructureNodePlanResult
            {
                TagTypeName = udtName,
                ReusesExistingDataType = reuseExisting,
                Fields = fieldSpecs,
                LeafCount = totalLeafCount
            };
        }

        /// <summary>
        /// Picks the DataType name for a planned structure, seeded from its path. Reuse happens
        /// only when a local type of that exact seed exists and its layout matches. Reuse also
        /// records the name in usedTagNames, so later structures in the same plan cannot generate a
        /// new type with that name.
        /// </summary>
        private static string BuildStructureTypeName(
            string structurePath,
            IReadOnlyList<UdtFieldSpec> fieldSpecs,
            HashSet<string> usedTagNames,
            out bool reuseExisting)
        {
            reuseExisting = false;
            var typeName = BuildSafeTagTypeNameSeed(structurePath);
            if (LocalDataTypeExists(typeName) && CanReuseExistingUdtLayout(typeName, fieldSpecs))
            {
                reuseExisting = true;
                usedTagNames.Add(typeName);
                return typeName;
            }

            // Collision checks use only usedTagNames and ignore local DataTypes. A seed that
            // exists locally with a different layout can therefore still be returned unchanged if
            // the plan has not used it.
            var candidate = typeName;
            var suffix = 2;
            // Suffixes start at 2: if "Pump" and "Pump_2" are already used, the name becomes
            // "Pump_3".
            while (usedTagNames.Contains(candidate))
            {
                candidate = string.Format(CultureInfo.InvariantCulture, "{0}_{1}", typeName, suffix++);
            }

            usedTagNames.Add(candidate);
            return candidate;
        }

        /// <summary>
        /// Matches the trimmed name case-insensitively against TagManager.UDTList and returns the
        /// listed spelling. For example, " motor " returns "Motor" when the list holds "Motor". An
        /// unknown name or a null list returns the trimmed input, and a blank name returns "".
        /// </summary>
        private static string ResolveExistingDataTypeName(string masterDataType)
        {
            var trimmed = (masterDataType ?? "").Trim();
            if (string.IsNullOrWhiteSpace(trimmed))
            {
                return "";
            }

            return TagManager.UDTList?.FirstOrDefault(
                name => string.Equals(name, trimmed, StringComparison.OrdinalIgnoreCase)) ?? trimmed;
        }

        /// <summary>
        /// Creates a tag instance of an existing DataType, shaped like the node's
        /// referenced-structure array when it has one. The out sizes report that shape and stay
        /// zero for a plain structure. A blank type name fails early with a message and a null
        /// result.
        /// </summary>
        private static object CreateStructureMeasurementInstance(
            NamespaceNodeMetadata node,
            string typeName,
            out int arrayDimension,
            out int size1,
            out int size2,
            out int size3,
            out string error)
        {
            arrayDimension = 0;
            size1 = 0;
            size2 = 0;
            size3 = 0;
            error = "";
            if (string.IsNullOrWhiteSpace(typeName))
            {
                error = "Selected existing DataType is required.";
                return null;
            }

            object instance;
            if (TryBuildReferencedStructureTag(node, out var referencedStructure))
            {
                arrayDimension = referencedStructure.ArrayDimension;
                size1 = referencedStructure.Size1;
                size2 = referencedStructure.Size2;
                size3 = referencedStructure.Size3;
                // Dimensions 2 and 3 use the matching overloads. Any other value, including 0 and
                // 1, uses the single-size overload with size1.
                switch (arrayDimension)
                {
                    case 2:
                        instance = TagFactory.CreateTag(typeName, size1, size2);
                        break;
                    case 3:
                        instance = TagFactory.CreateTag(typeName, size1, size2, size3);
                        break;
                    default:
                        instance = TagFactory.CreateTag(typeName, size1);
                        break;
                }
            }
            else
            {
                instance = TagFactory.CreateTag(typeName);
            }

            // The message is set but the null instance is still returned, so callers must check
            // both.
            if (instance == null)
            {
                error = string.Format(CultureInfo.InvariantCulture, "Could not create an in-memory sample using existing DataType '{0}'.", typeName);
            }

            return instance;
        }

        /// <summary>
        /// An existing type is reusable only if every expected field exists in it with the same
        /// array-or-scalar kind, the same shape and the same normalized type name, compared
        /// case-insensitively. Extra fields in the existing type do not block reuse. A null or
        /// empty expected list returns true whenever the type's manager is found.
        /// </summary>
        private static bool CanReuseExistingUdtLayout(
            string typeName,
            IReadOnlyList<UdtFieldSpec> expectedFields)
        {
            var manager = TagManager.GetManager((typeName ?? "").Trim(), true);
            if (manager == null)
            {
                return false;
            }

            foreach (var field in expectedFields ?? Array.Empty<UdtFieldSpec>())
            {
                if (field == null || !manager.CheckExists(field.Name))
                {
                    return false;
                }

                // A member that does not expose a type string cannot be compared and blocks reuse.
                var existingTag = manager.Get(field.Name);
                if (existingTag is not ITypeString existingTyped)
                {
                    return false;
                }

                // An array field needs a vector member with a matching shape and a matching
                // element type.
                if (field.ArrayDimension > 0)
                {
                    if (existingTag is not AbstractVector existingVector ||
                        !TagStructuralShapeMatches(existingVector, field.ArrayDimension, field.ArraySize1, field.ArraySize2, field.ArraySize3) ||
                        !string.Equals(NormalizeTypeName(existingVector.StringType), NormalizeTypeName(field.TypeName), StringComparison.OrdinalIgnoreCase))
                    {
                        return false;
                    }

                    continue;
                }

                // A scalar field cannot reuse a member that is a vector.
                if (existingTag is AbstractVector)
                {
                    return false;
                }

                if (!string.Equals(NormalizeTypeName(existingTyped.StringType), NormalizeTypeName(field.TypeName), StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Builds a LinkExisting item binding a local tag to a remote node. It tolerates a null
        /// node by falling back to empty strings, false flags and the defaults below. The caller
        /// supplies sortOrder, and unlike the DataType items this method does not advance it.
        /// </summary>
        private static DataExchangeBulkPlanItem BuildLinkAction(
            NamespaceNodeMetadata node,
            string connectionName,
            string localTagName,
            string targetDocumentName,
            string structureRootPath,
            string masterDataType,
            string reviewGroupKey,
            string reviewGroupLabel,
            int remoteTimeoutMs,
            int sortOrder)
        {
            // Access mode follows IsWritable, so a node that is not writable links as ReadOnly.
            var isWritable = node?.IsWritable == true;
            // A blank profile falls back to "Custom", and a blank protocol falls back to
            // "GrpcSmartView".
            var profile = string.IsNullOrWhiteSpace(node?.NamespaceProfile) ? "Custom" : node.NamespaceProfile;
            var protocol = string.IsNullOrWhiteSpace(node?.Protocol) ? "GrpcSmartView" : node.Protocol;
            return new DataExchangeBulkPlanItem
            {
                Action = "LinkExisting",
                LocalTagName = localTagName ?? "",
                TargetDocumentName = targetDocumentName ?? "",
                RemoteNamespacePath = BuildNamespacePath(node),
                NamespacePath = BuildNamespacePath(node),
                ConnectionName = connectionName ?? "",
                DataType = node?.DataType ?? "",
                Description = node?.Description ?? "",
                EngineeringUnit = node?.EngineeringUnit ?? "",
                NamespaceProfile = profile,
                Protocol = protocol,
                SourceAddress = node?.SourceAddress ?? "",
                SourceTagName = node?.SourceTagName ?? node?.Name ?? "",
                AccessMode = isWritable ? PublishAccess.ReadWrite.ToString() : PublishAccess.ReadOnly.ToString(),
                RemoteTimeoutMs = remoteTimeoutMs,
                IsOnline = node?.IsOnline == true,
                IsWritable = isWritable,
                StructureRootPath = structureRootPath,
                MappingRemotePath = structureRootPath,
                MappingLocalPath = masterDataType ?? "",
                LocalMappingKey = DataExchangeConsumeMappingAnalyzer.BuildLocalMappingKey(connectionName, structureRootPath, masterDataType),
                ReviewGroupKey = reviewGroupKey,
                ReviewGroupLabel = reviewGroupLabel,
                GeneratedLocalPath = localTagName ?? "",
                CanApply = true,
                IsSelectedForApply = true,
                SortOrder = sortOrder
            };
        }

        /// <summary>
        /// Wraps preview rows, apply rows and leaf counts into one plan. Null row lists become
        /// empty arrays, and the root path is normalized for both path fields.
        /// </summary>
        private static DataExchangeStructurePlan CreateStructurePlan(
            string structureRootPath,
            IReadOnlyList<DataExchangeStructurePreviewRow> previewRows,
            IReadOnlyList<DataExchangeBulkPlanItem> applyRows,
            int leafCount,
            int applicableLeafCount,
            string summary)
        {
            // The blocked count is clamped at zero. For example, 10 leaves with 7 applicable gives
            // 3 blocked, and 5 with 8 applicable gives 0.
            var blockedLeafCount = Math.Max(0, leafCount - applicableLeafCount);
            return new DataExchangeStructurePlan
            {
                StructureRootPath = NamespacePathValidator.NormalizePath(structureRootPath),
                MappingRemotePath = NamespacePathValidator.NormalizePath(structureRootPath),
                MappingLocalPath = ResolvePrimaryMappingLocalPath(applyRows),
                LocalMappingKey = ResolvePrimaryLocalMappingKey(applyRows),
                PreviewRows = previewRows ?? Array.Empty<DataExchangeStructurePreviewRow>(),
                ApplyRows = applyRows ?? Array.Empty<DataExchangeBulkPlanItem>(),
                LeafCount = leafCount,
                ApplicableLeafCount = applicableLeafCount,
                BlockedLeafCount = blockedLeafCount,
                Summary = summary ?? ""
            };
        }

        /// <summary>
        /// Returns the first trimmed, non-blank MappingLocalPath among the rows, or "" when none
        /// has one. Null rows are treated as blank.
        /// </summary>
        private static string ResolvePrimaryMappingLocalPath(IReadOnlyList<DataExchangeBulkPlanItem> rows)
        {
            return (rows ?? Array.Empty<DataExchangeBulkPlanItem>())
                .Select(row => (row?.MappingLocalPath ?? "").Trim())
                .FirstOrDefault(path => !string.IsNullOrWhiteSpace(path)) ?? "";
        }

        /// <summary>
        /// Works the same way for LocalMappingKey, so the plan's key comes from the first row that
        /// carries one.
        /// </summary>
        private static string ResolvePrimaryLocalMappingKey(IReadOnlyList<DataExchangeBulkPlanItem> rows)
        {
            return (rows ?? Array.Empty<DataExchangeBulkPlanItem>())
                .Select(row => (row?.LocalMappingKey ?? "").Trim())
                .FirstOrDefault(path => !string.IsNullOrWhiteSpace(path)) ?? "";
        }

        /// <summary>
        /// A null node yields an empty collection with no error. Otherwise any error from
        /// CollectStructureLeaves is passed back while the collected leaves are still returned, so
        /// callers must check the error even when leaves are present.
        /// </summary>
        private static StructureLeafCollection BuildStructureLeafCollection(
            NamespaceNodeMetadata node,
            out string error)
        {
            error = "";
            var leaves = new StructureLeafCollection();
            if (node == null)
            {
                return leaves;
            }

            CollectStructureLeaves(node, "", leaves, out error);
            return leaves;
        }
    }
}
