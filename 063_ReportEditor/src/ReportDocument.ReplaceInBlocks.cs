/*
 * Performs find-and-replace of text throughout a WPF flow-document block tree. ReplaceAllInBlock
 * dispatches on the block type: paragraphs are scanned inline by inline, while lists, table cells
 * and figures are walked and their child blocks passed back into the same method recursively. Text
 * of neighbouring Runs is joined before matching, so a phrase split across formatting boundaries
 * can be found. The joined string and the first Run go to replaceRunMultiline, which does the
 * rewriting. Blocks other than Paragraph, List and Table are left unchanged.
 */
using System.Linq;
using System.Windows.Documents;
using Kernel.Tag;

namespace ReportEditor {
    public partial class ReportDocument : Editors.AbstractDocument, IReferencedObject {
        #region ReplaceAll

        public void ReplaceAllInBlock(Block oBlock, string input, string replacement) {
            if (oBlock is Paragraph oPara)
            {
                // The inline count is read once, before any replacement runs, and index i is later
                // advanced past Runs already consumed by a join.
                int iInlineCount = oPara.Inlines.Count;
                for (int i = 0; i < iInlineCount; i++)
                {
                    Inline oInline = oPara.Inlines.ElementAt(i);
                    if (oInline is Run)
                    {
                        Run oRun = oInline as Run;
                        // Joins the text of consecutive Runs starting at this inline,
                        // stopping at the first sibling that is not a Run. Runs "Rep" and "ort"
                        // give "Report", so a search for "Report" matches across the boundary.
                        string sText = string.Empty;
                        // iJoined counts the Runs folded into sText so the outer loop can skip
                        // them afterwards.
                        int iJoined = 0;
                        while (oRun != null)
                        {
                            sText += oRun.Text;
                            iJoined++;
                            if(oRun.NextInline != null)
                            {
                                // The as-cast yields null when the next sibling is a Span, Figure
                                // or any other non-Run, which ends the join there.
                                oRun = oRun.NextInline as Run;
                            }
                            else
                            {
                                break;
                            }
                        }

                        replaceRunMultiline(sText, input, replacement, oInline as Run);
                        // Skips the extra Runs just joined: with three Runs joined at i = 2, i
                        // becomes 4 and the loop's i++ moves to 5, the first inline after them.
                        i += iJoined - 1;

                        continue;
                    }
                    if (oInline is Span oSpan)
                    {
                        // Only the Span's own consecutive leading Runs are joined; the Span itself
                        // is a single inline of the paragraph, so no index skipping is needed.
                        Run oRun = oSpan.Inlines.FirstInline as Run;
                        string sText = string.Empty;
                        while (oRun != null)
                        {
                            sText += oRun.Text;
                            if (oRun.NextInline != null)
                            {
                                oRun = oRun.NextInline as Run;
                            }
                            else
                            {
                                break;
                            }
                        }

                        replaceRunMultiline(sText, input, replacement, oSpan.Inlines.FirstInline as Run);
                        continue;
                    }
                    if (oInline is Figure oFig)
                    {
                        // A Figure holds blocks rather than inlines, so each of its blocks is
                        // handed back to ReplaceAllInBlock.
                        int iCount = oFig.Blocks.Count;
                        for (int i2 = 0; i2 < iCount; i2++)
                        {
                            Block oFigBlock = oFig.Blocks.ElementAt(i2);
                            ReplaceAllInBlock(oFigBlock, input, replacement);
                        }
                        continue;
                    }
                    if (oInline is InlineUIContainer oIcontainer)
                    {
                        // Runs following an embedded UI element are handled one at a time with
                        // plain string replacement, so each Run is matched against its own text
                        // only.
                        Run oRun = oIcontainer.NextInline as Run;
                        while (oRun != null)
                        {
                            if (oRun.Text.Contains(input))
                            {
                                oRun.Text = oRun.Text.Replace(input, replacement);
                            }
                            oRun = oRun.NextInline as Run;
                        }
                    }
                }
                return;
            }

            if (oBlock is List oList)
            {
                int iListItemCount = oList.ListItems.Count;
                for (int i = 0; i < iListItemCount; i++)
                {
                    ListItem oListItem = oList.ListItems.ElementAt(i);
                    // Null items and items without blocks are passed over.
                    if (oListItem != null && oListItem.Blocks.Count > 0)
                    {
                        int iCount = oListItem.Blocks.Count;
                        for (int i2 = 0; i2 < iCount; i2++)
                        {
                            Block oBlk = oListItem.Blocks.ElementAt(i2);
                            ReplaceAllInBlock(oBlk, input, replacement);
                        }
                    }
                }
                return;
            }

            if (oBlock is Table oTable)
            {
                // Every cell of every row in every row group is visited; cell blocks that are
                // themselves lists or tables are handled by the recursion.
                foreach (TableRowGroup oRowGroup in oTable.RowGroups)
                {
                    foreach (TableRow oRow in oRowGroup.Rows)
                    {
                        foreach (TableCell oCell in oRow.Cells)
                        {
                            int iBlocks = oCell.Blocks.Count;
                            for (int j = 0; j < iBlocks; j++)
                            {
                                Block oBlk = oCell.Blocks.ElementAt(j);
                                ReplaceAllInBlock(oBlk, input, replacement);
                            }
                        }
                    }
                }
                return;
            }
        }
        #endregion
    }
}
