/*
 * Handles text changes in the report's rich text box in two stages. First, if a drag context is
 * waiting, it treats the change as a drop: it inserts the dragged string and any XAML fragments,
 * selects the inserted content, closes an open compound undo step and resets the element
 * selection. Second, when an edit is pending, it runs autocompletion. The caret is held in
 * markPointer while this runs.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Documents;
using Editors;

namespace ReportEditor
{
    public partial class ReportView : ScrollViewer, INotifyPropertyChanged, IView, ISelectable, IDisposable
    {
        private void OnDocumentTextChanged(object sender, TextChangedEventArgs e)
        {
            int startOffset;
            int endDistance;
            int documentEnd;

            markPointer = rtbReport.CaretPosition;

            // dropActive is set before any edits so that this block does not run again while it
            // changes the document itself.
            if (dragContext != null && !dropActive)
            {
                dropActive = true;

                if (dragContext.GetObjects().Count > 0 && dragContext.GetObjects()[0] is string)
                {
                    try
                    {
                        startOffset = rtbReport.Document.ContentStart.GetOffsetToPosition(rtbReport.Selection.Start ?? rtbReport.CaretPosition);
                        endDistance = rtbReport.Document.ContentStart.GetOffsetToPosition(rtbReport.Selection.End ?? rtbReport.CaretPosition);

                        documentEnd = rtbReport.Document.ContentStart.GetOffsetToPosition(rtbReport.Document.ContentEnd);
                        // The end is stored as a distance from the document end, because that
                        // distance stays valid after the insertion. For example, length 100 with
                        // end 60 gives 40; after the insert the length is 110, so the new end is
                        // 70.
                        endDistance = documentEnd - endDistance;

                        if (!rtbReport.Selection.IsEmpty)
                        {
                            rtbReport.Selection.Text = "";
                        }

                        rtbReport.CaretPosition.InsertTextInRun(dragContext.GetObjects()[0].ToString());
                        LoadXamlFragments(dragContext);

                        documentEnd = rtbReport.Document.ContentStart.GetOffsetToPosition(rtbReport.Document.ContentEnd);

                        // This selects the inserted content: from the old start offset to the end
                        // recovered from the stored distance.
                        rtbReport.Selection.Select(rtbReport.Document.ContentStart.GetPositionAtOffset(startOffset), rtbReport.Document.ContentStart.GetPositionAtOffset(documentEnd - endDistance));
                        rtbReport.CaretPosition = rtbReport.Selection.End;
                    }
                    catch
                    {
                    }
                }

                dragContext = null;
                dropActive = false;

                // Saving a memento before EndCompoundDo puts the drop into the same undo step.
                if (undoManager.IsCompoundindDo)
                {
                    PushReportMemento(null);
                    undoManager.EndCompoundDo();
                }

                reportDocument.IsDirty = true;

                _selectedChart = null;
                _selectedImage = null;
                _selectedTable = null;
                _selectedDataGrid = null;

                chartList.Clear();
                UpdateAdorners();

                documentSelectedHandler(getPropertyForDoc(), null);
                rtbReport.Focus();
            }

            if (!hasPendingEdit)
            {
                return;
            }

            hasPendingEdit = false;
            try
            {
                AutoComplete(false);
            }
            catch (Exception)
            {
                // The flag is restored so that the next text change tries autocompletion again.
                hasPendingEdit = true;
            }

            markPointer = null;
        }

        private bool HasNoTrailingSpaceBeforeCaret()
        {
            string _text;
            if (rtbReport.CaretPosition.Paragraph == null)
            {
                return false;
            }

            _text = new TextRange(rtbReport.CaretPosition.Paragraph.ContentStart, rtbReport.CaretPosition).Text;

            if (_text == null)
            {
                return false;
            }

            // Returns true when the text from the paragraph start up to the caret ends without
            // whitespace. It returns false when the caret has no paragraph.
            return _text.Equals(_text.TrimEnd());
        }
    }
}
