/*
 * Provides row-reading helpers and two nested data types for the partial tag integration dialog
 * window. The row helpers read column text through GetColumnText, and FormatTagKey builds a tag
 * key from an item's name, type and Address value via GetCommValue. TagNode is a tree node that
 * holds a parent link, a child collection and a case-insensitive attribute map. ArrayParams
 * carries array quantity, dimension, size and lower-bound values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows;
using Kernel.Helpers.Drivers;
using Kernel.Helpers.GlobalData;
using Kernel.Miscellaneous;
using Kernel.TagGroupAccess;
using WPFHelpers.MsgBoxes;

namespace DriverEditor.Dialogs
{
    public partial class TagIntegrationDlg : Window
    {
        /// <summary>
        /// A row counts as having a parent array tag only when its "__ParentArrayTagName" text is
        /// neither null nor empty.
        /// </summary>
        bool HasParentArrayTag(DataRow tagRow) { return !string.IsNullOrEmpty(GetColumnText(tagRow, "__ParentArrayTagName")); }
        string GetParentArrayTagName(DataRow tagRow) { return GetColumnText(tagRow, "__ParentArrayTagName"); }
        /// <summary>
        /// The comparison with bool.TrueString ignores case, so "true" and "TRUE" both count as
        /// selected; any other text, including empty, is unselected.
        /// </summary>
        bool IsTagSelected(DataRow tagRow) { return string.Equals(GetColumnText(tagRow, "Selected"), bool.TrueString, StringComparison.OrdinalIgnoreCase); }
        string FormatTagKey(TagIntegrationItem s) { return s.TagName + ":" + s.TagType + "@" + GetCommValue(s, "Address"); }

        /// <summary>
        /// Expanded and selected state live in private fields behind get/set methods, while
        /// IsChecked is a property.
        /// </summary>
        private class TagNode
        {
            private bool isExpanded;
            private bool isSelected;
            private TagNode parent;
            private Dictionary<string, string> attributes;

            public string Id { get; set; }
            public string Name { get; set; }
            public string Address { get; set; }
            public string PlcType { get; set; }
            public string DisplayPlcType { get; set; }
            public string SVType { get; set; }
            public string NodeType { get; set; }
            public string DataTypeName { get; set; }
            public string UdtId { get; set; }
            public int Dimension { get; set; }
            public int Size1 { get; set; }
            public int Size2 { get; set; }
            public int Size3 { get; set; }
            public int LowerBound1 { get; set; }
            public int LowerBound2 { get; set; }
            public int LowerBound3 { get; set; }

            public bool HasChildren { get; set; }

            public bool IsLeaf { get; set; }

            public bool GetIsExpanded() { return isExpanded; }
            public void SetIsExpanded(bool value) { isExpanded = value; }

            public bool GetIsSelected() { return isSelected; }
            public void SetIsSelected(bool value) { isSelected = value; }

            public bool IsChecked { get; set; }

            public TagNode GetParent() { return parent; }
            public void SetParent(TagNode value) { parent = value; }

            public Dictionary<string, string> GetAttributes() { return attributes; }
            public void SetAttributes(Dictionary<string, string> value) { attributes = value; }

            public ObservableCollection<TagNode> Children { get; set; }

            public TagNode()
            {
                // Keys compare ignoring case, so "Address" and "address" name the same entry.
                attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                // Children starts empty rather than null, so items can be added without a null
                // check.
                Children = new ObservableCollection<TagNode>();
            }
        }

        private partial class ArrayParams
        {
            private int rank;
            private bool isReadOnly;
            private bool isFixed;
            private string elementType;

            /// <summary>
            /// These are plain auto-properties with no validation, so any int, including zero or
            /// negative, is stored as given.
            /// </summary>
            public int Quantity { get; set; }
            public int Dimension { get; set; }
            public int Size1 { get; set; }
            public int Size2 { get; set; }
            public int Size3 { get; set; }
            public int LowerBound1 { get; set; }
            public int LowerBound2 { get; set; }
        }
    }
}
