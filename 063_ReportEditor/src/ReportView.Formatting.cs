/*
 * Formatting and view plumbing for the report editor's rich text box. It styles lists and reports
 * whether the blocks from blockOffset on are numbered or bulleted lists. It applies font family
 * and size to the selection or to the whole document, and exposes the report's Enable value and
 * its derived control name. The methods share rtbReport, blockOffset, reportDocument and the
 * fontFamilyApplied and fontSizeApplied flags. The first font change on a selection only sets its
 * flag, and each later one pushes a report memento and marks the document dirty. PropertyChanged
 * subscriptions are kept in propertyChangedHandler through a compare-and-swap loop.
 */
using Editors;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Paths = Kernel.Helpers.Paths;


namespace ReportEditor
{
    public partial class ReportView : ScrollViewer, INotifyPropertyChanged, IView, ISelectable, IDisposable
    {
        #region Methods (public)

        /// <summary>
        /// Thickness is a struct, so the edited padding and margin copies only take effect once
        /// written back with SetValue; the result is an 18-unit left indent from both margin and
        /// padding, with every other side zero.
        /// </summary>
        public void SetListStyle(List list)
        {
            var containerPadding = (Thickness)list.GetValue(Block.PaddingProperty);
            var containerMargin = (Thickness)list.GetValue(Block.MarginProperty);

            containerPadding.Left = 18;
            containerPadding.Top = 0;
            containerPadding.Right = 0;
            containerPadding.Bottom = 0;

            containerMargin.Left = 18;
            containerMargin.Top = 0;
            containerMargin.Right = 0;
            containerMargin.Bottom = 0;

            list.SetValue(Block.MarginProperty, containerMargin);
            list.SetValue(Block.PaddingProperty, containerPadding);
        }

        public bool IsNumberingChecked()
        {
            bool isValid = true;

            // A selection whose text holds a newline spans several blocks, so every block from
            // blockOffset to the end of the document must be a List with Decimal markers.
            if (!string.IsNullOrEmpty(rtbReport.Selection.Text) && rtbReport.Selection.Text.Contains("\n"))
            {
                if (blockOffset >= 0)
                {
                    int blockCount = rtbReport.Document.Blocks.Count;
                    // With 5 blocks and blockOffset 2, the loop checks indexes 2, 3 and 4; the
                    // first block that is not a List ends the loop with false.
                    for (int i = 0; i < blockCount - blockOffset; i++)
                    {
                        List current = rtbReport.Document.Blocks.ElementAt(i + blockOffset) as List;
                        if (current == null)
                        {
                            isValid = false;
                            break;
                        }

                        isValid &= (current.MarkerStyle == TextMarkerStyle.Decimal);
                    }
                }

                return isValid;
            }

            // For an empty or single-line selection, only the block at blockOffset is checked.
            if (blockOffset < 0)
                return false;

            List list = rtbReport.Document.Blocks.ElementAt(blockOffset) as List;
            if (list == null)
                return false;

            return list.MarkerStyle == TextMarkerStyle.Decimal;
        }

        /// <summary>
        /// Same walk as IsNumberingChecked, but every checked List must use Disc markers.
        /// </summary>
        public bool IsBulletChecked()
        {
            bool isValid = true;

            if (!string.IsNullOrEmpty(rtbReport.Selection.Text) && rtbReport.Selection.Text.Contains("\n"))
            {
                if (blockOffset >= 0)
                {
                    int blockCount = rtbReport.Document.Blocks.Count;
                    for (int i = 0; i < blockCount - blockOffset; i++)
                    {
                        List current = rtbReport.Document.Blocks.ElementAt(i + blockOffset) as List;
                        if (current == null)
                        {
                            isValid = false;
                            break;
                        }

                        isValid &= current.MarkerStyle == TextMarkerStyle.Disc;
                    }
                }

                return isValid;
            }

            if (blockOffset < 0)
                return false;

            List list = rtbReport.Document.Blocks.ElementAt(blockOffset) as List;
            if (list == null)
                return false;

            return list.MarkerStyle == TextMarkerStyle.Disc;
        }

        public void ChangeFontFamily(string newFontFamily)
        {
            // With a non-empty selection the font goes on the selected text only; otherwise it
            // becomes the document's default.
            if (rtbReport.Selection != null && !rtbReport.Selection.IsEmpty)
            {
                // The first change only sets the flag; from the second on, a memento is pushed and
                // the document is marked dirty before the font is applied.
                if (fontFamilyApplied)
                {
                    PushReportMemento(null);
                    reportDocument.IsDirty = true;
                }
                else
                {
                    fontFamilyApplied = true;
                }

                rtbReport.Selection.ApplyPropertyValue(Control.FontFamilyProperty, newFontFamily);
            }
            else
            {
                // The document font is replaced only when it is unset or its Source differs, so
                // repeating the same family does nothing.
                if (rtbReport.Document.FontFamily == null || rtbReport.Document.FontFamily.Source != newFontFamily)
                    rtbReport.Document.FontFamily = new FontFamily(newFontFamily);
            }
        }

        public void ChangeFontSize(string newFontSize)
        {
            if (rtbReport.Selection != null && !rtbReport.Selection.IsEmpty)
            {
                if (fontSizeApplied)
                {
                    PushReportMemento(null);
                    reportDocument.IsDirty = true;
                }
                else
                {
                    fontSizeApplied = true;
                }

                // The editor gets focus back before the size goes onto the selection.
                rtbReport.Focus();
                rtbReport.Selection.ApplyPropertyValue(Control.FontSizeProperty, newFontSize);
            }
            else
            {
                rtbReport.Document.FontSize = Convert.ToDouble(newFontSize);
            }
        }

        /// <summary>
        /// Matches the EventHandler signature so it can be attached to any event that should return
        /// focus to the editor.
        /// </summary>
        private void FocusEditor(object sender, EventArgs e)
        {
            rtbReport.Focus();
        }

        #endregion

        #region Properties

        public string EnableControlName
        {
            get
            {
                // A group name that starts with a digit gets a leading underscore: "3Main" gives
                // "_3Main_Enable" and "Main" gives "Main_Enable". An empty or null name gives
                // "_Enable".
                string enableName = Paths.ReturnCompiledGroupName(reportDocument.FullName, reportDocument.Editor.DocDirectory);
                if (!string.IsNullOrEmpty(enableName) && Char.IsDigit(enableName[0]))
                {
                    enableName = "_" + enableName;
                }
                return enableName + "_Enable";
            }
        }

        public ReportDocument Settings
        {
            get { return reportDocument; }
        }

        /// <summary>
        /// Contains the Enable for the report.
        /// </summary>
        public string Enable
        {
            get { return reportDocument.Enable; }
            set
            {
                // string.Compare is case-sensitive here, so changing only case still counts as a
                // change; the memento is pushed before the new value is stored, and listeners are
                // then told about "Enable".
                if (string.Compare(value, reportDocument.Enable) != 0)
                {
                    PushEnableMemento();
                    reportDocument.Enable = value;
                    SetChanged("Enable");
                }
            }
        }

        #endregion

        #region IView Members

        /// <summary> Gets the framework element container for the view. </summary>
        public FrameworkElement Container
        {
            get { return this; }
        }

        /// <summary>
        /// Gets or sets the document for the view.
        /// </summary>
        public IDocument Document
        {
            get { return reportDocument; }
            set
            {
                // The as cast leaves reportDocument null when the document is not a
                // ReportDocument.
                reportDocument = value as ReportDocument;
            }
        }

        /// <summary> Updates the view data with the bound values. </summary>
        public void UpdateData()
        {
            // Moving keyboard focus onto the view is the only work done here.
            Keyboard.Focus(this);
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Lock-free subscribe: combine onto the handler just read and publish only if the
                // field still holds it. If another thread changed it meanwhile, CompareExchange
                // returns the newer value and the loop retries on that.
                PropertyChangedEventHandler current = propertyChangedHandler;
                PropertyChangedEventHandler previous;
                do
                {
                    previous = current;
                    var combined = (PropertyChangedEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref propertyChangedHandler, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                // Unsubscribes with the same retry loop; Delegate.Remove leaves the chain
                // unchanged when value was never added.
                PropertyChangedEventHandler current = propertyChangedHandler;
                PropertyChangedEventHandler previous;
                do
                {
                    previous = current;
                    var reduced = (PropertyChangedEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref propertyChangedHandler, reduced, previous);
                }
                while (current != previous);
            }
        }

        #endregion
    }
}
