/*
 * Fills a report's flow document with current tag values and prepares it for export, inside the
 * nested build-state class. RenderReportDocument reloads the flow document from the bytes held in
 * state and wraps it in a RichTextBox. It then finds every @-prefixed tag in the plain text and
 * replaces each occurrence with that tag's value. When charts are not embedded, tables held in
 * figures are removed for HTML or PDF targets. Otherwise RTF runs are split per word, figure
 * tables are collected, each chart is rendered to a PNG image at its named placeholder, and charts
 * and images are detached from the shared visual tree container.
 */
namespace ReportEditor.Utils
{
    using Kernel.Tag;
    using ReportEditor.Objects;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.DataVisualization.Charting;
    using System.Windows.Documents;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using WPFHelpers;
    using WPFHelpers.Converters;

    public abstract partial class ReportUtil
    {
        private sealed partial class ReportBuildState2
        {
            /// <summary>
            /// Expects state.fdBytes, state.fileName and state.chartIDToMyChart to be filled before
            /// the call; state.fd is rebuilt from the bytes on every call, so earlier changes made
            /// to state.fd are discarded.
            /// </summary>
            internal void RenderReportDocument()
            {
                if (delayRendering)
                {
                    Thread.Sleep(2000);
                }
                var doc = state.doc;
                doc.Output = state.doc.Output;
                state.doc = doc;
                state.fd = LoadFlowDocument(state.fdBytes);
                // The RichTextBox wraps the reloaded document, so the text ranges and selections
                // below address the same blocks that ReplaceAllInDocument edits through state.fd.
                var richTextBox = new RichTextBox(state.fd);
                var text = new TextRange(richTextBox.Document.ContentStart, richTextBox.Document.ContentEnd).Text;
                var handledTags = new List<string>();
                // Tag names are taken from the plain text only, so a tag is found whatever
                // formatting surrounds it.
                var tagList = GetTagList(text);
                if (tagList != null)
                {
                    tagList.Sort(DelegateCache.Default.CompareReversed);
                    foreach (var tagName in tagList)
                    {
                        // Entries without a leading @ are ignored, and handledTags makes sure a
                        // name listed several times is looked up and replaced only once.
                        if (!tagName.StartsWith("@") || handledTags.Contains(tagName))
                        {
                            continue;
                        }
                        handledTags.Add(tagName);
                        var name = tagName.Substring(1);
                        // The name is rebuilt with its @ and resolved with a null dictionary; only
                        // a first result reporting NoTagError is used, and any other outcome
                        // leaves that tag text in the document unchanged.
                        var enumerator = new GeneralTagEnumerator("@" + name, (Dictionary<string, string>)null);
                        if (enumerator.MoveNext() && enumerator.Current.ErrorCode.Key == EnumTagStringErrors.NoTagError)
                        {
                            var tag = enumerator.FindTag(enumerator.Current) as ITag;
                            if (tag != null)
                            {
                                var property = TagManager.GetRuntimeTagPropertyFromTagName(name, true);
                                // When a runtime property exists, it supplies both the value
                                // string and the type check instead of the tag; tabs are then
                                // stripped from the value.
                                var value = property != null ? property.ValueString : tag.Value.ValueString;
                                value = value.Replace("\t", "");
                                var isDouble = property != null ? property.Type == EnumTagType.Double : tag.Type == EnumTagType.Double;
                                if (isDouble)
                                {
                                    // Double values go through ExponentialToDoubleConverter with
                                    // the current thread culture, and the converter's result, as a
                                    // string, is what gets written into the document.
                                    value = new ExponentialToDoubleConverter().Convert(value, typeof(string), null, Thread.CurrentThread.CurrentCulture).ToString();
                                }
                                ReplaceAllInDocument(doc, state.fd, tagName, value);
                            }
                        }
                        // The enumerator is disposed for every handled tag, whether or not it
                        // resolved.
                        enumerator.Dispose();
                    }
                }

                if (!embedCharts)
                {
                    richTextBox.SelectAll();
                    // Figure tables are removed only when the document has content and the
                    // trimmed, lower-cased file name ends in .html or .pdf; other file types keep
                    // them.
                    if (!richTextBox.Selection.IsEmpty
                        && (state.fileName.ToLower().Trim().EndsWith(".html") || state.fileName.ToLower().Trim().EndsWith(".pdf")))
                    {
                        var position = richTextBox.Selection.Start;
                        var figureTables = new Dictionary<Figure, Table>();
                        // Walks every context position of the full selection, recording each
                        // Figure found in a paragraph together with its first Table block; the
                        // ContainsKey check stops a figure reached from several positions from
                        // being added twice.
                        while (position != null && richTextBox.Selection.Contains(position))
                        {
                            if (position.Paragraph != null)
                            {
                                foreach (var inline in position.Paragraph.Inlines)
                                {
                                    var figure = inline as Figure;
                                    if (figure == null)
                                    {
                                        continue;
                                    }
                                    foreach (var block in figure.Blocks)
                                    {
                                        if (block is Table && !figureTables.ContainsKey(figure))
                                        {
                                            figureTables.Add(figure, block as Table);
                                        }
                                    }
                                }
                            }
                            position = position.GetNextContextPosition(LogicalDirection.Forward);
                        }
                        // Removal runs only after the walk, so the content is not changed while
                        // TextPointers are still moving through it.
                        foreach (var pair in figureTables)
                        {
                            RemoveTable(new RTable(pair.Value) { _figure = pair.Key }, richTextBox);
                        }
                    }
                }
                else
                {
                    // Relative file names are resolved against the document folder; the extension
                    // is whatever follows the last dot, so a path without a dot yields the whole
                    // path upper-cased and skips the RTF step.
                    var path = state.doc.IsRelativePath
                        ? new Uri(new Uri(state.doc.Folder), state.fileName).LocalPath
                        : state.fileName;
                    var extension = path.Substring(path.LastIndexOf('.') + 1).ToUpper();
                    if (extension == "RTF")
                    {
                        for (var blockIndex = 0; blockIndex < richTextBox.Document.Blocks.Count; blockIndex++)
                        {
                            var paragraph = richTextBox.Document.Blocks.ElementAt(blockIndex) as Paragraph;
                            if (paragraph == null)
                            {
                                continue;
                            }
                            // Inlines are walked from last to first, so the runs inserted after
                            // the current one are never revisited.
                            for (var inlineIndex = paragraph.Inlines.Count - 1; inlineIndex >= 0; inlineIndex--)
                            {
                                var run = paragraph.Inlines.ElementAt(inlineIndex) as Run;
                                if (run == null)
                                {
                                    continue;
                                }
                                // Split() with no arguments splits on white space, so consecutive
                                // spaces leave empty entries; for example "a   b" gives "a", "",
                                // "", "b" before the AppendSpace mapping.
                                var words = Array.ConvertAll(run.Text.Split(), DelegateCache.Default.AppendSpace).ToList();
                                // Adjacent blank entries are merged into one, and i is stepped
                                // back so the merged entry is compared with the following entry
                                // again.
                                for (var i = 0; i < words.Count - 1; i++)
                                {
                                    if (string.IsNullOrWhiteSpace(words[i]) && string.IsNullOrWhiteSpace(words[i + 1]))
                                    {
                                        words[i] = words[i] + words[i + 1];
                                        words.RemoveAt(i + 1);
                                        i--;
                                    }
                                }
                                // Inserting from the last word backwards, each directly after the
                                // original run, restores reading order: for w0, w1, w2 the inlines
                                // become run, w2, then run, w1, w2, then run, w0, w1, w2, before
                                // the original is removed. Blank entries get 60% of the run's font
                                // size.
                                for (var j = words.Count - 1; j >= 0; j--)
                                {
                                    var newRun = new Run(words[j])
                                    {
                                        FontSize = string.IsNullOrWhiteSpace(words[j]) ? run.FontSize * 0.6 : run.FontSize
                                    };
                                    paragraph.Inlines.InsertAfter(run, newRun);
                                }
                                paragraph.Inlines.Remove(run);
                            }
                        }
                    }

                    // tableCount starts at -1 and, together with the tables field, is passed by
                    // reference to CollectTables for every inline of every top-level paragraph;
                    // inlines that are not Figures are passed as null.
                    var tableCount = -1;
                    foreach (var block in richTextBox.Document.Blocks)
                    {
                        var paragraph = block as Paragraph;
                        if (paragraph == null)
                        {
                            continue;
                        }
                        for (var k = 0; k < paragraph.Inlines.Count; k++)
                        {
                            CollectTables(paragraph.Inlines.ElementAt(k) as Figure, ref tables, ref tableCount);
                        }
                    }

                    // Maps image names found in the document to their positions, which are used
                    // below to locate each chart's placeholder.
                    var imagePositions = FindAllImagesFromFlowDocumentEx(richTextBox.Document, doc.Images);
                    foreach (var pair in state.chartIDToMyChart)
                    {
                        var myChart = pair.Value;
                        Chart chart = myChart;
                        // Axis colours, legend colours and grid-line visibility are applied before
                        // layout so they show in the captured bitmap.
                        foreach (var axis in myChart.ActualAxes)
                        {
                            ((Control)axis).Foreground = myChart.AxisColor;
                        }
                        myChart.UpdateLegendColor();
                        myChart.UpdateGridLinesVisibility();
                        // The chart is measured, arranged and laid out at its own Width and
                        // Height, and DoEvents lets pending dispatcher work run before the 96 DPI
                        // Pbgra32 bitmap is rendered.
                        var bitmap = new RenderTargetBitmap((int)chart.Width, (int)chart.Height, 96d, 96d, PixelFormats.Pbgra32);
                        var size = new Size(chart.Width, chart.Height);
                        chart.Measure(size);
                        chart.Arrange(new Rect(default(Point), size));
                        chart.UpdateLayout();
                        WPFHelper.DoEvents();
                        bitmap.Render(chart);
                        var encoder = new PngBitmapEncoder();
                        encoder.Frames.Add(BitmapFrame.Create(bitmap));
                        // After capture, the chart is detached from the shared visual tree
                        // container if it was a child there.
                        if (state.visualTreeContainer != null && state.visualTreeContainer.Children.Contains(chart))
                        {
                            state.visualTreeContainer.Children.Remove(chart);
                        }
                        var image = new Image
                        {
                            Source = encoder.Frames[0],
                            Width = size.Width,
                            Height = size.Height
                        };
                        // Charts are matched to placeholders by the name Chart followed by the
                        // chart ID; a chart with no matching placeholder is rendered but not
                        // inserted.
                        image.Name = "Chart" + pair.Key.ToString();
                        if (imagePositions.ContainsKey(image.Name))
                        {
                            var position = imagePositions[image.Name];
                            // Clears the single insertion unit after the placeholder position,
                            // then inserts the chart image at that position.
                            new TextRange(position, position.GetNextInsertionPosition(LogicalDirection.Forward)).Text = "";
                            doc.InsertElement(image, position, richTextBox.Document, richTextBox, false);
                        }
                    }

                    if (doc.Images != null)
                    {
                        foreach (var rImage in doc.Images)
                        {
                            // Chart-named images were handled in the loop above; every other image
                            // element is removed from the visual tree container if it is there.
                            if (rImage.Name.StartsWith("Chart"))
                            {
                                continue;
                            }
                            var element = rImage.Image;
                            if (state.visualTreeContainer != null && state.visualTreeContainer.Children.Contains(element))
                            {
                                state.visualTreeContainer.Children.Remove(element);
                            }
                        }
                    }
                }
                // The document object is stored back in state after all replacements and
                // insertions.
                state.doc = doc;
            }
        }
    }
}
