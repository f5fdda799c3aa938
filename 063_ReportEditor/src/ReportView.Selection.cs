/*
 * Tracks what is selected in the report's rich text view and keeps listeners informed. It
 * re-raises selection handlers for the chart, table, data grid and image held in fields after a
 * memento action, and inserts or removes an inline autocomplete box at the caret. It attaches one
 * resizing adorner to a clicked image and turns a clicked image into an RImage or a named RChart
 * before notifying listeners. DetachAutoComplete removes the inline that InsertAutoCompleteElement
 * added and clears the fields it set.
 */
using Editors;
using ReportEditor.Objects;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace ReportEditor
{
    public partial class ReportView : ScrollViewer, INotifyPropertyChanged, IView, ISelectable, IDisposable
    {
        /// <summary>
        /// Nothing is hit-tested again here; the handlers are fed from the stored selection fields.
        /// The document handler fires first. After it, each other handler fires only if both the
        /// handler and its field are non-null. A table and a data grid can both be reported, in
        /// that order, and each re-registers its own change notifications.
        /// </summary>
        public void ReSelectAfterMementoAction()
        {
            UpdateAdorners();
            documentSelectedHandler.Invoke(getPropertyForDoc(), null);

            if (chartSelectedHandler != null)
            {
                if (_selectedChart != null)
                {
                    chartSelectedHandler.Invoke(_selectedChart, null);
                    this.SubscribeEvents(_selectedChart);
                }
            }
            if (dataGridSelectedHandler != null)
            {
                if (_selectedTable != null)
                {
                    dataGridSelectedHandler.Invoke(_selectedTable, null);
                    SetNotificationChangesForTable(_selectedTable);
                }
                if (_selectedDataGrid != null)
                {
                    dataGridSelectedHandler.Invoke(_selectedDataGrid, null);
                    SetNotificationChangesForDataGrid(_selectedDataGrid);
                }
            }
            if (imageSelectedHandler != null)
            {
                if (_selectedImage != null)
                    imageSelectedHandler.Invoke(_selectedImage, null);
            }
        }
        /// <summary>
        /// Every step is guarded and any exception is swallowed, so calling this when no box is
        /// open does nothing. The inline is removed from the paragraph captured at insertion, not
        /// from wherever the caret now is.
        /// </summary>
        private void DetachAutoComplete()
        {
            if (autoCompleteBox != null)
                try
                {
                    if (currentParagraph != null)
                    {
                        if (currentParagraph.Inlines != null)
                        {
                            if (currentInline != null)
                            {
                                currentParagraph.Inlines.Remove(currentInline);
                            }
                        }
                    }
                    if (autoCompleteBox != null)
                    {
                        autoCompleteBox.Populating -= OnObjectSearchPopulating;
                        autoCompleteBox.SelectionChanged -= OnSuggestionSelectionChanged;
                        // Nulling these fields marks that no completion box is present, which the
                        // guard above relies on next time.
                        currentInline = null;
                        currentParagraph = null;
                        autoCompleteBox = null;
                    }
                }
                catch (Exception)
                {
                }
        }
        /// <summary>
        /// isCompletionOpen is true only while the box is being built and inserted.
        /// </summary>
        private void InsertAutoCompleteElement(TextPointer t)
        {
            isCompletionOpen = true;
            autoCompleteBox = new AutoCompleteBox();

            autoCompleteBox.ShouldHideTextBox = true;
            autoCompleteBox.IsTextCompletionEnabled = true;
            autoCompleteBox.ShowPopup = true;
            autoCompleteBox.FontSize = 16.200000000000003;
            currentInline = reportDocument.InsertElement(autoCompleteBox, t, RTBReport.Document, RTBReport, true);
            // The paragraph is read from the caret after insertion, so this assumes the caret sits
            // in the paragraph that now holds the new inline.
            currentParagraph = RTBReport.CaretPosition.Paragraph;
            autoCompleteBox.Populating += OnObjectSearchPopulating;
            autoCompleteBox.SelectionChanged += OnSuggestionSelectionChanged;
            // Routing the box's mouse events to the report handlers keeps clicks on the box
            // handled like clicks on the report.
            autoCompleteBox.PreviewMouseDown += OnReportMouseDown;
            autoCompleteBox.PreviewMouseUp += OnReportMouseUp;
            isCompletionOpen = false;
        }
        /// <summary>
        /// Rebinds each data grid to the document's table of the same name, so a grid holds the
        /// document's current table object.
        /// </summary>
        public void SyncDatagrids()
        {
            foreach (var dataGrid in reportDocument.DataGrids)
            {
                var table = reportDocument.GetTableByName(dataGrid.Table.Name);
                dataGrid.SetTable(table);
            }
        }

        private void AttachResizingAdorner(Image paint)
        {
            try
            {
                if (paint != null)
                {
                    if (paint.Name != null)
                    {
                        // For a chart image, the rendered size is copied into the chart model
                        // before adorning, so the model matches what is shown.
                        if (paint.Name.StartsWith("Chart"))
                        {
                            RChart chart = reportDocument.GetChartByName(paint.Name);
                            if (chart != null)
                            {
                                chart.Size._Width = paint.ActualWidth;
                                chart.Size._Height = paint.ActualHeight;
                            }
                        }
                    }
                    chartImage = paint;
                    ResizingAdorner resizingAdorner = new ResizingAdorner(paint);
                    adornerLayer = AdornerLayer.GetAdornerLayer(paint);
                    if (adornerLayer != null)
                    {
                        Adorner[] adorners = adornerLayer.GetAdorners(paint);
                        bool addAdorner = true;
                        if (adorners != null)
                        {
                            // At most one ResizingAdorner is added per image; clicking the same
                            // image again adds none.
                            if (adorners.Where(elem => elem is ResizingAdorner).Count() > 0) addAdorner = false;
                        }
                        if (addAdorner)
                            adornerLayer.Add(resizingAdorner);
                    }
                }
            }
            catch
            {
            }
        }

        public void DoMouseClick()
        {
            //Call the imported function with the cursor's current position
            uint X = (uint)System.Windows.Forms.Cursor.Position.X;
            uint Y = (uint)System.Windows.Forms.Cursor.Position.Y;
            // Flag 0x0004 is the Win32 left-button-up event, sent at the cursor's screen position.
            mouse_event(0x0004, X, Y, 0, 0);
        }

        /// <summary>
        /// The element's name prefix decides its kind. An "Image" name is wrapped in a new RImage,
        /// and if an image handler exists the method returns there. A "Chart" name is looked up in
        /// the document, and nothing happens if the document or the chart is missing. Any exception
        /// is swallowed.
        /// </summary>
        private void RaiseElementSelection(Image paint, MouseButtonEventArgs e)
        {
            try
            {
                if (paint != null)
                {
                    if (paint.Name != null && paint.Name.StartsWith("Image"))
                    {
                        RImage ri = new RImage(paint);

                        SubscribeEvents(ri);
                        _selectedImage = ri;
                        if (imageSelectedHandler != null)
                        {
                            imageSelectedHandler(ri, e);
                            return;
                        }
                    }
                    if (paint.Name != null && paint.Name.StartsWith("Chart"))
                    {
                        if (reportDocument == null)
                        {
                            return;
                        }
                        RChart chart = reportDocument.GetChartByName(paint.Name);
                        if (chart != null)
                        {
                            _selectedChart = chart;

                            if (chartSelectedHandler != null)
                            {
                                chartSelectedHandler(_selectedChart, e);
                            }

                            // focusedChart is set even when no chart handler is registered.
                            focusedChart = _selectedChart;

                            SubscribeEvents(chart);
                        }
                    }
                }

            }
            catch
            {
            }
        }
    }
}
