/*
 * Expands the rich text box selection to whole delimiter-bounded terms and locates a tag inside
 * one block of the document. GetCaretBlockIndex yields a block index of the kind
 * FindTermPositionsInBlock takes. That method joins the block's run text and counts the tag's
 * copies before the selection on its line, and FindTermSpan turns that count into the tag's
 * character index and its ordinal among the block's terms. The static members keep one delegate
 * per event, shared by every RecipeView, with checks, registration and a raise method.
 */
using Editors;
using System;
using System.Windows;
using System.Text;
using System.Linq;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Documents;
using System.Text.RegularExpressions;

namespace RecipeEditor
{
    public partial class RecipeView : System.Windows.Controls.ScrollViewer, IView, ISelectable, IDisposable, INotifyPropertyChanged
    {
        private string GetSelectedText()
        {
            const int NUMBERNOTFOUND = -1;

            TextPointer startPointer = ((TextRange)rtbSmartEditor.Selection).Start;
            string textBefore = startPointer.GetTextInRun(LogicalDirection.Backward);
            // The resulting start offset is zero or negative and relative to the selection start:
            // for text before "ab cd" (length 5) with a space delimiter at 2, it becomes 2 - 5 + 1
            // = -2, the start of "cd". With no delimiter, -1 - 5 + 1 = -5 reaches the run's start.
            int startOffset = textBefore.LastIndexOfAny(delimiters);

            // A delimiter right before the caret means the selection already starts at a term
            // boundary.
            if (startOffset == textBefore.Length - 1)
            {
                startOffset = 0;
            }
            else
            {
                startOffset = startOffset - textBefore.Length + 1;
            }

            // A delimiter inside the selection cuts the selection at its first delimiter;
            // otherwise the term is extended forward to the next delimiter in the run, or to the
            // run's end.
            int endOffset = ((TextRange)rtbSmartEditor.Selection).Text.IndexOfAny(delimiters);
            TextPointer selectionEnd = ((TextRange)rtbSmartEditor.Selection).End;

            if (endOffset == NUMBERNOTFOUND)
            {
                string textAfter = selectionEnd.GetTextInRun(LogicalDirection.Forward);
                endOffset = textAfter.IndexOfAny(delimiters);
                if (endOffset == NUMBERNOTFOUND)
                {
                    endOffset = textAfter.Length;
                }
                endOffset += ((TextRange)rtbSmartEditor.Selection).Text.Length;
            }

            // Both offsets are counted from the selection start, so endOffset includes the
            // selected text's length.
            TextPointer endPointer = startPointer.GetPositionAtOffset(endOffset);
            if (endPointer != null)
            {
                ((TextRange)rtbSmartEditor.Selection).Select(startPointer.GetPositionAtOffset(startOffset), endPointer);
            }

            // If no end position exists at that offset, the selection is left as it was and its
            // text is returned unchanged.
            return ((TextRange)rtbSmartEditor.Selection).Text;
        }

        private int GetCaretBlockIndex()
        {
            var rtPointer = rtbSmartEditor.CaretPosition;

            // The comparisons are inclusive, so a caret on a block's content start or end matches
            // that block.
            var rtBlock = rtbSmartEditor.Document.Blocks.Where(x => x.ContentStart.CompareTo(rtPointer) <= 0 && rtPointer.CompareTo(x.ContentEnd) <= 0).FirstOrDefault();
            if (rtBlock == null)
            {
                return -1;
            }
            return rtbSmartEditor.Document.Blocks.ToList().IndexOf(rtBlock);
        }

        private int[] FindTermPositionsInBlock(int paragraphIndex, string currentTag)
        {
            int[] lineNumber = null;
            string currentString = "";
            int paragraphItemId = 0;

            Paragraph paragraph = null;
            var paragraphs = rtbSmartEditor.Document.Blocks.ToList();
            // An index past the last block returns null; a block that is not a Paragraph still
            // goes on with an empty string.
            if (paragraphs.Count > paragraphIndex)
            {
                paragraph = paragraphs[paragraphIndex] as Paragraph;
                if (paragraph != null)
                {
                    // Only direct Run children contribute text, so other inline elements and their
                    // text are skipped.
                    foreach (var line in paragraph.Inlines)
                    {
                        if (line is Run)
                        {
                            currentString += ((Run)line).Text;
                        }
                    }
                }

                // The tag is matched literally, and only from the start of the selection's visual
                // line up to the selection start, so this counts earlier copies on that line.
                paragraphItemId = Regex.Matches(new TextRange(((TextRange)rtbSmartEditor.Selection).Start.GetLineStartPosition(0), ((TextRange)rtbSmartEditor.Selection).Start).Text, Regex.Escape(currentTag)).Count;
                lineNumber = FindTermSpan(currentString, currentTag, paragraphItemId);

            }
            return lineNumber; ;
        }

        private int[] FindTermSpan(string currentString, string currentTag, int elementIndex)
        {
            StringBuilder stringBuilder = new StringBuilder(currentString);
            int itemCount = 0;
            int lineEnd = 0;
            int i = 0;
            lineEnd = currentString.IndexOf(currentTag);
            if (!string.IsNullOrEmpty(currentString))
            {
                // Each step moves to the next copy of the tag, searching from one character past
                // the previous match.
                for (; i < elementIndex && lineEnd + 1 <= currentString.Length; i++)
                {
                    lineEnd = currentString.IndexOf(currentTag, lineEnd + 1);
                }

                bool includedTag = false;
                // Counts terms up to and including the tag's index. For "ab cd", tag "cd" and
                // index 0, with a space delimiter: lineEnd is 3, 'a' starts term 1, the space
                // resets, 'c' starts term 2, giving {2, 3}.
                for (int index = 0; index < lineEnd + 1; index++)
                {
                    if (index < stringBuilder.Length)
                    {
                        char character = stringBuilder[index];
                        // A comma counts as a term character when '.' is a delimiter, and a period
                        // does when ',' is, so the non-delimiting separator stays inside a number.
                        if (char.IsLetterOrDigit(character)
                            || operators.Contains(character)
                            || (delimiters.Contains('.') && character == ',')
                            || (delimiters.Contains(',') && character == '.'))
                        {
                            if (!includedTag)
                            {
                                includedTag = true;
                                itemCount++;
                            }
                        }

                        if (delimiters.Contains(character))
                        {
                            includedTag = false;
                        }
                    }
                }
            }
            // For an empty string both loops are skipped and itemCount is 0.
            return new int[] { itemCount, lineEnd };
        }

        public static bool IsUpdateRecipeDatagridEventRegistered(UpdateRecipeDatagrid handler)
        {
            bool registered = false;

            // Delegate equality holds only when the stored invocation list matches the given
            // handler.
            if ((recipeDatagridUpdater != null) && (handler == recipeDatagridUpdater)) registered = true;
            return registered;
        }

        public static bool IsHighlightSmartItemEventRegistered(HighlightSmartItem handler)
        {
            bool registered = false;

            if ((highlightSmartItemHandler != null) && (handler == highlightSmartItemHandler)) registered = true;
            return registered;
        }

        public static bool IsSelectSmartItemEventRegistered(SelectSmartItem handler)
        {
            bool registered = false;

            if ((selectSmartItemHandler != null) && (handler == selectSmartItemHandler)) registered = true;
            return registered;
        }

        public static void OnUpdateRecipeDatagrid(int index)
        {
            if (recipeDatagridUpdater != null) recipeDatagridUpdater(index);
        }

        public static void RegisterUpdateRecipeDatagridEvent(UpdateRecipeDatagrid handler)
        {
            // With no stored delegate the handler is added directly; otherwise it is passed to
            // UnregisterUpdateRecipeDatagrid before being added.
            if (recipeDatagridUpdater == null)
            {
                recipeDatagridUpdater += handler;
                return;
            }
            UnregisterUpdateRecipeDatagrid(handler);
            recipeDatagridUpdater += handler;
        }
    }
}
