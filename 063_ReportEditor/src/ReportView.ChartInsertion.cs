/*
 * Part of the report view that adds and removes charts inside the rich-text report and keeps their
 * chart objects in step. InsertChart first pushes an undo memento, then registers a new chart and
 * puts a placeholder image into the document, and one generated name links the chart record, the
 * image element and the image record. RemoveImage and FindChartByName later use that name to find
 * the chart's inline container in the document's paragraphs. EnsureChart either builds a fresh
 * chart from the record's series or looks up the one already in the document and refreshes it. The
 * rest of the file raises property-change events, passes through the undo and redo counts, and
 * lazily creates a single document-property object.
 */
using Editors;
using Memento;
using ReportEditor.Objects;
using ReportEditor.Objects.Properties;
using ReportEditor.Utils;
using Kernel;
using Kernel.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Documents;
using System.Windows.Media;
using WPFHelpers;
using System.Windows.Media.Imaging;
using System.Windows.Controls.Primitives;
using ConfigSuite;

namespace ReportEditor
{
    public partial class ReportView : ScrollViewer, System.ComponentModel.INotifyPropertyChanged, IView, ISelectable, IDisposable
    {
        #region INotifyPropertyChanged Members

        /// <summary>
        /// Forwards to the stored handler, so nothing happens when no listener is attached.
        /// </summary>
        public void SetChanged(string prop)
        {
            if (propertyChangedHandler != null)
            {
                propertyChangedHandler(this, new System.ComponentModel.PropertyChangedEventArgs(prop));
            }
        }

        /// <summary>
        /// With reset false a new MyChart is built from the series. With reset true the chart
        /// already in the document is found by name and updated in place. If none is found,
        /// chart.Chart becomes null and null is returned.
        /// </summary>
        MyChart EnsureChart(RChart chart, bool reset = false)
        {
            List<DataPointSeries> serries = ReportUtil.GetRChartSeries(chart);

            if (!reset)
                chart.Chart = new MyChart(chart, serries);
            else
            {
                chart.Chart = FindChartByName(chart.Name);
                if (chart.Chart != null)
                    chart.Chart.Update(chart, serries);
            }

            return chart.Chart;
        }
        #endregion
        #region Undo\Redo

        public int UndoCount
        {
            get { return undoManager.UndoCount; }
        }
        public int RedoCount
        {
            get { return undoManager.RedoCount; }
        }
        #endregion

        #region IReport Members

        /// <summary>
        /// The object is created on first call and cached, so later calls return the same instance.
        /// Creating it casts Document to ReportDocument.
        /// </summary>
        public IPropertyContainer getPropertyForDoc()
        {
            if (docProperty == null)
                docProperty = new ReportDocProperty((ReportDocument)Document);
            return docProperty;
        }

        /// <summary>
        /// Errors are logged and not rethrown, so a failure partway through leaves the earlier
        /// steps, such as the added chart record, in place.
        /// </summary>
        public void InsertChart(TextPointer insertPointer)
        {
            try
            {
                reportDocument.CleanupParallelDataLists();

                // The memento is pushed before any change, so undo returns the document to its
                // state before the insert.
                PushReportMemento(null);
                string name = reportDocument.GetNewChartName();
                focusedChart = new RChart(name);
                _insertPointer = insertPointer;
                firstKeyDown = true;
                reportDocument.Charts.Add(focusedChart);
                string assemblyFolder = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

                reportDocument.IsDirty = true;

                Image img = new Image();

                // The placeholder picture is a pack resource from the ReportEditor assembly.
                BitmapImage image = new BitmapImage(new Uri("pack://application:,,,/ReportEditor;component/images/piechartimage.png"));

                img.Source = image;

                img.Stretch = Stretch.Uniform;
                img.Width = 200;
                img.Height = 200;

                //To hold when we insert it;
                string imageName = name;

                img.Tag = imageName;

                img.Name = imageName;

                img.MinWidth = .1234567; //This is a bogus initial setting
                // The image goes at the end of the editor's current selection. The insertPointer
                // argument is only stored in _insertPointer.
                reportDocument.InsertElement(img, reportDocument.TextEditor.Selection.End, reportDocument.TextEditor.Document, reportDocument.TextEditor);

                ReportEditor.Objects.RImage r_image = new Objects.RImage(img);

                r_image.Name = imageName;
                reportDocument.Images.Add(r_image);

                // Hooks the new image record's events only after it is in the Images list.
                SubscribeEvents(r_image);
            }
            catch (Exception x) { Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, x); }
        }

        /// <summary>
        /// Removes an image from the report.
        /// </summary>
        /// <param name="rImage"></param>
        public TextPointer RemoveImage(RImage rImage)
        {
            TextPointer retval = null;
            try
            {
                // A null argument does nothing and returns null.
                if (rImage != null)
                {
                    foreach (Block b in rtbReport.Document.Blocks)
                    {
                        //Look for the image in this paragraph
                        if (b is Paragraph)
                        {
                            Paragraph p = b as Paragraph;
                            // The container is found by the image's name. It is removed only from
                            // the paragraph whose Inlines hold it, and the loop stops after the
                            // first removal. The cast below expects its child to be a Chart.
                            InlineUIContainer uiC = FindChartContainer(rImage.Name);
                            //Clears the chart series first, then removes the inline container
                            if (uiC != null && p.Inlines.Contains(uiC))
                            {
                                ((Chart)uiC.Child).Series.Clear();
                                p.Inlines.Remove(uiC);
                                break;
                            }
                        }
                    }
                    //Then remove the Image from the report
                    reportDocument.Images.Remove(rImage);

                    _selectedChart = null;
                    firstKeyDown = true;
                    if (documentSelectedHandler != null)
                    {
                        // Once the chart is deselected, listeners are given the document's
                        // properties to show instead.
                        documentSelectedHandler(getPropertyForDoc(), null);
                    }
                    if (retval != null)
                    {
                        rtbReport.CaretPosition = retval;
                    }
                }
            }
            catch (Exception x) { Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, x); }
            return retval;
        }

        /// <summary>
        /// Checks every inline of each top-level paragraph in order and returns the first match.
        /// Blocks that are not paragraphs are skipped.
        /// </summary>
        private MyChart FindChartByName(string rchartname)
        {
            MyChart retval = null;

            foreach (Block b in rtbReport.Document.Blocks)
            {
                if (b is Paragraph)
                {
                    Inline e = (b as Paragraph).Inlines.FirstInline;

                    while (e != null)
                    {
                        retval = FindChart(e, rchartname);
                        if (retval != null) return retval;

                        e = e.NextInline;
                    }
                }
            }
            return null;
        }
        #endregion
    }
}
