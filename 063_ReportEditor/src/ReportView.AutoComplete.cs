/*
 * Completes the token being typed in the report's rich text box from a list of suggestions.
 * AutoComplete finds where the token starts, from markPointer if set or else the caret, and
 * attaches the suggestion box on first use. It then gathers suggestions and either refreshes the
 * box's filter or, when raiseEvents is true, writes the chosen suggestion into the document. Every
 * call sets hasPendingEdit, and markPointer, when set, usually decides where the caret ends up.
 * When the method runs to its end with an empty objectsList, the box is detached and focus returns
 * to the text box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Editors;
using WPFHelpers.Controls;

#pragma warning disable CA1711
#pragma warning disable CA1305
#pragma warning disable CA1416
#pragma warning disable CA2101

namespace ReportEditor
{
    /// <summary>
    /// Interaction logic for ReportView.xaml
    /// </summary>
    public partial class ReportView : ScrollViewer, IView, ISelectable
    {
        /// <summary>
        /// raiseEvents true writes a suggestion into the text. False only updates the box's filter
        /// text and items.
        /// </summary>
        private void AutoComplete(bool raiseEvents)
        {
            // No work is done during an edit or while a memento is pending. The call only records
            // that an edit is waiting.
            if (isEditing || isMementoPending)
            {
                hasPendingEdit = true;
                return;
            }
            // Goes on only when HasNoTrailingSpaceBeforeCaret returns true. Otherwise it records a
            // pending edit, the same as above.
            if (HasNoTrailingSpaceBeforeCaret() == false)
            {
                hasPendingEdit = true;
                return;
            }

            TextRange curSel = null;
            TextPointer tStart = FindTokenPosition(markPointer ?? rtbReport.CaretPosition);
            // No token was found. If a box is attached, the light-blue run after the caret is
            // removed and the box detached before returning.
            if (tStart == null)
            {
                if (autoCompleteBox != null)
                {
                    Inline nextInline = rtbReport.CaretPosition.GetAdjacentElement(LogicalDirection.Forward) as Inline;
                    if (nextInline != null && nextInline.NextInline is Run)
                    {
                        curSel = new TextRange(rtbReport.CaretPosition, nextInline.NextInline.ContentEnd);
                        SolidColorBrush background = curSel.GetPropertyValue(TextElement.BackgroundProperty) as SolidColorBrush;
                        // The run is removed only when its background is a solid LightBlue brush
                        // and it sits directly in a Paragraph, so other text after the caret is
                        // left alone.
                        if (background != null && background.Color == Colors.LightBlue && nextInline.NextInline.Parent is Paragraph)
                            (nextInline.NextInline.Parent as Paragraph).Inlines.Remove(nextInline.NextInline);
                    }
                    DetachAutoComplete();
                }
                hasPendingEdit = true;
                return;
            }

            curSel = new TextRange(tStart, RTBReport.CaretPosition);
            // The token text is read before InsertAutoCompleteElement changes the document. The
            // branch without raiseEvents uses this copy.
            string tokenText = curSel.Text;
            if (autoCompleteBox == null)
            {
                // On the first call the box is inserted at the token start. The caret then moves
                // to the end of the inline after currentInline, if there is one.
                InsertAutoCompleteElement(tStart);
                if (currentInline.NextInline != null)
                    rtbReport.CaretPosition = currentInline.NextInline.ContentEnd;
            }
            hasPendingEdit = true;

            // If insertion still left no box, nothing can be completed, so only the caret is put
            // back at markPointer.
            if (autoCompleteBox == null)
            {
                if (markPointer != null)
                    rtbReport.CaretPosition = markPointer;
            }
            else
            {
                // Spans from the token start to the end of the paragraph, so it holds the token
                // plus the rest of the line.
                TextRange tokenRange = new TextRange(tStart, tStart.Paragraph.ContentEnd);
                CollectTagSuggestions(tStart, markPointer ?? rtbReport.CaretPosition);
                lastSearchText = new TextRange(tStart, rtbReport.Document.ContentEnd).Text;
                // The end of the text to replace comes from the search text. If that fails, the
                // end of highlightText is used, one insertion position further on. If both fail
                // the method returns early and skips the empty-list check at the bottom.
                TextPointer tEnd = GetCompletionEndPosition(tStart, lastSearchText);
                if (tEnd == null)
                {
                    tEnd = GetCompletionEndPosition(tStart, highlightText);
                    if (tEnd == null)
                        return;
                    tEnd = tEnd.GetNextInsertionPosition(LogicalDirection.Forward);
                }
                // From the caret to tEnd: the text that a match may overwrite.
                curSel = new TextRange(rtbReport.CaretPosition, tEnd);

                if (raiseEvents)
                {
                    bool selectTokenEnd = false;
                    Figure figure = new Figure();
                    TextPointer selectionStart = rtbReport.Selection != null ? rtbReport.Selection.Start ?? rtbReport.CaretPosition : rtbReport.CaretPosition;
                    Table currentTable = GetTable(selectionStart, ref figure);
                    // With no selection, the first entry of objectsList is used.
                    autoCompleteBox.AdapterSelectedItem = autoCompleteBox.AdapterSelectedItem ??
                        (objectsList != null && objectsList.Count > 0 ? new AutoCompleteItem(objectsList[0].ToString()) : null);

                    // The table rules apply only when the rest of the paragraph has no CR, LF or
                    // tab.
                    if (currentTable != null && !tokenRange.Text.Contains("\r") && !tokenRange.Text.Contains("\n") && !tokenRange.Text.Contains("\t"))
                    {
                        // ЗДЕСЬ ТАБЛИЦЫ ПРОВЕРЯЮТСЯ НА АВТОЗАПОЛНЕНИЕ
                        if (autoCompleteBox.AdapterSelectedItem != null && autoCompleteBox.AdapterSelectedItem.ToString().StartsWith(curSel.Text))
                        {
                            // Exact, case-sensitive prefix: the rest of the paragraph becomes the
                            // suggestion. An empty curSel.Text always matches here, so the Text[0]
                            // below never sees an empty string.
                            tokenRange.Text = autoCompleteBox.AdapterSelectedItem.ToString();
                        }
                        else if (autoCompleteBox.AdapterSelectedItem != null && autoCompleteBox.AdapterSelectedItem.ToString().StartsWith(curSel.Text[0].ToString()))
                        {
                            // Moves characters from the end of the text into suffix until the rest
                            // is a case-insensitive prefix of the suggestion. Example: text "abx"
                            // with suggestion "abc": "x" becomes the suffix, "ab" matches, and the
                            // text becomes "abcx".
                            string suffix = "";
                            string prefix = curSel.Text;
                            for (int index = curSel.Text.Length - 1; index >= 0; index--)
                            {
                                suffix = suffix.Insert(0, prefix[index].ToString());
                                prefix = prefix.Remove(prefix.Length - 1);
                                if (autoCompleteBox.AdapterSelectedItem.ToString().StartsWith(prefix, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    curSel.Text = autoCompleteBox.AdapterSelectedItem.ToString() + suffix;
                                    break;
                                }
                            }
                        }
                        else if (autoCompleteBox.AdapterSelectedItem != null && autoCompleteBox.AdapterSelectedItem.ToString().StartsWith(tokenRange.Text, StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Case-insensitive match against the whole rest of the line.
                            // selectTokenEnd makes the caret jump past tokenRange and closes the
                            // box.
                            tokenRange.Text = autoCompleteBox.AdapterSelectedItem.ToString();
                            selectTokenEnd = true;
                        }
                        else if (autoCompleteBox.AdapterSelectedItem != null && autoCompleteBox.AdapterSelectedItem.ToString().StartsWith(tokenRange.Text[0].ToString(), StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Same peeling as above, on tokenRange, but this test is
                            // case-sensitive.
                            string suffix = "";
                            string prefix = tokenRange.Text;
                            for (int index = tokenRange.Text.Length - 1; index >= 0; index--)
                            {
                                suffix = suffix.Insert(0, prefix[index].ToString());
                                prefix = prefix.Remove(prefix.Length - 1);
                                if (autoCompleteBox.AdapterSelectedItem.ToString().StartsWith(prefix))
                                {
                                    tokenRange.Text = autoCompleteBox.AdapterSelectedItem.ToString() + suffix;
                                    selectTokenEnd = true;
                                    break;
                                }
                            }
                        }
                        else if (objectsList.Count > 0 && objectsList[0].ToString().StartsWith(curSel.Text, StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Last table fallback: the first suggestion, when the text is a prefix
                            // of it.
                            curSel.Text = objectsList[0].ToString();
                        }
                    }
                    else
                    {
                        // Widens the range from the token start to the next context position after
                        // tEnd.
                        TextPointer nextContext = tEnd.GetNextContextPosition(LogicalDirection.Forward);
                        if (nextContext != null)
                            curSel = new TextRange(tStart, nextContext);
                        // Splits the text into the part before '@' and the part from it onward.
                        // Matching uses only the second part.
                        string beforeAt = TakeBeforeAtSign(curSel.Text);
                        string afterAt = curSel.Text.Substring(beforeAt.Length);
                        // Preference order: an AutoCompleteItem's Name, then the selected item,
                        // then the first suggestion, then a common-prefix merge when more than one
                        // character follows the split.
                        if (autoCompleteBox.AdapterSelectedItem is AutoCompleteItem)
                            curSel.Text = ((AutoCompleteItem)autoCompleteBox.AdapterSelectedItem).Name;
                        else if (autoCompleteBox.AdapterSelectedItem != null && autoCompleteBox.AdapterSelectedItem.ToString().StartsWith(afterAt, StringComparison.InvariantCultureIgnoreCase))
                            curSel.Text = autoCompleteBox.AdapterSelectedItem.ToString();
                        else if (objectsList.Count > 0 && objectsList[0].ToString().StartsWith(afterAt, StringComparison.InvariantCultureIgnoreCase))
                            curSel.Text = objectsList[0].ToString();
                        else if (autoCompleteBox.AdapterSelectedItem != null && afterAt.Length > 1)
                            curSel.Text = ReplaceCommonPrefix(afterAt, autoCompleteBox.AdapterSelectedItem.ToString());
                        // The part before the split is put back only when it is blank. Non-blank
                        // text there is replaced together with the rest.
                        if (beforeAt.Trim() == "")
                            curSel.Text = beforeAt + curSel.Text;
                    }

                    // The caret first goes after the written text. The branches below may move it
                    // again.
                    rtbReport.CaretPosition = curSel.End;
                    if (selectTokenEnd)
                    {
                        // After a whole-line replacement the caret goes to the end of the line, or
                        // to markPointer. The box is then closed.
                        rtbReport.CaretPosition = tokenRange.End;
                        if (markPointer != null && objectsList != null)
                            rtbReport.CaretPosition = markPointer;
                        DetachAutoComplete();
                        rtbReport.Focus();
                    }
                    else if (objectsList.Count > 0 && markPointer != null)
                    {
                        rtbReport.CaretPosition = markPointer;
                    }
                }
                else
                {
                    // A missing '@' is added, so "ab" becomes "@ab" before the split.
                    if (!tokenText.Contains("@"))
                        tokenText = "@" + tokenText;
                    string beforeAt = TakeBeforeAtSign(tokenText);
                    string filter = tokenText.Substring(beforeAt.Length);
                    // The filter and items are reset only when the filter changed and there are
                    // suggestions to show.
                    if (autoCompleteBox.Text != filter && objectsList != null && objectsList.Count > 0)
                    {
                        autoCompleteBox.Text = filter;
                        autoCompleteBox.ItemsSource = objectsList;
                    }
                    if (markPointer != null && objectsList != null)
                        rtbReport.CaretPosition = markPointer;
                }
            }

            // A null objectsList skips this step. An empty one closes the box.
            if (objectsList != null && objectsList.Count == 0)
            {
                DetachAutoComplete();
                rtbReport.Focus();
            }
        }
    }
}
