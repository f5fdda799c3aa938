/*
 * Removes image elements from the report's rich text box, starting at a given paragraph and moving
 * forward through sibling paragraphs until one begins at or after the end of the current
 * selection. For each paragraph it gathers InlineUIContainers hosting an Image, either directly in
 * the paragraph or directly inside a Span, and it recurses into paragraphs held in Figures,
 * including paragraphs in table cells. Each gathered container whose element name begins with
 * "Chart" is looked up first as a report chart, then as a report image, and is handed to
 * RemoveChart or RemoveImage. Every gathered container is then detached from the collection that
 * holds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Documents;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using ReportEditor.Objects;
using System.Windows.Controls.DataVisualization.Charting;
using System.Printing;
using System.Xml.Serialization;

namespace ReportEditor
{
    public partial class ReportView : ScrollViewer, INotifyPropertyChanged
    {
        /// <summary>
        /// The walk covers the given paragraph and its following sibling paragraphs, and recursive
        /// calls apply the same rule inside figures and cells, so nested content is handled with
        /// the same selection bound.
        /// </summary>
        public void RemoveInnerImages(Paragraph paragraph, bool isChart = false)
        {
            // The loop ends when the bound is passed, or when the next sibling block is not a
            // Paragraph, because the cast on the last line yields null for tables, lists or
            // sections.
            while (paragraph != null)
            {
                // CompareTo is negative only when this paragraph starts before the selection end;
                // a paragraph that starts exactly at the selection end or later stops the walk.
                if (paragraph.ContentStart.CompareTo(rtbReport.Selection.End) < 0)
                {
                        // Images are collected here and removed after the scan, so
                        // paragraph.Inlines is not changed while it is being enumerated.
                        List<Inline> removeInlines = new List<Inline>();
                
                        foreach (var il in paragraph.Inlines)
                        {
                                if (il is InlineUIContainer)
                                {
                                    if (((InlineUIContainer)il).Child is Image)
                                    {
                                        removeInlines.Add(il);
                                    }
                                }

                                if (il is Span)
                                {
                                    // Only the span's direct children are visited through
                                    // FirstInline and NextInline; a span nested inside this span
                                    // is not searched for images.
                                    Inline inline = ((Span)il).Inlines.FirstInline;
                                    while (inline != null)
                                    {
                                        if (inline is InlineUIContainer)
                                        {
                                            if (((InlineUIContainer)inline).Child is Image)
                                            {
                                                removeInlines.Add(inline);
                                            }
                                        }

                                        // Figures found inside a span have their blocks searched
                                        // the same way as top-level figures further down.
                                        if (inline is Figure)
                                        {
                                            foreach (var block in ((Figure)inline).Blocks)
                                            {
                                                // Any exception raised while handling one block is
                                                // swallowed, so the remaining blocks of the figure
                                                // are still visited.
                                                try
                                                {
                                                    Block b = block;

                                                    if (b is Table)
                                                    {
                                                        var rowGroups = ((Table)b).RowGroups;

                                                        foreach (var rowGroup in rowGroups)
                                                        {
                                                            var rows = rowGroup.Rows;

                                                            foreach (var row in rows)
                                                            {
                                                                var cells = row.Cells;

                                                                foreach (var cell in cells)
                                                                {
                                                                    var blocks = cell.Blocks;

                                                                    foreach (var blk in blocks)
                                                                    {
                                                                        if (blk is Paragraph)
                                                                        {
                                                                            // Each cell paragraph starts its own recursive walk,
                                                                            // which then continues through that paragraph's
                                                                            // later sibling paragraphs in the same cell.
                                                                            RemoveInnerImages((Paragraph)blk, false);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (b is Paragraph)
                                                        RemoveInnerImages((Paragraph)b, false);
                                                }
                                                catch
                                                { }
                                            }
                                        }

                                        inline = inline.NextInline;
                                    }

                                }

                                // A figure placed directly in the paragraph gets the same block
                                // handling as one inside a span, checking for a Paragraph first
                                // and then a Table.
                                if (il is Figure)
                                {
                                    foreach (var block in ((Figure)il).Blocks)
                                    {
                                        // Exceptions are swallowed per block, so one failing block
                                        // does not end the search of this figure.
                                        try
                                        {
                                            if (block is Paragraph)
                                                RemoveInnerImages((Paragraph)block, false);
                                            else if (block is Table)
                                            {
                                                var rowGroups = ((Table)block).RowGroups;

                                                foreach (var rowGroup in rowGroups)
                                                {
                                                    var rows = rowGroup.Rows;

                                                    foreach (var row in rows)
                                                    {
                                                        var cells = row.Cells;

                                                        foreach (var cell in cells)
                                                        {
                                                            var blocks = cell.Blocks;

                                                            foreach (var bl in blocks)
                                                            {
                                                                if (bl is Paragraph)
                                                                {
                                                                    RemoveInnerImages((Paragraph)bl, false);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                        }
                                        catch
                                        { }
                                    }
                                }
                        }

                        // Entries from spans and from the paragraph itself all come through this
                        // loop, and nested calls have already removed their own images.
                        foreach (var il in removeInlines)
                        {
                            // Removal goes through the collection that directly holds each entry,
                            // so images nested inside a span are dropped as well.
                            if (il.SiblingInlines == null)
                                continue;

                            // Both casts hold because only InlineUIContainers whose Child is an
                            // Image were collected, and Image derives from FrameworkElement.
                            string name = ((FrameworkElement)((InlineUIContainer)il).Child).Name;

                            // Only names beginning with "Chart" are looked up in reportDocument;
                            // other images are detached below without calling RemoveChart or
                            // RemoveImage.
                            if (name.StartsWith("Chart"))
                            {
                                // A chart match takes precedence; for example, if the name
                                // "Chart1" matches a chart, RemoveChart runs and no image lookup
                                // happens.
                                RChart c = reportDocument.GetChartByName(name);
                                if (c != null)
                                {
                                    RemoveChart(c);
                                }
                                else
                                {
                                    // When no chart has this name, the same name is tried against
                                    // the document's images.
                                    RImage image = reportDocument.GetRImageByName(name);
                                    if (image != null)
                                    {
                                        RemoveImage(image);
                                    }
                                }
                            }

                            // Detaching happens after the chart or image lookup, so the lookup
                            // still runs while the element is in the document.
                            il.SiblingInlines.Remove(il);
                        }
                    
                }
                else
                    break;

                // The next paragraph is checked against the selection end again at the top of the
                // loop.
                paragraph = paragraph.NextBlock as Paragraph;
            }
        }
    }
}
