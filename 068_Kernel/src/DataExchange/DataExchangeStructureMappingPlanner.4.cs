/*
 * Turns a remote namespace node tree into local mapping rules on a StructureRuleEmitter, with
 * field rules for leaves and array rules for dense groups of array elements. EnumerateLeafMappings
 * is the entry point: it tries the array shape first, then falls back to treating a branch as a
 * struct with sanitized field names, and recurses into children. Array handling has two passes.
 * TryDescribeGeneralizedArray measures up to three dimensions through the first element, and
 * TryRenderDescriptor then walks every element again, building indexed local paths. CountLeafPaths
 * counts leaves whose data type has a tag type name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ServiceCommonTypes.DataExchange;

namespace Kernel.DataExchange
{
    public abstract partial class DataExchangeStructureMappingPlanner
    {
        private static bool EnumerateLeafMappings(NamespaceNodeMetadata node,string? localPath,StructureRuleEmitter emitter,out string message)
        {
            // A null node adds nothing and counts as success. On failure, message carries the
            // reason from the nested call that failed.
            message = "";
            if (node == null)
            {
                return true;
            }

            if (node.NodeType == NamespaceNodeType.Leaf)
            {
                emitter.FieldRules.Add(new StructureFieldRule {RemoteNode = node,LocalPath = localPath ?? ""});
                return true;
            }

            // The array test comes before the struct path, so a branch whose children are all
            // index-named and alike becomes an array rule rather than a struct with numeric
            // fields.
            if (TryDescribeGeneralizedArray(node,out StructureArrayDescriptor descriptor))
            {
                emitter.ArrayRules.Add(new StructureArrayRule
                {
                    LocalPath = localPath ?? "",
                    Rank = descriptor.Rank,
                    Size1 = descriptor.Size1,
                    Size2 = descriptor.Size2,
                    Size3 = descriptor.Size3
                });
                // The first call has depth 0 and an empty index list, so rendering starts at the
                // outermost dimension.
                return TryRenderDescriptor(node,localPath,descriptor.Rank,0,new List<int>(),emitter,out message);
            }

            Dictionary<NamespaceNodeMetadata, string> fieldNames;
            if (!TryBuildRemoteStructFieldNames(node,out fieldNames,out message))
            {
                return false;
            }

            foreach (NamespaceNodeMetadata child in node.Children ?? Enumerable.Empty<NamespaceNodeMetadata>())
            {
                if (child == null)
                {
                    continue;
                }

                // Children with no field name are skipped. The name map is built from these same
                // children, so this only filters nodes it never recorded.
                if (!fieldNames.TryGetValue(child,out string fieldName))
                {
                    continue;
                }

                // Stops at the first failing child, and that child's message is passed up
                // unchanged.
                if (!EnumerateLeafMappings(child,CombinePath(localPath,fieldName),emitter,out message))
                {
                    return false;
                }
            }

            return true;
        }

        private static bool TryGetDenseArrayGroup(NamespaceNodeMetadata node,out List<NamespaceNodeMetadata> group)
        {
            group = new List<NamespaceNodeMetadata>();
            if (node == null)
            {
                return false;
            }

            // Null children are dropped before any check, so they neither break nor count toward
            // the group.
            List<NamespaceNodeMetadata> children = (node.Children ?? new List<NamespaceNodeMetadata>()).Where((child) => child != null).ToList();
            if (children.Count == 0)
            {
                return false;
            }

            Dictionary<int, NamespaceNodeMetadata> indexed = new Dictionary<int, NamespaceNodeMetadata>();
            foreach (NamespaceNodeMetadata child in children)
            {
                if (!TryParseArrayIndex(GetNodeName(child),out int index))
                {
                    return false;
                }

                if (indexed.ContainsKey(index))
                {
                    return false;
                }

                indexed[index] = child;
            }

            if (!indexed.ContainsKey(0))
            {
                return false;
            }

            // With unique indices that include 0, this rejects gaps. For example, names 0, 1 and 3
            // give a count of 3 against a maximum of 3 plus 1, which is 4, so they are not dense.
            if (indexed.Count != indexed.Keys.Max() + 1)
            {
                return false;
            }

            group = Enumerable.Range(0,indexed.Count).Select((index) => indexed[index]).ToList();
            // The group holds at least index 0 here, so a single element is accepted without any
            // type comparison.
            if (group.Count <= 1)
            {
                return group.Count == 1;
            }

            string fingerprint = BuildArrayTypeFingerprint(group[0]);
            // Every element must match the first element's fingerprint exactly, so a group whose
            // elements differ in type or field layout is not treated as an array.
            return group.Skip(1).All((item) => string.Equals(BuildArrayTypeFingerprint(item),fingerprint,StringComparison.Ordinal));
        }

        private static bool TryDescribeGeneralizedArray(NamespaceNodeMetadata node,out StructureArrayDescriptor descriptor)
        {
            descriptor = null;
            if (!TryGetDenseArrayGroup(node,out List<NamespaceNodeMetadata> group))
            {
                return false;
            }

            List<int> dimensionSizes = new List<int> {group.Count};
            NamespaceNodeMetadata representative = group[0];
            // Later dimensions are found only by looking inside the first element, and at most
            // three dimensions are recorded. ElementNode ends up as the innermost first element
            // that was reached.
            while (dimensionSizes.Count < 3 && representative != null && representative.NodeType == NamespaceNodeType.Branch)
            {
                if (!TryGetDenseArrayGroup(representative,out List<NamespaceNodeMetadata> nextGroup))
                {
                    break;
                }

                dimensionSizes.Add(nextGroup.Count);
                representative = nextGroup[0];
            }

            descriptor = new StructureArrayDescriptor
            {
                DimensionSizes = dimensionSizes,
                ElementNode = representative
            };
            return true;
        }

        private static bool TryRenderDescriptor(NamespaceNodeMetadata remoteNode,string? localPrefix,int rank,int depth,List<int> indices,StructureRuleEmitter emitter,out string message)
        {
            message = "";
            // The dense test is run again at each level, so a sub-branch that is not itself dense
            // fails the whole render with this message.
            if (!TryGetDenseArrayGroup(remoteNode,out List<NamespaceNodeMetadata> group))
            {
                message = "Remote array structure is no longer dense.";
                return false;
            }

            for (int i = 0; i < group.Count; i++)
            {
                // One indices list is shared down the recursion. Each index is pushed before the
                // descent and popped after it, so on return the list matches the caller's depth.
                indices.Add(i);
                // At the last dimension, each element gets its full index path. A rank of 2 with
                // sizes 2 and 3 renders the paths [0,0] through [1,2] in row-major order.
                if (depth + 1 == rank)
                {
                    if (!EnumerateLeafMappings(group[i],RenderIndexedPath(localPrefix,indices),emitter,out message))
                    {
                        return false;
                    }
                }
                else if (!TryRenderDescriptor(group[i],localPrefix,rank,depth + 1,indices,emitter,out message))
                {
                    return false;
                }

                indices.RemoveAt(indices.Count - 1);
            }

            return true;
        }

        private static string BuildArrayTypeFingerprint(NamespaceNodeMetadata node)
        {
            if (node == null)
            {
                return "";
            }

            if (node.NodeType == NamespaceNodeType.Leaf)
            {
                return "T:" + DescribeDataType(node.DataType);
            }

            IEnumerable<NamespaceNodeMetadata> children = node.Children ?? Enumerable.Empty<NamespaceNodeMetadata>();
            // Children are sorted by name, ignoring case, so the order of children does not affect
            // the fingerprint. Field names are part of it, so elements with differently named
            // fields differ.
            IEnumerable<string> fields = children.Where((child) => child != null).Select((child) => GetNodeName(child) + ":" + BuildArrayTypeFingerprint(child)).OrderBy((field) => field,StringComparer.OrdinalIgnoreCase);
            return "F(" + string.Join("|",fields) + ")";
        }

        private static bool TryBuildRemoteStructFieldNames(NamespaceNodeMetadata node,out Dictionary<NamespaceNodeMetadata,string> fieldNames,out string message)
        {
            fieldNames = new Dictionary<NamespaceNodeMetadata,string>();
            message = "";
            // The lookup ignores case, so sanitized names that differ only in case also count as a
            // collision.
            Dictionary<string,string> smartViewNames = new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase);
            IEnumerable<NamespaceNodeMetadata> children = node?.Children ?? Enumerable.Empty<NamespaceNodeMetadata>();
            foreach (NamespaceNodeMetadata child in children)
            {
                if (child == null)
                {
                    continue;
                }

                string remoteName = GetNodeName(child);
                string fieldName = SanitizeSmartViewName(remoteName);
                // Two remote names that sanitize to the same field name make the whole struct
                // fail, with a message that names both remote fields.
                if (smartViewNames.TryGetValue(fieldName,out string existingRemoteName))
                {
                    message = string.Format(CultureInfo.InvariantCulture,"Remote fields '{0}' and '{1}' collide after SmartView name sanitization as '{2}'.",existingRemoteName,remoteName,fieldName);
                    return false;
                }

                smartViewNames[fieldName] = remoteName;
                fieldNames[child] = fieldName;
            }

            return true;
        }

        private static int CountLeafPaths(NamespaceNodeMetadata node)
        {
            if (node == null)
            {
                return 0;
            }

            // Branches, including array groups, are summed over their children, so every element
            // of an array contributes its own leaves.
            if (node.NodeType != NamespaceNodeType.Leaf)
            {
                IEnumerable<NamespaceNodeMetadata> children = node.Children ?? Enumerable.Empty<NamespaceNodeMetadata>();
                return children.Sum(CountLeafPaths);
            }

            // A leaf counts only when its data type maps to a tag type name, so leaves of other
            // types add 0.
            return DataExchangeNamespaceBulkPlanner.TryMapDataTypeToTagTypeName(node.DataType,out string _) ? 1 : 0;
        }
    }
}
