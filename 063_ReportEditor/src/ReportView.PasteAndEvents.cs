/*
 * After a paste into the rich text box, the handler scans the flow document for tables and images
 * that carry no identity yet and registers each one with the report document. Tables are sorted
 * into data grids or plain tables by their cell spacing, and images into charts or pictures by
 * their minimum width. New charts and pictures are hooked into the view's change handlers through
 * the SubscribeEvents overloads, which the UnsubscribeEvents overloads undo.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Editors;
using Kernel.Helpers;
using ReportEditor.Objects;
namespace ReportEditor
{
    public partial class ReportView : ScrollViewer, INotifyPropertyChanged, IView, ISelectable, IDisposable
    {
        #region private methods

        private void OnPasteExecuted(object sender,
            ExecutedRoutedEventArgs args)
        {
            reportDocument.IsDirty = true;
            // Called before Paste so whatever it records reflects the document as it was before
            // the pasted content arrived.
            PushDocumentMemento(null);
            rtbReport.Paste();
            // Layout is forced so the pasted tables and images can be found by the scans that
            // follow.
            rtbReport.UpdateLayout();

            foreach (
                var item
                in
                reportDocument.FindAllTables())
            {
                // A table with a Tag is already registered, so only freshly pasted tables get a
                // name and an entry.
                if (item.Key == null || reportDocument.TableDictionary == null || item.Key.Tag != null)
                {
                    continue;
                }
                // Spacing within 0.00001 of 0.123456 makes a data grid; a spacing of 0.1234
                // differs by 0.000056 and becomes a plain table instead.
                if (Math.Abs(item.Key.CellSpacing - 0.123456) < 0.00001)
                {
                    // If FindFreeDataGridIndex returns 3 the id is "DataGrid3", used as Name, Tag
                    // and the DicDataGrids key alike.
                    var id = "DataGrid" + FindFreeDataGridIndex().ToString();
                    item.Key.Name = id;
                    item.Key.Tag = id;
                    var dataGrid = new RDataGrid(item.Key);
                    dataGrid.Table.Tag = id;
                    dataGrid.Table.Name = id;
                    reportDocument.DataGrids.Add(dataGrid);
                    reportDocument.DicDataGrids.Add(dataGrid.Table.Tag.ToString(), dataGrid.Table);
                }
                else
                {
                    // The same index k is the name suffix and the key in both TableDictionary and
                    // TableIDToTableVisual, which keeps the two maps in step.
                    int k = FindFreeTableIndex();
                    string tableName = "Table" + k.ToString();
                    item.Key.Name = tableName;
                    item.Key.Tag = tableName;
                    reportDocument.TableDictionary.Add(k, item.Key);
                    reportDocument.TableIDToTableVisual.Add(k, item.Value);
                }
            }

            foreach (var visual in reportDocument.FindAllImagesFromFlowDocument())
            {
                // A MinWidth within tolerance of 0.1234567 marks the image as a chart; an image
                // that already has a Name is skipped.
                if (Math.Abs(visual.MinWidth - 0.1234567) < 0.00001)
                {
                    if (!string.IsNullOrEmpty(visual.Name))
                    {
                        continue;
                    }
                    var chartName = reportDocument.GetNewChartName();
                    var chart = new RChart(chartName);
                    visual.Name = chartName;
                    visual.HorizontalAlignment = HorizontalAlignment.Left;
                    // The chart's visual shows a fixed pie chart picture from the assembly's
                    // resources, not the pasted pixels.
                    BitmapImage bmpimg = new BitmapImage(new Uri("pack://application:,,,/ReportEditor;component/images/piechartimage.png"));
                    visual.Source = bmpimg;
                    focusedChart = chart;
                    SubscribeEvents(chart);
                    firstKeyDown = true;
                    reportDocument.Charts.Add(focusedChart);
                }
                else if (Math.Abs(visual.MinWidth - 0.1234567) > 0.00001)
                {
                    if (!string.IsNullOrEmpty(visual.Name))
                    {
                        continue;
                    }
                    var imageName = reportDocument.GetNewImageName();
                    visual.Tag = imageName;
                    visual.Name = imageName;
                    visual.HorizontalAlignment = HorizontalAlignment.Left;
                    // The file gets a random GUID name in the images folder; the extension is
                    // added only in the branch below.
                    string filename = Path.Combine(Paths.ImagesPath, Guid.NewGuid().ToString());
                    string source = visual.Source.ToString();
                    // The suffix test is case-sensitive, so a source ending in ".PNG" keeps its
                    // original Source and is not copied.
                    if (source.EndsWith(".bmp") || source.EndsWith(".png") || source.EndsWith(".jpg") ||
                        source.EndsWith(".jpeg") || source.EndsWith(".gif"))
                    {
                        filename = filename + ".png";
                        // The image is rewritten as PNG whatever its format, and Source is then
                        // pointed at the saved file.
                        WriteToPng(visual, filename);
                        BitmapImage bitmap = new BitmapImage();
                        bitmap.BeginInit();
                        bitmap.UriSource = new Uri(filename);
                        bitmap.EndInit();
                        visual.Source = bitmap;
                    }
                    var rImage = new RImage(visual);
                    reportDocument.Images.Add(rImage);
                    SubscribeEvents(rImage);
                    // When several images are pasted, the last one handled ends up selected.
                    _selectedImage = rImage;
                }
            }
        }

        public void SubscribeEvents(RChart rChart)
        {
            // Notification is switched on before the handlers are registered; UnsubscribeEvents
            // reverses the same three steps.
            rChart.SetNotificationChanges();
            rChart.RegisterOnPropertyChanging(OnChildPropertyChanging);
            rChart.RegisterOnPropertyChanged(ProcessPropertyChanged);
        }
        public void UnsubscribeEvents(RChart rChart)
        {
            rChart.UnsetNotificationChanges();
            rChart.UnregisterOnPropertyChanging(OnChildPropertyChanging);
            rChart.UnregisterOnPropertyChanged(ProcessPropertyChanged);
        }
        public void SubscribeEvents(RImage rImage)
        {
            rImage.SetNotificationChanges();
            rImage.RegisterOnPropertyChanging(OnChildPropertyChanging);
            rImage.RegisterOnPropertyChanged(ProcessPropertyChanged);
        }
        public void SubscribeEvents(RTable rTable)
        {
            // Tables have notification turned on through the view's own helper rather than a
            // method on RTable.
            SetNotificationChangesForTable(rTable);
            rTable.RegisterOnPropertyChanging(OnChildPropertyChanging);
            rTable.RegisterOnPropertyChanged(ProcessPropertyChanged);
        }
        public void UnsubscribeEvents(RTable rTable)
        {
            UnsetNotificationChangesForTable(rTable);
            rTable.UnregisterOnPropertyChanging(OnChildPropertyChanging);
            rTable.UnregisterOnPropertyChanged(ProcessPropertyChanged);
        }
        #endregion
    }
}
