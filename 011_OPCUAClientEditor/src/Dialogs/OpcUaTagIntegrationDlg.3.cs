/*
 * Keeps the struct-import part of the dialog consistent: picking a grid row shows a detached copy
 * of its member tree, and rows whose signatures match (ignoring case) are given a common data type
 * and, unless overridden by hand, a common structure definition. ResolveRowsByName picks one row
 * per signature group and passes it to ResolveDataTypes. ResolveDataTypes rebuilds each match's
 * choices through ApplyDataType before copying the definition. The isConnected flag is set during
 * that pass, and RefreshStructView does nothing while it is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace OPCUAClientEditor.Dialogs
{
    public partial class OpcUaTagIntegrationDlg : Window, INotifyPropertyChanged
    {
        private void OnStructItemSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ShowStructMembers((dgStructItems.SelectedItem as StructImportRow));
        }

        private void ShowStructMembers(StructImportRow row)
        {
            // A null row clears the tree. Otherwise a new copy is bound each time, and each cloned
            // node keeps its original in Source.
            tvStructMembers.ItemsSource = row != null
                ? CloneMembersForPreview(row.Members)
                : null;
        }

        private ObservableCollection<StructMemberImportRow> CloneMembersForPreview(IEnumerable<StructMemberImportRow> source)
        {
            var copy = new ObservableCollection<StructMemberImportRow>();
            if (source == null)
                return copy;

            // The set holds only the nodes on the current path, because CloneMemberTree removes
            // each node after its children. A cycle is cut, but a node reached through two
            // different branches is still cloned twice.
            var visited = new HashSet<StructMemberImportRow>();
            foreach (var member in source)
            {
                var clone = CloneMemberTree(member, visited, 0);
                if (clone != null)
                    copy.Add(clone);
            }
            return copy;
        }

        private StructMemberImportRow CloneMemberTree(StructMemberImportRow source, HashSet<StructMemberImportRow> visited, int depth)
        {
            // Roots start at depth 0, so levels 0 through 32 are copied. A node at depth 33
            // returns null, and its whole subtree is silently left out of the preview.
            if (source == null || depth > 32 || visited.Contains(source))
                return null;

            visited.Add(source);
            var clone = new StructMemberImportRow(source.MemberPath, source.Type, source.OpcUaType)
            {
                Source = source,
                IsSelected = source.IsSelected
            };
            foreach (var child in source.Children)
            {
                var childClone = CloneMemberTree(child, visited, depth + 1);
                if (childClone != null)
                    clone.Children.Add(childClone);
            }
            visited.Remove(source);

            return clone;
        }

        private void RefreshStructView(StructImportRow row)
        {
            if (isConnected)
                return;

            ShowStructMembers(row);
        }

        private void ResolveDataTypes(StructImportRow row)
        {
            if (row == null || string.IsNullOrEmpty(row.Signature))
                return;

            var matches = StructImports.Where(r => string.Equals(r.Signature, row.Signature, StringComparison.OrdinalIgnoreCase)).ToList();
            if (matches.Count == 0)
                return;

            // The shared type comes from the first manually overridden match with a non-blank
            // effective type. It stays null when no match is overridden.
            string dataType = matches.Where(r => r.HasManualDataTypeOverride).Select(r => GetEffectiveDataType(r)).FirstOrDefault(t => !string.IsNullOrEmpty(t));
            // The row's own definition wins; otherwise the first non-null definition among the
            // matches is used.
            StructDefinition definition = row.GetDefinition() ?? matches.Select(r => r.GetDefinition()).FirstOrDefault(d => d != null);

            try
            {
                // Cleared in finally, so an exception thrown by a match cannot leave refreshes
                // blocked.
                isConnected = true;
                foreach (var match in matches)
                {
                    ApplyDataType(match, dataType);
                    // Overridden rows get their options refreshed but keep their own definition
                    // and selection.
                    if (match.HasManualDataTypeOverride)
                        continue;

                    if (!ReferenceEquals(match, row))
                        CopyNodeTree(match.GetDefinition(), definition);

                    if (!string.IsNullOrEmpty(dataType) && match.DataTypeOptions.Contains(dataType, StringComparer.OrdinalIgnoreCase))
                        match.ApplySelectedDataType(dataType);
                }
            }
            finally
            {
                isConnected = false;
            }

            CommitGridEdits(dgStructItems);
        }

        private void ResolveRowsByName(IEnumerable<StructImportRow> rows)
        {
            if (rows == null)
                return;

            foreach (var group in rows.Where(r => !string.IsNullOrEmpty(r.Signature)).GroupBy(r => r.Signature, StringComparer.OrdinalIgnoreCase))
            {
                // Preference order: a manually overridden row, then one not set to create a new
                // type, then simply the first row.
                var row = group.FirstOrDefault(r => r.HasManualDataTypeOverride)
                    ?? group.FirstOrDefault(r => !r.IsCreateNewSelected)
                    ?? group.FirstOrDefault();

                if (row != null)
                    ResolveDataTypes(row);
            }
        }

        private void ApplyDataType(StructImportRow row, string dataType)
        {
            if (row == null)
                return;

            List<string> options = GetSelectableTypeNames(row.GetDefinition());
            string current = row.SelectedDataType;
            row.ReplaceDataTypeOptions(options);

            // Priority: a manual choice that is still offered, then the shared type, then the
            // option at index 1 when the current value is "<Create new>", then the current value
            // if still offered.
            if (row.HasManualDataTypeOverride && !string.IsNullOrEmpty(current) && row.DataTypeOptions.Contains(current, StringComparer.OrdinalIgnoreCase))
            {
                row.ApplySelectedDataType(current);
                return;
            }

            if (!string.IsNullOrEmpty(dataType) && row.DataTypeOptions.Contains(dataType, StringComparer.OrdinalIgnoreCase))
            {
                row.ApplySelectedDataType(dataType);
                return;
            }

            if (!row.HasManualDataTypeOverride && string.Equals(current, "<Create new>", StringComparison.OrdinalIgnoreCase) && row.DataTypeOptions.Count > 1)
            {
                row.ApplySelectedDataType(row.DataTypeOptions[1]);
                return;
            }

            if (!string.IsNullOrEmpty(current) && row.DataTypeOptions.Contains(current, StringComparer.OrdinalIgnoreCase))
            {
                row.ApplySelectedDataType(current);
                return;
            }

            // Fallback example: with three options, no shared type and a current value no longer
            // offered, the second option is chosen. With one option or none, "<Create new>" is
            // set.
            row.ApplySelectedDataType(row.DataTypeOptions.Count > 1 ? row.DataTypeOptions[1] : "<Create new>");
        }

        private string GetEffectiveDataType(StructImportRow row)
        {
            if (row == null)
                return null;

            // A row creating a new type reports the typed name rather than its selection.
            if (row.IsCreateNewSelected)
                return NormalizeDataType(row.NewDataTypeName);

            return NormalizeDataType(row.SelectedDataType);
        }

        private string NormalizeDataType(string typeName)
        {
            // Blank names become null, so the shared-type lookup skips them.
            if (string.IsNullOrWhiteSpace(typeName))
                return null;

            return ResolveTagName(typeName);
        }
    }
}
