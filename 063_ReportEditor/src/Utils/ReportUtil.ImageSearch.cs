/*
 * Locates images and charts inside WPF flow documents and prepares a report for export.
 * RemoveTable searches a figure, and figures nested in the cells of its leading table, for the
 * figure that owns a given RTable, then swaps the table for a numbered placeholder paragraph.
 * PrepareReportInfo loads and exports a ReportInfo on the UI dispatcher and hands back the tables
 * it collected. FindAllImagesFromFlowDocumentEx and FindAllImagesFromBlock walk blocks, inline
 * containers and figures, reload matching image files from the images folder and map each image
 * name to its position, with later duplicates overwriting earlier ones. GetImage gathers Image
 * controls from a RichTextBox, filtered by a "Chart" or "Image" name prefix.
 */
using Editors;
using Kernel.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Windows.Xps.Packaging;

using System.Windows.Documents;
using ReportEditor.Objects;
using System.Xml.Linq;
using System.Collections;
using System.Windows.Media.Effects;
using System.Drawing;
using WPFHelpers;
using Color = System.Windows.Media.Color;

namespace ReportEditor.Utils
{
    public abstract partial class ReportUtil
    {
        /// <summary>
        /// Returns true once the figure owning rTable is handled; count supplies the placeholder
        /// number and grows only on that success, so count 3 produces "Table3" and leaves count at
        /// 4.
        /// </summary>
        private static bool RemoveTable(RTable rTable, Block block, Figure oFigure, ref int count)
        {
            if (oFigure == null)
            {
                return false;
            }

            if (rTable._figure == oFigure)
            {
                // The placeholder is inserted before the table is removed because InsertAfter
                // needs rTable._table still in the collection as its anchor.
                oFigure.Blocks.InsertAfter(rTable._table, new System.Windows.Documents.Paragraph(new Run("Table" + count.ToString())));
                oFigure.Blocks.Remove(rTable._table);

                // If the paragraph after block holds a single empty Run, that Run is removed so no
                // blank line is left behind the replaced table.
                if (block.NextBlock is Paragraph && ((block.NextBlock as Paragraph).Inlines.Count == 1 && (block.NextBlock as Paragraph).Inlines.FirstInline is Run && ((block.NextBlock as Paragraph).Inlines.FirstInline as Run).Text == ""))
                {
                    (block.NextBlock as Paragraph).Inlines.Remove((block.NextBlock as Paragraph).Inlines.FirstInline);
                }

                count++;
                return true;
            }

            // Only the figure's first block is examined, and only when it is a Table; a figure
            // whose content starts with anything else ends this branch of the search.
            Table oTable = oFigure.Blocks.FirstBlock as Table;
            if (oTable == null)
            {
                return false;
            }

            foreach (var rowGroup in oTable.RowGroups)
            {
                foreach (var row in rowGroup.Rows)
                {
                    foreach (var cell in row.Cells)
                    {
                        foreach (var _block in cell.Blocks)
                        {
                            if (_block is Paragraph)
                            {
                                foreach (var Inline in (_block as Paragraph).Inlines)
                                {
                                    if (Inline is Figure)
                                    {
                                        // The cell paragraph is passed as block so that its next
                                        // sibling is the one tidied on a match; the first success
                                        // returns through every enclosing loop.
                                        if (RemoveTable(rTable, _block, Inline as Figure, ref count))
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        private static ReportInfo PrepareReportInfo(ReportInfo rInfo, ref List<Table> rTables, bool fromDB = false, bool isSimple = true)
        {
            var tables = new List<Table>();
            List<string> tempFiles = new List<string>();
            try
            {
                // Dispatcher.Invoke runs the delegate synchronously on the UI thread, so tables is
                // filled before execution reaches the assignment to rTables. Any exception inside
                // is caught, so the caller still gets rInfo and whatever tables were added.
                Application.Current.Dispatcher.Invoke(() =>
                 {
                     /////  重要  解析匯出方法
                     try
                     {
                         // Load runs first, then Export with the charts folder and the tables
                         // list, then RefreshChart with rInfo.replaceString; an exception in one
                         // step skips the steps after it.
                         rInfo.Load(Kernel.Helpers.Paths.ReportDataPath, Kernel.Helpers.Paths.ImagesPath, Kernel.Helpers.Paths.ChartsPath, Kernel.Helpers.Paths.DataPath, Kernel.Helpers.Paths.OtherPath, false);
                         rInfo.Export(Paths.BaseFolder, Kernel.Helpers.Paths.ChartsPath, tables);

                         ChartCollection.RefreshChart(rInfo.replaceString);
                     }
                     catch
                     {
                     }
                 });
            }
            catch { }
            finally
            {
                // Each listed file that still exists is deleted, whether or not loading succeeded.
                tempFiles.ForEach(file => {
                    if (File.Exists(file))
                        File.Delete(file);
                });
            }
            // rTables is replaced by the new list even when it is empty.
            rTables = tables;
            return rInfo;
        }

        /// <summary>
        /// Results of each top-level block are merged by name, so a name found again in a later
        /// block points to the later position; Image1 in the second and fifth blocks ends up mapped
        /// to the fifth.
        /// </summary>
        public static Dictionary<string, TextPointer> FindAllImagesFromFlowDocumentEx(FlowDocument flowDocument, IList<RImage> rImages)
        {
            System.Collections.Generic.Dictionary<string, System.Windows.Documents.TextPointer> result = new System.Collections.Generic.Dictionary<string, System.Windows.Documents.TextPointer>();
            foreach (Block block in flowDocument.Blocks)
            {
                foreach (var item in FindAllImagesFromBlock(block, rImages))
                {
                    if (!result.ContainsKey(item.Key))
                    {
                        result.Add(item.Key, item.Value);
                    }
                    else
                    {
                        result[item.Key] = item.Value;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// A BlockUIContainer yields its one Image; a Paragraph yields every InlineUIContainer
        /// image plus images found recursively in its inline Figures. Any other block type yields
        /// an empty dictionary.
        /// </summary>
        public static Dictionary<string, TextPointer> FindAllImagesFromBlock(Block block, IList<RImage> rImages)
        {
            System.Collections.Generic.Dictionary<string, System.Windows.Documents.TextPointer> Dictionary = new System.Collections.Generic.Dictionary<string, System.Windows.Documents.TextPointer>();
            BlockUIContainer blockUIContainer = block as BlockUIContainer;
            if (blockUIContainer != null)
            {
                //圖片
                var image = blockUIContainer.Child as System.Windows.Controls.Image;
                if (image != null)
                {
                    // The first RImage with the same Name is used; without one the image is still
                    // recorded but its source is left unchanged.
                    RImage rImage = rImages.FirstOrDefault(m => m.Name == image.Name);

                    // Only the file name of Source.Path is kept and appended to ImagesPath by
                    // plain concatenation, so ImagesPath must end with a separator: a Source.Path
                    // ending in a.png loads ImagesPath + "a.png".
                    if (rImage != null && File.Exists(Kernel.Helpers.Paths.ImagesPath + System.IO.Path.GetFileName(rImage.Source.Path)))
                    {
                        BitmapImage bitmapimage = new BitmapImage();
                        bitmapimage.BeginInit();
                        bitmapimage.UriSource = new Uri(Kernel.Helpers.Paths.ImagesPath + System.IO.Path.GetFileName(rImage.Source.Path));                        
                        bitmapimage.EndInit();
                        ((System.Windows.Controls.Image)((BlockUIContainer)block).Child).Source = bitmapimage;
                    }
                    // A BlockUIContainer contributes at most one entry per call, so Add cannot
                    // meet an existing key here.
                    Dictionary.Add(image.Name, block.ContentStart);
                }
            }
            else
            {
                System.Windows.Documents.Paragraph paragraph = block as System.Windows.Documents.Paragraph;
                if (paragraph != null)
                {
                    foreach (System.Windows.Documents.Inline inline in paragraph.Inlines)
                    {
                        //圖片
                        System.Windows.Documents.InlineUIContainer uIContainer = inline as System.Windows.Documents.InlineUIContainer;
                        if (uIContainer != null)
                        {
                            var image = uIContainer.Child as System.Windows.Controls.Image;
                            if (image != null)
                            {
                                RImage rImage = rImages.FirstOrDefault(m => m.Name == image.Name);
                                if (rImage != null)
                                {
                                    // Same lookup as for block containers: the stored path's
                                    // folder is dropped and the file is read from the images
                                    // folder instead.
                                    var imagePath = Kernel.Helpers.Paths.ImagesPath + System.IO.Path.GetFileName(rImage.Source.Path);
                                    if (File.Exists(imagePath))
                                    {
                                        //重新讀取檔案
                                        // Create source
                                        BitmapImage bitmapimage = new BitmapImage();
                                        // BitmapImage.UriSource must be in a BeginInit/EndInit block
                                        bitmapimage.BeginInit();
                                        bitmapimage.UriSource = new Uri(imagePath);
                                        bitmapimage.EndInit();
                                        image.Source = bitmapimage;
                                    }
                                }
                                // A later image with the same name in this paragraph, including
                                // one found inside a figure, overwrites the earlier entry, as
                                // merged figure results do.
                                Dictionary[image.Name] = uIContainer.ContentStart;
                            }
                        }
                        else
                        {
                            // Figures are searched recursively, so images nested at any depth
                            // inside figure tables are reported with this paragraph's results.
                            System.Windows.Documents.Figure figure = inline as System.Windows.Documents.Figure;
                            if (figure != null)
                            {
                                foreach (System.Windows.Documents.Block block1 in figure.Blocks)
                                {
                                    foreach (var item in FindAllImagesFromBlock(block1, rImages))
                                    {
                                        if (!Dictionary.ContainsKey(item.Key))
                                        {
                                            Dictionary.Add(item.Key, item.Value);
                                        }
                                        else
                                        {
                                            Dictionary[item.Key] = item.Value;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return Dictionary;
        }



        /// <summary>
        /// Returns Image controls whose Name starts with "Chart" when isChart is true, otherwise
        /// with "Image", each mapped to the position GetInnerImages gives it; returns null when the
        /// document start or end is null. A control already present is skipped, so its first
        /// position is kept.
        /// </summary>
        public static Dictionary<System.Windows.Controls.Image, TextPointer> GetImage(ref RichTextBox rtb, bool isChart = false)
        {
            var start = rtb.Document.ContentStart;
            var end = rtb.Document.ContentEnd;
            Dictionary<System.Windows.Controls.Image, TextPointer> images = new Dictionary<System.Windows.Controls.Image, TextPointer>();
            if (start == null || end == null) return null;
            // The first pass follows NextBlock siblings from the paragraph at the document start
            // and stops at the first block that is not a Paragraph.
            var current = start.Paragraph;
            while (current != null)
            {
                foreach (var item in GetInnerImages(current, ref rtb, isChart, images))
                {
                    if (!images.ContainsKey(item.Key))
                    {
                        var ctrl = item.Key;
                        // StartsWith here is case-sensitive, so "Chart1" is kept while "chart1" is
                        // not.
                        if (isChart && ctrl.Name.StartsWith("Chart"))
                        {
                            images.Add(item.Key, item.Value);
                        }
                        else if (!isChart && ctrl.Name.StartsWith("Image"))
                        {
                            images.Add(item.Key, item.Value);
                        }
                    }
                }
                current = current.NextBlock as Paragraph;
            }
            // The second pass visits every top-level Paragraph, including those after a
            // non-paragraph block that ended the first pass; the ContainsKey check keeps entries
            // found earlier.
            foreach (Block block in rtb.Document.Blocks)
            {
                current = block as Paragraph;
                if (current != null)
                {
                    foreach (var item in GetInnerImages(current, ref rtb, isChart, images))
                    {
                        if (!images.ContainsKey(item.Key))
                        {
                            var ctrl = item.Key;
                            if (isChart && ctrl.Name.StartsWith("Chart"))
                            {
                                images.Add(item.Key, item.Value);
                            }
                            else if (!isChart && ctrl.Name.StartsWith("Image"))
                            {
                                images.Add(item.Key, item.Value);
                            }
                        }
                    }
                    // current is reassigned from the foreach variable on every iteration, so this
                    // assignment does not change which blocks are visited.
                    current = current.NextBlock as Paragraph;
                }
            }
            return images;
        }
    }
}
