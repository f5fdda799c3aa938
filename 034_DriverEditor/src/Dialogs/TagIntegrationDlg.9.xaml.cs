/*
 * Turns a tree of tag nodes into nested data type definitions. BuildUdtMembers adds each leaf as a
 * member directly, and for each non-leaf node it builds a child definition by recursing. At the
 * same time, CollectLeaves copies every leaf below that node into the parent's flat Leaves list
 * under dotted paths. ResolveDataTypeName and ApplyTypeNames replace generic names like empty,
 * UDT, STRUCT or array names by falling back through other node data. The family checks look for
 * substrings in NMEA2GNVLx. FormatS7TypeName reformats type names only when the Siemens TIA check
 * passes.
 */
#pragma warning disable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DriverEditor.Dialogs
{
    public partial class TagIntegrationDlg : Window
    {
        /// <summary>
        /// Adds node to definition: a leaf becomes both a Members entry and a Leaves entry, and a
        /// structure becomes a Members entry that carries its own recursively built child
        /// definition.
        /// </summary>
        private void BuildUdtMembers(TagIntegrationDlg.DataTypeDefinition definition, TagIntegrationDlg.TagNode node, string parentPath)
        {
            string name;
            string memberPath;
            if (definition == null)
            {
                return;
            }
            if (node == null)
            {
                return;
            }
            // A node for which GetIsSelected returns true is skipped together with its whole
            // subtree, and nothing is added for it.
            if (node.GetIsSelected())
            {
                return;
            }
            // Nodes whose sanitized name comes back empty are dropped, so memberPath never holds
            // an empty segment.
            name = SanitizeTagName2(node.Name);
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            // With parentPath "Motor" and name "Speed", memberPath becomes "Motor.Speed", and with
            // an empty parentPath it is just "Speed".
            if (string.IsNullOrEmpty(parentPath))
            {
                memberPath = name;
            }
            else
            {
                memberPath = parentPath + "." + name;
            }
            if (node.IsLeaf)
            {
                // The member entry stores only the short name, while the leaf entry below stores
                // the full dotted memberPath and the addressing details.
                definition.Members.Add(new TagIntegrationDlg.DefinitionHolder
                {
                    Name = name,
                    Type = ResolveTagType(node.SVType),
                    PlcType = node.PlcType,
                });
                definition.Leaves.Add(new TagIntegrationDlg.LeafDefinition
                {
                    MemberPath = memberPath,
                    Address = node.Address,
                    Type = ResolveTagType(node.SVType),
                    PlcType = node.PlcType,
                    TagType = GetTagType(node),
                    Quantity = GetQuantity(node),
                });
                return;
            }
            // When Address is null, InstanceName falls back to BuildMemberPath. Name and
            // SourceDataTypeName start out equal here.
            TagIntegrationDlg.DataTypeDefinition childDefinition = new TagIntegrationDlg.DataTypeDefinition
            {
                Name = ResolveDataTypeName(node),
                InstanceName = node.Address ?? BuildMemberPath(node),
                Address = node.Address,
                RelationId = GetUdtId(node),
                SourceDataTypeName = ResolveDataTypeName(node),
            };
            System.Collections.ObjectModel.ObservableCollection<TagIntegrationDlg.TagNode> children = node.Children;
            // The filter delegate is read from a static cache and stored there on first use, so
            // later calls reuse the same instance.
            System.Func<TagIntegrationDlg.TagNode, bool> filter =
                TagIntegrationDlg.DelegateCache.NodeIsNotMatchedStrictFunc;
            if (filter == null)
            {
                filter = TagIntegrationDlg.DelegateCache.Instance.NodeIsNotMatchedStrict;
                TagIntegrationDlg.DelegateCache.NodeIsNotMatchedStrictFunc = filter;
            }
            // Each child is handled twice. The recursive call fills childDefinition with paths
            // that restart at the child, and CollectLeaves adds the same subtree's leaves to this
            // definition's Leaves under memberPath. Leaves under a structure therefore appear in
            // both lists.
            foreach (TagIntegrationDlg.TagNode child in System.Linq.Enumerable.Where(children, filter))
            {
                BuildUdtMembers(childDefinition, child, string.Empty);
                CollectLeaves(definition.Leaves, child, memberPath);
            }
            // The structure member is appended only after its children are processed, so it
            // follows them in Members and its Definition is already filled in.
            definition.Members.Add(new TagIntegrationDlg.DefinitionHolder()
            {
                Name = name,
                Type = childDefinition.Name,
                PlcType = node.PlcType,
                Definition = childDefinition,
            });
        }
        /// <summary>
        /// Walks the same tree shape as BuildUdtMembers but only gathers leaf entries with full
        /// dotted paths, and it builds no definitions or members.
        /// </summary>
        private void CollectLeaves(System.Collections.Generic.List<TagIntegrationDlg.LeafDefinition> leaves, TagIntegrationDlg.TagNode node, string parentPath)
        {
            string name;
            string memberPath;
            if (leaves == null)
            {
                return;
            }
            if (node == null)
            {
                return;
            }
            if (node.GetIsSelected())
            {
                return;
            }
            name = SanitizeTagName2(node.Name);
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            if (string.IsNullOrEmpty(parentPath))
            {
                memberPath = name;
            }
            else
            {
                memberPath = parentPath + "." + name;
            }
            if (node.IsLeaf)
            {
                leaves.Add(new TagIntegrationDlg.LeafDefinition
                {
                    MemberPath = memberPath,
                    Address = node.Address,
                    Type = ResolveTagType(node.SVType),
                    PlcType = node.PlcType,
                    TagType = GetTagType(node),
                    Quantity = GetQuantity(node),
                });
                return;
            }
            // Children are filtered with the cached NodeIsNotMatchedFinal delegate rather than the
            // Strict one used in BuildUdtMembers. The null-coalescing assignment stores the
            // delegate on first use.
            foreach (TagIntegrationDlg.TagNode child in System.Linq.Enumerable.Where(node.Children,
                TagIntegrationDlg.DelegateCache.NodeIsNotMatchedFinalFunc ?? (TagIntegrationDlg.DelegateCache.NodeIsNotMatchedFinalFunc = TagIntegrationDlg.DelegateCache.Instance.NodeIsNotMatchedFinal)))
            {
                CollectLeaves(leaves, child, memberPath);
            }
        }
        /// <summary>
        /// Returns the first candidate that is not a generic name. It tries DataTypeName, then the
        /// "DataTypeName" attribute, then PlcType, then an Allen-Bradley UDT id, then the parent
        /// for array-named nodes, and finally the node's own name.
        /// </summary>
        private string ResolveDataTypeName(TagIntegrationDlg.TagNode node)
        {
            string attributeTypeName;
            if (node == null)
            {
                return null;
            }
            if (!IsUdtOrStructType(node.DataTypeName))
            {
                return ToSafeTagName(node.DataTypeName);
            }
            // The attribute is only used when the dictionary exists, holds the key and its value
            // is itself not generic; otherwise the search moves on to PlcType.
            if (node.GetAttributes() != null)
            {
                if (node.GetAttributes().TryGetValue("DataTypeName", out attributeTypeName))
                {
                    if (!IsUdtOrStructType(attributeTypeName))
                    {
                        return ToSafeTagName(attributeTypeName);
                    }
                }
            }
            if (!IsUdtOrStructType(node.PlcType))
            {
                return ToSafeTagName(node.PlcType);
            }
            // For example, DataTypeName "UDT", no attribute, PlcType "STRUCT", an Allen-Bradley
            // family match and UdtId "42" give "AB_UDT_42".
            if (IsAllenBradley())
            {
                if (!string.IsNullOrEmpty(GetUdtId(node)))
                {
                    return "AB_UDT_" + GetUdtId(node);
                }
            }
            string nodeName = node.Name;
            // An array-named node takes its parent's resolved type name. This recursion climbs
            // until it reaches a non-array name or a node without a parent.
            if (IsArrayName(nodeName))
            {
                if (node.GetParent() != null)
                {
                    return ResolveDataTypeName(node.GetParent());
                }
            }
            return ToSafeTagName(nodeName);
        }
        /// <summary>
        /// Replaces generic names on an existing definition with values taken from its own
        /// SourceDataTypeName or from node, and fills RelationId only when it is empty.
        /// </summary>
        private void ApplyTypeNames(TagIntegrationDlg.DataTypeDefinition definition, TagIntegrationDlg.TagNode node)
        {
            string resolvedName;
            string sourceName;
            if (definition == null)
            {
                return;
            }
            resolvedName = ResolveDataTypeName(node);
            // A generic SourceDataTypeName becomes null here, so the fallback below uses
            // resolvedName instead.
            if (IsUdtOrStructType(definition.SourceDataTypeName))
            {
                sourceName = null;
            }
            else
            {
                sourceName = ToSafeTagName(definition.SourceDataTypeName);
            }
            if (IsUdtOrStructType(definition.Name))
            {
                definition.Name = !string.IsNullOrEmpty(sourceName) ? sourceName : resolvedName;
            }
            // SourceDataTypeName is written before the final Name check, so when there is no
            // source name it copies Name as it stood at that point.
            if (!string.IsNullOrEmpty(sourceName))
            {
                definition.SourceDataTypeName = sourceName;
            }
            else
            {
                definition.SourceDataTypeName = definition.Name;
            }
            if (string.IsNullOrEmpty(definition.RelationId))
            {
                definition.RelationId = GetUdtId(node);
            }
            // After this step, Name keeps a generic value only when resolvedName is generic as
            // well.
            if (IsUdtOrStructType(definition.Name))
            {
                definition.Name = resolvedName;
            }
        }
        /// <summary>
        /// Empty or null counts as generic, so every caller treats a missing name as needing a
        /// fallback. Besides UDT and STRUCT, compared without case, array names also count.
        /// </summary>
        private bool IsUdtOrStructType(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                return true;
            }
            if (string.Equals(typeName, "UDT", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            if (string.Equals(typeName, "STRUCT", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return IsArrayName(typeName);
        }
        /// <summary>
        /// The "AB" test is case-sensitive, while "Allen" is matched without regard to case. An
        /// empty or null NMEA2GNVLx gives false.
        /// </summary>
        private bool IsAllenBradley()
        {
            if (!string.IsNullOrEmpty(NMEA2GNVLx))
            {
                if (NMEA2GNVLx.Contains("AB"))
                {
                    return true;
                }
                if (NMEA2GNVLx.Contains("Allen", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// This match is case-sensitive, so a value containing "Siemens-TIA-TLS" in the same case
        /// also passes this check.
        /// </summary>
        private bool IsSiemensTia()
        {
            if (string.IsNullOrEmpty(NMEA2GNVLx))
            {
                return false;
            }
            return NMEA2GNVLx.Contains("Siemens-TIA");
        }
        private bool IsSiemensTiaTls()
        {
            if (string.IsNullOrEmpty(NMEA2GNVLx))
            {
                return false;
            }
            return NMEA2GNVLx.Contains("Siemens-TIA-TLS", StringComparison.OrdinalIgnoreCase);
        }
        private bool IsSiemensController()
        {
            return IsSiemensTia();
        }
        /// <summary>
        /// Counts Allen-Bradley, TwinCAT ADS and Modbus Micro800 only; Siemens values are not
        /// included.
        /// </summary>
        private bool IsKnownPlcFamily()
        {
            if (IsAllenBradley())
            {
                return true;
            }
            if (IsTwinCat())
            {
                return true;
            }
            return IsModbusMicro800();
        }
        private bool IsNotSiemensController()
        {
            return !IsSiemensController();
        }
        /// <summary>
        /// Outside Siemens TIA, typeName is returned unchanged; otherwise it goes through the S7
        /// display mapping.
        /// </summary>
        private string ResolveTypeName(string category, string typeName)
        {
            if (!IsSiemensTia())
            {
                return typeName;
            }
            return FormatS7TypeName(category, typeName);
        }
        /// <summary>
        /// The Root, Area, Container and Type categories give an empty string, and DB gives
        /// "Datablock" no matmatter what typeName holds. Only other categories look at typeName.
        /// </summary>
        private static string FormatS7TypeName(object category, object typeName)
        {
            string trimmed;
            string key;
            string mapped;
            if (string.Equals((string)category, "Root", StringComparison.OrdinalIgnoreCase))
            {
                return string.Empty;
            }
            if (string.Equals((string)category, "Area", StringComparison.OrdinalIgnoreCase))
            {
                return string.Empty;
            }
            if (string.Equals((string)category, "Container", StringComparison.OrdinalIgnoreCase))
            {
                return string.Empty;
            }
            if (string.Equals((string)category, "Type", StringComparison.OrdinalIgnoreCase))
            {
                return string.Empty;
            }
            if (string.Equals((string)category, "DB", StringComparison.OrdinalIgnoreCase))
            {
                return "Datablock";
            }
            if (string.IsNullOrWhiteSpace((string)typeName))
            {
                return string.Empty;
            }
            trimmed = ((string)typeName).Trim();
            if (string.Equals(trimmed, "UNKNOWN", StringComparison.OrdinalIgnoreCase))
            {
                return string.Empty;
            }
            if (string.Equals(trimmed, "UNDEFINED", StringComparison.OrdinalIgnoreCase))
            {
                return string.Empty;
            }
            // For example, "S7_Date_And_Time" loses its prefix to become "Date_And_Time", and the
            // lookup key is "DateAndTime". When that key is not in PlcTypeDisplayNames, the
            // underscored "Date_And_Time" is returned.
            if (trimmed.StartsWith("S7_", StringComparison.OrdinalIgnoreCase))
            {
                trimmed = trimmed.Substring(3);
            }
            key = trimmed.Replace("_", string.Empty);
            if (PlcTypeDisplayNames.TryGetValue(key, out mapped))
            {
                return mapped;
            }
            return trimmed;
        }
        private bool IsTwinCat()
        {
            if (string.IsNullOrEmpty(NMEA2GNVLx))
            {
                return false;
            }
            return NMEA2GNVLx.Contains("TwinCat-ADS", StringComparison.OrdinalIgnoreCase);
        }
        private bool IsModbusMicro800()
        {
            if (string.IsNullOrEmpty(NMEA2GNVLx))
            {
                return false;
            }
            return NMEA2GNVLx.Contains("Modbus-Micro800", StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// The UdtId property takes precedence over the "UdtId" attribute, and a null node or a
        /// node with neither value gives null.
        /// </summary>
        private string GetUdtId(TagIntegrationDlg.TagNode node)
        {
            string attributeUdtId;
            if (node == null)
            {
                return null;
            }
            if (!string.IsNullOrEmpty(node.UdtId))
            {
                return ToSafeTagName(node.UdtId);
            }
            if (node.GetAttributes() != null)
            {
                // Once the attribute key is present, its value is returned through ToSafeTagName
                // even when it is empty.
                if (node.GetAttributes().TryGetValue("UdtId", out attributeUdtId))
                {
                    return ToSafeTagName(attributeUdtId);
                }
            }
            return null;
        }
    }
}
