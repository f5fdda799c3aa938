/*
 * Handles edits made in the report's data grid and table property sheets. The "changing" handlers
 * push an undo memento before a value changes. For data grid editors the memento kind is picked by
 * the editor's type, plus whether the sender is the header's own editor. The "changed" handlers
 * write the new value into the selected table's flow-document Table and its Figure, and some mark
 * the document dirty. Selecting a column refills the width box while InUndoRedo is raised.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Documents;
using System.Windows.Media;
using ReportEditor.Objects;
using Editors;
using Editors.PropertyObjects;
using Kernel;

namespace ReportEditor
{
    /// <summary>
    /// Interaction logic for ReportView.xaml
    /// </summary>
    public partial class ReportView : ScrollViewer, IView
    {
        #region DataGrid Property sheet
        private void OnDataGridPropertyChanging(object sender, PropertyChangingEventArgs e) {
            // With no grid selected there is nothing to snapshot, so the edit goes unrecorded.
            if (_selectedDataGrid == null)
                return;
            // The bool argument is true only when the sender is the header's editor, so header and
            // body styles get separate mementos.
            if (sender is PropEditFont) {
                PushDatagridFormatMemento(sender == _selectedDataGrid.HeaderFormat);
            }
            else if (sender is PropCombo) {
                PushDatagridTextAlignmentMemento(sender == _selectedDataGrid.HeaderTextAlignment);
            }
            else if (sender is PropEditDouble) {
                PushDatagridHeightMemento(sender == _selectedDataGrid.HeaderHeight);
            }
            else {
                // Any other editor type falls back to a whole-grid memento.
                PushDatagridMemento();
            }
        }
        #endregion

        #region Table Property sheet
        private void OnReportChanging(object sender, PropertyChangingEventArgs e) {
            PushReportMemento(null);
        }

        /// <summary>
        /// Empty handler for editors whose changes need no undo step.
        /// </summary>
        private void IgnoreChanging(object sender, PropertyChangingEventArgs e) {
        }

        private void OnTablePropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Only GridLines touches the cells, and only those in the first row group. Cells get
            // black borders 1 wide when on and 0 when off. Every other property only marks the
            // document dirty.
            if (e.PropertyName == "GridLines") {
                bool showGridLines = (sender as RTable).GridLines.Value;
                foreach (var r in (sender as RTable)._table.RowGroups[0].Rows) {
                    foreach (var c in r.Cells) {
                        c.BorderBrush = Brushes.Black;
                        c.BorderThickness = new Thickness(showGridLines ? 1 : 0);
                    }
                }
            }
            reportDocument.IsDirty = true;
        }

        /// <summary>
        /// The memento is pushed before the width changes. The dirty flag is skipped during
        /// undo/redo, so programmatic refills do not count as user edits.
        /// </summary>
        private void OnColumnWidthChanging(object sender, PropertyChangingEventArgs e) {
            PushReportMemento(null);
            if (!((ReportDocument)Document).InUndoRedo)
                Document.IsDirty = true;
        }

        private void OnColumnWidthChanged(object sender, PropertyChangedEventArgs e)
        {
            var column = _selectedTable.ColumnName.SelectedIndex;
            TypeConverter gc = new GridLengthConverter();
            // The double becomes a pixel GridLength, so 120 gives a 120-pixel column.
            _selectedTable._table.Columns[column].Width = (GridLength)gc.ConvertFrom(((ValidatedPropEditDouble)sender).Value);

            // The figure is sized to hold the table. Columns of 100 and 150 with a left and right
            // border of 1 give 252.
            _selectedTable._figure.Width = new FigureLength(
                _selectedTable._table.Columns.Sum((col) => col.Width.Value) + _selectedTable._table.BorderThickness.Left + _selectedTable._table.BorderThickness.Right);
        }

        private void OnColumnSelectionChanged(object sender, PropertyChangedEventArgs e)
        {
            var column = (sender as PropCombo).SelectedIndex;
            ((ReportDocument)Document).InUndoRedo = true;
            // InUndoRedo is raised only while the width box is refilled for the newly picked
            // column, so OnColumnWidthChanging and other checks of the flag do not mark the document
            // modified. Convert.ToInt32 rounds, so 120.6 shows as 121.
            _selectedTable.ColumnWidth.Value = Convert.ToInt32(_selectedTable._table.Columns[column].Width.Value);
            ((ReportDocument)Document).InUndoRedo = false;
        }


        private void ApplyTableBorders(object sender, PropertyChangedEventArgs e)
        {
            // When gridlines are on, the table border and every cell in all row groups are set to
            // 1 and black. When off, they are set to 0 and the brushes are left as they were.
            if (_selectedTable.GridLines.Value)
            {
                _selectedTable._table.BorderThickness = new Thickness(1);
                foreach (var rows in _selectedTable._table.RowGroups)
                    foreach (var row in rows.Rows)
                        foreach (var cell in row.Cells)
                        {
                            cell.BorderThickness = new Thickness(1);
                            cell.BorderBrush = Brushes.Black;
                        }
            }
            else
            {
                _selectedTable._table.BorderThickness = new Thickness(0);
                foreach (var rows in _selectedTable._table.RowGroups)
                    foreach (var row in rows.Rows)
                        foreach (var cell in row.Cells)
                            cell.BorderThickness = new Thickness(0);
            }
        }
        #endregion
    }
}
