/*
 * Moves keyboard focus and the selection of the report view to the place named by an editor
 * reference, without changing the document's dirty flag. The reference's info string picks the
 * target: the tag expression control, the trigger tag picker's text box, or a tag occurrence
 * inside table cells. A positive position then selects a tag occurrence by line and column in the
 * report's rich text. ObjToFocus records the element that setFocus() focuses at the end.
 */
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Editors;
using Kernel.Messages;

namespace ReportEditor
{
    /// <summary>
    /// Interaction logic for ReportView.xaml
    /// </summary>
    public partial class ReportView : ScrollViewer, INotifyPropertyChanged, IView, ISelectable, System.IDisposable
    {
        #region Public methods

        /// <summary>
        /// The reference must be a ReportEditorReference, or the cast throws InvalidCastException.
        /// </summary>
        public void Highlight(EditorReference reference)
        {
            var refr = (ReportEditorReference)reference;
            // Saved first because selecting text in the rich text box can mark the document dirty.
            bool wasDirty = Document.IsDirty;

            // "Enable" and "Trigger" are compared exactly, while "Table" only needs to appear
            // somewhere in the info string.
            if (refr.GetReferenceInfo() == "Enable")
            {
                FocusManager.SetFocusedElement(this, BControl.expContent() as System.Windows.IInputElement);
                BControl.FocusTagExpression();
                ObjToFocus = BControl;
            }
            else
            {
                if (refr.GetReferenceInfo() == "Trigger")
                {
                    FocusManager.SetFocusedElement(this, m_oTagPickerTrigger.GetTextObj());
                    m_oTagPickerTrigger.GetTextObj().SelectAll();
                    ObjToFocus = m_oTagPickerTrigger.GetTextObj();
                }

                // This check runs even after the "Trigger" branch has matched.
                if (refr.GetReferenceInfo().Contains("Table"))
                {
                    // Only tables held in a Figure inside a top-level Paragraph are searched;
                    // tables placed directly in the document are not reached.
                    foreach (Block currBlock in rtbReport.Document.Blocks)
                    {
                        Paragraph pC = currBlock as Paragraph;

                        if (pC == null)
                        {
                            continue;
                        }

                        foreach (Inline inline in pC.Inlines)
                        {
                            if (!(inline is Figure))
                            {
                                continue;
                            }

                            // The cast to AnchoredBlock works because Figure derives from it.
                            foreach (Block block in ((AnchoredBlock)inline).Blocks)
                            {
                                Table t = block as Table;

                                if (t == null)
                                {
                                    continue;
                                }

                                // The same row group, row and cell indices are applied to every
                                // table found in a figure; tables without them are skipped.
                                if (refr.RowGroup >= t.RowGroups.Count
                                    || refr.Row >= t.RowGroups[refr.RowGroup].Rows.Count
                                    || refr.Cell >= t.RowGroups[refr.RowGroup].Rows[refr.Row].Cells.Count)
                                {
                                    continue;
                                }

                                // If a cell has several blocks or several matches, each one
                                // replaces the previous selection, so the last match found stays
                                // selected.
                                foreach (Block cellBlock in t.RowGroups[refr.RowGroup].Rows[refr.Row].Cells[refr.Cell].Blocks)
                                {
                                    TextRange textRange = new TextRange(cellBlock.ContentStart, cellBlock.ContentEnd);

                                    // The tag is searched as "@" followed by the name,
                                    // case-insensitively, with square brackets escaped so that
                                    // names such as "A[1]" match literally.
                                    Regex r = new Regex(("@" + refr.Name).Replace("[", "\\[").Replace("]", "\\]"), RegexOptions.IgnoreCase | RegexOptions.Compiled);
                                    // GetTextInRun returns only the text of the run at the start
                                    // position, so matches in later runs or formatting spans of
                                    // the block are not found.
                                    MatchCollection matches = r.Matches(textRange.Start.GetTextInRun(LogicalDirection.Forward));

                                    foreach (Match match in matches)
                                    {
                                        EnableMementoDuringHighlight = false;

                                        rtbReport.Selection.Select(
                                            textRange.Start.GetPositionAtOffset(match.Index, LogicalDirection.Forward),
                                            textRange.Start.GetPositionAtOffset(match.Index + match.Length,
                                                LogicalDirection.Forward));
                                    }
                                }
                            }
                        }
                    }

                    // Set even when no table or match was found.
                    ObjToFocus = rtbReport;
                }
            }

            // Runs independently of the branches above, so a reference can also move the selection
            // after focusing a control.
            if (refr.Position > 0)
            {
                FocusManager.SetFocusedElement(this, rtbReport);

                // Converts the one-based line to zero-based. Each list item counts as one line and
                // every other block counts as one line.
                int line = refr.Line - 1;
                int blockIndex = -1;
                int currLine = 0;

                foreach (Block currBlock in rtbReport.Document.Blocks)
                {
                    if (currBlock is List list)
                    {
                        int nBlockLine = list.ListItems.Count;

                        if (currLine + nBlockLine > line)
                        {
                            if (line >= blockIndex + 1)
                            {
                                blockIndex++;
                            }

                            break;
                        }

                        currLine = currLine + nBlockLine;
                    }
                    else
                    {
                        if (currLine == line)
                        {
                            blockIndex++;
                            break;
                        }

                        currLine = currLine + 1;
                    }

                    // Advances to the next block only while the target line lies beyond the blocks
                    // walked so far.
                    if (line >= blockIndex + 1)
                    {
                        blockIndex++;
                    }
                }

                if (rtbReport.Document.Blocks.Count > blockIndex)
                {
                    Block targetBlock = rtbReport.Document.Blocks.ElementAt(blockIndex);

                    TextRange textRange = new TextRange(targetBlock.ContentStart, targetBlock.ContentEnd);

                    // Matching runs against the first run of the whole target block, even when the
                    // block is a list.
                    Regex r = new Regex(("@" + refr.Name).Replace("[", "\\[").Replace("]", "\\]"), RegexOptions.IgnoreCase | RegexOptions.Compiled);
                    MatchCollection matches = r.Matches(textRange.Start.GetTextInRun(LogicalDirection.Forward));

                    foreach (Match match in matches)
                    {
                        if (string.IsNullOrEmpty(match.Value))
                        {
                            continue;
                        }

                        // Column is one-based, so a match at index 0 needs Column 1. Matches at
                        // any other column are ignored.
                        if (match.Index + 1 != refr.Column)
                        {
                            continue;
                        }

                        if (targetBlock is List targetList)
                        {
                            // currLine holds the number of lines before the list, so in the
                            // example above itemIndex is 3 - 1 = 2, which is the third item.
                            int itemIndex = line - currLine;

                            if (itemIndex >= 0 && targetList.ListItems.Count > itemIndex)
                            {
                                ListItem li = targetList.ListItems.ElementAt(itemIndex);

                                textRange = new TextRange(li.ContentStart, li.ContentEnd);

                                rtbReport.Selection.Select(
                                    textRange.Start.GetPositionAtOffset(match.Index, LogicalDirection.Forward),
                                    textRange.Start.GetPositionAtOffset(match.Index + match.Length,
                                        LogicalDirection.Forward));
                            }
                        }
                        else
                        {
                            // For a non-list block, the match offsets are applied from the block's
                            // own content start.
                            rtbReport.Selection.Select(
                                textRange.Start.GetPositionAtOffset(match.Index, LogicalDirection.Forward),
                                textRange.Start.GetPositionAtOffset(match.Index + match.Length,
                                    LogicalDirection.Forward));
                        }
                    }
                }

                ObjToFocus = rtbReport;
            }

            // Focuses whichever element was stored last in ObjToFocus.
            setFocus();

            // Highlighting only moves focus and selection, so the document keeps its earlier
            // dirty state afterwards.
            Document.IsDirty = wasDirty;
        }

        #endregion
    }
}
