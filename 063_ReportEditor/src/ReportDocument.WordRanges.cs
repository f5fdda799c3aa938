/*
 * Finds words in a WPF flow document by walking its content positions forward and searching each
 * text run, and prunes the document's image list. FindWordFromPosition and GetTextUntilString
 * share the same walk and differ only in where the returned range starts.
 * ReplaceControlsWithReferences clears keptImageNames, scans the blocks from the first one, then
 * drops images whose names were not kept.
 */
using ConfigSuite.Internationalization;
using Editors;
using Kernel.Tag;
using System;
using System.Windows.Documents;
using WPFHelpers;

namespace ReportEditor
{
    public partial class ReportDocument : AbstractDocument, IReferencedObject
    {
        public TextRange FindWordFromPosition(TextPointer position, string word)
        {
            int index = 0;

            // Each step jumps to the next context change, so a word split across two runs is not
            // found.
            while (position != null)
            {
                if (position.GetPointerContext(LogicalDirection.Forward) ==
                    TextPointerContext.Text)
                {
                    string textRun = position.GetTextInRun(LogicalDirection.Forward);
                    // This IndexOf overload compares using the current culture; a hit at run
                    // offset 4 for a 3-character word gives a range over offsets 4 to 7.
                    index = textRun.IndexOf(word);
                    if (index >= 0)
                    {
                        TextPointer start = position.GetPositionAtOffset(index);
                        TextPointer end = start.GetPositionAtOffset(word.Length);

                        return new TextRange(start, end);
                    }
                }

                position = position.GetNextContextPosition(LogicalDirection.Forward);
            }

            return null;
        }

        public TextRange GetTextUntilString(TextPointer position, string word)
        {
            int index = 0;
            TextPointer end=null;
            TextPointer start = position;

            while (position != null)
            {
                if (position.GetPointerContext(LogicalDirection.Forward) ==
                    TextPointerContext.Text)
                {
                    string textRun = position.GetTextInRun(LogicalDirection.Forward);
                    index = textRun.IndexOf(word);
                    if (index >= 0)
                    {
                        end = position.GetPositionAtOffset(index).GetPositionAtOffset(word.Length);
                        // By now position has moved to the start of the run that holds the word,
                        // so the range begins at the caller's saved position instead.
                        return new TextRange(start, end);
                    }

                }

                position = position.GetNextContextPosition(LogicalDirection.Forward);
            }

            return null;
        }

        public void ReplaceControlsWithReferences(FlowDocument document = null)
        {
            try
            {
                // Without an argument the editor's own document is scanned.
                if (document == null)
                {
                    document = this.TextEditor.Document;
                }

                // Clearing first stops names from an earlier call from keeping an image.
                keptImageNames.Clear();

                Block firstBlock = document.Blocks.FirstBlock;

                SearchInBlocks(firstBlock);

                for (int i = 0; i < Images.Count; i++)
                {
                    if (keptImageNames.Contains(Images[i].Name))
                        continue;
                    Images.RemoveAt(i);
                    // Stepping back keeps the image that shifted into slot i from being skipped;
                    // removing slot 2 moves slot 3 to 2, so i returns to 2.
                    i--;
                }
            }
            catch (Exception exception)
            {
                // Failures are shown as a notification with the full exception text instead of
                // propagating.
                WPFHelpers.MockHelper.Mock.notification.Show(string.Format(StringTable.AbstractDocument_Save_Exception_Alert, exception.ToString()));
            }
        }
    }

}
