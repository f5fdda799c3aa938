/*
 * Builds a tree of struct member import rows from dotted member paths, where each row's Children
 * hold rows whose path extends its own by one segment. Browse nodes are flattened recursively into
 * paths and passed to the same find-or-create walk used for imported array leaves. Intermediate
 * rows get empty types, and only the final row of a path receives a type. A helper removes
 * bracketed index text from path strings, and selection changes on a member row are handed to a
 * propagation routine together with a fresh visited set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace OPCUAClientEditor.Dialogs;

/// <summary>
/// Interaction logic for OpcUaTagIntegrationDlg.xaml
/// </summary>
public partial class OpcUaTagIntegrationDlg : Window
{
    public partial class StructImportRow : INotifyPropertyChanged
    {
        /// <summary>
        /// Joins each node name onto its parent path and recurses into the owner's tags, so parent
        /// "chart" and node "DATA" yield "chart.DATA", whose children continue below it.
        /// </summary>
        private void AddFlattenedRows(BrowseNode2 node, string parentPath)
        {
            if (node == null) return;
            // A node with no name is dropped together with all of its descendants, because the
            // recursion below is never reached.
            if (string.IsNullOrEmpty(node.Name)) return;

            string name;
            if (string.IsNullOrEmpty(parentPath))
                name = node.Name;
            else
                name = $"{parentPath}.{node.Name}";

            // A node with an owner records the owner's name as its type, otherwise its own Type.
            FindOrCreateMemberRow(name, node.GetOwner() != null ? node.GetOwner().Name : node.Type, node.OpcUaType);

            if (node.GetOwner() != null)
                foreach (var c in node.GetOwner().GetTags()) AddFlattenedRows(c, name);
        }

        /// <summary>
        /// For "a.b.c" this finds or creates "a", then "a.b" inside its Children, then "a.b.c", and
        /// returns the last row; a path with no non-empty segment returns null.
        /// </summary>
        private StructMemberImportRow FindOrCreateMemberRow(string memberPath, string type, string opcUaType)
        {
            // Empty segments are removed, so "a..b" resolves to the same rows as "a.b".
            string[] parts = memberPath.Split(new[] { '.' }, System.StringSplitOptions.RemoveEmptyEntries);
            var level = Members;
            string current = "";

            StructMemberImportRow row = null;
            foreach (var part in parts)
            {
                current = string.IsNullOrEmpty(current) ? part : $"{current}.{part}";
                // Rows are matched on their whole accumulated path, ignoring case, not on the
                // single segment.
                row = level.FirstOrDefault(x => String.Equals(x.MemberPath, current, System.StringComparison.OrdinalIgnoreCase));

                if (row == null)
                {
                    row = new StructMemberImportRow(current, "", "");
                    level.Add(row);
                }

                level = row.Children;
            }

            // Only the deepest row receives the type; a row created earlier as an intermediate
            // keeps its empty types until its own path arrives.
            if (row != null)
            {
                row.Type = type;
                row.OpcUaType = opcUaType;
            }
            
            return row;
        }

        /// <summary>
        /// Performs the same path walk as FindOrCreateMemberRow, taking the path and types from the
        /// leaf.
        /// </summary>
        private void AddMemberFromImport(ArrayLeaf e)
        {
            if (e == null) return;
            if (string.IsNullOrEmpty(e.MemberPath)) return;

            string[] parts = e.MemberPath.Split(new[] { '.' }, System.StringSplitOptions.RemoveEmptyEntries);
            var level = Members;
            string current = "";
            StructMemberImportRow row = null;

            foreach (var part in parts)
            {
                current = string.IsNullOrEmpty(current) ? part : $"{current}.{part}";

                row = level.FirstOrDefault(x => string.Equals(x.MemberPath, current, StringComparison.OrdinalIgnoreCase));
                if (row == null)
                {
                    row = new StructMemberImportRow(current, "", "");
                    level.Add(row);
                }

                level = row.Children;
            }

            if (row != null)
            {
                row.Type = e.Type;
                row.OpcUaType = e.OpcUaType;
            }
        }

        /// <summary>
        /// Drops every '[' and ']' and all text between them, nesting included, so
        /// "chart.DATA[0].FEED" becomes "chart.DATA.FEED".
        /// </summary>
        private static string StripBracketedIndices(object value)
        {
            // A null value passes through, but a non-string value throws on the cast.
            string s = (string)value;
            if (string.IsNullOrEmpty(s)) return s;

            var sb = new System.Collections.Generic.List<char>(s.Length);
            int depth = 0;

            foreach (char ch in s)
            {
                if (ch == '[')
                {
                    depth++;
                    continue;
                }

                if (ch == ']')
                {
                    // A ']' without a matching '[' is removed but leaves the depth at zero.
                    if (depth > 0) depth--;
                    continue;
                }

                // 배열 id5 형태는 출력 제외
                if (depth > 0) continue;

                sb.Add(ch);
            }

            return new string(sb.ToArray());
        }

        #region NotifyProperty
        private void OnPropertyChanged(string name)
        {
            propertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
        #endregion
    }

    public partial class StructMemberImportRow : INotifyPropertyChanged
    {
        private bool isSelected;
        private string memberPath;
        private string dataType;
        private string opcUaType;
        private int estimatedLeafCount;
        private StructMemberImportRow source;
        private readonly ObservableCollection<StructMemberImportRow> childItems = new();
        private PropertyChangedEventHandler propertyChanged;

        public string MemberPath { get => memberPath; set => memberPath = value; }              // chart.DATA[0].FEED
        public string Type { get => dataType; set => dataType = value; }
        public string OpcUaType { get => opcUaType; set => opcUaType = value; }
        public int EstimatedLeafCount { get => estimatedLeafCount; set => estimatedLeafCount = value; }

        internal StructMemberImportRow Source { get => source; set => source = value; }

        public ObservableCollection<StructMemberImportRow> Children => childItems;

        /// <summary>
        /// The setter stores nothing itself; each assignment starts propagation with a new, empty
        /// visited set.
        /// </summary>
        public bool IsSelected
        {
            get => isSelected;
            set
            {
                PropagateSelection(value, new HashSet<StructMemberImportRow>());
            }
        }
    }
}
