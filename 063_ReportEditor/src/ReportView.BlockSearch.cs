/*
 * Turns a chain of sibling flow-document blocks into one plain-text string, recursing into the
 * content of figures, table cells and list items. Run text is copied as is, while named chart and
 * image containers become markers wrapped in U+000B characters. Nested content is reached by
 * calling the same method on the first block of each nested chain, and that call also covers the
 * chain's siblings. The method only reads the document and keeps no state between calls.
 */
using System;

namespace ReportEditor
{
    /// <summary>
    /// Редактор отчетов
    /// </summary>
    public partial class ReportView
    {
        // Выборка текста из документа
        public string SearchInBlocks(System.Windows.Documents.Block block)
        {
            // Returns an empty string for a null block. The result holds each paragraph's text,
            // with "\r\n" between sibling blocks and none after the last.
            string str="";
            // Walks the given block and its NextBlock siblings, so passing a document's first
            // block covers that whole sibling chain.
            while (block != null)
            {
                // Block types other than Paragraph and List add no text, but they still get a
                // separator.
                if (block is System.Windows.Documents.Paragraph)
                {
                    System.Windows.Documents.InlineCollection inlines = (block as System.Windows.Documents.Paragraph).Inlines;
               
                    // Inlines are walked through FirstInline and NextInline, so only direct
                    // children of the paragraph are seen here; a Span's children are looked at
                    // only for figures, below.
                    System.Windows.Documents.Inline inline = (block as System.Windows.Documents.Paragraph).Inlines.FirstInline;

                    while (inline != null)
                    {
                        if (inline is System.Windows.Documents.Run)
                        {
                            // Runs are joined with nothing between them, so text split across runs
                            // comes out unbroken.
                            str += (inline as System.Windows.Documents.Run).Text;
                        }
                        else
                        {
                            if (inline is System.Windows.Documents.InlineUIContainer)
                            {
                                // A container whose child is neither a chart nor an image adds
                                // nothing.
                                if ((inline as System.Windows.Documents.InlineUIContainer).Child is MyChart)
                                {
                                    // Only a chart whose Name contains "Chart" becomes a marker.
                                    // The number is read from the name after its first five
                                    // characters, so a chart named "Chart12" gives
                                    // "<InsertPastedChart12>" between two U+000B characters.
                                    if ((inline as System.Windows.Documents.InlineUIContainer).Child is MyChart && ((inline as System.Windows.Documents.InlineUIContainer).Child as MyChart).Name.ToString().Contains("Chart"))
                                    {
                                        // Convert.ToInt32 throws a FormatException when the
                                        // characters after the first five are not an integer, as
                                        // for a name "MyChart1" (giving "rt1"); at paragraph level
                                        // this method does not catch it.
                                        str = str + "\u000b<InsertPastedChart" + Convert.ToInt32(((inline as System.Windows.Documents.InlineUIContainer).Child as MyChart).Name.ToString().Substring(5)) + ">\u000b";
                                    }
                                }
                                else
                                {
                                    if ((inline as System.Windows.Documents.InlineUIContainer).Child is System.Windows.Controls.Image)
                                    {
                                        // Images follow the same rule with "Image": "Image7" gives
                                        // "<InsertPastedImage7>". A container with any other child
                                        // type, or a name without the word, adds nothing.
                                        if ((inline as System.Windows.Documents.InlineUIContainer).Child is System.Windows.Controls.Image && ((inline as System.Windows.Documents.InlineUIContainer).Child as System.Windows.Controls.Image).Name.ToString().Contains("Image"))
                                        {
                                            str = str + "\u000b<InsertPastedImage" + Convert.ToInt32(((inline as System.Windows.Documents.InlineUIContainer).Child as System.Windows.Controls.Image).Name.ToString().Substring(5)) + ">\u000b";
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (inline is System.Windows.Documents.Figure)
                                {
                                    // The empty catch drops any exception from this figure,
                                    // including one from a nested call. Text appended for earlier
                                    // blocks stays, but the text the failing call had built is
                                    // lost and the figure's later blocks are skipped.
                                    try
                                    {
                                        // Goes through the figure's blocks in order. Tables are
                                        // visited by row group, then row, then cell, then block.
                                        // Other blocks are visited directly.
                                        foreach (System.Windows.Documents.Block grBlock in (inline as System.Windows.Documents.Figure).Blocks)
                                        {
                                            if (grBlock is System.Windows.Documents.Table)
                                            {
                                                // Only the first block of a sibling chain starts a
                                                // walk, because that call already covers its
                                                // NextBlock siblings; calling it for each block
                                                // would repeat their text.
                                                if (grBlock.PreviousBlock == null) str += SearchInBlocks(grBlock);
                                                // Cell text is appended after the walk of the
                                                // figure's whole chain, with nothing between cells
                                                // or rows. Example: figure blocks [paragraph "p1",
                                                // table with cells "A" and "B", paragraph "p2"] give
                                                // "p1\r\n\r\np2AB".
                                                foreach (System.Windows.Documents.TableRowGroup rowGroup in (grBlock as System.Windows.Documents.Table).RowGroups)
                                                {
                                                    foreach (System.Windows.Documents.TableRow row in rowGroup.Rows)
                                                    {
                                                        foreach (System.Windows.Documents.TableCell cell in row.Cells)
                                                        {
                                                            foreach (System.Windows.Documents.Block bl in cell.Blocks)
                                                            {
                                                                if (bl.PreviousBlock == null) str += SearchInBlocks(bl);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A non-table block other than the first adds
                                                // nothing here, since the first block's walk already
                                                // included it.
                                                if (grBlock.PreviousBlock == null) str += SearchInBlocks(grBlock);
                                            }
                                        }
                                    }
                                    catch { }
                                }
                                else
                                {
                                    // Only Figure children of a Span are visited. Other inlines
                                    // inside the span are stepped over.
                                    if (inline is System.Windows.Documents.Span)
                                    {
                                        System.Windows.Documents.Inline spanInline = (inline as System.Windows.Documents.Span).Inlines.FirstInline;

                                        while (spanInline != null)
                                        {
                                            // Repeats the figure handling above unchanged, so a
                                            // change to one copy has to be made to the other as
                                            // well.
                                            if (spanInline is System.Windows.Documents.Figure)
                                            {
                                                try
                                                {
                                                    foreach (System.Windows.Documents.Block grBlock in (spanInline as System.Windows.Documents.Figure).Blocks)
                                                    {
                                                        if (grBlock is System.Windows.Documents.Table)
                                                        {
                                                            if (grBlock.PreviousBlock == null) str += SearchInBlocks(grBlock);
                                                            foreach (System.Windows.Documents.TableRowGroup rowGroup in (grBlock as System.Windows.Documents.Table).RowGroups)
                                                            {
                                                                foreach (System.Windows.Documents.TableRow row in rowGroup.Rows)
                                                                {
                                                                    foreach (System.Windows.Documents.TableCell cell in row.Cells)
                                                                    {
                                                                        foreach (System.Windows.Documents.Block bl in cell.Blocks)
                                                                        {
                                                                            if (bl.PreviousBlock == null) str += SearchInBlocks(bl);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (grBlock.PreviousBlock == null) str += SearchInBlocks(grBlock);
                                                        }
                                                    }
                                                }
                                                catch { }
                                            }

                                            // Always advances, including past figures, so the span
                                            // loop ends at the last child.
                                            spanInline = spanInline.NextInline;
                                        }
                                    }
                                }
                            }
                        }

                        inline = inline.NextInline;
                    }
                }
                else
                {
                    if (block is System.Windows.Documents.List)
                    {
                        // Each list item's blocks are visited in item order, following
                        // NextListItem.
                        System.Windows.Documents.ListItem li = (block as System.Windows.Documents.List).ListItems.FirstListItem;

                        // Items are joined with no separator: a list with items "a" and "b" gives
                        // "ab", followed by the list's own separator if it has a next sibling.
                        while(li != null)
                        {
                            // A failure inside one item's blocks is dropped along with that item's
                            // text, and the walk moves on to the next item.
                            try
                            {
                                foreach(System.Windows.Documents.Block b in li.Blocks)
                                {
                                    // Same first-block rule as for figures: the walk from an
                                    // item's first block covers the rest of that item.
                                    if (b.PreviousBlock == null) str += SearchInBlocks(b);
                                }
                            }
                            catch { }

                            li = li.NextListItem;
                        }
                    }
                }
                block = block.NextBlock;
                // Leaving the loop before the append keeps a trailing line break off the last
                // block.
                if(block == null)
                    break;
                // Example: sibling blocks paragraph "x", a table, paragraph "y" give "x\r\n\r\ny",
                // since the table adds an empty line.
                str += "\r\n";
            }

            return str;
        }
    }
}
