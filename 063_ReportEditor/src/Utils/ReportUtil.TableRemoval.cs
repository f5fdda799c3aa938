using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ReportEditor.Objects;

namespace ReportEditor.Utils
{
    /// <summary>
    /// Report content processing tool class
    /// </summary>
    public abstract partial class ReportUtil
    {
        /// <summary>
        /// Remove given table from the RichTextBox content
        /// </summary>
        /// <param name="rTable">Table to remove</param>
        /// <param name="richTextBox">Which RichTextBox rTable in</param>
        private static void RemoveTable(RTable rTable, RichTextBox richTextBox)
        {
            //Current table'index
            int tableIndex = 0;
            foreach (Block block in richTextBox.Document.Blocks)
            {
                //Table header content
                Paragraph startParagraph = block as Paragraph;
                //List
                if (block is List)
                {
                    // For a list, only the first paragraph of its first item is searched.
                    startParagraph = (block as List).ListItems.FirstListItem.Blocks.FirstBlock as Paragraph;
                }
                if (startParagraph == null)
                    continue;
                foreach (Inline inline in startParagraph.Inlines)
                {
                    if (inline is Figure)
                    {
                        // The overload returns true once it has replaced the table, which ends the
                        // search.
                        if (RemoveTable(rTable, startParagraph, inline as Figure, ref tableIndex))
                            return;
                    }
                    else if(inline is Span)
                    {
                        //Get first inline in current table header span
                        Inline child = (inline as Span).Inlines.FirstInline;
                        // Only the span's direct children are checked; figures inside deeper spans
                        // are not reached.
                        while(child != null)
                        {
                            // Matches by reference to the figure held by rTable.
                            if (child is Figure && child == rTable._figure)
                            {
                                (inline as Span).Inlines.InsertAfter(child, new Run("Table" + tableIndex.ToString()));
                                (inline as Span).Inlines.Remove(child);
                                //Next block is a paragraph, so the next one line
                                if (block.NextBlock is Paragraph && (block.NextBlock as Paragraph).Inlines.Count == 1)
                                {
                                    // The next paragraph is emptied only when its single inline is
                                    // a Run with empty text.
                                    if((((block.NextBlock as Paragraph).Inlines.FirstInline) is Run))
                                    {
                                        //Table title that only one line， it doesn't has anything
                                        if(((block.NextBlock as Paragraph).Inlines.FirstInline as Run).Text == "")
                                        {
                                            //Remove the empty run
                                            (block.NextBlock as Paragraph).Inlines.Remove((block.NextBlock as Paragraph).Inlines.FirstInline);
                                        }
                                    }
                                }
                                tableIndex++;
                                // Returning right after the edit keeps the loops from walking the
                                // Inlines collection just changed.
                                return;
                            }
                            if (child is Figure)
                                tableIndex++;
                            child = child.NextInline;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Collect the table held by a figure and the tables nested in it
        /// </summary>
        /// <param name="figure">Figure that holds the table</param>
        /// <param name="tables">List data</param>
        /// <param name="tableIndex">Index of the last named table</param>
        private static void CollectTables(object figure, ref List<Table> tables, ref int tableIndex)
        {
            if (figure == null)
                return;
            // A null list is created here and handed back through ref, so callers may pass null.
            if (tables == null)
                tables = new List<Table>();
            // Only a figure whose first block is a Table counts; any other figure is skipped
            // without using up a number.
            Table table = ((AnchoredBlock)figure).Blocks.FirstBlock as Table;
            if (table == null)
                return;
            // Numbers grow before use, so with tableIndex 0 the first table is "Table1" and a
            // table nested in it becomes "Table2", so a parent is numbered before its nested
            // tables.
            tableIndex++;
            table.Name = "Table" + tableIndex.ToString();
            table.Tag = IsDisabled;
            tables.Add(table);
            // While this table's cells are walked, the tables found in them get Tag true, marking
            // them as nested.
            var wasDisabled = IsDisabled;
            IsDisabled = true;
            foreach (TableRowGroup rowGroup in table.RowGroups)
            {
                foreach (TableRow row in rowGroup.Rows)
                {
                    foreach (TableCell cell in row.Cells)
                    {
                        foreach (Block innerBlock in cell.Blocks)
                        {
                            if (!(innerBlock is Paragraph))
                                continue;
                            foreach (Inline inline in ((Paragraph)innerBlock).Inlines)
                            {
                                if(inline is Figure)
                                    CollectTables(inline as Figure, ref tables, ref tableIndex);
                            }
                        }
                    }
                }
            }
            IsDisabled = wasDisabled;
        }
    }
}
