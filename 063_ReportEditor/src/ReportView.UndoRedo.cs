/*
 * Keeps the report view in step with undo and redo. Property changes on report objects mark the
 * document dirty and redraw chart placeholder images. Property-changing notifications push a
 * memento of the report onto the undo manager. Undo and Redo restore a state, put tagged inline
 * Runs back into the flow document and re-hook chart events. The isEditing flag is the shared
 * guard: Undo and Redo set it before calling the undo manager and clear it at the end, so
 * OnChildPropertyChanging ignores the changes their restore causes.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Documents;
using System.ComponentModel;
using Editors;
using System.Collections.Generic;
using ReportEditor.Objects;
using System.Linq;
using System.Printing;
using System.Windows.Xps;

namespace ReportEditor
{
    /// <summary>
    /// Interaction logic for ReportView.xaml
    /// </summary>
    public partial class ReportView : ScrollViewer, INotifyPropertyChanged, IView, ISelectable, IDisposable
    {
        /// <summary>
        /// For each chart, the displayed image's Height and Width are copied back into the chart's
        /// Size, and events are resubscribed when FindChartByName finds the chart. Undo and Redo
        /// call this after restoring state.
        /// </summary>
        public void RefreshCharts()
        {
            for (int i = 0; i < reportDocument.Charts.Count; i++)
            {
                RChart chart = reportDocument.Charts[i];

                reportDocument.GetRImageByName(chart.Name);

                Image im = reportDocument.GetImageByName(chart.Name);
                if (im != null)
                {
                    // Sizes flow from the image into the chart model here, while
                    // ProcessPropertyChanged copies them the other way, from chart Size to image.
                    chart.Size.Height.Value = im.Height;
                    chart.Size.Width.Value = im.Width;
                }

                if (reportDocument.Charts[i] != null)
                {
                    if (FindChartByName(reportDocument.Charts[i].Name) != null)
                    {
                        SubscribeEvents(reportDocument.Charts[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Changes to the page setting names Output, Orientation and PageSize reapply page layout.
        /// A chart sender gets its placeholder image redrawn, and most property names also mark the
        /// report dirty.
        /// </summary>
        public void ProcessPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Output" || e.PropertyName == "Orientation" || e.PropertyName == "PageSize")
            {
                this.ApplyPageSettings();
            }

            RChart chart = sender as RChart;

            if (chart != null)
            {
                Image image = reportDocument.GetImageByName(chart.Name);
                if (image != null && chart.Config.ChartType != null)
                {
                    // The placeholder bitmap is picked by ChartType.SelectedIndex; for example,
                    // index 1 loads the pie image. An index outside 0 to 5 leaves Source
                    // unchanged, but Stretch and size are still applied.
                    switch (chart.Config.ChartType.SelectedIndex)
                    {
                        //Column Chart
                        case 0:
                            image.Source = new BitmapImage(new Uri("pack://application:,,,/ReportEditor;component/images/columnchartimage.png"));
                            break;
                        //Pie Chart
                        case 1:
                            image.Source = new BitmapImage(new Uri("pack://application:,,,/ReportEditor;component/images/piechartimage.png"));
                            break;
                        //Area Chart
                        case 2:
                            image.Source = new BitmapImage(new Uri("pack://application:,,,/ReportEditor;component/images/areachartimage.png"));
                            break;
                        //Bar Chart
                        case 3:
                            image.Source = new BitmapImage(new Uri("pack://application:,,,/ReportEditor;component/images/barchartimage.png"));
                            break;
                        //Scatter Chart
                        case 4:
                            image.Source = new BitmapImage(new Uri("pack://application:,,,/ReportEditor;component/images/scatterchartimage.png"));
                            break;
                        //Line Chart
                        case 5:
                            image.Source = new BitmapImage(new Uri("pack://application:,,,/ReportEditor;component/images/linechartimage.png"));
                            break;
                    }

                    // Fill stretches the bitmap to exactly the chart's width and height, ignoring
                    // aspect ratio. Each size is compared first so an unchanged value is not
                    // assigned again.
                    image.Stretch = Stretch.Fill;
                    if (image.Width != chart.Size._Width)
                        image.Width = chart.Size._Width;
                    if (image.Height != chart.Size._Height)
                        image.Height = chart.Size._Height;
                }
            }

            // Selection, visibility, dirty-flag and name, path or folder properties do not mark
            // the report as modified. Every other name does, including the page setting names
            // handled above.
            if (e.PropertyName != "SelectedSerie" && e.PropertyName != "SerieVisibility" && e.PropertyName != "PieVisibility" && e.PropertyName != "ColorVisibility"
                && e.PropertyName != "IsDirty" && e.PropertyName != "Name" && e.PropertyName != "Path"
                && e.PropertyName != "FullName" && e.PropertyName != "RelativeFolder" && e.PropertyName != "Folder")
            {
                reportDocument.IsDirty = true;
            }
        }

        /// <summary>
        /// Pushes the performed operation to the UndoManager's list.
        /// </summary>
        public void ReportView_BeginCompoundDo()
        {
            // Only forwards to undoManager.BeginCompoundDo. The matching call is
            // ReportView_EndCompoundDo below.
            undoManager.BeginCompoundDo();
        }

        /// <summary>
        /// Pushes the performed operation to the UndoManager's list.
        /// </summary>
        public void ReportView_EndCompoundDo()
        {
            undoManager.EndCompoundDo();
        }

        /// <summary>
        /// Inserts a memento of the current state of the report into the undo stack.
        /// </summary>
        private void OnChildPropertyChanging(object property, PropertyChangingEventArgs args)
        {
            // Returns without recording in three cases: while Undo or Redo runs, while the
            // document cleans its parallel lists, and when the changing chart or image has
            // InUndoRedo set. Otherwise a memento of the whole report is pushed before the change
            // lands, so undoing it returns to the state before that change.
            if (isEditing) return;

            if (this.reportDocument.isCleaningParallelLists)
                return;

            if (property is RChart)
            {
                if (((RChart)property).InUndoRedo)
                    return;
            }

            if (property is RImage)
            {
                if (((RImage)property).InUndoRedo)
                    return;
            }

            PushReportMemento(null);
        }

        /// <summary>
        /// Recovers the previous property from the undo stack and puts the current property into the redo stack.
        /// </summary>
        public void Undo()
        {
            // Parallel lists are cleaned both before and after the restore. While cleanup runs,
            // isCleaningParallelLists stops OnChildPropertyChanging from recording mementos.
            this.reportDocument.CleanupParallelDataLists();
            isEditing = true;

            if (undoManager.CanUndo)
            {
                undoManager.Undo();
                // After an undo the undo manager resets the dirty state. When no further undo
                // remains, firstKeyDown is set back to true.
                undoManager.ClearIsDirty(reportDocument);

                if (!undoManager.CanUndo)
                    firstKeyDown = true;

                // A Tag of type Dictionary<Run, int> maps inline Runs to symbol offsets in the
                // document. For each pair, the single symbol between the offset and the offset
                // plus one is cleared, and the Run is inserted at that pointer. For example, a
                // value of 12 clears the span from 12 to 13 and inserts the Run at 12.
                if (((FlowDocument)reportDocument.TextEditor.Document).Tag != null)
                {
                    if (((FlowDocument)reportDocument.TextEditor.Document).Tag is Dictionary<Run, int>)
                    {
                        Dictionary<Run, int> controlToIndexDictionary = ((FlowDocument)reportDocument.TextEditor.Document).Tag as Dictionary<Run, int>;

                        foreach (var pair in controlToIndexDictionary)
                        {
                            TextPointer pointer = new TextRange(reportDocument.TextEditor.Document.ContentStart, reportDocument.TextEditor.Document.ContentEnd).Start.GetPositionAtOffset(pair.Value, LogicalDirection.Forward);
                            new TextRange(pointer, new TextRange(reportDocument.TextEditor.Document.ContentStart, reportDocument.TextEditor.Document.ContentEnd).Start.GetPositionAtOffset(pair.Value + 1, LogicalDirection.Forward)).Text = "";
                            reportDocument.InsertElement(pair.Key, pointer, reportDocument.TextEditor.Document, null, false);
                        }
                    }
                }

                reportDocument.TextEditor.UpdateLayout();
            }
            else
            {
                // With nothing left to undo, the report is marked clean.
                reportDocument.IsDirty = false;
            }

            RefreshCharts();

            isEditing = false;
            this.reportDocument.CleanupParallelDataLists();
        }

        /// <summary>
        /// Recovers the next property from the redo stack and puts the current property into the undo stack.
        /// </summary>
        public void Redo()
        {
            this.reportDocument.CleanupParallelDataLists();
            isEditing = true;

            if (undoManager.CanRedo)
            {
                undoManager.Redo();
                // Redo always marks the report dirty, whereas Undo asks the undo manager to reset
                // the dirty state.
                reportDocument.IsDirty = true;

                if (((FlowDocument)reportDocument.TextEditor.Document).Tag != null)
                {
                    if (((FlowDocument)reportDocument.TextEditor.Document).Tag is Dictionary<Run, int>)
                    {
                        Dictionary<Run, int> controlToIndexDictionary = ((FlowDocument)reportDocument.TextEditor.Document).Tag as Dictionary<Run, int>;

                        // Unlike Undo, each Run is inserted at its offset without first clearing
                        // the symbol there.
                        foreach (var pair in controlToIndexDictionary)
                        {
                            TextPointer pointer = new TextRange(reportDocument.TextEditor.Document.ContentStart, reportDocument.TextEditor.Document.ContentEnd).Start.GetPositionAtOffset(pair.Value, LogicalDirection.Forward);
                            reportDocument.InsertElement(pair.Key, pointer, reportDocument.TextEditor.Document, null, false);
                        }

                        // Layout is forced here only when the Tag dictionary was present, whereas
                        // Undo updates layout after every successful undo.
                        reportDocument.TextEditor.UpdateLayout();
                    }
                }
            }

            // Chart sizes and event subscriptions are refreshed whether or not a redo happened.
            RefreshCharts();

            isEditing = false;
            this.reportDocument.CleanupParallelDataLists();
        }
    }
}
