/*
 * Part of the report view that handles typing and drag-and-drop in the report's rich text box, and
 * puts stored images back into the document. Text input sets edit flags and takes a single copy of
 * the document before the first keystroke outside editing mode. A drop of the current selection
 * updates each image object that matches an image in that selection. Loading searches the document
 * for each image's placeholder text and replaces it with the image element, while drag state and
 * any open compound undo are ended separately.
 */
using Editors;
using ReportEditor.Objects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace ReportEditor
{
    /// <summary>
    /// Interaction logic for ReportView.xaml
    /// </summary>
    public partial class ReportView : ScrollViewer, INotifyPropertyChanged, IView, ISelectable, IDisposable
    {
        /// <summary>
        /// Counts how many leading characters the two strings share, then replaces the first match
        /// of that shared prefix in szuk with the whole of wyraz. Example: szuk "abcX", wyraz "abZ"
        /// share "ab", giving "abZcX". With no shared prefix the empty pattern matches at index 0,
        /// so wyraz is put in front: "cat", "dog" gives "dogcat".
        /// </summary>
        private string ReplaceCommonPrefix(string szuk, string wyraz)
        {
            int i = 0;
            while (i < szuk.ToCharArray().Length)
            {
                if (i >= wyraz.ToCharArray().Length)
                    return new System.Text.RegularExpressions.Regex(System.Text.RegularExpressions.Regex.Escape(szuk.Substring(0, i)))
                    .Replace(szuk, wyraz, 1);
                if (szuk.ToCharArray()[i] != wyraz.ToCharArray()[i])
                    return new System.Text.RegularExpressions.Regex(System.Text.RegularExpressions.Regex.Escape(szuk.Substring(0, i)))
                    .Replace(szuk, wyraz, 1);
                i++;
            }
            return new System.Text.RegularExpressions.Regex(System.Text.RegularExpressions.Regex.Escape(szuk.Substring(0, i)))
            .Replace(szuk, wyraz, 1);
        }

        /// <summary>
        /// Returns the characters before the first '@', the whole input if there is none, and ""
        /// for empty input.
        /// </summary>
        private string TakeBeforeAtSign(string input)
        {
            string retvalue = "";
            int i = 0;
            while (i < input.Length)
            {
                if (input[i] != '@')
                    retvalue += input[i].ToString();
                else
                    break;
                i++;
            }
            return retvalue;
        }

        private void HandleReportTextInput(object sender, TextCompositionEventArgs e)
        {
            // Characters outside ASCII are encoded as '?', so only a real Escape (byte 27) stops
            // the edit steps below.
            byte[] tosend = System.Text.Encoding.ASCII.GetBytes(e.Text.ToCharArray());
            bool sendtoall = true;
            foreach (byte b in tosend)
            {
                if (b == 27)
                {
                    sendtoall = false;
                    break;
                }
            }

            if (!isEditing)
            {
                hasTypedText = true;
                documentCopy = documentCopy ?? reportDocument.CopyFlowDocument();
            }

            if (!sendtoall)
                return;

            // The edit is recorded only once for each pending focus; clearing focusPending makes
            // later keystrokes skip these steps.
            if (!focusPending)
                return;

            hasPendingEdit = true;
            reportDocument.IsDirty = true;
            focusPending = false;
        }

        private void HandleReportDrop(object sender, DragEventArgs e)
        {
            // Goes on only for a drop of the box's own non-empty selection, matched by comparing
            // the dragged text with the selected text.
            if (rtbReport.Selection.IsEmpty)
            {
                return;
            }
            if (!object.Equals(e.Data.GetData(DataFormats.Text), rtbReport.Selection.Text ?? ""))
            {
                return;
            }
            if (!(e.Source is TextElement) && !(e.Source is FlowDocument))
            {
                return;
            }

            List<Image> deleted = reportDocument.GetImage(rtbReport.Selection.Start, rtbReport.Selection.End, false).Keys.ToList();
            if (deleted.Count <= 0)
                return;

            // The images in the selection must match the highlighted images in number before any
            // image object is updated.
            if (deleted.Count != highlightImages.Count)
            {
                return;
            }
            foreach (Image replacementimage in deleted)
            {
                // Each image object is found by the element's Name, so names must match between
                // the document and its image list.
                reportDocument.GetRImageByName(replacementimage.Name).Update(replacementimage);
            }
        }

        public void CheckDropContainer()
        {
            // Clears the drag state and ends any compound undo action that is still open.
            if (dragContext != null)
            {
                dropActive = false;
                dragContext = null;
                if (undoManager.IsCompoundindDo)
                {
                    undoManager.EndCompoundDo();
                }
            }
        }

        public RichTextBox RTBReport
        {
            get { return rtbReport; }
            set { rtbReport = value; }
        }

        public void LoadObjects(bool memento = false)
        {
            // Each loader runs only when its collection has items; memento is passed on unchanged.
            if (reportDocument != null)
            {
                if (reportDocument.Charts.Count > 0)
                {
                    LoadCharts(memento);
                }
                if (reportDocument.Images.Count > 0)
                {
                    LoadImages(memento);
                }
                if (reportDocument.DataGrids.Count > 0)
                {
                    LoadDataGrids(memento);
                }
            }
        }

        public void LoadCharts(bool memento = false)
        {
            if (reportDocument == null)
                return;

            foreach (RChart ch in reportDocument.Charts)
            {
                try
                {
                    Convert.ToInt32(ch.Name.ToString().Substring(5));
                }
                catch
                {
                }
            }
        }

        public void LoadImages(bool memento = false)
        {
            if (reportDocument == null)
                return;

            foreach (RImage im in reportDocument.Images)
            {
                int nr = 0;
                try
                {
                    // The number comes from the name after its first five characters; if parsing
                    // fails nr stays 0 and the marker for image 0 is searched.
                    nr = Convert.ToInt32(im.Name.ToString().Substring(5));
                }
                catch
                {
                }
                // The placeholder is "<InsertImage" plus the number and ">", wrapped in
                // vertical-tab characters and followed by "0".
                string toSearch = "\u000B<InsertImage" + nr.ToString() + ">\u000B0";
                TextRange textRange = reportDocument.FindWordFromPosition(rtbReport.Document.ContentStart, toSearch);

                if (textRange != null)
                {
                    // The placeholder text is removed first, then the image is inserted at the
                    // start of the range it held.
                    textRange.Text = "";
                    Image obj = im.Image;
                    reportDocument.InsertElement(obj, textRange.Start, rtbReport.Document, rtbReport, false);
                }
            }
        }
    }
}
