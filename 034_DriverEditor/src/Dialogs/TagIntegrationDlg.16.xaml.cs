/*
 * Converts tag tree nodes into rows of the dialog's tag table, turning raw addresses and type
 * names into valid tag names along the way. NormalizeAddress strips a known prefix, replaces
 * separator characters and then sanitizes the result. ResolveTagType maps an empty type to String,
 * keeps five primitive names as given and sanitizes any other name. AddTreeLeafToGrid adds a
 * column for each of a leaf's attributes, then either expands an array into one row per element or
 * adds a single row.
 */
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;

namespace DriverEditor.Dialogs {
    /// <summary>
    /// Interaction logic for TagIntegrationDlg.xaml
    /// </summary>
    public partial class TagIntegrationDlg : Window {
        public List<TagIntegrationItem> Tags = new List<TagIntegrationItem>();
        /// <summary>
        /// Backing table for the grid; while it is null, AddTreeLeafToGrid adds nothing.
        /// </summary>
        DataTable tagTable;
        private string ResolveTagType(string dataType) {
            // For example, null or "" gives "String", "integer" is returned with its casing kept,
            // and any non-primitive name goes through ToSafeTagName.
            return string.IsNullOrEmpty(dataType) ? "String" : this.IsPrimitiveTypeName(dataType) ? dataType : this.ToSafeTagName(dataType);
        }

        private bool IsPrimitiveTypeName(string value) {
            return String.Equals(value, "Integer", StringComparison.OrdinalIgnoreCase) || String.Equals(value, "Float", StringComparison.OrdinalIgnoreCase) 
                || String.Equals(value, "Boolean", StringComparison.OrdinalIgnoreCase) || String.Equals(value, "String", StringComparison.OrdinalIgnoreCase)
                || String.Equals(value, "DateTime", StringComparison.OrdinalIgnoreCase);
        }

        private string ToSafeTagName(string dataType) {
            dataType = SanitizeTagName2(dataType);
            // If sanitizing leaves nothing, the fixed fallback name is returned instead.
            return string.IsNullOrEmpty(dataType) ? "S7DT" : dataType;
        }

        private string NormalizeAddress(string name) {
            if (string.IsNullOrEmpty(name))
                return null;

            name = this.StripTagPrefix(name);

            // Example: "DB1.Data[3]" becomes "DB1_Data_3", because opening brackets become
            // underscores and closing brackets are dropped.
            name = name.Replace(".", "_").Replace(":", "_").Replace("[", "_").Replace("]", "").Replace("\"", "");

            return SanitizeTagName2(name);
        }

        private string StripTagPrefix(string name) {
            if (string.IsNullOrEmpty(name))
                return name;
            else if (name.StartsWith("Blocks.", StringComparison.Ordinal))
                return name.Substring(7);
            else if (name.StartsWith("Tags.Table.", StringComparison.Ordinal))
                return name.Substring(11);
            else if (name.StartsWith("Tags.", StringComparison.Ordinal))
                return name.Substring(5);

            return name;
        }

        private static string SanitizeTagName2(string name) {
            if (string.IsNullOrEmpty(name))
                return name;

            // Only the text before the first '[' is fixed, and the index suffix is kept verbatim,
            // so "\"Motor\"[2]" becomes the fixed "Motor" followed by "[2]".
            int index = name.IndexOf('[');
            if (index < 0)
                return TagManager.FixInvalidTagName(name.Replace("\"", ""), '_');

            string str1 = name.Substring(0, index);
            string str2 = name.Substring(index);
            return TagManager.FixInvalidTagName(str1.Replace("\"", ""), '_') + str2;
        }

        private static string SanitizePath(string name) {
            if (string.IsNullOrEmpty(name))
                return name;

            // Each dot-separated segment is sanitized on its own, so the dots survive as path
            // separators.
            string[] parts = name.Split('.');
            for (int index = 0; index < parts.Length; ++index) {
                parts[index] = SanitizeTagName2(parts[index]);
            }

            return string.Join(".", parts);
        }

        private void AddTreeLeafToGrid(TagNode node) {
            // A node passes if either its IsLeaf property or the IsLeaf method reports a leaf.
            if (node == null || !node.IsLeaf && !this.IsLeaf(node))
                return;

            if (this.tagTable == null || string.IsNullOrEmpty(node.Address)) {
                return;
            }

            foreach (string attribute in node.GetAttributes().Keys)
                EnsureColumn(attribute);

            int quantity = ParseDimension(GetQuantity(node));
            // With a valid descriptor, each generated index name becomes its own row with quantity
            // "1". Otherwise one row carries the whole quantity, which defaults to "1" when empty.
            if (ShouldExpandArray(GetQuantity(node))) {
                ArrayInfo arrayInfo = CreateArrayDescriptor(node.Dimension, node.Size1, node.Size2, node.Size3, quantity, node.Address, "AddTreeLeafToGrid", node.LowerBound1, node.LowerBound2, node.LowerBound3);
                if (arrayInfo.IsValid()) {
                    foreach (string name in CreateSequence(arrayInfo.Dimension, arrayInfo.Size1, arrayInfo.Size2, arrayInfo.Size3, arrayInfo.Quantity, arrayInfo.LowerBound1, arrayInfo.LowerBound2, arrayInfo.LowerBound3))
                        AddTagRow(node, BuildArrayElementName(node.Address, name, GetTagType(node), arrayInfo), "1", false, arrayInfo, name);
                } else {
                    AddTagRow(node, node.Address, string.IsNullOrEmpty(GetQuantity(node)) ? "1" : GetQuantity(node), true, arrayInfo, null);
                }
            } else {
                AddTagRow(node, node.Address, string.IsNullOrEmpty(GetQuantity(node)) ? "1" : GetQuantity(node), true, null, null);
            }
        }

    }
}
