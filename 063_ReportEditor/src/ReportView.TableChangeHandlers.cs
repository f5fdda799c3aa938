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
        private void OnDataGridPropertyChanging(object a, PropertyChangingEventArgs b) {
            // With no grid selected, no undo snapshot is taken.
            if (_selectedDataGrid == null)
                return;
            if (a is PropEditFont) {
                // The flag says whether the edited property belongs to the header or to the body.
                PushDatagridFormatMemento(a == _selectedDataGrid.HeaderFormat);
            }
            else if (a is PropCombo) {
                PushDatagridTextAlignmentMemento(a == _selectedDataGrid.HeaderTextAlignment);
            }
            else if (a is PropEditDouble) {
                PushDatagridHeightMemento(a == _selectedDataGrid.HeaderHeight);
            }
            else {
                PushDatagridMemento();
            }
        }
        #endregion

        #region Table Property sheet
        private void OnReportChanging(object a, PropertyChangingEventArgs b) {
            PushReportMemento(null);
        }

        private void IgnoreChanging(object a, PropertyChangingEventArgs b) {
        }

        private void OnTablePropertyChanged(object a, PropertyChangedEventArgs b) {
            if (b.PropertyName == "GridLines") {
                bool p0 = (a as RTable).GridLines.Value;
                // Only cells of the first row group are updated here, and the table's own border
                // is left unchanged.
                foreach (var r in (a as RTable)._table.RowGroups[0].Rows) {
                    foreach (var c in r.Cells) {
                        c.BorderBrush = Brushes.Black;
                        c.BorderThickness = new Thickness(p0 ? 1 : 0);
                    }
                }
            }
            // Any table property change marks the document modified, not only GridLines.
            reportDocument.IsDirty = true;
        }

        private void OnDocumentChanging2(object a, PropertyChangingEventArgs b) {
            PushReportMemento(null);
            if (!((ReportDocument)Document).InUndoRedo)
                Document.IsDirty = true;
        }

        private void OnColumnWidthChanged(object a, PropertyChangedEventArgs b)
        {
            // The new width goes to whichever column the ColumnName combo currently selects.
            var column = _selectedTable.ColumnName.SelectedIndex;
            TypeConverter gc = new GridLengthConverter();
            _selectedTable._table.Columns[column].Width = (GridLength)gc.ConvertFrom(((ValidatedPropEditDouble)a).Value);

            // The figure width is the sum of the column widths plus the left and right table
            // border, so columns of 100 and 150 with a 1-pixel border give 252.
            _selectedTable._figure.Width = new FigureLength(
                _selectedTable._table.Columns.Sum((col) => col.Width.Value) + _selectedTable._table.BorderThickness.Left + _selectedTable._table.BorderThickness.Right);
        }

        private void OnColumnSelectionChanged(object a, PropertyChangedEventArgs b)
        {
            var column = (a as PropCombo).SelectedIndex;
            ((ReportDocument)Document).InUndoRedo = true;
            // InUndoRedo is raised only while the width box is refilled for the newly picked
            // column, so OnDocumentChanging2 and other checks of the flag do not mark the document
            // modified. Convert.ToInt32 rounds, so 120.6 shows as 121.
            _selectedTable.ColumnWidth.Value = Convert.ToInt32(_selectedTable._table.Columns[column].Width.Value);
            ((ReportDocument)Document).InUndoRedo = false;
        }


        private void ApplyTableBorders(object a, PropertyChangedEventArgs b)
        {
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
