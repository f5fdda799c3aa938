using LibUA.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Kernel.Tag;

namespace OPCUAClientEditor.Dialogs
{
    public partial class OpcUaTagIntegrationDlg
    {
        #region Browse

        /// <summary>
        /// Recursively flattens a configured tag tree into a list of leaf entries.
        /// Only nodes that are variables on the server are included.
        /// </summary>
        private void CollectTags(
            List<ArrayLeaf> results,
            BrowseNode2 browseNode,
            string parentPath,
            BrowseNode3 parentBrowseNode)
        {
            if (results == null || browseNode == null || String.IsNullOrEmpty(browseNode.Name))
                return;

            string currentPath = JoinMemberPath(parentPath, browseNode.Name);

            if (browseNode.GetOwner() != null)
            {
                // When the owner is visible and a server parent is known, every child of that
                // parent is an instance. The owner's members are collected again under each
                // instance's path, and the return keeps the single-instance pass below from also
                // running.
                if (browseNode.GetOwner().GetVisible() && parentBrowseNode != null)
                {
                    // Each child of the browsed parent gets its own copy of the members
                    foreach (var parentChild in GetSortedChildren(parentBrowseNode))
                    {
                        LoadChildren(parentChild);

                        string parentChildPath = JoinMemberPath(currentPath, GetTagName(parentChild));

                        foreach (var child in browseNode.GetOwner().GetTags())
                        {
                            var actualChild = FindChildByName(parentChild, child.Name) ?? child.GetSource();

                            CollectTags(results, child, parentChildPath, actualChild);
                        }
                    }
                    return;
                }

                // Without a browsed parent, members are looked up under the owner's connection.
                var actualParentBrowse = parentBrowseNode ?? browseNode.GetOwner().GetConnection();

                foreach (var child in browseNode.GetOwner().GetTags())
                {
                    // A configured member with no server child of the same name falls back to its
                    // own source node.
                    var actualChild = FindChildByName(actualParentBrowse, child.Name) ?? child.GetSource();

                    CollectTags(results, child, currentPath, actualChild);
                }
                return;
            }

            // Only matched Variable nodes become entries. A missing match or any other node class
            // drops the leaf without a result.
            if (parentBrowseNode == null || parentBrowseNode.GetNodeClass() != NodeClass.Variable)
                return;

            ApplyTagIfNeeded(parentBrowseNode);

            // Type defaults to "Integer", OpcUaType falls back to the server's variable type, and
            // Quantity is at least 1, so 0 or a negative count becomes 1.
            var entry = new ArrayLeaf
            {
                MemberPath = currentPath,
                Item = parentBrowseNode.GetDocumentation(),
                Type = String.IsNullOrEmpty(browseNode.Type) ? "Integer" : browseNode.Type,
                OpcUaType = String.IsNullOrEmpty(browseNode.OpcUaType) ? parentBrowseNode.VariableType : browseNode.OpcUaType,
                Quantity = Math.Max(parentBrowseNode.Quantity, 1)
            };

            entry.SetRank(parentBrowseNode.GetDepth());
            entry.SetWeight(parentBrowseNode.GetSortOrder());
            entry.SetFirstValue(parentBrowseNode.GetAccessLevel());
            entry.SetSecondValue(parentBrowseNode.GetValueRank());

            results.Add(entry);
        }

        /// <summary>
        /// Finds a direct child browse node by its name.
        /// </summary>
        /// <param name="browseNode">The parent browse node to search within.</param>
        /// <param name="name">The name to match against each child.</param>
        /// <returns>The matching child, or <c>null</c> if not found or either argument is null or empty.</returns>
        private BrowseNode3 FindChildByName(BrowseNode3 browseNode, string name)
        {
            var matcher = new ChildPathMatcher();
            matcher.Owner = this;
            matcher.ExpectedPath = name;

            // A null parent or an empty name returns null before any children are loaded.
            if (browseNode == null || string.IsNullOrEmpty(matcher.ExpectedPath))
                return null;

            LoadChildren(browseNode);

            return GetNavigableChildren(browseNode).FirstOrDefault(matcher.MatchesChildPath);
        }

        /// <summary>
        /// Handles the Cancel button click, discarding changes and closing the dialog.
        /// </summary>
        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            // DisconnectClient closes the window, so the result is set first for the caller to
            // read false.
            DialogResult = false;
            DisconnectClient();
        }

        /// <summary>
        /// Disconnects and releases the OPC UA client, then closes the dialog.
        /// </summary>
        private void DisconnectClient()
        {
            if (uaClient != null)
            {
                if (uaClient.IsConnected())
                    uaClient.Disconnect();

                // Clearing the client makes later display-name reads return null instead of using
                // a dropped connection.
                uaClient = null;
            }

            base.Close();
        }

        #endregion

        #region Tag Value Types

        /// <summary>
        /// Resolves the effective type for a tag based on the tag name using the TagManager or the provided type.
        /// </summary>
        /// <param name="name">The tag name to resolve the type for.</param>
        /// <param name="type">The default type to return if the existing runtime tag is dummy or not found.</param>
        /// <returns>The existing runtime tag's type, otherwise the provided type or "Integer".</returns>
        private string GetTagDataType(string name, string type)
        {
            // An existing runtime tag that is not a dummy overrides the supplied type. Otherwise
            // the supplied type is used, or "Integer" when it is empty.
            ITag tag = TagManager.GetRuntimeTagFromTagName(name) as ITag;
            if (tag == null)
                return string.IsNullOrEmpty(type) ? "Integer" : type;

            if (TagManager.IsDummyTag(tag))
                return string.IsNullOrEmpty(type) ? "Integer" : type;

            return tag.StringType;
        }

        #endregion

        #region Status Code Helpers

        private bool IsStatusGood(uint status)
        {
            // Zero is accepted directly, before the library check.
            if (status == 0)
                return true;

            return Types.StatusCodeIsGood(status);
        }

        private string FormatStatusCode(uint status)
        {
            // Only exact values of the StatusCode enum get a name. Any other code prints its hex
            // twice, in the form "0x{code} (0x{code})".
            if (Enum.IsDefined(typeof(StatusCode), status))
            {
                StatusCode code = (StatusCode)status;
                return $"{code} (0x{status:X8})";
            }

            return $"0x{status:X8} (0x{status:X8})";
        }

        #endregion

        #region Node Display Helpers

        private string FormatNodeId(NodeId id)
        {
            return id?.ToString() ?? "";
        }

        /// <summary>
        /// Returns the first non-good code in argument order and skips null values or values
        /// without a code. Null means no bad code was found.
        /// </summary>
        private uint? GetFirstBadStatus(params DataValue[] values)
        {
            if (values == null)
                return null;

            foreach (var value in values)
            {
                if (value == null || value.StatusCode == null)
                    continue;

                if (!IsStatusGood(value.StatusCode.Value))
                    return value.StatusCode.Value;
            }

            return null;
        }

        /// <summary>
        /// Resolves a readable name for a node: a built-in type name, else the server's display name,
        /// else the node id itself. Results are cached per node id.
        /// </summary>
        private string ResolveDisplayName(NodeId id)
        {
            if (id == null)
                return "";

            // Every outcome is cached under the id's string form, including the fallback to the id
            // text. A failed server read is therefore not retried for that id.
            string cacheKey = id.ToString();

            if (NodeAttributes.TryGetValue(cacheKey, out string cached))
                return cached;

            string result = GetBuiltInTypeName(id);

            if (string.IsNullOrEmpty(result))
                result = ReadDisplayName(id);

            if (string.IsNullOrEmpty(result))
                result = cacheKey;

            NodeAttributes[cacheKey] = result;

            return result;
        }

        private string GetBuiltInTypeName(NodeId id)
        {
            if (id == null)
                return null;

            // Standard OPC UA built-in types live in NS0; custom types live in higher namespaces
            if (id.NamespaceIndex == 0 && id.IdType == NodeIdNetType.Numeric)
            {
                switch (id.NumericIdentifier)
                {
                    case 1:
                        return "Boolean";
                    case 2:
                        return "SByte";
                    case 3:
                        return "Byte";
                    case 4:
                        return "Int16";
                    case 5:
                        return "UInt16";
                    case 6:
                        return "Int32";
                    case 7:
                        return "UInt32";
                    case 8:
                        return "Int64";
                    case 9:
                        return "UInt64";
                    case 10:
                        return "Float";
                    case 11:
                        return "Double";
                    case 12:
                        return "String";
                    case 13:
                        return "DateTime";
                    case 14:
                        return "Guid";
                    case 15:
                        return "ByteString";
                    case 22:
                        return "Structure";
                    case 24:
                        return "BaseDataType";
                }
            }

            return null;
        }

        private string ReadDisplayName(NodeId id)
        {
            // Fetch the node from the server to get its DisplayName
            DataValue[] values = uaClient?.ReadAttributes(id, new NodeAttribute[] { NodeAttribute.DisplayName });

            // A failed read of the whole request yields null, so the caller falls back to the id
            // text.
            if (uaClient == null || !IsStatusGood((uint)uaClient.LastReadStatus))
                return null;

            DataValue value = values != null && values.Length > 0 ? values[0] : null;

            // A bad status on the single value also yields null. A missing status is accepted.
            if (value != null && value.StatusCode.HasValue && !IsStatusGood(value.StatusCode.Value))
                return null;

            // DisplayName normally arrives as LocalizedText, and only its Text is used. Any other
            // value type falls back to ToString.
            var displayName = value?.Value as LocalizedText;
            if (displayName != null)
                return displayName.Text;

            if (value == null)
                return null;

            return value.Value?.ToString();
        }

        /// <summary>
        /// dimensionType picks how many factors are multiplied, and unknown types count as 1. For
        /// example, type 3 with 4, 2 and 5 gives 40. The int products are not overflow-checked in
        /// the default context.
        /// </summary>
        private int MultiplyDimensions(int dimensionType, int size, int en, int ew)
        {
            switch (dimensionType)
            {
                default:
                case 0:
                    return 1;
                case 1:
                    return size;
                case 2:
                    return size * en;
                case 3:
                    return size * en * ew;
            }
        }

        private string ResolveVariableType(BrowseNode3 item)
        {
            if (item == null)
                return "OPCUA_DT";

            // When IsBlankOrStructure rejects the variable type, the node's description or name is
            // used as the type.
            if (!IsBlankOrStructure(item.VariableType))
                return item.VariableType;

            return GetTagName(item);
        }

        /// <summary>
        /// Returns the node's description if it has one, otherwise its name.
        /// </summary>
        private string GetTagName(BrowseNode3 item)
        {
            if (item == null)
                return "";

            return string.IsNullOrEmpty(item.GetDescription()) ? item.Name : item.GetDescription();
        }

        /// <summary>
        /// Returns the tag name with any trailing numeric array index (e.g. <c>"_3"</c>) removed.
        /// </summary>
        private string GetBaseTagName(BrowseNode3 item)
        {
            return StripIndexSuffix(GetTagName(item));
        }

        private string StripIndexSuffix(string name)
        {
            if (string.IsNullOrEmpty(name))
                return name;

            // Only the part after the last underscore is tested. "Motor_3" becomes "Motor" and
            // "A_1_2" becomes "A_1". "_3", "Motor_" and "Motor_3a" are returned unchanged.
            int separator = name.LastIndexOf('_');

            if (separator <= 0 || separator >= name.Length - 1)
                return name;

            if (!name.Substring(separator + 1).All(char.IsDigit))
                return name;

            return name.Substring(0, separator);
        }

        #endregion

    }
}
