/*
 * Turns browsed OPC UA nodes into import entries for the tag integration dialog. Scalar and array
 * nodes go through ImportTagsFromSource, which either creates one tag through CreateTagItem or,
 * for arrays, registers a parent tag in ParentTags and then one element tag per index string.
 * CreateTagItem checks Tags by address, so importing the same node again reuses the existing entry
 * instead of adding another. Structured nodes go through ImportStructItems, which builds a struct
 * definition, adds one row to StructImports, selects it and shows its members.
 */
#pragma warning disable CA1416 // Validate platform compatibility
#pragma warning disable CS8632 // The annotation for nullable reference types should only be used in code within a '#nullable' annotations context.
using System;
using System.Linq;
using System.Windows;

namespace OPCUAClientEditor.Dialogs
{
    public partial class OpcUaTagIntegrationDlg : Window
    {
        private void ImportTagsFromSource(BrowseNode3 node)
        {
            if (node == null) return;
            // The node's documentation string is used as the item address below, so a node without
            // one produces no tag at all.
            if (string.IsNullOrEmpty(node.GetDocumentation())) return;

            ApplyTagIfNeeded(node);
            string tagName = SanitizeTagName(GetFlattenedName(node));
            // A quantity of zero or below is raised to 1, so such nodes take the single-tag path.
            int quantity = Math.Max(node.Quantity, 1);

            if (quantity <= 1)
            {
                CreateTagItem(tagName, node.GetDocumentation(), node.GetDataTypeName(), node.VariableType, quantity,
                    node.GetDepth(), node.GetSortOrder(), node.GetAccessLevel(), node.GetValueRank());
                return;
            }

            // All four dimensions call ShouldIncludeIndex with the same four node values. When it
            // returns false, the array is treated as one-dimensional, so a quantity of 5 gives
            // dimensions 1, 5, 0, 0.
            int dim1 = ShouldIncludeIndex(node.GetDepth(), node.GetSortOrder(), node.GetAccessLevel(), node.GetValueRank())
                ? node.GetDepth()
                : 1;
            int dim2 = ShouldIncludeIndex(node.GetDepth(), node.GetSortOrder(), node.GetAccessLevel(), node.GetValueRank())
                ? node.GetSortOrder()
                : quantity;
            int dim3 = ShouldIncludeIndex(node.GetDepth(), node.GetSortOrder(), node.GetAccessLevel(), node.GetValueRank())
                ? node.GetAccessLevel()
                : 0;
            int dim4 = ShouldIncludeIndex(node.GetDepth(), node.GetSortOrder(), node.GetAccessLevel(), node.GetValueRank())
                ? node.GetValueRank()
                : 0;

            AddParentTag(tagName, node.GetDocumentation(), node.GetDataTypeName(), node.VariableType, dim1, dim2, dim3, dim4);

            // Each index string is appended to both the tag name and the address, which keeps
            // element tags distinct per index.
            foreach (string index in GetIndexStrings(dim1, dim2, dim3, dim4, quantity))
            {
                AddArrayElementTag(
                    tagName,
                    ConcatWithSuffix(tagName, index),
                    ConcatTagName(node.GetDocumentation(), index),
                    node.GetDataTypeName(),
                    node.VariableType);
            }
        }

        private Kernel.Helpers.Drivers.TagIntegrationOpcUaItem? CreateTagItem(
            string tagName,
            string address,
            string dataType,
            string variableType,
            int quantity,
            int dim1,
            int dim2,
            int dim3,
            int dim4)
        {
            var filter = new ItemAddressFilter();
            filter.ExpectedItem = address;

            if (string.IsNullOrEmpty(tagName)) return null;
            if (string.IsNullOrEmpty(filter.ExpectedItem)) return null;

            // The first tag the address filter matches is returned as is, so a repeated import
            // neither adds nor logs a second row.
            var existing = Tags.FirstOrDefault(filter.MatchesItem);
            if (existing != null) return existing;

            // An empty data type falls back to "Integer".
            var newItem = new Kernel.Helpers.Drivers.TagIntegrationOpcUaItem(tagName, string.IsNullOrEmpty(dataType) ? "Integer" : dataType, filter.ExpectedItem, variableType, "");
            newItem.Comm["Quantity"] = Math.Max(quantity, 1).ToString();
            SetArrayDimensionMeta(newItem.Comm, dim1, dim2, dim3, dim4);

            Tags.Add(newItem);
            LogTagRow(newItem);
            return newItem;
        }

        private void AddParentTag(string tagName, string address, string dataType, string variableType, int dim1, int dim2, int dim3, int dim4)
        {
            var filter = new ParentTagFilter();
            filter.ExpectedTagName = tagName;

            if (string.IsNullOrEmpty(filter.ExpectedTagName)) return;
            if (string.IsNullOrEmpty(address)) return;
            // Parent tags are checked by name, while element tags are checked by address inside
            // CreateTagItem.
            if (ParentTags.Any(filter.MatchesTagName)) return;

            var newItem = new Kernel.Helpers.Drivers.TagIntegrationOpcUaItem(filter.ExpectedTagName, string.IsNullOrEmpty(dataType) ? "Integer" : dataType, address, variableType, "");
            newItem.Comm["Quantity"] = "1";
            SetArrayDimensionMeta(newItem.Comm, dim1, dim2, dim3, dim4);
            ParentTags.Add(newItem);
        }

        private void AddArrayElementTag(string parentTagName, string tagName, string address, string dataType, string variableType)
        {
            var newItem = CreateTagItem(tagName, address, dataType, variableType, 1, 0, 0, 0, 0);
            if (newItem != null)
            {
                // These markers are also written onto an existing tag when CreateTagItem returns
                // one instead of creating it.
                newItem.Comm["__ParentArrayElement"] = "true";
                newItem.Comm["__ParentArrayTagName"] = parentTagName ?? "";
            }
        }

        private void ImportStructItems(BrowseNode3 node)
        {
            var filter = new RowAddressFilter();
            filter.AddressNode = node;

            // The measured time runs from building the definition through showing the members; the
            // early returns below skip the log.
            var stopwatch = System.Diagnostics.Stopwatch.StartNew();

            StructDefinition? dt = BuildDataTypeDefinition(filter.AddressNode);
            if (dt == null)
                return;
            if (dt.GetTags().Count == 0)
                return;

            string newVarName = SanitizeTagName(GetFlattenedName(filter.AddressNode));
            // The import stops here if a row matching this node's address already exists, before
            // anything is added or selected.
            if (StructImports.Any(filter.MatchesRowAddress)) return;

            StructImportRow newItem = new StructImportRow(dt, newVarName, filter.AddressNode.GetDocumentation(), GetSelectableTypeNames(dt), RefreshStructView);

            StructImports.Add(newItem);
            ResolveDataTypes(newItem);
            dgStructItems.SelectedItem = newItem;
            // Index 1 switches to the second tab, so the newly selected struct row is visible.
            tabImportItems.SelectedIndex = 1;
            ShowStructMembers(newItem);

            stopwatch.Stop();
            LogStructRow(newItem, dt, stopwatch.Elapsed);
        }
    }
}
#pragma warning restore CS8632 // The annotation for nullable reference types should only be used in code within a '#nullable' annotations context.
