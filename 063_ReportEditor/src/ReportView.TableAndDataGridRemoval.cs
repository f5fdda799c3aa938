/*
 * Inserts data grids into the report's rich text box and removes tables and data grids from its
 * flow document, keeping the report document's collections in step with what is shown. A grid's
 * table is wrapped in a Figure, inserted at a text pointer and registered in DataGrids and
 * DicDataGrids under a "DataGrid" name with the lowest free number. Undo/redo removal walks the
 * top-level blocks, looking into paragraphs, the first paragraph of lists and spans one level
 * deep. It drops the whole containing block once the matching figure is found. Interactive grid
 * removal starts from _selectedDataGrid and detaches only the figure inline.
 */
namespace ReportEditor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Markup;
    using Kernel.Helpers;
    using Objects;


    /// <summary>Interaction logic for ReportView.xaml.</summary>
    public partial class ReportView
    {
        #region Public Methods

        /// <summary>
        /// Outside undo/redo, a null grid is created, named and registered, with a memento pushed
        /// first so the creation can be undone; a grid passed in is used as given and no memento is
        /// pushed. During undo/redo a null grid means there is nothing to restore, so the call
        /// returns.
        /// </summary>
        public void InsertDataGrid(TextPointer insertPointer, RDataGrid rDataGrid = null, bool memento = false)
        {
            string datagridContainerName = null;
            reportDocument.CleanupParallelDataLists();
            if (((ReportDocument)Document).InUndoRedo)
            {
                if (rDataGrid == null)
                    return;
            }
            else if (rDataGrid == null)
            {
                PushReportMemento(null);
                datagridContainerName = GenerateDataGridName();
                rDataGrid = new RDataGrid(datagridContainerName);
                rDataGrid.Table.Tag = datagridContainerName;
                rDataGrid.Table.Name = datagridContainerName;
                rDataGrid.Table.CellSpacing = 0.123456;
                reportDocument.DataGrids.Add(rDataGrid);
            }

            // A grid without a Tag cannot be keyed or named, so nothing is inserted; a newly
            // created grid always has one.
            if (rDataGrid.Table.Tag == null)
            {
                return;
            }

            // Removing before adding keeps one entry per tag and points it at this table, as when
            // the same grid is inserted again by redo.
            if (reportDocument.DicDataGrids.ContainsKey(rDataGrid.Table.Tag.ToString()))
            {

                reportDocument.DicDataGrids.Remove(rDataGrid.Table.Tag.ToString());
            }
            reportDocument.DicDataGrids.Add(rDataGrid.Table.Tag.ToString(), rDataGrid.Table);

            var figure = new Figure(rDataGrid.Table);
            // The figure tag mirrors the grid tag, e.g. DataGrid2 becomes DatagridTableFigure2.
            figure.Tag = rDataGrid.Table.Tag.ToString().Replace("DataGrid", "DatagridTableFigure");
            reportDocument.InsertElement(figure, insertPointer, RTBReport.Document, RTBReport, false);
            // Selection and caret are collapsed at the figure's content end, so the caret sits
            // just after the inserted grid.
            rtbReport.Selection.Select(figure.ContentEnd, figure.ContentEnd);
            RTBReport.CaretPosition = figure.ContentEnd;
            figure.Focusable = true;
            figure.Padding = new System.Windows.Thickness(5);
            figure.Focus();
            figure.FlowDirection = System.Windows.FlowDirection.LeftToRight;
            figure.HorizontalAnchor = System.Windows.FigureHorizontalAnchor.PageLeft;
            int.Parse(rDataGrid.Table.Tag.ToString().Replace("DataGrid", ""));
            focusPending = true;
        }

        public void RemoveTable()
        {
           
            // Any exception from RemoveTableEx is logged at error severity and swallowed, so the
            // caller never sees a failed removal.
            try
            {
                RemoveTableEx();
            }
            catch (System.Exception ex)
            {
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex);
            }
        }

        /// <summary>Finds the first free table index.</summary>
        /// <returns>The <see cref="int"/>.</returns>
        private int FindFreeTableIndex()
        {
            // Returns the smallest non-negative key absent from TableDictionary, e.g. keys 0, 1
            // and 3 give 2.
            var i = 0;

            while (true)
            {
                if (!reportDocument.TableDictionary.ContainsKey(i))
                {
                    break;
                }

                i += 1;
            }

            return i;
        }
        /// <summary>
        /// Probes DataGrid0, DataGrid1 and so on until a name is free in DicDataGrids, so gaps are
        /// reused: with DataGrid0 and DataGrid2 present it returns DataGrid1.
        /// </summary>
        private string GenerateDataGridName()
        {
            var i = 0;
            var name = "DataGrid";

            while (true)
            {
                if (!reportDocument.DicDataGrids.ContainsKey(name + i.ToString()))
                {
                    return name + i.ToString();
                }

                ++i;
            }
        }
        /// <summary>
        /// Same probe as GenerateDataGridName but returns only the number, e.g. 1 for the case
        /// above.
        /// </summary>
        private int FindFreeDataGridIndex()
        {
            var i = 0;
            var name = "DataGrid";
            while (true)
            {
                if (!reportDocument.DicDataGrids.ContainsKey(name + i.ToString()))
                {
                    return i;
                }
                ++i;
            }
        }

        /// <summary>
        /// Удаляет таблицу по tableID из FlowDocument
        /// </summary>
        public void RemoveTableForUndoRedo(int TableID)
        {
            // Only top-level blocks are scanned; for a List only the first paragraph of its first
            // item is inspected, so a figure elsewhere in the list is not found.
            foreach (var item in RTBReport.Document.Blocks)
            {
                Paragraph par = null;
                    if (item is List)
                        par = (item as List).ListItems.FirstListItem.Blocks.FirstBlock as Paragraph;
                    else
                        par = item as Paragraph;
                    if (par != null)
                    {
                        foreach (var inline in par.Inlines)
                        {
                            if (inline is Figure)
                            {
                                Figure fig = inline as Figure;
                                if (fig.Blocks.FirstBlock is Table)
                                {
                                    // Tables are matched by name, so TableID 4 matches a table
                                    // named Table4.
                                    if ((fig.Blocks.FirstBlock as Table).Name == "Table" + TableID.ToString())
                                    {
                                        
                                        reportDocument.TableDictionary.Remove(TableID);
                                        reportDocument.TableIDToTableVisual.Remove(TableID);
                                        // The whole top-level paragraph or list holding the figure
                                        // is removed, not just the figure; returning at once also
                                        // ends the foreach over Blocks right after it has been
                                        // modified.
                                        RTBReport.Document.Blocks.Remove(item);
                                        return;
                                    }
                                }
                            }
                            else if (inline is Span)
                            {
                                // Only direct children of the span are walked, so figures nested
                                // in deeper spans are not reached.
                                Inline inl = (inline as Span).Inlines.FirstInline;
                                while (inl != null)
                                {
                                    if (inl is Figure)
                                    {
                                        Figure fig = inl as Figure;
                                        if (fig.Blocks.FirstBlock is Table)
                                        {
                                            if ((fig.Blocks.FirstBlock as Table).Name == "Table" + TableID.ToString())
                                            {
                                                reportDocument.TableDictionary.Remove(TableID);
                                                reportDocument.TableIDToTableVisual.Remove(TableID);
                                                RTBReport.Document.Blocks.Remove(item);
                                                return;
                                            }
                                        }
                                    }
                                    inl = inl.NextInline;
                                }
                            }
                        }
                    }  
            }
        }

        

        /// <summary>
        /// Удаляет таблицу по dataGridID из FlowDocument
        /// </summary>
        public void RemoveDataGridForUndoRedo(int DataGridID)
        {
            // Matching compares each table's Tag with _selectedDataGrid's name, so the selected
            // grid must be set before the call; DataGridID only keys the TableIDToTableVisual
            // removal.
            foreach (var item in RTBReport.Document.Blocks)
            {
                Paragraph par = null;
                    if (item is List)
                        par = (item as List).ListItems.FirstListItem.Blocks.FirstBlock as Paragraph;
                    else
                        par = item as Paragraph;
                    if (par != null)
                    {
                        foreach (var inline in par.Inlines)
                        {
                            if (inline is Figure)
                            {
                                Figure fig = inline as Figure;
                                if (fig.Blocks.FirstBlock is Table)
                                {
                                    if ((fig.Blocks.FirstBlock as Table).Tag.ToString() == _selectedDataGrid.Name)
                                    {
                                        reportDocument.DataGrids.Remove(_selectedDataGrid);
                                        reportDocument.TableIDToTableVisual.Remove(DataGridID);
                                        // As in RemoveTableForUndoRedo, the whole containing
                                        // paragraph or list goes with the grid.
                                        RTBReport.Document.Blocks.Remove(item);
                                        return;
                                    }
                                }
                            }
                            else if (inline is Span)
                            {
                                Inline inl = (inline as Span).Inlines.FirstInline;
                                while (inl != null)
                                {
                                    if (inl is Figure)
                                    {
                                        Figure fig = inl as Figure;
                                        if (fig.Blocks.FirstBlock is Table)
                                        {
                                            if ((fig.Blocks.FirstBlock as Table).Tag.ToString() == _selectedDataGrid.Name)
                                            {
                                                reportDocument.DataGrids.Remove(_selectedDataGrid);
                                                reportDocument.TableIDToTableVisual.Remove(DataGridID);
                                                RTBReport.Document.Blocks.Remove(item);
                                                return;
                                            }
                                        }
                                    }
                                    inl = inl.NextInline;
                                }
                            }
                        }
                    }
            }
        }

        private void RemoveDataGrid()
        {
            // Without a cached selection, the first grid satisfying IsSelectedDataGrid is taken
            // and stored in _selectedDataGrid; if none matches, nothing is removed.
            if (_selectedDataGrid == null)
            {
                _selectedDataGrid = reportDocument.DataGrids.FirstOrDefault(IsSelectedDataGrid);
                if (_selectedDataGrid == null)
                    return;
            }

            RDataGrid dataGrid = _selectedDataGrid;

            if (dataGrid == null)
                return;

            Table table = dataGrid.Table as Table;
            // The figure is detached only when it sits directly in a paragraph, and only the
            // figure inline is removed, so the surrounding paragraph and its text stay.
            if (table!=null && table.Parent is Figure && (table.Parent as Figure).Parent is Paragraph)
                ((table.Parent as Figure).Parent as Paragraph).Inlines.Remove(table.Parent as Inline);

            // The collections are updated even when the figure was not found in a paragraph, so
            // the grid leaves both DataGrids and DicDataGrids either way.
            reportDocument.DataGrids.Remove(dataGrid);
            reportDocument.DicDataGrids.Remove(dataGrid.Name);
        }
        #endregion Private Methods
    }
}
