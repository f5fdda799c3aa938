/*
 * Handles keyboard, focus and mouse input on the report rich text box and its autocomplete list. A
 * key press saves the held document copy as an undo memento once, after a read-only or typed
 * state. Choosing a suggestion replaces the token at the caret and moves the caret past the
 * inserted text. Mouse down and up decide when a selected suggestion is applied. A helper walks a
 * dotted member path through nested tag managers and reports how far it resolved.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using ConfigSuite;

using Editors;
using Kernel;

using System.Windows.Documents;

using Kernel.Tag;
using Memento;
using OpenHtmlToPdf;
using RtfPipe;
using static WPFHelpers.Extensions;

namespace ReportEditor
{
    public partial class ReportView : ScrollViewer, INotifyPropertyChanged, IView, ISelectable, IDisposable
    {
        private void OnReportKeyDown(object sender, KeyEventArgs e)
        {
            // The read-only case pushes a report memento and the typed case a document memento;
            // clearing the flag and the copy means the next key press pushes nothing until the
            // state is set again.
            if (isReadOnly)
            {
                isReadOnly = false;
                PushReportMemento(documentCopy);
                documentCopy = null;
            }
            else if (hasTypedText)
            {
                hasTypedText = false;
                PushDocumentMemento(documentCopy);
                documentCopy = null;
            }
        }

        private void OnEditorLostFocus(object sender, RoutedEventArgs e)
        {
            // Focus changes during undo or redo leave the autocomplete untouched.
            if (((ReportDocument)Document).InUndoRedo)
                return;
            if (autoCompleteBox == null)
                return;
            if (autoCompleteBox.IsDropDownOpen)
                AutoComplete(false);
        }

        private void OnSuggestionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (suppressEvents)
                return;
            if (e.AddedItems.Count == 0)
                return;
            // An empty suggestion is ignored, as are clicks when no paragraph or inline is
            // tracked.
            if ((string)e.AddedItems[0] == "")
                return;
            if (currentParagraph == null || currentInline == null)
                return;

            TextPointer start = FindTokenPosition(rtbReport.CaretPosition);
            if (start != null)
            {
                // The text from the token start to the end of the document is what
                // GetCompletionEndPosition scans to find where the current token stops.
                lastSearchText = new TextRange(start, rtbReport.Document.ContentEnd).Text;
                TextPointer end = GetCompletionEndPosition(start, lastSearchText);
                if (end == null)
                    return;

                TextRange range = new TextRange(start, end);
                // The background is reset to white before the token text is replaced by the chosen
                // suggestion.
                range.ApplyPropertyValue(TextElement.BackgroundProperty, new SolidColorBrush(Colors.White));
                range.Text = (string)e.AddedItems[0];

                if (objectsList.Count <= 0)
                    DetachAutoComplete();

                // The search text and end position are recomputed because the replacement changed
                // the document.
                lastSearchText = new TextRange(start, rtbReport.Document.ContentEnd).Text;
                end = GetCompletionEndPosition(start, lastSearchText);
                if (end != null && rtbReport.CaretPosition.CompareTo(end) < 0 && rtbReport.CaretPosition.GetNextInsertionPosition(LogicalDirection.Forward) != null)
                    rtbReport.CaretPosition = rtbReport.CaretPosition.GetNextInsertionPosition(LogicalDirection.Forward);

                start = FindTokenPosition(rtbReport.CaretPosition);
            }

            // When no token starts at the caret, one step forward is tried before giving up.
            if (start == null)
            {
                if (rtbReport.CaretPosition.GetNextInsertionPosition(LogicalDirection.Forward) == null)
                    return;
                rtbReport.CaretPosition = rtbReport.CaretPosition.GetNextInsertionPosition(LogicalDirection.Forward);
                start = FindTokenPosition(rtbReport.CaretPosition);
                if (start == null)
                    return;
            }

            // The caret goes back to the token start and then moves one insertion position per
            // character, so choosing "Name" moves it four steps.
            rtbReport.CaretPosition = start;
            for (int i = 0; i < ((string)e.AddedItems[0]).Length; i++)
                RTBReport.CaretPosition = RTBReport.CaretPosition.GetNextInsertionPosition(LogicalDirection.Forward);
            RTBReport.Focus();
        }

        private void OnReportMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Set on press and cleared on release, so the flag is only true while a button is
            // held.
            isCompletionOpen = true;
        }

        private void OnReportMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (autoCompleteBox == null || autoCompleteBox.AdapterSelectedItem == null)
                return;
            // The selected suggestion is applied on release, and the event is marked handled.
            AutoComplete(true);
            isCompletionOpen = false;
            e.Handled = true;
        }

        /// <summary>
        /// Resolves path[1], path[2] and so on, using TagManager.FindMember at level depth+1. It
        /// stops when the current value is neither a TagManager nor a vector whose Current is one,
        /// or when the lookup returns the previous object or that vector's sample. On return, depth
        /// is the number of steps resolved. For example, with path ["a","b","c"] and both members
        /// found, depth is 2. A path of one or zero elements returns type with depth 0.
        /// </summary>
        private ITypeString ResolveTagMember(ITypeString type, string[] path, out int depth)
        {
            depth = 0;
            ITypeString current = type;
            while (depth < path.Length - 1)
            {
                if (!(current is TagManager))
                {
                    AbstractVector vector = current as AbstractVector;
                    if (vector == null || !(vector.Current is TagManager))
                        return current;
                }

                ITypeString previous = current;
                current = TagManager.FindMember(current, path[depth + 1], depth + 1);
                if ((object)current == (object)previous)
                    return current;

                AbstractVector previousVector = previous as AbstractVector;
                if (previousVector != null && (object)current == (object)previousVector.getSample())
                    return current;

                depth++;
            }
            return current;
        }
    }
}
