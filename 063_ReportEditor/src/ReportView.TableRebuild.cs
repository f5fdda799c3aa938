/*
 * Keeps a report table's columns, rows and figure anchor in step with its property editors. Each
 * "changing" handler saves an undo memento, records the old count in a field and marks the
 * document dirty; the matching rebuild handler then compares that old count with the editor's new
 * value. It adds or removes columns, cells and rows from the end of the first row group. A count
 * of zero leaves the table untouched and parks the old count, so the next non-zero value rebuilds
 * from it.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using AvalonDock;
using Editors;
using System.Collections.Generic;
using ReportEditor.Objects;
using Editors.PropertyObjects;
using System.Windows.Documents;
using System.ComponentModel;
using RtfPipe;

namespace ReportEditor
{  
	public partial class ReportView : ScrollViewer, INotifyPropertyChanged, Editors.IView, Editors.ISelectable, IDisposable
	{
        //Table
        private void OnColumnsChanging(object sender, PropertyChangingEventArgs e)
        {
            // Runs before the edit, so the memento captures the table as it was.
            PushReportMemento(null);
            // The editor still holds the old column count here; RebuildTableColumns uses it as its
            // starting point.
            caretOffset = (sender as PropEditInt).Value;
            reportDocument.IsDirty = true;
        }

        private void RebuildTableColumns(object sender, PropertyChangedEventArgs e)
        {
            if (((PropEditInt)_selectedTable.NumberOfColumns).Value <= 0)
            {
                // Zero or negative leaves every column in place, so the real count is kept in
                // columnOffset. For example, 3 columns set to 0 gives columnOffset 3, and a later
                // change to 5 adds only columns 3 and 4.
                if (caretOffset > 0)
                    columnOffset = caretOffset;
                return;
            }
            // A parked count from a zero step takes priority over the value recorded by
            // OnColumnsChanging.
            int startCount = (columnOffset != 0) ? columnOffset : caretOffset;
            if (((PropEditInt)_selectedTable.NumberOfColumns).Value > startCount)
            {
                //add columns
                for (int i = startCount; i < ((PropEditInt)_selectedTable.NumberOfColumns).Value; i++)
                {
                    TableColumn newColumn = new TableColumn();
                    newColumn.Width = (GridLength)new GridLengthConverter().ConvertFromString("150");
                    _selectedTable._table.Columns.Add(newColumn);
                    _selectedTable.ColumnName.Options.Add("Column Name " + (i + 1));
                }
                // Row 0 is skipped because it holds a single spanning cell, whose span is reset at
                // the end.
                for (int j = 1; j < _selectedTable._table.RowGroups[0].Rows.Count; j++)
                {
                    for (int i = startCount; i < ((PropEditInt)_selectedTable.NumberOfColumns).Value; i++)
                    {
                        TableCell cell = new TableCell();
                        cell.BorderThickness = _selectedTable.GridLines.Value ? new Thickness(0.5) : new Thickness(0);
                        cell.BorderBrush = Brushes.Black;
                        _selectedTable._table.RowGroups[0].Rows[j].Cells.Add(cell);
                        TextRange range = new TextRange(_selectedTable._table.RowGroups[0].Rows[j].Cells[i].ContentStart, _selectedTable._table.RowGroups[0].Rows[j].Cells[i].ContentEnd);
                        // Row 1 carries the column names. Other cells get "Data", then row minus
                        // one, then column plus one, joined as text: row 2, column index 3 gives
                        // "Data14".
                        range.Text = (j == 1) ? "Column Name " + (i + 1) : "Data" + (j - 1) + (i + 1);
                    }
                }
            }
            else
            {
                //remove columns
                for (int i = startCount - 1; i > ((PropEditInt)_selectedTable.NumberOfColumns).Value - 1; i--)
                {
                    _selectedTable._table.Columns.RemoveAt(i);
                    _selectedTable.ColumnName.Options.RemoveAt(i);
                }
                for (int j = 1; j < _selectedTable._table.RowGroups[0].Rows.Count; j++)
                {
                    for (int i = startCount - 1; i > ((PropEditInt)_selectedTable.NumberOfColumns).Value - 1; i--)
                    {
                        TableCell cellToRemove = _selectedTable._table.RowGroups[0].Rows[j].Cells[i];
                        _selectedTable._table.RowGroups[0].Rows[j].Cells.Remove(cellToRemove);
                    }
                }
            }
            columnOffset = 0;
            // The top cell spans the whole new width.
            _selectedTable._table.RowGroups[0].Rows[0].Cells[0].ColumnSpan = (((PropEditInt)_selectedTable.NumberOfColumns).Value > 0) ? ((PropEditInt)_selectedTable.NumberOfColumns).Value : 1;
            return;
        }

        private void OnRowsChanging(object sender, PropertyChangingEventArgs e)
        {
            PushReportMemento(null);
            // The old row count, which includes the header and name rows, becomes the starting
            // point for RebuildTableRows.
            lastOffset = (sender as PropEditInt).Value;
            reportDocument.IsDirty = true;
        }

        private void RebuildTableRows(object sender, PropertyChangedEventArgs e)
        {
            if (((PropEditInt)_selectedTable.NumberOfRows).Value <= 0)
            {
                // Works like the column case: rows stay and the old count is parked in pageHeight.
                if (lastOffset > 0)
                    pageHeight = lastOffset;
                return;
            }
            int startCount = (pageHeight != 0) ? pageHeight : lastOffset;
            if (((PropEditInt)_selectedTable.NumberOfRows).Value > startCount)
            {
                //add rows
                for (int i = startCount; i < ((PropEditInt)_selectedTable.NumberOfRows).Value; i++)
                {
                    TableRow newRow = new TableRow();
                    _selectedTable._table.RowGroups[0].Rows.Add(newRow);
                    // While columns are parked at zero, new rows use the parked column count, so
                    // they match the existing rows.
                    for (int j = 0; j < ((columnOffset != 0) ? columnOffset : ((PropEditInt)_selectedTable.NumberOfColumns).Value); j++)
                    {
                        TableCell cell = new TableCell();
                        cell.BorderThickness = _selectedTable.GridLines.Value ? new Thickness(0.5) : new Thickness(0);
                        cell.BorderBrush = Brushes.Black;
                        // Indexing the new row by i assumes the row count equalled startCount
                        // before adding.
                        _selectedTable._table.RowGroups[0].Rows[i].Cells.Add(cell);
                        TextRange range = new TextRange(_selectedTable._table.RowGroups[0].Rows[i].Cells[j].ContentStart, _selectedTable._table.RowGroups[0].Rows[i].Cells[j].ContentEnd);
                        range.Text = "Data" + (i - 1) + (j + 1);
                    }
                }
            }
            else
            {
                //remove rows
                for (int i = startCount - 1; i > ((PropEditInt)_selectedTable.NumberOfRows).Value - 1; i--)
                {
                    TableRow tableRow = _selectedTable._table.RowGroups[0].Rows[i];
                    _selectedTable._table.RowGroups[0].Rows.Remove(tableRow);
                }
            }
            pageHeight = 0;
            return;
        }

        private void OnFigureAlignmentChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only "Center", "Left" and "Right" change the anchor; any other option leaves it as
            // it was.
            if ((sender as PropCombo).Options[(sender as PropCombo).SelectedIndex] == "Center")
                _selectedTable._figure.HorizontalAnchor = FigureHorizontalAnchor.PageCenter;
            else if ((sender as PropCombo).Options[(sender as PropCombo).SelectedIndex] == "Left")
                _selectedTable._figure.HorizontalAnchor = FigureHorizontalAnchor.PageLeft;
            else if ((sender as PropCombo).Options[(sender as PropCombo).SelectedIndex] == "Right")
                _selectedTable._figure.HorizontalAnchor = FigureHorizontalAnchor.PageRight; 
        }

        private void OnDocumentChanging(object sender, PropertyChangingEventArgs e)
        {
            // The memento is pushed before the change so the edit can be undone.
            PushReportMemento(null);
            Document.IsDirty = true;
        }
    }
}
