/*
 * Inserts a UI element, text or inline into a flow document at a text position, and wires up the
 * logic that decides whether the report is enabled. InsertElement first turns the element into an
 * inline. It then finds or creates a paragraph to hold it: the one at the pointer, the next
 * paragraph or table row, or a new one at the end of the document. Inside an existing paragraph it
 * places the inline before, after or in the middle of the inline the pointer touches, splitting it
 * in two when needed. Subscribe builds enableLogic on demand before subscribing it to an engine,
 * and EnableChanged runs that logic and stores its result as text in Enabled.
 */
using ConfigSuite;
using Editors;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace ReportEditor
{
    public partial class ReportDocument : AbstractDocument, IReferencedObject
    {
        /// <summary>
        /// Returns the inserted inline. It returns null when the element cannot become an inline,
        /// when a table row yields no paragraph, or when an exception is caught and logged. When
        /// rtb is given, its caret moves to the end of the new inline and it gets focus.
        /// </summary>
        public Inline InsertElement(object element, TextPointer pointer, FlowDocument fdocument, RichTextBox rtb = null, bool ignoreLists = false)
        {
            try
            {
                Paragraph paragraph;
                Inline newInline;

                if (element is UIElement)
                {
                    newInline = new InlineUIContainer((UIElement) element);
                }
                else if (element is string)
                {
                    newInline = new Run((string) element);
                }
                else
                {
                    newInline = element as Inline;
                }

                // Any other type, such as a Block, fails the cast and nothing is inserted.
                if (newInline == null)
                {
                    return null;
                }

                paragraph = pointer.Paragraph;

                // The pointer is outside any paragraph, for example between blocks, so the element
                // right after it decides the target; in each of these branches the inline is
                // appended at the end of that paragraph.
                if (paragraph == null)
                {
                    object adjacent = pointer.GetAdjacentElement(LogicalDirection.Forward);

                    if (adjacent is Paragraph)
                    {
                        paragraph = adjacent as Paragraph;
                        paragraph.Inlines.Add(newInline);
                    }
                    else if (adjacent is TableRow)
                    {
                        TableRow row = adjacent as TableRow;
                        paragraph = FindFirstParagraph(row);

                        // A row whose cells hold no direct paragraph gets a new one in its first
                        // cell; a row with no cells gives up with null.
                        if (paragraph == null && row.Cells.Count > 0)
                        {
                            paragraph = new Paragraph();
                            row.Cells[0].Blocks.Add(paragraph);
                        }

                        if (paragraph == null)
                        {
                            return null;
                        }

                        paragraph.Inlines.Add(newInline);
                    }
                    else
                    {
                        // Anything else, including the end of the document, gets a fresh paragraph
                        // added as the last block of fdocument rather than at the pointer.
                        paragraph = new Paragraph();
                        paragraph.Inlines.Add(newInline);
                        fdocument.Blocks.Add(paragraph);
                    }
                }
                else
                {
                    InlineCollection inlines = paragraph.Inlines;

                    if (paragraph.Inlines.FirstInline == null)
                    {
                        paragraph.Inlines.Add(newInline);
                    }
                    else
                    {
                        Inline splitInline = null;

                        // CompareTo is negative when the pointer lies before the given position,
                        // zero when equal and positive when after. Each insertion inside the loop
                        // returns at once, so the collection is never enumerated again after it
                        // changes.
                        foreach (Inline inline in inlines)
                        {
                            int startCompare = pointer.CompareTo(inline.ContentStart);
                            int endCompare = pointer.CompareTo(inline.ContentEnd);

                            // With ignoreLists set, the first inline always matches, so the new
                            // inline goes before it whatever the pointer's position.
                            if (ignoreLists || startCompare <= 0)
                            {
                                paragraph.Inlines.InsertBefore(inline, newInline);

                                if (rtb != null)
                                {
                                    rtb.CaretPosition = newInline.ContentEnd;
                                    rtb.Focus();
                                }

                                return newInline;
                            }

                            if (endCompare == 0)
                            {
                                paragraph.Inlines.InsertAfter(inline, newInline);

                                if (rtb != null)
                                {
                                    rtb.CaretPosition = newInline.ContentEnd;
                                    rtb.Focus();
                                }

                                return newInline;
                            }

                            // A pointer strictly inside this inline, such as between "He" and
                            // "llo" of a run "Hello", ends the scan so that inline can be split.
                            if (startCompare > 0 && endCompare < 0)
                            {
                                splitInline = inline;
                                break;
                            }
                        }

                        // No inline started at, ended at or contained the pointer, so the new
                        // inline goes at the end of the paragraph.
                        if (splitInline == null)
                        {
                            paragraph.Inlines.Add(newInline);
                        }
                        else
                        {
                            // Split the run at the pointer, keeping its formatting on both halves.
                            Run leftRun = new Run(new TextRange(splitInline.ContentStart, pointer).Text);
                            leftRun.FontSize = splitInline.FontSize;
                            leftRun.FontFamily = splitInline.FontFamily;
                            leftRun.FontWeight = splitInline.FontWeight;
                            leftRun.FontStyle = splitInline.FontStyle;
                            leftRun.Foreground = splitInline.Foreground;
                            leftRun.SetValue(Inline.TextDecorationsProperty, splitInline.GetValue(Inline.TextDecorationsProperty));

                            Run rightRun = new Run(new TextRange(pointer, splitInline.ContentEnd).Text);
                            rightRun.FontSize = splitInline.FontSize;
                            rightRun.FontFamily = splitInline.FontFamily;
                            rightRun.FontWeight = splitInline.FontWeight;
                            rightRun.FontStyle = splitInline.FontStyle;
                            rightRun.Foreground = splitInline.Foreground;
                            rightRun.SetValue(Inline.TextDecorationsProperty, splitInline.GetValue(Inline.TextDecorationsProperty));

                            // Each insert lands directly after splitInline, so adding right, then
                            // new, then left gives splitInline, left, new, right. Removing
                            // splitInline then leaves "He", the new inline, "llo". Only the text
                            // and the copied font properties carry over.
                            inlines.InsertAfter(splitInline, rightRun);
                            inlines.InsertAfter(splitInline, newInline);
                            inlines.InsertAfter(splitInline, leftRun);
                            inlines.Remove(splitInline);
                        }
                    }
                }

                // Reached by the non-paragraph branches, the empty paragraph, the append and the
                // split; the in-loop cases have already returned.
                if (rtb != null)
                {
                    rtb.CaretPosition = newInline.ContentEnd;
                    rtb.Focus();
                }

                return newInline;
            }
            catch (Exception ex)
            {
                // Failures are logged as errors and the method falls through to return null
                // instead of throwing.
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex);
            }

            return null;
        }

        /// <summary>
        /// Walks up the Parent chain and returns the nearest Paragraph, element itself included; it
        /// yields null once a parent is not a TextElement.
        /// </summary>
        private Paragraph FindParagraph(TextElement element)
        {
            if (element == null)
            {
                return null;
            }

            Paragraph r = element as Paragraph;
            if (r != null)
            {
                return r;
            }

            return FindParagraph(element.Parent as TextElement);
        }

        /// <summary>
        /// Checks cells left to right and returns the first Paragraph lying directly in a cell's
        /// blocks; paragraphs nested inside other blocks are not found.
        /// </summary>
        private Paragraph FindFirstParagraph(TableRow row)
        {
            foreach (TableCell cell in row.Cells)
            {
                foreach (Block block in cell.Blocks)
                {
                    Paragraph p = block as Paragraph;
                    if (p != null)
                    {
                        return p;
                    }
                }
            }

            return null;
        }

        public void EnableChanged()
        {
            bool allEnabled;

            // The logic runs with a null argument, and its bool result is stored as the text
            // "True" or "False".
            allEnabled = enableLogic.Execute<bool>(null);

            Enabled = allEnabled.ToString();
        }

        public override void Subscribe(IEngine eng, bool activate)
        {
            // enableLogic is built on first use; if UpdateEnableLogic leaves it null, no
            // subscription happens.
            if (enableLogic == null)
            {
                UpdateEnableLogic();
            }

            if (enableLogic != null)
            {
                // The argument array carries this document in its second slot.
                enableLogic.Subscribe(eng, new object[] {null, this}, 2, activate);
            }
        }
    }
}
