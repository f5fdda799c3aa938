/*
 * Builds rows of the tag integration table from tree nodes and handles two dialog buttons.
 * AddTagRow takes a node and an address, lets an optional shape override the node's array sizes,
 * fills the row's name, type, address and quantity, writes the array metadata, copies the node's
 * attributes, adds the row, logs it and refreshes the counts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;

namespace DriverEditor.Dialogs
{
    public partial class TagIntegrationDlg : Window
    {
        private void AddTagRow(
            TagNode node,
            string address,
            string quantity,
            bool preserveArrayMetadata,
            ArrayShape shape = null,
            string defaultSubGroup = null)
        {
            if (node == null || string.IsNullOrEmpty(address) || tagTable == null)
                return;

            // A row is added only when ContainsAddress returns true for the address; otherwise the
            // call does nothing.
            if (!ContainsAddress(address))
                return;

            int dimension = node.Dimension;
            int size1 = node.Size1;
            int size2 = node.Size2;
            int size3 = node.Size3;
            int lower1 = node.LowerBound1;
            int lower2 = node.LowerBound2;
            int lower3 = node.LowerBound3;

            // The shape overrides the node's values one dimension at a time. For example, a shape
            // with Dimension 2 replaces dimension, size1/lower1 and size2/lower2, but keeps the
            // node's size3/lower3.
            if (shape != null)
            {
                if (shape.Dimension > 0)
                {
                    dimension = shape.Dimension;
                    size1 = shape.Size1;
                    lower1 = shape.LowerBound1;
                }

                if (shape.Dimension > 1)
                {
                    size2 = shape.Size2;
                    lower2 = shape.LowerBound2;
                }

                if (shape.Dimension > 2)
                {
                    size3 = shape.Size3;
                    lower3 = shape.LowerBound3;
                }
            }

            DataRow row = tagTable.NewRow();
            row["Selected"] = true;
            string mirroredTag = ResolveTagName(node, address, defaultSubGroup);

            // An expanded array element with no resolved name gets a name built from the node name
            // plus the sub-group, or the index suffix taken from the address.
            if (string.IsNullOrEmpty(mirroredTag) && !preserveArrayMetadata && dimension > 0)
                mirroredTag = ComposeAddress(FormatNodeName(node, node.Address), defaultSubGroup ?? GetArrayIndexSuffix(address));

            row["Tag"] = mirroredTag ?? FormatNodeName(node, defaultSubGroup ?? GetArrayIndexSuffix(address));
            row["QUAMELIN Type"] = string.IsNullOrEmpty(node.SVType) ? "String" : node.SVType;
            row["Address"] = address;

            row["TagType"] = GetTagType(node);

            row["Quantity"] = string.IsNullOrEmpty(quantity) ? "1" : quantity;

            // The row keeps its own array shape only when preserveArrayMetadata is true. Otherwise
            // dimension 0 is written here and the parent array's shape is recorded below.
            WriteArrayMetadata(row, preserveArrayMetadata ? dimension : 0, size1, size2, size3, lower1, lower2, lower3);

            if (!preserveArrayMetadata && dimension > 0)
            {
                WriteParentArrayMetadata(
                    row,
                    FormatNodeName(node, node.Address),
                    string.IsNullOrEmpty(node.SVType) ? "String" : node.SVType,
                    dimension, size1, size2, size3, lower1, lower2, lower3);
            }

            // Attributes are written last, so they overwrite same-named columns set above.
            // Quantity is the exception and keeps the value from the quantity argument.
            foreach (KeyValuePair<string, string> attribute in node.GetAttributes())
            {
                if (string.Equals(attribute.Key, "Quantity", StringComparison.OrdinalIgnoreCase))
                    continue;

                row[attribute.Key] = attribute.Value;
            }

            tagTable.Rows.Add(row);

            WriteArrayExpandLog(
                "AddTreeLeafRow address=" + address +
                " quantity=" + row["Quantity"]?.ToString() +
                " preserveArrayMetadata=" + preserveArrayMetadata.ToString() +
                " dimension=" + dimension.ToString() +
                " sizes=" + size1.ToString() + "/" + size2.ToString() + "/" + size3.ToString() +
                " shapeReason=" + (shape?.GetReason() ?? "node"));

            UpdateTagCounts();
        }

        private void OnExpandSimpleArrayClick(object sender, RoutedEventArgs e) => ExpandCurrentSimpleArrayRows();

        private void OnRunIntegrationClick(object sender, RoutedEventArgs e)
        {
            // Integration runs only when IsNotSiemensController returns true.
            if (!IsNotSiemensController())
                return;

            RunIntegration();
        }
    }
}
