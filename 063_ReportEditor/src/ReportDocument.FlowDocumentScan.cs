/*
 * Rebuilds the document's lookups of tables, figures and data-grid tables from the editor's
 * current FlowDocument, and searches that document's block tree. CleanupParallelDataLists gets
 * every table, paired with the Figure that holds it, from FindAllTables. FindAllTables walks the
 * top-level blocks and uses FindInnerTables to go down into table cells. The image searches also
 * hand work down the tree: each top-level block goes to FindAllImagesFromBlock, paragraph inlines
 * go to FindAllImagesFromInline, and figure contents go to FindAllImagesFromTable or back to
 * FindAllImagesFromBlock. GetTableByName runs its own shallow walk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace ReportEditor
{
    public partial class ReportDocument : Editors.AbstractDocument, Kernel.Tag.IReferencedObject
    {
        /// <summary>
        /// Clears the three dictionaries, or creates any that are null, then refills them in one
        /// pass over FindAllTables, so entries for tables no longer in the document are dropped.
        /// Tables are keyed by tag number in parallelTableList and figures by tag number in
        /// figures. Tables marked by their CellSpacing are keyed by tag text in dataGridTables. The
        /// rebuilt dictionaries are then handed to TableDictionary and TableIDToTableVisual.
        /// </summary>
        public void CleanupParallelDataLists()
        {
            isCleaningParallelLists = true;

            if (parallelTableList != null)
            {
                parallelTableList.Clear();
            }
            else
            {
                parallelTableList = new Dictionary<int, Table>();
            }

            if (figures != null)
            {
                figures.Clear();
            }
            else
            {
                figures = new Dictionary<int, Figure>();
            }

            if (dataGridTables != null)
            {
                dataGridTables.Clear();
            }
            else
            {
                dataGridTables = new Dictionary<string, Table>();
            }

            // Entries come in the order FindAllTables yields them, so when two entries share a key
            // the one met first keeps its place.
            foreach (KeyValuePair<Table, Figure> entry in FindAllTables())
            {
                Table table = entry.Key;
                Figure figure = entry.Value;  //Fig can be null!

                if (table != null)
                {
                    // A tagged table counts as a data-grid table when its CellSpacing lies within
                    // 1e-05 of 0.123456; for example 0.12346 differs by 0.000004 and qualifies,
                    // while 0.1235 differs by about 0.000044 and does not.
                    if (table.Tag != null && Math.Abs(table.CellSpacing - 0.123456) < 1e-05)
                    {
                        // A second table with the same tag text skips the rest of this entry, so
                        // it is added neither to parallelTableList nor, through its figure, to
                        // figures.
                        if (dataGridTables.ContainsKey(table.Tag.ToString()))
                        {
                            continue;
                        }

                        dataGridTables.Add(table.Tag.ToString(), table);
                    }

                    if (table.Tag != null)
                    {
                        // The key is the tag text with every "Table" removed, so "Table7" gives 7;
                        // text that is not a whole number after the removal makes int.Parse throw
                        // a FormatException, which ends the rebuild.
                        int key = int.Parse(table.Tag.ToString().Replace("Table", ""));

                        // On a duplicate number this continue also skips registering the entry's
                        // figure.
                        if (parallelTableList.ContainsKey(key))
                        {
                            continue;
                        }

                        parallelTableList.Add(key, table);
                    }

                }

                // Several entries can share one figure, because FindAllTables pairs every table
                // nested under a figure with that figure; the first entry that reaches this point
                // stores it, and later ones find the key already present.
                if (figure != null)
                {
                    if (figure.Tag != null)
                    {
                        // Figure tags follow the same prefix rule as tables, so a figure tagged
                        // "Table3" is stored under 3.
                        int key = int.Parse(figure.Tag.ToString().Replace("Table", ""));

                        if (figures.ContainsKey(key))
                        {
                            continue;
                        }

                        figures.Add(key, figure);
                    }
                }
            }

            // These run after the dictionaries have been refilled and before they are assigned to
            // the properties below.
            CleanupImagesList();

            CleanupDatagridsList();

            TableDictionary = parallelTableList;
            TableIDToTableVisual = figures;

            isCleaningParallelLists = false;
        }



        #region Find Images

        /// <summary>
        /// Collects images in document order from each top-level block; a top-level Table yields
        /// none, since FindAllImagesFromBlock handles only BlockUIContainer and Paragraph.
        /// </summary>
        public List<System.Windows.Controls.Image> FindAllImagesFromFlowDocument()
        {
            List<System.Windows.Controls.Image> images = new List<System.Windows.Controls.Image>();

            foreach (Block block in TextEditor.Document.Blocks)
            {
                images.AddRange(FindAllImagesFromBlock(block));
            }

            return images;
        }


        /// <summary>
        /// A null block, or any block type other than BlockUIContainer and Paragraph, gives an
        /// empty list.
        /// </summary>
        public List<System.Windows.Controls.Image> FindAllImagesFromBlock(Block block)
        {
            List<System.Windows.Controls.Image> images = new List<System.Windows.Controls.Image>();

            if (block == null)
            {
                return images;
            }

            //In case the block is an Image
            if (block is BlockUIContainer)
            {
                // The as cast gives null when the container holds some other element, and that
                // element is ignored.
                System.Windows.Controls.Image image = ((BlockUIContainer)block).Child as System.Windows.Controls.Image;

                if (image != null)
                {
                    images.Add(image);
                }
            }

            //In case the block is a paragraph
            else if (block is Paragraph)
            {
                // Each inline is searched on its own; FindAllImagesFromInline does not look inside
                // spans, so images nested in a Span are not reached.
                foreach (Inline inline in ((Paragraph)block).Inlines)
                {
                    images.AddRange(FindAllImagesFromInline(inline));
                }
            }


            return images;
        }


        /// <summary>
        /// Handles only InlineUIContainer and Figure inlines; any other inline, such as a Run, or a
        /// null inline returns an empty list.
        /// </summary>
        public List<System.Windows.Controls.Image> FindAllImagesFromInline(Inline inline)
        {
            List<System.Windows.Controls.Image> images = new List<System.Windows.Controls.Image>();

            if (inline == null)
            {
                return images;
            }

            //In case the inline is an Image
            if (inline is InlineUIContainer)
            {
                System.Windows.Controls.Image image = ((InlineUIContainer)inline).Child as System.Windows.Controls.Image;

                if (image != null)
                {
                    images.Add(image);
                }

                return images;
            }

            //In case the inline is a figure
            else if (inline is System.Windows.Documents.Figure)
            {
                // Inside a figure, tables are searched cell by cell and paragraphs go back through
                // FindAllImagesFromBlock, so figures nested in those paragraphs are searched
                // recursively; other block kinds in the figure are skipped.
                foreach (Block block in ((Figure)inline).Blocks)
                {
                    Table table = block as Table;

                    if (table != null)
                    {
                        images.AddRange(FindAllImagesFromTable(table));
                    }
                    else
                    {
                        Paragraph p = block as Paragraph;

                        if (p != null)
                        {
                            images.AddRange(FindAllImagesFromBlock(p));
                        }
                    }
                }
            }

            return images;
        }




        /// <summary>
        /// Visits every cell of every row of every row group and takes images from BlockUIContainer
        /// blocks and from inline containers in paragraphs; a Table placed directly in a cell is
        /// not searched.
        /// </summary>
        public List<System.Windows.Controls.Image> FindAllImagesFromTable(Table table)
        {
            List<System.Windows.Controls.Image> images = new List<System.Windows.Controls.Image>();

            if (table == null)
            {
                return images;
            }

            foreach (TableRowGroup trg in table.RowGroups)
            {
                foreach (TableRow tr in trg.Rows)
                {
                    foreach (TableCell tc in tr.Cells)
                    {
                        foreach (Block child in tc.Blocks)
                        {

                            if (child is BlockUIContainer && ((BlockUIContainer)child).Child is System.Windows.Controls.Image)
                            {
                                images.Add(((BlockUIContainer)child).Child as System.Windows.Controls.Image);
                            }
                            else if (child is Paragraph)
                            {
                                foreach (Inline inline in ((Paragraph)child).Inlines)
                                {
                                    if (inline is InlineUIContainer)
                                    {
                                        if (((InlineUIContainer)inline).Child is System.Windows.Controls.Image)
                                        {
                                            images.Add(((InlineUIContainer)inline).Child as System.Windows.Controls.Image);
                                        }
                                    }
                                    else if (inline is Figure)
                                    {
                                        // Only tables inside a cell's figures are searched
                                        // further, recursively; paragraphs or containers placed
                                        // directly in such a figure are skipped.
                                        foreach (Block block in ((Figure)inline).Blocks)
                                        {
                                            if (block is Table)
                                            {
                                                images.AddRange(FindAllImagesFromTable(block as Table));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }


            return images;

        }

        #endregion


        /// <summary>
        /// Returns the first table in document order whose Name equals name, compared ordinally and
        /// case-sensitively, or null when none matches. It checks only top-level tables and tables
        /// placed directly in figures of top-level paragraphs, not tables nested in cells.
        /// </summary>
        public Table GetTableByName(string name)
        {
            Table table = null;
            Paragraph paragraph = null;

            foreach (Block child in TextEditor.Document.Blocks)
            {
                if (child is Table)
                {
                    table = (Table)child;

                    if (table.Name == name)
                    {
                        return table;
                    }
                }
                else if (child is Paragraph)
                {
                    paragraph = (Paragraph)child;

                    int i = 0;
                    while (i < paragraph.Inlines.Count)
                    {
                        Figure fig = paragraph.Inlines.ElementAt(i) as Figure;

                        if (fig != null)
                        {
                            foreach (Block b in fig.Blocks)
                            {
                                table = b as Table;

                                if (table != null)
                                {
                                    if (table.Name == name)
                                    {
                                        return table;
                                    }

                                }
                            }
                        }

                        i++;
                    }
                }
            }

            return null;

        }


        /// <summary>
        /// Maps each table to the Figure that holds it, with null for tables that are top-level
        /// blocks. A table in a figure of a top-level paragraph is added together with every table
        /// FindInnerTables finds under it, and all of them share that outer figure. Tables nested
        /// in a top-level table are not collected.
        /// </summary>
        public Dictionary<Table, Figure> FindAllTables()
        {
            Dictionary<Table, Figure> tables = new Dictionary<Table, Figure>();

            foreach (Block block in TextEditor.Document.Blocks)
            {
                if (block is Table)
                {
                    // Dictionary.Add throws ArgumentException if the same Table instance is
                    // reached a second time during the walk.
                    tables.Add((Table)block, null);
                }
                else if (block is Paragraph)
                {
                    Paragraph paragraph = (Paragraph)block;
                    if (paragraph != null)
                    {

                        for (int i = 0; i < paragraph.Inlines.Count; i++)
                        {
                            Figure fig = paragraph.Inlines.ElementAt(i) as Figure;

                            if (fig != null)
                            {
                                foreach (Block b in fig.Blocks)
                                {
                                    Table table = b as Table;

                                    if (table != null)
                                    {
                                        tables.Add(table, fig);

                                        // For example, a figure table whose cell holds a figure
                                        // with another table adds both, and the inner table is
                                        // paired with the outer figure rather than its own.
                                        foreach (Table innerTable in FindInnerTables(table))
                                        {
                                            tables.Add(innerTable, fig);
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
            }

            return tables;
        }



        /// <summary>
        /// Returns the tables below the given one. A table placed directly in a cell is added, but
        /// its contents are not searched. A table inside a figure in a cell paragraph is added and
        /// searched recursively, so its nested tables follow it in the list.
        /// </summary>
        public List<Table> FindInnerTables(Table table)
        {
            List<Table> tables = new List<Table>();

            foreach (TableRowGroup trg in table.RowGroups)
            {
                foreach (TableRow tr in trg.Rows)
                {
                    foreach (TableCell tc in tr.Cells)
                    {
                        foreach (Block child in tc.Blocks)
                        {
                            if (child is Table)
                            {
                                tables.Add((Table)child);
                            }
                            else if (child is Paragraph)
                            {

                                for (int i = 0; i < ((Paragraph)child).Inlines.Count; i++)
                                {
                                    Figure fig = ((Paragraph)child).Inlines.ElementAt(i) as Figure;

                                    if (fig != null)
                                    {
                                        foreach (Block b in fig.Blocks)
                                        {
                                            Table fTable = b as Table;

                                            if (fTable != null)
                                            {
                                                tables.Add(fTable);
                                                // Adding fTable before its descendants keeps each
                                                // parent ahead of its children in the returned list.
                                                tables.AddRange(FindInnerTables(fTable));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return tables;
        }

    }
}
