/*
 * Turns top-level paragraphs of the rtbReport document into single-item lists with a given marker
 * style, or unwraps or restyles existing lists. It acts on the block holding the selection start,
 * or on each block a multi-line selection reaches. RefreshSelectedBlockIndex stores that block's
 * index in blockOffset, which ApplyListMarkerStyle reads and later passes to
 * RenumberFollowingLists. Because blocks are removed and reinserted, the selection is kept as
 * symbol offsets shifted by the tags each edit adds or removes, then reselected.
 */
namespace ReportEditor {

    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Documents;

    public partial class ReportView {

        /// <summary>
        /// Returns the index cached by the last RefreshSelectedBlockIndex call without recomputing
        /// it.
        /// </summary>
        private int GetSelectedBlockIndex() {
            return this.blockOffset;
        }

        private void RefreshSelectedBlockIndex() {
            // IndexOf gives -1 when the selection-start paragraph is not a direct child of Blocks,
            // such as one inside a ListItem, or when Selection.Start.Paragraph is null.
            this.blockOffset = rtbReport.Document.Blocks.ToList().IndexOf(rtbReport.Selection.Start.Paragraph);
            if (this.blockOffset >= 0) {
                return;
            }

            // Falls back to the blocks FindList and then FindParagraph return; if neither sits in
            // Blocks, blockOffset stays -1 and ApplyListMarkerStyle returns early.
            Block block = FindList(rtbReport.Selection.Start.Paragraph);
            if (block != null) {
                this.blockOffset = rtbReport.Document.Blocks.ToList().IndexOf(block);
                return;
            }

            block = FindParagraph(rtbReport.Selection.Start.Paragraph);
            this.blockOffset = rtbReport.Document.Blocks.ToList().IndexOf(block);
        }

        private static Block[] DetachListContent(List list) {
            // Flattens every item's blocks in document order: items [P1] and [P2, P3] give P1, P2,
            // P3.
            Block[] content = list.ListItems.SelectMany(item => item.Blocks).ToArray();
            foreach (ListItem item in list.ListItems) {
                item.Blocks.Clear();
            }
            return content;
        }

        private static void RestoreListContent(BlockCollection blocks, Block anchor, Block[] content) {
            // The anchor must already be in blocks and is skipped here. Earlier blocks each go
            // just before it, so their order holds, and later blocks chain after the last one
            // placed. For content A, B, C with anchor B, the result is A, B, C. If the anchor is
            // not in content, every block follows it.
            int anchorIndex = Array.IndexOf(content, anchor);
            Block previous = anchor;
            for (int i = 0; i < content.Length; i++) {
                if (i < anchorIndex) {
                    blocks.InsertBefore(anchor, content[i]);
                } else if (i > anchorIndex) {
                    blocks.InsertAfter(previous, content[i]);
                    previous = content[i];
                }
            }
        }

        private void ApplyListMarkerStyle(System.Windows.TextMarkerStyle style) {
            TextPointer startPosition = rtbReport.Selection.Start;
            TextPointer endPosition = rtbReport.Selection.End;
            // Offsets count symbols, including element tags, from ContentStart, so they can be
            // shifted by tag counts and turned back into positions after the tree changes.
            int startOffset = rtbReport.Document.ContentStart.GetOffsetToPosition(rtbReport.Selection.Start);
            int endOffset = rtbReport.Document.ContentStart.GetOffsetToPosition(rtbReport.Selection.End);
            // Must run before the branch below, which reads blockOffset.
            RefreshSelectedBlockIndex();
            bool isNumbered = IsNumberingChecked();
            bool isBulleted = IsBulletChecked();
            BlockCollection blocks = rtbReport.Document.Blocks;

            // A selection whose text holds a newline spans several blocks and takes the loop.
            // Otherwise only the block at blockOffset changes.
            if (!string.IsNullOrEmpty(rtbReport.Selection.Text) && rtbReport.Selection.Text.Contains("\n")) {
                if (this.blockOffset < 0) {
                    return;
                }

                // Each block from blockOffset onward that begins before the selection end is
                // taken in turn. For example, "a\nb" over two paragraphs gives two blocks.
                int lineCount = rtbReport.Selection.Text.Split('\n').Length;
                // endOffset is updated inside the loop, so this bound keeps pace with the tags
                // each edit adds or removes.
                for (int i = 0; i + this.blockOffset < blocks.Count && rtbReport.Document.ContentStart.GetOffsetToPosition(blocks.ElementAt(i + this.blockOffset).ElementStart) < endOffset; i++) {
                    int index = i + this.blockOffset;
                    if (index >= blocks.Count) {
                        continue;
                    }

                    Paragraph paragraph = blocks.ElementAt(index) as Paragraph;
                    if (paragraph != null) {
                        blocks.Remove(paragraph);
                        List numberedList = new List(new ListItem(paragraph));
                        numberedList.MarkerStyle = style;
                        SetListStyle(numberedList);
                        // After the removal, index names the block that followed the paragraph, so
                        // inserting before it keeps the original position. A last paragraph is
                        // placed after the new last block, and an only paragraph goes into the
                        // empty collection.
                        if (blocks.Count == 0) {
                            blocks.Add(numberedList);
                        } else if (index < blocks.Count) {
                            blocks.InsertBefore(blocks.ElementAt(index), numberedList);
                        } else {
                            blocks.InsertAfter(blocks.ElementAt(blocks.Count - 1), numberedList);
                        }

                        // Wrapping adds a List and a ListItem opening tag before the text, so the
                        // start moves by 2. The end lies past every wrapped paragraph, so it moves
                        // by 4, covering both opening and closing tags, for each block.
                        if (i == 0) {
                            startOffset += 2;
                        }
                        endOffset += 4;
                        continue;
                    }

                    List bulletedList = blocks.ElementAt(index) as List;
                    if (bulletedList == null) {
                        continue;
                    }
                    // The list is unwrapped when Decimal is requested and IsNumberingChecked
                    // returned true, or Disc is requested and IsBulletChecked returned true. In
                    // any other case only its MarkerStyle is set.
                    if ((style == TextMarkerStyle.Decimal && isNumbered) || (style == TextMarkerStyle.Disc && isBulleted)) {
                        Paragraph innerParagraph = FindParagraphInChildren(bulletedList);
                        // A WPF block can have only one parent, so the blocks must leave their
                        // list items before they are inserted into Blocks.
                        int itemCount = bulletedList.ListItems.Count;
                        Block[] listContent = DetachListContent(bulletedList);
                        blocks.Remove(bulletedList);
                        bulletedList.ListItems.Clear();
                        if (blocks.Count == 0) {
                            blocks.Add(innerParagraph);
                        } else if (index < blocks.Count) {
                            blocks.InsertBefore(blocks.ElementAt(index), innerParagraph);
                        } else {
                            blocks.InsertAfter(blocks.ElementAt(blocks.Count - 1), innerParagraph);
                        }
                        RestoreListContent(blocks, innerParagraph, listContent);

                        if (i == 0) {
                            startOffset -= 2;
                        }
                        // Removing the list drops its two List tags and two tags per ListItem, so
                        // a three-item list moves the end back 2 + 6 = 8 symbols.
                        endOffset -= 2 + 2 * itemCount;
                        // Skips the blocks just moved out, which now start at index. With the
                        // loop's own increment, three moved blocks advance i by 3.
                        i += Math.Max(0, listContent.Length - 1);
                    } else {
                        bulletedList.MarkerStyle = style;
                    }
                }

                startPosition = rtbReport.Document.ContentStart.GetPositionAtOffset(startOffset);
                endPosition = rtbReport.Document.ContentStart.GetPositionAtOffset(endOffset);
            } else {
                if (this.blockOffset < 0 || this.blockOffset > blocks.Count) {
                    return;
                }

                // Same wrap as in the loop, for one block. Both ends lie inside the paragraph, so
                // each moves past the two new opening tags.
                Paragraph paragraph = blocks.ElementAt(this.blockOffset) as Paragraph;
                if (paragraph != null) {
                    blocks.Remove(paragraph);
                    List numberedList = new List(new ListItem(paragraph));
                    numberedList.MarkerStyle = style;
                    SetListStyle(numberedList);
                    if (blocks.Count == 0) {
                        blocks.Add(numberedList);
                    } else if (this.blockOffset >= blocks.Count) {
                        blocks.InsertAfter(blocks.ElementAt(blocks.Count - 1), numberedList);
                    } else {
                        blocks.InsertBefore(blocks.ElementAt(this.blockOffset), numberedList);
                    }

                    startPosition = rtbReport.Document.ContentStart.GetPositionAtOffset(startOffset + 2);
                    endPosition = rtbReport.Document.ContentStart.GetPositionAtOffset(endOffset + 2);
                } else {
                    List bulletedList = blocks.ElementAt(this.blockOffset) as List;
                    if ((style == TextMarkerStyle.Decimal && isNumbered) || (style == TextMarkerStyle.Disc && isBulleted)) {
                        // Unwraps as in the loop; both ends move back by the List and ListItem
                        // opening tags that preceded them.
                        Paragraph innerParagraph = FindParagraphInChildren(bulletedList);
                        Block[] listContent = DetachListContent(bulletedList);
                        blocks.Remove(bulletedList);
                        bulletedList.ListItems.Clear();
                        if (blocks.Count == 0) {
                            blocks.Add(innerParagraph);
                        } else if (this.blockOffset >= blocks.Count) {
                            blocks.InsertAfter(blocks.ElementAt(blocks.Count - 1), innerParagraph);
                        } else {
                            blocks.InsertBefore(blocks.ElementAt(this.blockOffset), innerParagraph);
                        }
                        RestoreListContent(blocks, innerParagraph, listContent);

                        startPosition = rtbReport.Document.ContentStart.GetPositionAtOffset(startOffset - 2);
                        endPosition = rtbReport.Document.ContentStart.GetPositionAtOffset(endOffset - 2);
                    } else {
                        bulletedList.MarkerStyle = style;
                    }
                }
            }

            // RenumberFollowingLists receives the block index computed before any edit.
            rtbReport.Selection.Select(startPosition, endPosition);
            RenumberFollowingLists(this.blockOffset);
        }
    }
}
