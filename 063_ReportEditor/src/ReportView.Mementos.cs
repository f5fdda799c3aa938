/*
 * Records undo steps for the report view. Each Push method captures one piece of current state,
 * such as the file name, enable flag, trigger, output choice, document content, data grid
 * formatting, chart type or page setup, into a memento object. Most mementos are keyed by the
 * position of the matching control or collection in mementoList. Every push goes through
 * SaveMemento, which hands the memento to undoManager unless an undo or redo is already being
 * applied. The document and data grid pushes also honour EnableMementoDuringHighlight, which
 * suppresses a single push and then turns itself back on.
 */
using Editors;
using Editors.Controls;
using Editors.PropertyObjects;
using Kernel;
using Memento;
using ReportEditor.Mementos.PageSetup;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using Timer = System.Windows.Forms.Timer;

namespace ReportEditor
{
        /// <summary>
        /// Interaktionslogik für ReportView.xaml
        /// </summary>
        public partial class ReportView
        {
                private void PushFileNameMemento()
                {
                        // The file name is stored as a string and keyed by the position of the
                        // file path text box in mementoList.
                        FileNameMemento mementoURL =
                                new FileNameMemento(mementoList.IndexOf(m_oPhiTextBoxFilePath),
                                        reportDocument.FileName.ToString());
                        SaveMemento(mementoURL);
                }

                private void PushEnableMemento()
                {
                        // Stores the document's current Enable value, keyed by the index of
                        // BControl in mementoList.
                        EnableMemento mementoBool = new EnableMemento(
                                mementoList.IndexOf(BControl), reportDocument.Enable);

                        SaveMemento(mementoBool);
                }

                private void PushTriggerMemento()
                {
                        // Captures the trigger currently held by the document, keyed by the
                        // trigger tag picker's index.
                        var memento =
                                new TriggerMemento(mementoList.IndexOf(m_oTagPickerTrigger), reportDocument.Trigger);
                        SaveMemento(memento);
                }

                /// <summary>
                /// Pushes the memento only when EnableMementoDuringHighlight is set; otherwise the flag is only set.
                /// </summary>
                /// <param name="clonedDocument">Optional, to avoid copying the flow document if a copy is already available.</param>
                public void PushReportMemento(FlowDocument clonedDocument = null)
                {
                        // A false flag cancels only this one push and re-arms the flag. For
                        // example, if the flag is false, the first call records nothing and sets
                        // it to true, so the next call records.
                        if (!EnableMementoDuringHighlight)
                        {
                                EnableMementoDuringHighlight = true;
                                return;
                        }

                        // The document is copied only when the caller has not already supplied a
                        // copy, which avoids cloning the flow document twice.
                        if (clonedDocument == null)
                        {
                                clonedDocument = reportDocument.CopyFlowDocument();
                        }

                        DocumentMemento mementoReport =
                                new DocumentMemento(mementoList.IndexOf(rtbReport), clonedDocument,
                                        reportDocument.DataGrids);
                        SaveMemento(mementoReport);

                        // Keeps the flag true after a recorded push, so later pushes are not
                        // skipped.
                        EnableMementoDuringHighlight = true;
                }

                public void PushDatagridMemento()
                {
                        if (!EnableMementoDuringHighlight)
                        {
                                EnableMementoDuringHighlight = true;
                                return;
                        }

                        // The memento is keyed by the DataGrids collection's own entry in
                        // mementoList when that entry exists.
                        int index = mementoList.IndexOf(reportDocument.DataGrids);

                        // A negative index means the collection was not found, so the first
                        // DataGrid element in mementoList is used instead. If there is none, the
                        // negative index is kept and the memento is still saved.
                        if (index < 0)
                        {
                                // ToArray takes a snapshot of mementoList before it is searched
                                // with LINQ.
                                object dg = mementoList.ToArray().FirstOrDefault(x => x is DataGrid);
                                if (dg != null)
                                        index = mementoList.IndexOf(dg);
                        }

                        var document = reportDocument.CopyFlowDocument();

                        //We don't know the index of datagrids, but we know the exact location of the data grid definition:
                        DocumentMemento mementoReport =
                                new DocumentMemento(index, document, reportDocument.DataGrids);
                        SaveMemento(mementoReport);

                        EnableMementoDuringHighlight = true;
                }

                public void PushDatagridFormatMemento(bool isHeader)
                {
                        // Without a selected grid there is nothing to capture, so no memento is
                        // recorded.
                        if (_selectedDataGrid == null)
                                return;

                        // isHeader chooses between the header font and the cell font. All five
                        // font values are copied into the memento along with the grid's name.
                        PropEditFont font = isHeader ? _selectedDataGrid.HeaderFormat : _selectedDataGrid.CellFormat;

                        DataGridFormatMemento memento = new DataGridFormatMemento(isHeader,
                                mementoList.IndexOf(reportDocument.DataGrids), _selectedDataGrid.Name, font.Family,
                                font.Size, font.Bold, font.Italic, font.Underline);
                        SaveMemento(memento);
                }

                public void PushDatagridTextAlignmentMemento(bool isHeader)
                {
                        if (_selectedDataGrid == null)
                                return;

                        // The condition is negated but the result is the same: true picks
                        // HeaderTextAlignment and false picks CellTextAlignment. Only the selected
                        // combo index is stored.
                        PropCombo alignment = !isHeader ? _selectedDataGrid.CellTextAlignment : _selectedDataGrid.HeaderTextAlignment;

                        TextAlignmentMemento memento = new TextAlignmentMemento(isHeader,
                                mementoList.IndexOf(reportDocument.DataGrids), _selectedDataGrid.Name, alignment.SelectedIndex);
                        SaveMemento(memento);
                }

                public void PushDatagridHeightMemento(bool isHeader)
                {
                        if (_selectedDataGrid == null)
                                return;

                        // Chooses the header height or the cell height. The grid name in the
                        // memento identifies which grid the height belongs to.
                        PropEditDouble height = isHeader ? _selectedDataGrid.HeaderHeight : _selectedDataGrid.CellHeight;

                        CellHeightMemento memento = new CellHeightMemento(isHeader,
                                mementoList.IndexOf(reportDocument.DataGrids), _selectedDataGrid.Name, height.Value.Value);
                        SaveMemento(memento);
                }

                private void PushDocumentMemento(FlowDocument document = null)
                {
                        // Works like PushReportMemento but ignores EnableMementoDuringHighlight,
                        // so it always attempts to record.
                        if (document == null)
                                document = reportDocument.CopyFlowDocument();

                        DocumentMemento memento = new DocumentMemento(mementoList.IndexOf(rtbReport),
                            document, reportDocument.DataGrids);
                        SaveMemento(memento);
                }

                private void PushOutputMemento()
                {
                        // Only the output combo box's selected index is stored, keyed by that
                        // combo box's position in mementoList.
                        OutputMemento memento = new OutputMemento(
                                mementoList.IndexOf(m_oComboBoxOutput), m_oComboBoxOutput.SelectedIndex);
                        SaveMemento(memento);
                }

                private void PushChartMemento()
                {
                        // HasChartAtSelection runs before focusedChart is read, and its return
                        // value is ignored. If no chart is focused afterwards, nothing is
                        // recorded.
                        HasChartAtSelection();

                        if (focusedChart == null)
                                return;

                        // Stores the chart's name and the selected index of its chart type, keyed
                        // by the Charts collection's index.
                        ChartMemento memento = new ChartMemento(mementoList.IndexOf(reportDocument.Charts),
                                focusedChart.Name, focusedChart.Config.ChartType.SelectedIndex);
                        SaveMemento(memento);
                }

                private void PushPrinterSettingsMemento()
                {
                        // Unlike the other mementos, this one receives the document, its printer
                        // settings and the view itself rather than a mementoList index.
                        PageSetupMemento memento = new PageSetupMemento(reportDocument, reportDocument.RPrinterSettings, this);
                        SaveMemento(memento);
                }


                /// <summary>
                /// Records the memento unless an undo or redo is in progress.
                /// </summary>
                /// <param name="memento"></param>
                private void SaveMemento(ReportMemento memento)
                {
                        // Applying an undo or redo changes the same state that these methods
                        // record. This guard keeps those changes from being pushed as new undo
                        // steps.
                        if (undoManager.InUndoRedo) return;

                        undoManager.Do(memento);
                }

                /// <summary>
                /// Reads and writes the editorReference field directly, with no further logic.
                /// </summary>
                public Kernel.Messages.EditorReference LateHighlight
                {
                        get => editorReference;
                        set => editorReference = value;
                }
        }
}
