using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows;
using Editors;
using ReportEditor.Objects;
using System.Windows.Controls.DataVisualization.Charting;
using Graphics;
using ConfigSuite;
using System.Windows.Shapes;
using Microsoft.Win32;
using WPFHelpers;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Layout.Serialization;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using List = System.Windows.Documents.List;
using Path = System.IO.Path;
using Point = System.Windows.Point;
using System.Printing;
using Editors.SpellChecker;
using ReportEditor.Childs;
using ReportEditor.Rubriks;
using System.Windows.Media.Effects;
using System.Xml.Linq;
using System.Xml.Serialization;
using Graphics.Chart;

namespace ReportEditor
{
    public partial class ReportView: ScrollViewer, INotifyPropertyChanged, IView, ISelectable, IDisposable
    {
        public RichTextBox RTBReport { get; set; }
        public IDocument Document { get; set; }
        private ReportDocument reportDocument = null;
        public RDataGrid _selectedDataGrid = null;

        /// <summary>
        /// Удаляет таблицу по tableID из FlowDocument
        /// </summary>
        public void RemoveTableForUndoRedo(int TableID)
        {
            // Only top-level blocks are searched, and a figure is found only as a direct inline of
            // the paragraph or one span level below it. Nothing changes if no table matches.
            foreach (var item in RTBReport.Document.Blocks)
            {
                Paragraph par = null;
                    // For a list, only the first paragraph of its first list item is inspected.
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
                                    // Tables are matched by name, so TableID 7 looks for a table
                                    // named "Table7".
                                    if ((fig.Blocks.FirstBlock as Table).Name == "Table" + TableID.ToString())
                                    {
                                        
                                        // The table's records are removed along with its block, so
                                        // the dictionaries and the document stay in step.
                                        reportDocument.TableDictionary.Remove(TableID);
                                        reportDocument.TableIDToTableVisual.Remove(TableID);
                                        // The whole enclosing block (paragraph or list) is
                                        // removed, not only the figure. Returning right away
                                        // matters: the block collection is still being enumerated,
                                        // and continuing after a removal would invalidate the
                                        // enumerator.
                                        RTBReport.Document.Blocks.Remove(item);
                                        return;
                                    }
                                }
                            }
                            else if (inline is Span)
                            {
                                // Span contents are walked with NextInline one level deep, so
                                // figures inside nested spans are not reached.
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
            // This is the same search as RemoveTableForUndoRedo, but the match is against the
            // currently selected grid's name.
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
                                    // A data grid's table is recognised by its Tag, compared with
                                    // the grid's Name.
                                    if ((fig.Blocks.FirstBlock as Table).Tag.ToString() == _selectedDataGrid.Name)
                                    {
                                        // DataGridID is used only as the TableIDToTableVisual key.
                                        // The DataGrids entry removed is always the selected grid.
                                        reportDocument.DataGrids.Remove(_selectedDataGrid);
                                        reportDocument.TableIDToTableVisual.Remove(DataGridID);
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

        /// <summary>
        /// This deletes the selected grid. When none is recorded, the first grid passing
        /// IsSelectedDataGrid is taken and kept in _selectedDataGrid. If none passes, nothing
        /// happens.
        /// </summary>
        private void RemoveDataGrid()
        {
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
            // Only the Figure inline is taken out of its paragraph, so the surrounding text stays.
            // If the figure is not directly in a paragraph, the table stays in the document, but
            // its records below are still removed.
            if (table!=null && table.Parent is Figure && (table.Parent as Figure).Parent is Paragraph)
                ((table.Parent as Figure).Parent as Paragraph).Inlines.Remove(table.Parent as Inline);

            reportDocument.DataGrids.Remove(dataGrid);
            // DicDataGrids is keyed by the grid's name.
            reportDocument.DicDataGrids.Remove(dataGrid.Name);
        }
    }
}
