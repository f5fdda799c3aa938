/*
 * Reacts to mouse presses in the report's rich text box and works out which report object the
 * click landed on. It first clears the current table, data grid, chart and image selection. A
 * table at the selection start becomes either a data grid, found by name in the report document or
 * created and registered there, or a new plain table wrapper. That object gets its figure, is
 * announced through dataGridSelectedHandler, and has its alignment list synced from the figure's
 * anchor. The element after the selection start then decides whether an image or chart gets a
 * resizing adorner. Validation callbacks for table property editors and a rebuild of the
 * document's table lookups sit beside it.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using ReportEditor.Objects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using Editors;
using System.Windows.Controls;
using Editors.PropertyObjects;

namespace ReportEditor
{
    public partial class ReportView : ScrollViewer, INotifyPropertyChanged, IView, ISelectable, IDisposable
    {
        private void HandleSelectionMouseDown(object sender, MouseButtonEventArgs e)
        {
            Table selectedTable;

            CheckDropContainer();

            // CheckDropContainer runs for every sender, but the selection logic only continues
            // when the event came from a RichTextBox.
            if (!(sender is RichTextBox))
                return;

            // All four selections are reset before the new target is looked up, so a click on
            // plain text leaves none of them set.
            _selectedChart = null;
            _selectedImage = null;
            _selectedTable = null;
            _selectedDataGrid = null;
            UpdateAdorners();

            // Selected Table
            Figure figure = new Figure();
            // GetTable takes the figure by reference, so whatever figure it leaves there is the
            // one handed to the wrapper below.
            selectedTable = GetTable(rtbReport.Selection.Start, ref figure);

            if (selectedTable != null)
            {
                if (IsDataGridTable(selectedTable))
                {
                    // A data grid is matched by comparing its Name with the table's Tag text. An
                    // untagged table, or one with no match, falls through to a new RDataGrid that
                    // is added to reportDocument.DataGrids.
                    if (selectedTable.Tag != null && !string.IsNullOrEmpty(selectedTable.Tag.ToString()))
                    {
                        _selectedDataGrid = reportDocument.DataGrids.FirstOrDefault(dataGrid => dataGrid.Name == selectedTable.Tag.ToString());
                    }

                    if (_selectedDataGrid == null)
                    {
                        _selectedDataGrid = new RDataGrid(selectedTable);
                        reportDocument.DataGrids.Add(_selectedDataGrid);
                    }

                    _selectedDataGrid._figure = figure;
                    dataGridSelectedHandler.Invoke(_selectedDataGrid, e);

                    // Anchor maps to list index as PageLeft 0, PageCenter 1, PageRight 2. Any
                    // other anchor, or a null figure, leaves the index as it was.
                    if (_selectedDataGrid._figure != null)
                    {
                        if (_selectedDataGrid._figure.HorizontalAnchor == FigureHorizontalAnchor.PageLeft)
                        {
                            _selectedDataGrid.DataGridAlignment.SelectedIndex = 0;
                        }
                        if (_selectedDataGrid._figure.HorizontalAnchor == FigureHorizontalAnchor.PageCenter)
                        {
                            _selectedDataGrid.DataGridAlignment.SelectedIndex = 1;
                        }
                        if (_selectedDataGrid._figure.HorizontalAnchor == FigureHorizontalAnchor.PageRight)
                        {
                            _selectedDataGrid.DataGridAlignment.SelectedIndex = 2;
                        }
                    }
                    SetNotificationChangesForDataGrid(_selectedDataGrid);
                }
                else
                {
                    // Plain tables are not cached: each click wraps the table in a fresh RTable,
                    // and it is announced through the same handler used for data grids.
                    _selectedTable = new RTable(selectedTable);
                    _selectedTable._figure = figure;
                    dataGridSelectedHandler.Invoke(_selectedTable, e);

                    if (_selectedTable._figure != null)
                    {
                        if (_selectedTable._figure.HorizontalAnchor == FigureHorizontalAnchor.PageLeft)
                        {
                            _selectedTable.TableAlignment.SelectedIndex = 0;
                        }
                        if (_selectedTable._figure.HorizontalAnchor == FigureHorizontalAnchor.PageCenter)
                        {
                            _selectedTable.TableAlignment.SelectedIndex = 1;
                        }
                        if (_selectedTable._figure.HorizontalAnchor == FigureHorizontalAnchor.PageRight)
                        {
                            _selectedTable.TableAlignment.SelectedIndex = 2;
                        }
                    }
                    SetNotificationChangesForTable(_selectedTable);
                }
            }

            TextPointer pointerBefore = null;
            // When a token position is found from the caret, lastSearchText becomes all text from
            // that position to the end of the document.
            pointerBefore = FindTokenPosition(rtbReport.CaretPosition);

            if (pointerBefore != null)
            {
                lastSearchText = new TextRange(pointerBefore, rtbReport.Document.ContentEnd).Text;
            }

            ResizingAdorner resizingAdorner = null;

            InlineUIContainer inlineUIContainer;

            // The element right after the selection start picks the case. After a Run, the inline
            // following that run is tried as a container. A bare Image is selected at once and
            // ends the handler. Anything else is itself tried as a container.
            object temp = rtbReport.Selection.Start.GetAdjacentElement(LogicalDirection.Forward);

            if (temp is Run)
            {
                Run run = temp as Run;
                inlineUIContainer = run.NextInline as InlineUIContainer;
            }
            else if (temp is Image)
            {
                Image image = temp as Image;
                RaiseElementSelection(image, e);
                AttachResizingAdorner(temp as Image);
                return;
            }
            else
            {
                inlineUIContainer = rtbReport.Selection.Start.GetAdjacentElement(LogicalDirection.Forward) as InlineUIContainer;
            }

            // With no container to inspect, the chart tracking fields are cleared and the handler
            // ends.
            if (inlineUIContainer == null)
            {
                UpdateAdorners();
                activeChart = null;
                chartImage = null;
                return;
            }

            if (inlineUIContainer.Child != null && inlineUIContainer.Child is MyChart)
            {
                MyChart mychart = inlineUIContainer.Child as MyChart;
                activeChart = mychart;

                resizingAdorner = new ResizingAdorner(mychart);
                adornerLayer = AdornerLayer.GetAdornerLayer(mychart);

                // If no adorner layer is found, the handler returns with activeChart already set
                // but no adorner added.
                if (adornerLayer == null)
                    return;

                Adorner[] adorners = adornerLayer.GetAdorners(mychart);
                bool addAdorner = true;

                if (adorners != null)
                {
                    // Adding only when no ResizingAdorner is already present keeps repeated clicks
                    // on one chart from stacking adorners.
                    if (adorners.Any(adorner => adorner is ResizingAdorner))
                    {
                        addAdorner = false;
                    }
                }

                if (addAdorner)
                {
                    adornerLayer.Add(resizingAdorner);
                }
                return;
            }

            if (inlineUIContainer.Child is Image)
            {
                AttachResizingAdorner(inlineUIContainer.Child as Image);
                RaiseElementSelection(inlineUIContainer.Child as Image, e);
                return;
            }

            // A container holding neither a chart nor an image is treated like no container: chart
            // tracking is reset.
            UpdateAdorners();
            activeChart = null;
            chartImage = null;
        }

        /// <summary>
        /// A table counts as a data grid only when its Tag text starts with "DataGrid". A null
        /// table or null Tag gives false.
        /// </summary>
        private bool IsDataGridTable(Table table)
        {
            if (table != null && table.Tag != null)
            {
                return table.Tag.ToString().StartsWith("DataGrid");
            }

            return false;
        }

        /// <summary>
        /// A null value fails with the invalid-number message. Because null has already returned,
        /// the following test reduces to value &lt;= 0. For example, 0.0 is rejected and 0.5 is
        /// accepted.
        /// </summary>
        private bool ValidateDoubleEdit(ValidatedPropEditDouble editor, double? value, out string error)
        {
            if (!value.HasValue)
            {
                error = string.Format(StringTable.DoubleValidationRules_InvalidDouble, 1);
                return false;
            }

            double? columnWidth = _selectedTable.ColumnWidth.Value;
            double num = 0.0;
            if (value.GetValueOrDefault() <= num & value.HasValue)
            {
                error = string.Format(StringTable.Error_ValueLessThanMinValue, 1);
                return false;
            }

            error = null;
            return true;
        }

        /// <summary>
        /// Reads _selectedTable, so like ValidateDoubleEdit it expects a table to be selected. The
        /// column-count editor and every other editor apply the same rule: 0 or less is rejected
        /// and 1 is the smallest accepted value.
        /// </summary>
        private bool ValidateIntEdit(ValidatedPropEditInt editor, int value, ref string error)
        {
            PropValidated numberOfColumns = _selectedTable.NumberOfColumns;
            int numberOfRows = _selectedTable.NumberOfRows.Value;

            if (editor == numberOfColumns)
            {
                if (value <= 0)
                {
                    error = string.Format(StringTable.Error_ValueLessThanMinValue, 1);
                    return false;
                }

                error = null;
                return true;
            }

            if (value <= 0)
            {
                error = string.Format(StringTable.Error_ValueLessThanMinValue, 1);
                return false;
            }

            error = null;
            return true;
        }

        /// <summary>
        /// Both lookups are cleared and refilled from scratch. tableID starts at -1 and is passed
        /// by reference to every call, so numbering carries on across paragraphs instead of
        /// restarting.
        /// </summary>
        public void UpdateTableDictionary()
        {
            reportDocument.TableDictionary.Clear();
            reportDocument.TableIDToTableVisual.Clear();

            int tableID = -1;

            for (int i = 0; i < reportDocument.TextEditor.Document.Blocks.Count; i++)
            {
                // Only top-level paragraphs are walked; other block types are skipped, so their
                // tables are not reached by this loop.
                Paragraph paragraph = reportDocument.TextEditor.Document.Blocks.ElementAt(i) as Paragraph;

                if (paragraph == null)
                    continue;

                for (int j = 0; j < paragraph.Inlines.Count; j++)
                {
                    // Inlines that are not figures reach CollectFigureTables as null.
                    Figure figure = paragraph.Inlines.ElementAt(j) as Figure;
                    CollectFigureTables(figure, ref tableID);
                }
            }
        }
    }
}
