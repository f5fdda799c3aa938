/*
 * Holds one selectable row of a struct-member import tree and spreads a selection change to the
 * row's children and its Source row. Selection writes the backing flag directly and raises
 * PropertyChanged only for rows whose value really changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace OPCUAClientEditor.Dialogs
{
    public partial class OpcUaTagIntegrationDlg : Window, INotifyPropertyChanged
    {
        public partial class StructMemberImportRow : INotifyPropertyChanged
        {
            /// <summary>
            /// Subscriptions go to the propertyChanged delegate, which PropagateSelection invokes
            /// itself.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged
            {
                add { propertyChanged += value; }
                remove { propertyChanged -= value; }
            }

            /// <summary>
            /// New rows start selected, with an empty child collection.
            /// </summary>
            public StructMemberImportRow(string memberPath, string type, string opcUaType)
            {
                isSelected = true;
                childItems = new System.Collections.ObjectModel.ObservableCollection<StructMemberImportRow>();
                MemberPath = memberPath;
                Type = type;
                OpcUaType = opcUaType;
            }

            /// <summary>
            /// Set this member, all its children and its source member.
            /// </summary>
            internal void SetSelectionRecursive(bool value)
            {
                PropagateSelection(value, new HashSet<StructMemberImportRow>());
            }

            private void PropagateSelection(bool value, HashSet<StructMemberImportRow> visited)
            {
                // Stops endless recursion when Children and Source links loop back to a row
                // already on the current path.
                if (visited.Contains(this))
                    return;
                visited.Add(this);

                if (isSelected != value)
                {
                    isSelected = value;
                    propertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsSelected)));
                }

                foreach (var child in Children)
                    child.PropagateSelection(value, visited);

                if (Source != null)
                    Source.PropagateSelection(value, visited);

                // Removing the row on exit limits the guard to the current path, so a row reached
                // by two paths is visited twice; the second visit raises nothing because its flag
                // already matches.
                visited.Remove(this);
            }
        }
    }
}
