/*
 * Adds and removes block-level content in the report's rich-text document. InsertBlock places a
 * new block next to the first top-level block whose end is at or after a given position.
 * RemoveImage and RemoveChart follow the same flow and differ only in the flag passed to GetImage
 * and RemoveInnerImages. Each one checks that the selection holds a matching item, pushes a
 * memento, clears the image-selection fields and strips items from the paragraph at the selection
 * start. It then marks the document dirty and notifies the document-selected handler.
 */
using System;
using System.Windows.Controls;
using System.Windows.Documents;

namespace ReportEditor
{
    /// <summary>
    /// Interaction logic for View.xaml
    /// </summary>
    public partial class ReportView : ScrollViewer, Editors.IView
    {
        /// <summary>
        /// Inserts a block into the document at the given position.
        /// </summary>
        /// <param name="blockToInsert">The block to insert.</param>
        /// <param name="insertPointer">The position at which the block is inserted.</param>
        public void InsertBlock(System.Windows.Documents.Block blockToInsert, System.Windows.Documents.TextPointer insertPointer)
        {
            // With no blocks there is nothing to compare the pointer against, so the block is
            // simply added.
            if (this.reportDocument.TextEditor.Document.Blocks.Count == 0)
            {
                this.reportDocument.TextEditor.Document.Blocks.Add(blockToInsert);
                return;
            }

            bool isInsert = false;
            foreach (Block block in this.reportDocument.TextEditor.Document.Blocks)
            {
                // Blocks are scanned in document order, so the first match is the block holding or
                // following the pointer. For example, with blocks A and B and a pointer inside B,
                // A is skipped because its end lies before the pointer.
                if (insertPointer.CompareTo(block.ContentEnd) <= 0) //if the pointer points before the end of the current block
                {
                    // A pointer at or before this block's start goes before it; for example, a
                    // pointer exactly at B's ContentStart inserts before B.
                    if (insertPointer.CompareTo(block.ContentStart) <= 0) //if the pointer points before the start of the current block
                    {
                        this.reportDocument.TextEditor.Document.Blocks.InsertBefore(block, blockToInsert);
                    }
                    else
                    {
                        // The pointer lies inside this block, so the new block follows it whole
                        // rather than splitting it.
                        this.reportDocument.TextEditor.Document.Blocks.InsertAfter(block, blockToInsert);
                    }

                    isInsert = true;
                    break;
                }
            }
            // The pointer lies past the end of every block, so the block is appended at the end.
            if (!isInsert)
            {
                this.reportDocument.TextEditor.Document.Blocks.Add(blockToInsert);
            }
        }

        /// <summary>
        /// Removes the selected image.
        /// </summary>
        public void RemoveImage()
        {
            if (rtbReport.Selection == null)
            {
                return;
            }
            // The false flag selects images; RemoveChart passes true for charts. With no match
            // nothing changes and no memento is pushed.
            if (this.reportDocument.GetImage(rtbReport.Selection.Start, rtbReport.Selection.End, false).Count == 0)
            {
                return;
            }

            // This is called before the paragraph is touched, so any state it records comes before
            // the removal.
            this.PushReportMemento(null);
            this.firstKeyDown = true;
            this._selectedImage = null;
            this.chartImage = null;
            try
            {
                // If either end is null, the method returns after the memento and field resets but
                // without marking the document dirty.
                if (rtbReport.Selection.Start != null && rtbReport.Selection.End != null)
                {
                    if (rtbReport.Selection.Start.Paragraph != null)
                    {
                        System.Windows.Documents.Paragraph paragraph = rtbReport.Selection.Start.Paragraph;

                        // Only the paragraph holding the selection start is searched, even when
                        // the selection spans several paragraphs.
                        this.RemoveInnerImages(paragraph, false);
                    }
                }
                else
                {
                    return;
                }
            }
            catch (Exception x)
            {
                // A failure is logged at Error severity and the method returns before IsDirty is
                // set and before the handler is notified.
                Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, x);
                return;
            }

            // This runs only after a successful removal, then the handler receives the document's
            // properties and a null second argument.
            this.reportDocument.IsDirty = true;
            if (this.documentSelectedHandler != null)
            {
                this.documentSelectedHandler(this.getPropertyForDoc(), null);
            }
        }

        /// <summary>
        /// Removes the selected chart.
        /// </summary>
        public void RemoveChart()
        {
            if (rtbReport.Selection == null)
            {
                return;
            }
            if (this.reportDocument.GetImage(rtbReport.Selection.Start, rtbReport.Selection.End, true).Count == 0)
            {
                return;
            }

            this.PushReportMemento(null);
            this.firstKeyDown = true;
            this._selectedImage = null;
            this.chartImage = null;
            try
            {
                if (rtbReport.Selection.Start != null && rtbReport.Selection.End != null)
                {
                    if (rtbReport.Selection.Start.Paragraph != null)
                    {
                        System.Windows.Documents.Paragraph paragraph = rtbReport.Selection.Start.Paragraph;

                        // The true flag makes this target chart images in the start paragraph.
                        this.RemoveInnerImages(paragraph, true);
                    }
                }
                else
                {
                    return;
                }
            }
            catch (Exception x)
            {
                Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, x);
                return;
            }

            this.reportDocument.IsDirty = true;
            if (this.documentSelectedHandler != null)
            {
                this.documentSelectedHandler(this.getPropertyForDoc(), null);
            }
        }
    }
}
