/*
 * Removes the selected table from a report document, where tables sit inside Figure elements
 * anchored in paragraphs. If the given figure is the selection's figure, the table is deleted,
 * then an empty trailing run and the emptied figure are cleared away. Otherwise the figure's table
 * is searched cell by cell, recursing into nested figures so tables inside tables are reached at
 * any depth.
 */
using Editors;
using Memento;
using ReportEditor.Objects;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Controls;
using System.Windows.Documents;

namespace ReportEditor
{
    /// <summary>
    /// Interaction logic for ReportView.xaml
    /// </summary>
    public partial class ReportView : ScrollViewer, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Returns true only after a removal; false for a null figure or when no nested figure
        /// matches. block is the block whose next paragraph gets tidied.
        /// </summary>
        private bool RemoveTable(Block block, Figure oFigure)
        {
            if (oFigure != null)
            {
                if (_selectedTable._figure == oFigure)
                {
                    // Only a table with a non-empty Name equal to the selection's Name is removed,
                    // so unnamed tables never match.
                    foreach (Block oBlock in (oFigure as AnchoredBlock).Blocks)
                    {
                        if (oBlock is Table)
                        {
                            if (!string.IsNullOrEmpty((oBlock as Table).Name))
                            {
                                if ((oBlock as Table).Name == _selectedTable.Name)
                                {
                                    ((oFigure as AnchoredBlock).Blocks as TextElementCollection<Block>).Remove(oBlock);
                                    // Leaving right after Remove stops enumerating a collection
                                    // that was just changed, which would throw.
                                    break;
                                }
                            }
                        }
                    }

                    // A following paragraph holding exactly one Run with empty text loses that run
                    // and ends with zero inlines.
                    if (block.NextBlock is System.Windows.Documents.Paragraph)
                    {
                        if ((block.NextBlock as System.Windows.Documents.Paragraph).Inlines.Count == 1)
                        {
                            if ((block.NextBlock as System.Windows.Documents.Paragraph).Inlines.FirstInline is System.Windows.Documents.Run)
                            {
                                if (((block.NextBlock as System.Windows.Documents.Paragraph).Inlines.FirstInline as System.Windows.Documents.Run).Text == "")
                                {
                                    ((block.NextBlock as System.Windows.Documents.Paragraph).Inlines as TextElementCollection<Inline>).Remove((block.NextBlock as System.Windows.Documents.Paragraph).Inlines.FirstInline as Inline);
                                }
                            }
                        }
                    }

                    // A figure left with no blocks is detached from its parent paragraph; one
                    // still holding blocks stays.
                    if (oFigure.Blocks.Count == 0)
                    {
                        if (oFigure.Parent is System.Windows.Documents.Paragraph)
                        {
                            ((oFigure.Parent as System.Windows.Documents.Paragraph).Inlines as TextElementCollection<Inline>).Remove(oFigure as Inline);
                        }
                    }

                    return true;
                }

                // Only the figure's first block is searched; a non-Table there falls through to
                // false.
                Table oTable = (oFigure as AnchoredBlock).Blocks.FirstBlock as Table;
                if (oTable != null)
                {
                    foreach (TableRowGroup oRowGroup in oTable.RowGroups)
                    {
                        foreach (TableRow oRow in oRowGroup.Rows)
                        {

                            foreach (TableCell oCell in oRow.Cells)
                            {
                                foreach (Block oCellBlock in oCell.Blocks)
                                {
                                    if (oCellBlock is Paragraph)
                                    {
                                        Paragraph oParagraph = oCellBlock as Paragraph;
                                        foreach (Inline oInline in oParagraph.Inlines)
                                        {
                                            if (oInline is Figure)
                                            {
                                                // Returning at once also stops this loop over
                                                // Inlines, which the recursive call may have just
                                                // modified.
                                                if (RemoveTable(oParagraph, oInline as Figure))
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

                }
            }

            return false;
        }
    }
}
