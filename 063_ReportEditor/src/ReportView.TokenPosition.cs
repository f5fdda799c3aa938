/*
 * Finds where a reference token starts in the paragraph text before a caret, returning a
 * TextPointer for it or null. FindTokenPosition scans that text leftward from the caret for '@',
 * brackets and extra delimiters. The nearest '@' or bracket picks one of three searches. A found
 * character index is mapped to a pointer by GetInsertionPositionAt, counted from the paragraph
 * start. Only the bare '@' case first shifts that index by GetListDepth, which returns zero or a
 * negative count.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using Editors;
using OpenHtmlToPdf;
using RtfPipe;
using System.Text.RegularExpressions;
using System.Linq;

namespace ReportEditor
{
    /// <summary>
    /// Interaction logic for ReportView.xaml
    /// </summary>
    public partial class ReportView
    {
        private TextPointer FindTokenPosition(TextPointer pointer)
        {
            int bracketDepth = 0;
            if (pointer.Paragraph == null)
            {
                return null;
            }
            string paraText = new TextRange(pointer.Paragraph.ContentStart, pointer).Text;
            // RightToLeft lists matches from the one nearest the caret outward, while each Index
            // still counts from the left. A match of the extra pattern alone doesn't end the loop,
            // so the nearest '@', '[' or ']' decides.
            MatchCollection matches = new Regex("[@\\[\\]]|" + ExtraDelimiterPattern, RegexOptions.RightToLeft).Matches(paraText);

            for (int i = 0; i < matches.Count; i++)
            {
                string token = matches[i].Value;
                if (token == "@")
                {
                    int index = matches[i].Index;
                    // An '@' is accepted only at the text start, after a path delimiter or '[', or
                    // as the last character before the caret.
                    if (index != 0
                        && paraText.Substring(0, index).LastIndexOfAny(PathDelimiters) != index - 1
                        && paraText[index - 1] != '['
                        && index != paraText.Length - 1)
                    {
                        return null;
                    }
                    int location = index;
                    location += GetListDepth(paraText);
                    return GetInsertionPositionAt(location, pointer.Paragraph.ContentStart);
                }

                // The nearest token is '['. All matches are walked again, with ']' raising the
                // depth and '[' lowering it, so -1 means just left of the unclosed '['. An '@'
                // there with a valid prefix is the token start, and any extra delimiter at that
                // depth ends the search.
                if (token == "[")
                {
                    foreach (Match match in matches)
                    {
                        if (match.Value == "]")
                        {
                            bracketDepth++;
                        }
                        else if (match.Value == "[")
                        {
                            bracketDepth--;
                        }
                        else if (match.Value == "@")
                        {
                            if (bracketDepth != -1)
                            {
                                continue;
                            }
                            // When Index is 0, the short-circuit keeps paraText[match.Index - 1]
                            // from being read.
                            if (match.Index == 0
                                || paraText.Substring(0, match.Index).LastIndexOfAny(PathDelimiters) == match.Index - 1
                                || paraText[match.Index - 1] == '[')
                            {
                                return GetInsertionPositionAt(match.Index, pointer.Paragraph.ContentStart);
                            }
                        }
                        else if (bracketDepth == -1)
                        {
                            return null;
                        }
                    }
                    return null;
                }

                // The nearest token is ']', so the depth becomes 1 after it. An '@' back at depth
                // 0 with a valid prefix returns at once, and an extra delimiter at depth 0 gives
                // null.
                if (token == "]")
                {
                    int location = -1;
                    foreach (Match match in matches)
                    {
                        if (match.Value == "]")
                        {
                            bracketDepth++;
                        }
                        else if (match.Value == "[")
                        {
                            bracketDepth--;
                        }
                        else if (match.Value == "@")
                        {
                            if (bracketDepth == 0)
                            {
                                if (match.Index == 0
                                    || paraText.Substring(0, match.Index).LastIndexOfAny(PathDelimiters) == match.Index - 1
                                    || paraText[match.Index - 1] == '[')
                                {
                                    return GetInsertionPositionAt(match.Index, pointer.Paragraph.ContentStart);
                                }
                            }
                            else if (bracketDepth > 0
                                && paraText.Substring(0, match.Index).LastIndexOfAny(PathDelimiters) == match.Index - 1)
                            {
                                location = match.Index;
                            }
                        }
                        else if (bracketDepth == 0)
                        {
                            return null;
                        }
                    }
                    if (location >= 0)
                    {
                        return GetInsertionPositionAt(location, pointer.Paragraph.ContentStart);
                    }
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns zero or minus the number of list-marker characters leading the text: a '•', or
        /// digits plus '.', and one space after the tab, but not the tab itself. For example,
        /// "12.\t x" gives -2 for the digits, -1 for the dot and -1 for the space, so -4.
        /// </summary>
        private int GetListDepth(string text)
        {
            int depth = 0;
            // Text without a tab is never taken as a list item, which also guarantees text[0]
            // exists below.
            if (!text.Contains('\t'))
            {
                return depth;
            }
            if (text[0] == '•')
            {
                if (text.Length > 2 && text[1] == '\t')
                {
                    depth--;
                    if (text[2] == ' ')
                    {
                        depth--;
                    }
                    return depth;
                }
                return 0;
            }
            int dotIndex = text.IndexOf(".");
            if (dotIndex <= 0)
            {
                return depth;
            }
            for (int k = 0; k < dotIndex; k++)
            {
                int digit;
                // A non-digit before the first '.' means no numbered marker, so nothing is
                // subtracted.
                if (!int.TryParse(text[k].ToString(), out digit))
                {
                    return 0;
                }
                depth--;
            }
            depth--;
            if (text.Length > dotIndex + 2 && text[dotIndex + 1] == '\t' && text[dotIndex + 2] == ' ')
            {
                depth--;
            }
            return depth;
        }
    }
}
