/*
 * Builds a tree of OPC UA Object and Variable nodes from browse results and fills tag attributes
 * on Variable nodes. BrowseNodes walks each BrowseResult, filters references through
 * ShouldIncludeReference and a per-call name set, attaches new BrowseNode3 children to the given
 * parent, and follows continuation points through BrowseNext by calling itself. The node's
 * documentation holds the target id string, which ApplyTagAttributes later passes to
 * LookupTagAttributes. ApplyTagIfNeeded uses the readable flag so attributes are applied once per
 * node.
 */
using ConfigSuite;
using Kernel.Helpers;
using Kernel.Messages;
using LibUA.Core;
using System;
using System.Collections.Generic;

namespace OPCUAClientEditor.Dialogs
{
    public partial class OpcUaTagIntegrationDlg
    {
        private void BrowseNodes(BrowseResult[] e, BrowseNode3 k)
        {
            if (e == null)
                return;

            // Holds browse names already added in this call, compared case-insensitively, so
            // "Pump" and "PUMP" count as one child; a recursive call for a continuation page
            // starts with its own empty set.
            HashSet<string> set = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (BrowseResult browseResult in e)
            {
                if (browseResult == null)
                    continue;

                // A bad result status is shown in the error box and status bar and logged, but
                // later results in the array are still processed.
                if (!IsStatusGood(browseResult.StatusCode))
                {
                    string statusText = FormatStatusCode(browseResult.StatusCode);
                    tbConnectionError.Text = statusText;
                    SetBrowserStatus($"Browse result failed at {k.Name}: {statusText}");
                    Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, new MessageData($"OPC UA browse result failed at {k.Name}: {statusText}", "Opc Ua Client"));

                    continue;
                }

                if (browseResult.Refs == null)
                    continue;

                // Get references
                var refs = browseResult.Refs;
                for (var i = 0; i < refs.Length; i++)
                {
                    var item = refs[i];
                    if (item == null)
                        continue;

                    if (item.NodeClass != NodeClass.Object && item.NodeClass != NodeClass.Variable)
                        continue;

                    string displayText = item.DisplayName.Text;
                    string browseName = item.BrowseName.Name;
                    // DisplayName "" with BrowseName "Pump" gives display and browse "Pump";
                    // DisplayName "Pump 1" with BrowseName "" gives both as "Pump 1".
                    string display = string.IsNullOrEmpty(displayText) ? browseName : displayText;
                    string browse = !string.IsNullOrEmpty(browseName) ? browseName : display;

                    // Skips nameless entries and the entries named "Root" and "Types".
                    if (string.IsNullOrEmpty(display) || display == "Root" || display == "Types")
                        continue;

                    if (set.Contains(browse))
                        continue;

                    if (!ShouldIncludeReference(item, k, browse))
                        continue;

                    BrowseNode3 menuItem = new BrowseNode3()
                    {
                        Name = display,
                    };
                    menuItem.SetDescription(browse);
                    // The target id string goes into the documentation, which ApplyTagAttributes
                    // later uses as the lookup key.
                    menuItem.SetDocumentation(item.TargetId?.ToString() ?? "");
                    // The node id slot receives the reference type id, not the target id.
                    menuItem.SetNodeId(item.ReferenceTypeId);
                    menuItem.SetNodeClass(item.NodeClass);
                    menuItem.SetParent(k);

                    var nodeClass = item.NodeClass;
                    menuItem.DisplayType = nodeClass.ToString();

                    // Adds one child built by BrowseNode3.Create from the new node before the node
                    // is attached to k.
                    menuItem.Children.Add(BrowseNode3.Create(menuItem));
                    k.Children.Add(menuItem);
                    set.Add(browse);

                    LogWarning($"browse parent={k.Name} display={display} browse={browse} nodeClass={nodeClass} refType={FormatNodeId(item.ReferenceTypeId)} id={menuItem.GetDocumentation()}");
                }

                if (browseResult.ContinuationPoint == null)
                    continue;

                // A continuation point means the server returned only part of the references, so
                // the rest is requested with BrowseNext.
                BrowseResult[] next = uaClient.BrowseNext(new List<byte[]>() { browseResult.ContinuationPoint }, false);
                // The status is read from the client after the call and cast to uint for the same
                // check used on browse results.
                if (IsStatusGood((uint)uaClient.LastBrowseNextStatus))
                {
                    // Further pages are added under the same parent k.
                    BrowseNodes(next, k);
                    continue;
                }

                string nextStatusText = FormatStatusCode((uint)uaClient.LastBrowseNextStatus);
                tbConnectionError.Text = nextStatusText;

                SetBrowserStatus($"BrowseNext failed at {k.Name}: {nextStatusText}");
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, new MessageData($"OPC UA BrowseNext failed at {k.Name}: {nextStatusText}", "Opc Ua Client"));
            }
        }

        private bool ShouldIncludeReference(ReferenceDescription e, BrowseNode3 k, string o)
        {
            if (e == null)
                return false;

            NodeId typeNodeId = e.ReferenceTypeId;
            // A reference whose type is namespace-0 numeric id 37 through 40 or 45 is dropped.
            if (IsBuiltInTypeNodeId(typeNodeId))
                return false;

            // Under a Variable parent, children whose browse name is one of the type names in
            // IsTypeNodeName are dropped.
            if (k != null && k.GetNodeClass() == NodeClass.Variable && IsTypeNodeName(o))
                return false;

            return true;
        }

        private bool IsBuiltInTypeNodeId(NodeId e)
        {
            uint? k = GetNumericNodeId(e);
            if (!k.HasValue)
                return false;

            uint o = k.Value;

            if (o >= 37 && o <= 40 ||
                o == 45)
            {
                return true;
            }

            return false;
        }

        private uint? GetNumericNodeId(NodeId e)
        {
            // Only namespace-0 numeric ids yield a number; string, GUID or opaque ids and other
            // namespaces give null, so IsBuiltInTypeNodeId returns false for them.
            if (e == null || e.NamespaceIndex != 0 || e.IdType != NodeIdNetType.Numeric)
                return null;

            return e.NumericIdentifier;
        }

        private bool IsTypeNodeName(string e)
        {
            if (string.IsNullOrWhiteSpace(e))
                return false;

            // Surrounding whitespace is ignored, so " DataType " matches; the comparison is
            // case-sensitive.
            string k = e.Trim();

            switch (k)
            {
                case "BaseDataType":
                case "BaseVariableType":
                case "BaseDataVariableType":
                case "PropertyType":
                case "DataType":
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }

        private void ApplyTagAttributes(BrowseNode3 k)
        {
            string variableType;
            string category;
            int quantity;
            int depth;
            int sortOrder;
            int accessLevel;
            int valueRank;
            if (k == null)
                return;

            if (k.GetNodeClass() != NodeClass.Variable)
                return;

            // Setting the readable flag first marks the node as handled, which makes
            // ApplyTagIfNeeded skip it on later calls.
            k.SetIsReadable(true);

            LookupTagAttributes(k.GetDocumentation(), out variableType, out category, out quantity, out depth, out sortOrder, out accessLevel, out valueRank);

            k.VariableType = variableType;
            k.SetCategory(category);

            string displayType;
            // An empty looked-up type keeps the display type set during browsing, such as
            // "Variable".
            if (!string.IsNullOrEmpty(variableType))
            {
                displayType = variableType;
            }
            else
            {
                displayType = k.DisplayType;
            }

            k.DisplayType = displayType;

            k.Quantity = quantity;
            k.SetDepth(depth);
            k.SetSortOrder(sortOrder);
            k.SetAccessLevel(accessLevel);
            k.SetValueRank(valueRank);
        }

        private void ApplyTagIfNeeded(BrowseNode3 k)
        {
            if (k == null)
                return;

            // A node already marked readable has had its attributes applied and is left unchanged.
            if (k.GetIsReadable())
                return;

            ApplyTagAttributes(k);
        }

        private void ExtractTagAttributes(BrowsedNode e, out string k, out string o, out int t, out int v,
            out int @as, out int by, out int ch)
        {
            // A null node gives an empty variable type, tag type "Integer", quantity 1 and zero
            // for the remaining values.
            k = e?.VariableType ?? "";
            string tagType = e != null ? e.TagType : null;
            string result = string.IsNullOrEmpty(tagType) ? "Integer" : e.TagType;
            o = result;

            // Quantity never drops below 1: a stored 0 or -3 becomes 1, 5 stays 5.
            t = Math.Max(e?.Quantity ?? 1, 1);
            v = e?.GetPosition() ?? 0;
            @as = e?.GetIndex() ?? 0;
            by = e?.GetSize() ?? 0;
            ch = e?.GetSecondValue() ?? 0;
        }
    }
}
