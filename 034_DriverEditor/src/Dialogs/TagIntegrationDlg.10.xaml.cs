/*
 * Reads TagNode trees and turns DataTypeDefinition data into tag entries. The helpers read each
 * node's attribute dictionary, typed size properties and parent chain. PopulateTagRows appends one
 * tagTable row per leaf that has an address. FindOrAddTag registers a TagRowItem in tagItems and
 * reuses one DataTypeDefinition2 per relation key, cached in arrayTagsByName, so tags with the
 * same type and member text share a definition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using PvUtils;

using Common;
using ConfigSuite;
using static global::DriverEditor.Dialogs.TagIntegrationDlg;
using Newtonsoft.Json;


namespace DriverEditor.Dialogs
{
    /// <summary>
    /// Interaction logic for TagIntegrationDlg.xaml
    /// </summary>
    public partial class TagIntegrationDlg : Window
    {
        #region TIA member-tree helpers

        /// <summary>
        /// A "TagType" attribute takes precedence over PlcType. A null element gives null.
        /// </summary>
        private string GetTagType(TagNode element)
        {
            if (element == null)
                return null;

            if (element.GetAttributes() != null && element.GetAttributes().TryGetValue("TagType", out string tagType))
                return tagType;

            return element.PlcType;
        }

        /// <summary>
        /// Gives null when the element is null, has no attribute dictionary, or lacks a "Quantity"
        /// key.
        /// </summary>
        private string GetQuantity(TagNode element)
        {
            if (element == null)
                return null;

            if (element.GetAttributes() == null)
                return null;

            if (element.GetAttributes().TryGetValue("Quantity", out string quantity))
                return quantity;
            return null;
        }

        /// <summary>
        /// The seven known size names read typed properties directly. Any other name falls back to
        /// an attribute parsed as an int. Every failure yields 0, so a "Count" attribute of "abc"
        /// returns 0, the same as a real zero.
        /// </summary>
        private int GetSizeValue(TagNode element, string sizeName)
        {
            if (element == null)
                return 0;

            switch (sizeName)
            {
                case "Dimension":
                    return element.Dimension;
                case "Size1":
                    return element.Size1;
                case "Size2":
                    return element.Size2;
                case "Size3":
                    return element.Size3;
                case "LowerBound1":
                    return element.LowerBound1;
                case "LowerBound2":
                    return element.LowerBound2;
                case "LowerBound3":
                    return element.LowerBound3;
            }

            // Only reached for names the switch did not handle.
            Dictionary<string, string> attrs = element.GetAttributes();
            if (attrs == null)
                return 0;

            string t;
            if (string.IsNullOrEmpty(sizeName))
                return 0;

            if (!attrs.TryGetValue(sizeName, out t))
                return 0;
            return int.TryParse(t, out int parsed) ? parsed : 0;
        }

        private bool IsStructArray(TagNode node)
        {
            return node != null && string.Equals(node.NodeType, "StructArray", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Only TIA or TwinCAT projects qualify. The node must be a Struct whose name is bracketed,
        /// such as "[3]", and whose parent is a StructArray.
        /// </summary>
        private bool IsStructWithArrayChild(TagNode element)
        {
            if (!IsSiemensTia() && !IsTwinCat())
                return false;
            if (element == null)
                return false;
            if (!string.Equals(element.NodeType, "Struct", StringComparison.OrdinalIgnoreCase))
                return false;
            if (!IsArrayName(element.Name))
                return false;
            return IsStructArray(element.GetParent());
        }

        private bool IsArrayName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;
            // The name must both start with "[" and end with "]". "[0]" and "[]" pass, while
            // "a[0]" does not.
            return name.StartsWith("[", StringComparison.Ordinal) &&
                   name.EndsWith("]", StringComparison.Ordinal);
        }

        /// <summary>
        /// Walks up to the root and prepends each non-empty name. A root "DB1", child "Data" and
        /// leaf "[2]" give "DB1.Data.[2]". Unnamed nodes add no empty segment.
        /// </summary>
        private string BuildMemberPath(TagNode element)
        {
            if (element == null)
                return null;

            var parts = new List<string>();
            TagNode current = element;
            while (current != null)
            {
                if (!string.IsNullOrEmpty(current.Name))
                    parts.Insert(0, current.Name);
                current = current.GetParent();
            }

            return string.Join(".", parts);
        }
        #endregion

        #region TIA Element Tree Integration

        /// <summary>
        /// Any missing input returns early, leaving the table and the count text unchanged.
        /// </summary>
        private void PopulateTagRows(string tagName, DataTypeDefinition tree)
        {
            if (tagTable == null)
                return;
            if (string.IsNullOrEmpty(tagName))
                return;
            if (tree == null)
                return;

            foreach (var leaf in tree.Leaves)
            {
                // Leaves without an address cannot form a row.
                if (leaf == null || string.IsNullOrEmpty(leaf.Address))
                {
                    LogTreeIntegration($"Skip row for empty leaf parentTag={tagName}");
                    continue;
                }
                // Leaves for which ContainsAddress returns false are skipped and logged as
                // duplicates.
                if (!ContainsAddress(leaf.Address))
                {
                    LogTreeIntegration($"Skip duplicate row parentTag={tagName} memberPath={leaf.MemberPath} address={leaf.Address}");
                    continue;
                }
                var row = tagTable.NewRow();
                row["Selected"] = true;
                row["Tag"] = CombineMemberPath(tagName, leaf.MemberPath);
                // A leaf with no type is given "String".
                row["QUAMELIN Type"] = string.IsNullOrEmpty(leaf.Type) ? "String" : leaf.Type;
                row["Address"] = leaf.Address;
                tagTable.Rows.Add(row);
                LogTreeIntegration("Add row tag=" + row["Tag"] + " type=" + row["QUAMELIN Type"] + " address=" + row["Address"]);
            }

            // The count covers every row in the table, including rows added by earlier calls.
            tbNumberOfTags.Text = tagTable.Rows.Count + " tags";
        }
        #endregion

        #region QUAMELIN Tag Integration

        private TagRowItem FindOrAddTag(string tagName, DataTypeDefinition tree)
        {
            // The filter is built before the null checks and is used only for the existing-item
            // lookup.
            var filter = new AddressFilter();
            filter.TargetDataType = tree;

            if (string.IsNullOrEmpty(tagName))
                return null;
            if (tree == null)
                return null;

            // A matching item is returned as is, with no new row, instance or count update.
            var existing = tagItems.FirstOrDefault(filter.IsMatch);
            if (existing != null)
                return existing;

            // A tree whose formatted member text is empty produces no entry and returns null.
            string members = FormatMembers(tree);
            if (string.IsNullOrEmpty(members))
                return null;

            string relationKey = BuildRelationKey(tree, members);

            // The first tag for a relation key creates the shared definition, and later tags reuse
            // it.
            if (!arrayTagsByName.TryGetValue(relationKey, out DataTypeDefinition2 definition))
            {
                definition = new DataTypeDefinition2();
                definition.SetDefinition(tree);
                definition.SetCurrentDataType(tree.Name);
                definition.NewDataTypeName = tree.Name;
                // The source type name falls back to the tree's own name.
                definition.SourceDataTypeName = string.IsNullOrEmpty(tree.SourceDataTypeName) ? tree.Name : tree.SourceDataTypeName;

                // The handler is attached and members rebuilt before caching; RefreshDataTypes is
                // then called once directly.
                definition.SetChangedHandler(RefreshDataTypes);
                RebuildMembers(definition);
                arrayTagsByName[relationKey] = definition;
                RefreshDataTypes(definition);
            }

            var row = new TagRowItem();
            row.SetLabel(tagName);
            row.InstanceTagName = tagName;
            row.Address = tree.Address;
            row.Definition = definition;

            // The row is listed both as an instance of the shared definition and in tagItems
            // before the counts refresh.
            definition.GetInstances().Add(row);
            tagItems.Add(row);
            UpdateTagCounts();

            return row;
        }
        #endregion

    }
}
