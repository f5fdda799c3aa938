/*
 * Handles key presses in the report's rich text box. It swallows every key while a data grid is
 * selected and removes selected charts on Delete. Enter in a table's last row adds blank lines
 * below the table, and Enter, Back and Delete split or join lists. Deleting a selection removes
 * the images, charts or tables it covers, and the last part drives the autocomplete drop-down.
 * Before the first edit it keeps a copy of the document in documentCopy, and blockOffset, read
 * after RefreshSelectedBlockIndex, selects the top-level block that the list branches change.
 */
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel.Helpers;
using ReportEditor.Objects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace ReportEditor
{
    public partial class ReportView : ScrollViewer, INotifyPropertyChanged, IView, ISelectable, IDisposable
    {
        private void HandleEditorKeyDown(object sender, KeyEventArgs e)
        {
            // While a data grid is selected, every key is marked handled, so the text box applies
            // none of them.
            if (_selectedDataGrid != null)
            {
                e.Handled = true;
                return;
            }
            CheckDropContainer();

            if (e.Key == Key.Delete || e.Key == Key.Tab)
            {
                if (e.Key == Key.Delete)
                {
                    // chartList is only non-empty when charts were selected before this key, and
                    // it is then rebuilt from the charts inside the current selection.
                    if (chartList.Count > 0)
                    {
                        chartList.Clear();
                        chartList = reportDocument.GetChart(rtbReport.Selection).Keys.ToList();
                        // The removals are bracketed in undoManager as one compound operation, so
                        // every chart removed by this one key press forms a single step.
                        undoManager.BeginCompoundDo();
                        foreach (MyChart chart in chartList)
                        {
                            ChartLookup lookup = new ChartLookup();
                            lookup.Chart = chart;
                            // Each chart from the selection is looked up in reportDocument.Charts
                            // through ChartLookup.Matches, and the match is what RemoveChart gets.
                            focusedChart = reportDocument.Charts.FirstOrDefault(lookup.Matches);
                            e.Handled = true;
                            RemoveChart(focusedChart);
                        }
                        undoManager.EndCompoundDo();
                        focusedChart = null;
                    }
                    else if (activeChart != null)
                    {
                        isReadOnly = true;
                        // The ?? keeps the first snapshot, so later keys never replace the
                        // document state taken before editing began.
                        documentCopy = documentCopy ?? reportDocument.CopyFlowDocument();
                        activeChart = null;
                    }
                    else
                    {
                        isReadOnly = true;
                        documentCopy = documentCopy ?? reportDocument.CopyFlowDocument();
                        _selectedChart = null;
                        activeChart = null;
                        _selectedTable = null;
                    }
                }
                // Setting firstKeyDown also lets this key into the edit block below, which clears
                // the flag again, so one key press uses it at most once.
                firstKeyDown = true;
                reportDocument.IsDirty = true;
            }

            Key key = e.Key;
            // Control+Space is left out here because the autocomplete part near the end uses that
            // combination to open the drop-down.
            if (key == Key.Delete || key == Key.Enter || key == Key.Back || key == Key.Tab || firstKeyDown
                || (key == Key.Space && Keyboard.Modifiers != ModifierKeys.Control))
            {
                firstKeyDown = false;
                // Edits are skipped while undoManager replays an undo or redo, so replayed changes
                // do not trigger list or table handling.
                if (!undoManager.InUndoRedo)
                {
                    RefreshSelectedBlockIndex();

                    //Enter in the last row of a table adds empty lines below the table
                    if (e.Key == Key.Enter && blockOffset < 0)
                    {
                        // A caret whose parent is not a TableRow returns without marking the key
                        // handled, so the text box applies Enter itself.
                        if (rtbReport.CaretPosition.Parent == null || !(rtbReport.CaretPosition.Parent is TableRow))
                        {
                            return;
                        }
                        TableRow row = rtbReport.CaretPosition.Parent as TableRow;
                        Table table = ((TableRowGroup)row.Parent).Parent as Table;
                        // Only the last row of the first row group qualifies; Enter in any other
                        // row is swallowed and changes nothing.
                        if (table.RowGroups.First().Rows.Count - 1 != table.RowGroups.First().Rows.IndexOf(row))
                        {
                            e.Handled = true;
                            return;
                        }

                        reportDocument.IsDirty = true;
                        hasPendingEdit = true;
                        documentCopy = documentCopy ?? reportDocument.CopyFlowDocument();
                        // Absolute positions come from the non-public Offset property of
                        // TextPointer, read by reflection, so the table end and document end can
                        // be compared as plain integers.
                        PropertyInfo offsetProperty = typeof(TextPointer).GetProperty("Offset", BindingFlags.Instance | BindingFlags.NonPublic);
                        Figure figure = (Figure)table.Parent;
                        int tableEnd = (int)offsetProperty.GetValue(figure.ElementEnd);
                        int documentEnd = (int)offsetProperty.GetValue(new TextRange(rtbReport.Document.ContentStart, rtbReport.Document.ContentEnd).End);
                        // lineCount starts at the row count and grows by the extra lines inside
                        // each cell, e.g. 3 rows with one cell holding "a\nb" gives 3 + 1 = 4.
                        int lineCount = table.RowGroups.First().Rows.Count;
                        foreach (TableRow tableRow in table.RowGroups.First().Rows)
                        {
                            foreach (TableCell cell in tableRow.Cells)
                            {
                                lineCount += new TextRange(cell.ContentStart, cell.ContentEnd).Text.Split('\n').Length - 1;
                            }
                        }

                        // One line break is used when the figure starts right after the document's
                        // content start, otherwise two.
                        int newLines = (int)offsetProperty.GetValue(figure.ElementStart) == (int)offsetProperty.GetValue(rtbReport.Document.ContentStart) + 1 ? 1 : 2;
                        // With lineCount 4 the threshold is 4 * 2 + 5 = 13; if only 6 offsets
                        // follow the table, (13 - (6 + 4)) / 2 = 1 more break is added by integer
                        // division.
                        if (documentEnd - tableEnd < lineCount * 2 + 5)
                        {
                            newLines += (lineCount * 2 + 5 - (documentEnd - tableEnd + 4)) / 2;
                        }
                        string lineBreaks = "";
                        for (int i = 0; i < newLines; i++)
                        {
                            lineBreaks += "\r\n";
                        }
                        ((Paragraph)figure.Parent).Inlines.InsertAfter(figure, new Run(lineBreaks));

                        // The document end is read again because the inserted breaks moved it.
                        documentEnd = (int)offsetProperty.GetValue(new TextRange(rtbReport.Document.ContentStart, rtbReport.Document.ContentEnd).End);
                        // With lineCount 4 the caret goes to offset tableEnd + 14 when tableEnd +
                        // 15 lies before the new end, otherwise to the very end of the document.
                        if (tableEnd + lineCount * 2 + 7 < documentEnd)
                        {
                            rtbReport.CaretPosition = new TextRange(rtbReport.Document.ContentStart, rtbReport.Document.ContentEnd).Start.GetPositionAtOffset(tableEnd + lineCount * 2 + 6);
                        }
                        else
                        {
                            rtbReport.CaretPosition = new TextRange(rtbReport.Document.ContentStart, rtbReport.Document.ContentEnd).End;
                        }
                        e.Handled = true;
                        return;
                    }

                    // Enter, Back and Space reach this only when no drop-down is open; with one
                    // open they go to the drop-down further down.
                    if (autoCompleteBox == null || !autoCompleteBox.IsDropDownOpen)
                    {
                        if (e.Key == Key.Enter || e.Key == Key.Back || e.Key == Key.Space)
                        {
                            // isMementoPending is true only while the background is changed, so
                            // anything that reads it during that change sees it set.
                            isMementoPending = true;
                            reportDocument.IsDirty = true;
                            if (_selectedTable == null)
                            {
                                // Resetting the whole document background to white also clears the
                                // LightBlue highlight checked at the end of this method; it is
                                // skipped while a table is selected.
                                new TextRange(rtbReport.Document.ContentStart, rtbReport.Document.ContentEnd).ApplyPropertyValue(TextElement.BackgroundProperty, new SolidColorBrush(Colors.White));
                            }
                            isMementoPending = false;
                            hasPendingEdit = true;
                            documentCopy = documentCopy ?? reportDocument.CopyFlowDocument();
                        }
                    }

                    if (e.Key == Key.Tab)
                    {
                        if (autoCompleteBox != null && autoCompleteBox.IsDropDownOpen)
                        {
                            // An open drop-down takes Tab as accepting the current suggestion, and
                            // the key goes no further.
                            AutoComplete(true);
                            e.Handled = true;
                            return;
                        }
                    }
                    else if (e.Key == Key.Enter)
                    {
                        if (blockOffset > -1)
                        {
                            if (autoCompleteBox != null && autoCompleteBox.IsDropDownOpen)
                            {
                                AutoComplete(true);
                                e.Handled = true;
                                return;
                            }

                            //Enter inside a list starts a new list
                            List list = rtbReport.Document.Blocks.ElementAt(blockOffset) as List;
                            // The marker is switched off while the list text is read, so an empty
                            // list is found by its content alone; Enter in an empty list returns
                            // unhandled and the text box applies it.
                            TextMarkerStyle markerStyle = TextMarkerStyle.None;
                            if (list != null)
                            {
                                markerStyle = list.MarkerStyle;
                                list.MarkerStyle = TextMarkerStyle.None;
                                TextRange listRange = new TextRange(list.ContentStart, list.ContentEnd);
                                if (listRange.Text.Trim() == "")
                                {
                                    return;
                                }
                                list.MarkerStyle = markerStyle;

                                // The new list starts as one item holding an empty paragraph, and
                                // it gets the old list's marker style afterwards.
                                List newList = new List(new ListItem(new Paragraph()));
                                // At a line start the empty list goes before the current block, so
                                // the current text keeps its place below it.
                                if (rtbReport.CaretPosition.IsAtLineStartPosition)
                                {
                                    rtbReport.Document.Blocks.InsertBefore(rtbReport.Document.Blocks.ElementAt(blockOffset), newList);
                                }
                                else
                                {
                                    if (rtbReport.CaretPosition.Paragraph != null)
                                    {
                                        TextRange paragraphRange = new TextRange(rtbReport.CaretPosition.Paragraph.ContentStart, rtbReport.CaretPosition.Paragraph.ContentEnd);
                                        TextRange tailRange = new TextRange(rtbReport.CaretPosition.GetInsertionPosition(LogicalDirection.Forward), rtbReport.CaretPosition.Paragraph.ContentEnd);
                                        // When text follows the caret, the paragraph is split: for
                                        // "abc|def" the first item of the old list becomes "abc"
                                        // and the new list starts with "def".
                                        if (!string.IsNullOrEmpty(tailRange.Text.Trim()))
                                        {
                                            //Text after the caret moves to the new list
                                            list.MarkerStyle = TextMarkerStyle.None;
                                            // The head text is the paragraph text before the
                                            // caret.
                                            string headText = new TextRange(paragraphRange.Start, tailRange.Start).Text.TrimStart();
                                            string tailText = tailRange.Text;
                                            // Only the first list item is rewritten with the head
                                            // text, and the marker is off again during the rewrite
                                            // so it is not written into the text.
                                            new TextRange(list.ListItems.FirstListItem.ContentStart, list.ListItems.FirstListItem.ContentEnd).Text = headText;
                                            newList.ListItems.FirstListItem.ContentStart.InsertTextInRun(tailText);
                                            list.MarkerStyle = markerStyle;
                                        }
                                    }
                                    // Without a split the new list is simply placed after the
                                    // current block, with an empty item for the caret.
                                    rtbReport.Document.Blocks.InsertAfter(rtbReport.Document.Blocks.ElementAt(blockOffset), newList);
                                }
                                newList.MarkerStyle = markerStyle;
                                SetListStyle(newList);
                                // Lists after blockOffset are renumbered, since inserting a list
                                // shifts the following ones.
                                RenumberFollowingLists(blockOffset);
                                rtbReport.CaretPosition = newList.ContentStart;
                                DetachAutoComplete();
                                e.Handled = true;
                            }
                        }
                    }
                    else if (e.Key == Key.Delete || e.Key == Key.Back)
                    {
                        try
                        {
                            if (!rtbReport.Selection.IsEmpty)
                            {
                                SelectionState selection = new SelectionState();
                                // A selection whose text is a single space and that holds exactly
                                // one image, or exactly one chart, is treated as that object alone
                                // and removed through its own method.
                                List<Image> images = reportDocument.GetImage(rtbReport.Selection.Start, rtbReport.Selection.End, false).Keys.ToList();
                                selection.Charts = reportDocument.GetChart(rtbReport.Selection).Keys.ToList();
                                if (images.Count == 1 && rtbReport.Selection.Text == " " && selection.Charts.Count == 0)
                                {
                                    RemoveImage();
                                }
                                else if (selection.Charts.Count == 1 && rtbReport.Selection.Text == " " && images.Count == 0)
                                {
                                    RChart chart = reportDocument.Charts.FirstOrDefault(selection.Matches);
                                    RemoveChart(chart);
                                }
                                else
                                {
                                    //Collect the tables inside the selection
                                    Dictionary<Figure, Table> tables = new Dictionary<Figure, Table>();
                                    // The walk moves through context positions for as long as they
                                    // are inside the selection, and positions outside a paragraph
                                    // are skipped.
                                    for (TextPointer position = rtbReport.Selection.Start;
                                        position != null && rtbReport.Selection.Contains(position);
                                        position = position.GetNextContextPosition(LogicalDirection.Forward))
                                    {
                                        if (position.Paragraph == null)
                                        {
                                            continue;
                                        }
                                        // All inlines of each paragraph touched are scanned, so a
                                        // table figure anywhere in that paragraph is collected,
                                        // even outside the selection.
                                        foreach (Inline inline in position.Paragraph.Inlines)
                                        {
                                            if (!(inline is Figure))
                                            {
                                                continue;
                                            }
                                            foreach (Block block in ((Figure)inline).Blocks)
                                            {
                                                if (block is Table)
                                                {
                                                    Figure figure = inline as Figure;
                                                    // The same paragraph is reached from many positions,
                                                    // and the dictionary key keeps each figure once.
                                                    if (figure != null && !tables.ContainsKey(figure))
                                                    {
                                                        tables.Add(figure, block as Table);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    foreach (KeyValuePair<Figure, Table> pair in tables)
                                    {
                                        // Each collected table is loaded into _selectedTable, with
                                        // its figure, before RemoveTable is called for it.
                                        _selectedTable = new RTable(pair.Value);
                                        _selectedTable._figure = pair.Key;
                                        RemoveTable();
                                    }

                                    try
                                    {
                                        // Any failure while clearing the rest of the selection is
                                        // ignored, and the key is still marked handled so the text
                                        // box deletes nothing further.
                                        rtbReport.Selection.Text = "";
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    e.Handled = true;
                                    return;
                                }
                            }
                            else if (blockOffset > -1)
                            {
                                Block currentBlock = rtbReport.Document.Blocks.ElementAt(blockOffset);
                                if (e.Key == Key.Back && rtbReport.CaretPosition.IsAtLineStartPosition)
                                {
                                    // Back at the start of the first block has no block before it
                                    // to join, so it returns unhandled.
                                    if (blockOffset == 0)
                                    {
                                        return;
                                    }
                                    if (rtbReport.Document.Blocks.Count > 0)
                                    {
                                        //Join the block to the list before it
                                        Block previousBlock = rtbReport.Document.Blocks.ElementAt(blockOffset - 1);
                                        // Only a non-list block after a list is joined; any other
                                        // pair returns unhandled for the text box.
                                        if (!(previousBlock is List) || currentBlock is List)
                                        {
                                            return;
                                        }
                                        List previousList = previousBlock as List;
                                        // The caret is first put at the end of the previous list,
                                        // the offset being the list's full content length.
                                        int length = previousList.ContentStart.GetOffsetToPosition(previousList.ContentEnd);
                                        rtbReport.CaretPosition = previousList.ContentStart.GetPositionAtOffset(length);
                                        TextRange currentRange = new TextRange(currentBlock.ContentStart, currentBlock.ContentEnd);
                                        // The block's text, without leading whitespace, is
                                        // appended to the end of the first item of the previous
                                        // list, and then the block is removed.
                                        previousList.ListItems.FirstListItem.ContentEnd.InsertTextInRun(currentRange.Text.TrimStart());
                                        rtbReport.Document.Blocks.Remove(currentBlock);
                                        RenumberFollowingLists(blockOffset);
                                        e.Handled = true;
                                    }
                                }
                                else if (e.Key == Key.Back)
                                {
                                    // Back inside a line closes an open drop-down and leaves the
                                    // deletion to the text box.
                                    if (autoCompleteBox != null && autoCompleteBox.IsDropDownOpen)
                                    {
                                        DetachAutoComplete();
                                    }
                                }
                                else if (rtbReport.Document.Blocks.Count > blockOffset + 1)
                                {
                                    //Delete at the end of a list joins the next block to it
                                    TextRange beforeCaret = new TextRange(rtbReport.CaretPosition.Paragraph.ContentStart, rtbReport.CaretPosition);
                                    TextRange blockRange = new TextRange(currentBlock.ContentStart, currentBlock.ContentEnd);
                                    if (beforeCaret.Text != blockRange.Text)
                                    {
                                        return;
                                    }
                                    Block nextBlock = rtbReport.Document.Blocks.ElementAt(blockOffset + 1);
                                    // A following list has its marker off while its text is read,
                                    // so no marker characters reach the joined text.
                                    TextMarkerStyle nextMarkerStyle = TextMarkerStyle.None;
                                    if (nextBlock is List)
                                    {
                                        nextMarkerStyle = (nextBlock as List).MarkerStyle;
                                        (nextBlock as List).MarkerStyle = TextMarkerStyle.None;
                                    }
                                    TextRange nextRange;
                                    if (nextBlock is List)
                                    {
                                        nextRange = new TextRange((nextBlock as List).ContentStart, (nextBlock as List).ContentEnd);
                                    }
                                    else
                                    {
                                        nextRange = new TextRange((nextBlock as Paragraph).ContentStart, (nextBlock as Paragraph).ContentEnd);
                                    }
                                    int length = currentBlock.ContentStart.GetOffsetToPosition(currentBlock.ContentEnd);
                                    rtbReport.CaretPosition = currentBlock.ContentStart.GetPositionAtOffset(length);
                                    // When the current block is not a list, the next list's marker
                                    // is restored and Delete goes to the text box unhandled.
                                    if (!(currentBlock is List))
                                    {
                                        if (nextBlock is List)
                                        {
                                            (nextBlock as List).MarkerStyle = nextMarkerStyle;
                                        }
                                        return;
                                    }
                                    (currentBlock as List).ListItems.FirstListItem.ContentEnd.InsertTextInRun(nextRange.Text.TrimStart());
                                    rtbReport.Document.Blocks.Remove(nextBlock);
                                    RenumberFollowingLists(blockOffset);
                                    e.Handled = true;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Failures in the list and selection edits are logged rather than
                            // thrown, and the key is handled only if a branch set it before the
                            // failure.
                            Logger.Log(LogLevel.MessageSeverity.Error, ex);
                        }
                    }
                }
            }

            if (!Constants.CanUseAutocomplete)
            {
                return;
            }

            try
            {
                // With a non-empty selection and Delete, the token is searched from the selection
                // start, and only when the caret lies after that start; otherwise tokenStart stays
                // null.
                TextPointer tokenStart = null;
                if (rtbReport.Selection.Text != "" && e.Key == Key.Delete)
                {
                    if (rtbReport.CaretPosition.CompareTo(rtbReport.Selection.Start) > 0)
                    {
                        tokenStart = FindTokenPosition(rtbReport.Selection.Start);
                    }
                }
                else
                {
                    tokenStart = FindTokenPosition(rtbReport.CaretPosition);
                }

                // Without a token the drop-down popup is closed and autocomplete stops for this
                // key.
                if (tokenStart == null)
                {
                    if (autoCompleteBox != null)
                    {
                        autoCompleteBox.DropDownPopup.IsOpen = false;
                    }
                    return;
                }

                bool popupOpen = autoCompleteBox != null && autoCompleteBox.DropDownPopup != null && autoCompleteBox.DropDownPopup.IsOpen;
                // highlightText holds the text from the token to the document end, and keeps its
                // old value for Enter while the popup is open.
                if (e.Key != Key.Enter || !popupOpen)
                {
                    highlightText = new TextRange(tokenStart, rtbReport.Document.ContentEnd).Text;
                }

                //Navigation keys go to the open drop-down
                if (e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Back || e.Key == Key.Enter || e.Key == Key.Escape)
                {
                    // Up, Down, Back, Enter and Escape go to the drop-down's own key handling only
                    // while its popup is open; Escape also detaches it, and focus returns to the
                    // text box.
                    if (popupOpen)
                    {
                        autoCompleteBox.HandleKeyDown(e);
                        if (e.Key == Key.Escape)
                        {
                            DetachAutoComplete();
                        }
                        rtbReport.Focus();
                        return;
                    }
                }

                // Only Space, Tab, End, Home, or Enter with no box or a closed popup go on; any
                // other key ends here.
                bool continueAutoComplete = e.Key == Key.Space || e.Key == Key.Tab || e.Key == Key.End || e.Key == Key.Home
                    || (e.Key == Key.Enter && (autoCompleteBox == null || (autoCompleteBox.DropDownPopup != null && !autoCompleteBox.DropDownPopup.IsOpen)));
                if (!continueAutoComplete)
                {
                    return;
                }

                //Ctrl+Space opens the drop-down
                if (e.KeyboardDevice.Modifiers == ModifierKeys.Control && e.Key == Key.Space)
                {
                    // Control+Space builds the suggestions with AutoComplete(false) and opens the
                    // drop-down, marking the key handled only when a box exists.
                    AutoComplete(false);
                    if (autoCompleteBox != null)
                    {
                        autoCompleteBox.IsDropDownOpen = true;
                        e.Handled = true;
                    }
                    return;
                }

                if (autoCompleteBox == null)
                {
                    return;
                }

                Inline nextInline = rtbReport.CaretPosition.GetAdjacentElement(LogicalDirection.Forward) as Inline;
                // When the element after the caret is followed by a Run, the range up to that
                // Run's end is checked for the LightBlue background and reset to white.
                if (nextInline != null && nextInline.NextInline != null && nextInline.NextInline is Run)
                {
                    TextRange suggestionRange = new TextRange(rtbReport.CaretPosition, nextInline.NextInline.ContentEnd);
                    SolidColorBrush background = suggestionRange.GetPropertyValue(TextElement.BackgroundProperty) as SolidColorBrush;
                    if (background != null && background.Color == Colors.LightBlue)
                    {
                        suggestionRange.ApplyPropertyValue(TextElement.BackgroundProperty, new SolidColorBrush(Colors.White));
                    }
                }
                // Any other continuing key detaches the autocomplete box, and errors in this part
                // are ignored.
                DetachAutoComplete();
            }
            catch (Exception)
            {
            }
        }
    }
}
