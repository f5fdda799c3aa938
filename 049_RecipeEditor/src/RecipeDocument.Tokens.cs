/*
 * Finds numbered tokens in the paragraphs of a WPF rich-text editor. GetElementAt asks
 * FindInlineAtToken for the inline that holds a token, then rescans that inline to return the
 * token's text or position. GetNumberOfLineTokens counts how many paragraphs in a row, from a
 * given line, still contain a given token. Token counts come from CountTokensInLine, and character
 * classes come from SymbolChars and TokenDelimiters.
 */
using Editors;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace RecipeEditor
{
    public partial class RecipeDocument : AbstractDocument, IReferencedObject
    {
        /// <summary>
        /// Returns the text of token valueToken, or with isSave the array {start offset in the
        /// inline, length, inline index}; a missing inline gives "" or {-1, 0, -1}.
        /// </summary>
        public object GetElementAt(Block oBlock, int valueToken, bool isSave = false)
        {
            string text = "";
            int num = -1;
            int num2 = 0;
            int x = -1;
            // x starts at -1 because FindInlineAtToken increments it before reading the first
            // inline.
            Inline x2 = FindInlineAtToken(oBlock, valueToken, ref x);
            if (x2 == null)
            {
                if (isSave)
                {
                    return new int[3]
                    {
                    num,
                    num2,
                    x
                    };
                }
                return text;
            }
            TextRange textRange = new TextRange(((TextElement)x2).ContentStart, ((TextElement)x2).ContentEnd);
            string text2 = "";
            Inline previous = x2.PreviousInline;
            // The text of every earlier inline is read through its content range.
            while (previous != null)
            {
                text2 = new TextRange(previous.ContentStart, previous.ContentEnd).Text + text2;
                previous = previous.PreviousInline;
            }
            // Starting from the count of earlier tokens keeps the numbering paragraph-wide.
            int num4 = CountTokensInLine(text2);
            bool flag = false;
            bool flag2 = false;
            for (int i = 0; i < textRange.Text.Length; i++)
            {
                char c = textRange.Text[i];
                // When ',' but not '.' is a delimiter, "1.5" stays one token.
                bool isTokenChar = char.IsLetterOrDigit(c)
                    || Enumerable.Contains(SymbolChars, c)
                    || (c == ',' && Enumerable.Contains(TokenDelimiters, '.'))
                    || (c == '.' && Enumerable.Contains(TokenDelimiters, ','));

                if (!flag && isTokenChar)
                {
                    flag = true;
                    num4++;
                    if (num4 == valueToken)
                    {
                        flag2 = true;
                        num = i;
                    }

                    // Without this break the next token would also be appended, since flag2 stays
                    // set.
                    if (num4 > valueToken)
                    {
                        break;
                    }
                }

                if (Enumerable.Contains(TokenDelimiters, c))
                {
                    flag = false;
                }

                // Example: with a space delimiter, no earlier tokens, valueToken 2 and inline "ab
                // cd", the result is "cd" or {3, 2, x}.
                if (flag && flag2)
                {
                    text += c;
                    num2++;
                }
            }

            if (isSave)
            {
                return new int[3] { num, num2, x };
            }

            return text;
        }

        /// <summary>
        /// Sums inline token counts from index i + 1 until they reach e, then skips inlines that
        /// are only whitespace. Afterwards, i holds the chosen index. A non-paragraph block, or a
        /// paragraph with no inlines, gives null.
        /// </summary>
        private Inline FindInlineAtToken(Block a, int e, ref int i)
        {
            Inline result = null;
            if (!(a is Paragraph))
            {
                return null;
            }

            List<Inline> list = Enumerable.ToList(((Paragraph)(object)a).Inlines);
            int count = list.Count;
            if (count > 0)
            {
                try
                {
                    if (count > 1)
                    {
                        int i2 = 0;
                        // Example: if the inlines hold 1, 0 and 1 tokens and e is 2, the loop
                        // stops at i = 2.
                        while (i < count && i2 < e)
                        {
                            // Passing the last inline throws, and the catch falls back to the last
                            // inline, as it does for the skip loop below.
                            i++;
                            i2 += CountTokensInLine(new TextRange(list[i].ContentStart, list[i].ContentEnd).Text);
                        }

                        result = list[i];
                        while (string.IsNullOrEmpty(new TextRange(result.ContentStart, result.ContentEnd).Text.Trim()))
                        {
                            i++;
                            result = list[i];
                        }
                    }
                    else
                    {
                        result = list[count - 1];
                        i = count - 1;
                    }
                }
                catch
                {
                    result = list[count - 1];
                    i = count - 1;
                }
            }

            // Only the copy is cleared, not the paragraph's Inlines.
            list.Clear();
            return result;
        }

        /// <summary>
        /// Counts consecutive non-empty paragraphs from line, stopping after one with fewer than
        /// token tokens.
        /// </summary>
        public int GetNumberOfLineTokens(int line, int token, RichTextBox oEditor)
        {
            int num = 1;
            int num2 = 0;
            if (oEditor == null || line < 0 || line >= oEditor.Document.Blocks.Count)
            {
                return num2;
            }

            // Outside the unit-test setting, an existing snapshot is reused rather than reread.
            if (blocks == null || ConfigSuite.ProjectSettings.ProjectSettingsHandler.IsUnitTest)
            {
                blocks = Enumerable.ToList(oEditor.Document.Blocks);
            }

            while (true)
            {
                string text = "";
                Block block = blocks[line];
                if (block is Paragraph)
                {
                    List<Inline> inlines = Enumerable.ToList(((Paragraph)(object)block).Inlines);
                    for (int num3 = 0; num3 < inlines.Count; num3++)
                    {
                        Inline inline = inlines[num3];
                        if (inline is Run)
                        {
                            // Only Run text counts toward tokens.
                            text += ((Run)(object)inline).Text;
                        }
                    }

                    inlines.Clear();
                    text = text.Trim();
                    if (string.IsNullOrEmpty(text))
                    {
                        // A blank paragraph ends the count uncounted.
                        return num2;
                    }

                    num = CountTokensInLine(text);
                    num2++;
                }

                line++;
                // Example: with token 3 and lines of 4, 5 and 2 tokens, the count is 3. A
                // non-paragraph block keeps the previous num and is not counted.
                if (line < 0 || line >= oEditor.Document.Blocks.Count || num - (token - 1) <= 0)
                {
                    return num2;
                }
            }
        }
    }
}
