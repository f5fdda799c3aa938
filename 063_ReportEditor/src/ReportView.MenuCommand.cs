/*
 * Routes menu command strings for the report's rich text box to undo and redo, save, text
 * formatting, list styles, and inserting or removing charts, tables, data grids and images. Most
 * editing branches follow the same pattern: push a report memento so the change can be undone, run
 * the edit, then set the document's dirty flag. Formatting branches focus the rich text box before
 * running the built-in WPF editing command on it. Undo and redo share a reselection step
 * afterward, and a save clears the undo history unless it was cancelled.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using ConfigSuite.ProjectSettings;
using Editors;
using Memento;
using ReportEditor.Objects;
#pragma warning disable 1591


namespace ReportEditor
{
    public partial class ReportView
    {
        #region IView Member
        public void MenuCommand(string cmd)
        {
            // This check runs before the null test, so it happens on every call, including a null
            // command; unknown command names match no case and do nothing more.
            CheckDropContainer();

            if (cmd == null) return;
            switch (cmd)
            {
                case "Redo":
                    Redo();
                    ReSelectAfterMementoAction();
                    break;
                case "Undo":
                    // Only Undo detaches an attached auto-complete box before the memento action;
                    // Redo does not.
                    if (autoCompleteBox != null)
                        DetachAutoComplete();
                    Undo();
                    ReSelectAfterMementoAction();
                    break;
                case "Save":
                case "SaveAll":
                    // The undo history is kept when the save was cancelled, so edits stay undoable
                    // after an aborted save; focusPending is set in both cases.
                    if (!((ReportDocument)Document).SaveCancel)
                        undoManager.Clear();
                    focusPending = true;
                    break;
                case "SetBold":
                    // A memento and the dirty flag are recorded only when the selection holds
                    // text; with an empty selection the toggle still runs but this branch neither
                    // adds an undo entry nor marks the document dirty.
                    if (!string.IsNullOrEmpty(rtbReport.Selection.Text))
                    {
                        PushReportMemento(null);
                        reportDocument.IsDirty = true;
                    }
                    rtbReport.Focus();
                    ((RoutedCommand)EditingCommands.ToggleBold).Execute(null, rtbReport);
                    rtbReport.Focus();
                    break;
                case "SetItalic":
                    if (!string.IsNullOrEmpty(rtbReport.Selection.Text))
                    {
                        PushReportMemento(null);
                        reportDocument.IsDirty = true;
                    }
                    rtbReport.Focus();
                    ((RoutedCommand)EditingCommands.ToggleItalic).Execute(null, rtbReport);
                    rtbReport.Focus();
                    break;
                case "SetUnderline":
                    if (!string.IsNullOrEmpty(rtbReport.Selection.Text))
                    {
                        PushReportMemento(null);
                        reportDocument.IsDirty = true;
                    }
                    rtbReport.Focus();
                    ((RoutedCommand)EditingCommands.ToggleUnderline).Execute(null, rtbReport);
                    rtbReport.Focus();
                    break;
                case "SetColor":
                    {
                        // The memento is pushed before the dialog opens, so a cancelled dialog
                        // still leaves an undo entry, and the document is marked dirty either way.
                        PushReportMemento(null);
                        var dlg = new System.Windows.Forms.ColorDialog();
                        // Custom colors are loaded from project settings here and written back
                        // after any non-cancel result, so they carry over between uses of the
                        // dialog.
                        dlg.CustomColors = ProjectSettingsHandler.IntRGBList.ToArray();
                        Thread.CurrentThread.CurrentUICulture = ConfigSuite.Internationalization.InternationalizationHelper.GetCulture();
                        // The dialog is shown through the mock helper's notification object rather
                        // than directly; every result other than Cancel applies the color.
                        WPFHelpers.MockHelper.Mock.notification.colorDlgWF = dlg;
                        if (WPFHelpers.MockHelper.Mock.notification.ColorWFShowDialog() != System.Windows.Forms.DialogResult.Cancel)
                        {
                            ProjectSettingsHandler.IntRGBList = dlg.CustomColors.ToList();
                            rtbReport.Focus();

                            ((ReportDocument) Document).FontColor  = 
                                new SolidColorBrush(Color.FromArgb(dlg.Color.A, dlg.Color.R, dlg.Color.G, dlg.Color.B));

                            // The chosen color, alpha included, is stored on the document as
                            // FontColor and then applied as the foreground of the current
                            // selection.
                            rtbReport.Selection.ApplyPropertyValue(TextElement.ForegroundProperty, ((ReportDocument) Document).FontColor);
                        }
                        reportDocument.IsDirty = true;
                        rtbReport.Focus();
                    }
                    break;
                case "AlignLeft":
                    PushReportMemento(null);
                    ((RoutedCommand)EditingCommands.AlignLeft).Execute(null, rtbReport);
                    reportDocument.IsDirty = true;
                    rtbReport.Focus();
                    break;
                case "AlignCenter":
                    PushReportMemento(null); 
                    ((RoutedCommand)EditingCommands.AlignCenter).Execute(null, rtbReport);
                    reportDocument.IsDirty = true;
                    rtbReport.Focus();
                    break;
                case "AlignRight":
                    PushReportMemento(null);
                    ((RoutedCommand)EditingCommands.AlignRight).Execute(null, rtbReport);
                    reportDocument.IsDirty = true;
                    rtbReport.Focus();
                    break;
                case "SetBullets":
                    PushReportMemento(null);
                    reportDocument.IsDirty = true;
                    // hasPendingEdit is false only while the marker style is applied and is left
                    // true afterward; Disc gives bullets, Decimal gives numbering.
                    hasPendingEdit = false;
                    ApplyListMarkerStyle(TextMarkerStyle.Disc);
                    hasPendingEdit = true;
                    break;
                case "SetNumbering":
                    PushReportMemento(null);
                    reportDocument.IsDirty = true;
                    hasPendingEdit = false;
                    ApplyListMarkerStyle(TextMarkerStyle.Decimal);
                    hasPendingEdit = true;
                    break;
                case "ContinueRestartNumbering":
                    // This command only records a memento; nothing else is changed or marked dirty
                    // in this branch.
                    PushReportMemento(null);
                    break;
                case "InsertChart":
                    InsertChart(rtbReport.Selection.Start);
                    reportDocument.IsDirty = true;
                    break;
                case "InsertTable":
                    // Before the table is inserted at the selection start, an observer is attached
                    // whose callback is MarkDocumentDirty.
                    AttachDocPropertiesObserver(new DataGridInsertCallback(MarkDocumentDirty));
                    InsertTable(rtbReport.Selection.Start, null);
                    reportDocument.IsDirty = true;
                    break;
                case "InsertDataGrid":
                    InsertDataGrid(rtbReport.Selection.Start, null, true);
                    reportDocument.IsDirty = true;
                    break;
                case "InsertReportImage":
                    // Neither image branch sets the dirty flag here, unlike the other insert and
                    // remove cases.
                    InsertImage();
                    break;
                case "RemoveChart":
                    RemoveChart();
                    // When chartList is empty after the first removal call, it is refilled from
                    // the keys of the charts found in the current selection.
                    if (chartList.Count == 0)
                        chartList = reportDocument.GetChart(rtbReport.Selection).Keys.ToList();
                    if (chartList.Count != 0)
                    {
                        // All chart removals are wrapped in one compound step, so a single Undo
                        // restores every chart removed here.
                        undoManager.BeginCompoundDo();
                        foreach (var chart in chartList)
                        {
                            var state = new ChartRemovalState();
                            state.Chart = chart;
                            // Each chart is matched against the document's charts through
                            // ChartRemovalState.Matches; focusedChart is cleared once the loop
                            // ends.
                            focusedChart = reportDocument.Charts.FirstOrDefault(state.Matches);
                            RemoveChart(focusedChart);
                        }
                        undoManager.EndCompoundDo();
                        focusedChart = null;
                        reportDocument.IsDirty = true;
                    }
                    break;
                case "RemoveTable":
                    // A table or data grid is removed only when one is selected; otherwise the
                    // command does nothing and the document stays clean.
                    if (_selectedTable != null)
                    {
                        RemoveTable();
                        reportDocument.IsDirty = true;
                    }
                    break;
                case "RemoveDataGrid":
                    if (_selectedDataGrid != null)
                    {
                        RemoveDataGrid();
                        reportDocument.IsDirty = true;
                    }
                    break;
                case "RemoveReportImage":
                    RemoveImage();
                    break;
            }
        }
        #endregion
    }
}
#pragma warning restore 1591
