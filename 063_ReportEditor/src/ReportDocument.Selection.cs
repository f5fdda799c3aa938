/*
 * Finds the images, charts and tagged figures or tables that lie within a span of the editor's
 * rich-text document, and copies, dumps or saves that document as XAML. GetImage walks paragraphs
 * from the start pointer and calls GetInnerImages, which scans inline containers, the direct
 * children of spans, and figures, recursing into figure paragraphs and table-cell paragraphs.
 * Matches go into the shared imageAnchors field, keyed by image and mapped to a content-start
 * pointer. Images are filtered by name prefix: "Chart" when isChart is set, "Image" otherwise.
 * GetChart and the two table methods walk a TextRange into local dictionaries instead, and Save
 * serializes the document to bytes before building and handing off to the base save.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Editors.Controls.Validation;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Xml;
using WPFHelpers;

namespace ReportEditor
{
  public partial class ReportDocument : AbstractDocument, IReferencedObject
  {
    /// <summary>
    /// The anchor field is replaced on every call, so results from an earlier call are dropped.
    /// Null pointers give null rather than an empty dictionary, and a start pointer outside any
    /// paragraph gives the new empty field.
    /// </summary>
    public Dictionary<Image, TextPointer> GetImage(
      TextPointer oStart,
      TextPointer oEnd,
      bool isChart = false)
    {
      this.imageAnchors = new Dictionary<Image, TextPointer>();
      if (oStart == null || oEnd == null)
        return (Dictionary<Image, TextPointer>) null;
      // The walk follows sibling paragraphs through NextBlock and stops at the first block that is
      // not a Paragraph. It does not test each paragraph against oEnd here.
      for (Paragraph paragraph = oStart.Paragraph; paragraph != null; paragraph = paragraph.NextBlock as Paragraph)
      {
        // The dictionary returned by GetInnerImages is the imageAnchors field itself, filled as a
        // side effect of the call.
        foreach (KeyValuePair<Image, TextPointer> innerImage in this.GetInnerImages(paragraph, oStart, oEnd, isChart))
        {
          if (!this.imageAnchors.ContainsKey(innerImage.Key))
          {
            Image key = innerImage.Key;
            if (isChart && key.Name.StartsWith("Chart"))
              this.imageAnchors.Add(innerImage.Key, innerImage.Value);
            else if (!isChart && key.Name.StartsWith("Image"))
              this.imageAnchors.Add(innerImage.Key, innerImage.Value);
          }
        }
      }
      return this.imageAnchors;
    }

    public Dictionary<Image, TextPointer> GetInnerImages(
      Paragraph paragraph,
      TextPointer oStart,
      TextPointer oEnd,
      bool isChart)
    {
      // The comparison is made once, for the paragraph passed in. If that paragraph starts at or
      // after oEnd, nothing is scanned.
      int startComparedToEnd = 0;
      try
      {
        // TextPointer.CompareTo throws when the two pointers belong to different documents. That
        // case is logged and the field is returned unchanged.
        startComparedToEnd = paragraph.ContentStart.CompareTo(oEnd);
      }
      catch (Exception ex)
      {
        Logger.Log(LogLevel.MessageSeverity.Error, ex);
        return this.imageAnchors;
      }
      for (; paragraph != null && startComparedToEnd < 0; paragraph = paragraph.NextBlock as Paragraph)
      {
        foreach (Inline inline in paragraph.Inlines)
        {
          if (inline is InlineUIContainer && (inline as InlineUIContainer).Child is Image)
          {
            // An image counts only when its whole container lies inside the range: oStart at or
            // before the container's start, and oEnd at or after its end. A range ending inside
            // the container leaves the image out.
            if (oStart.CompareTo(((TextElement) (inline as InlineUIContainer)).ContentStart) <= 0 && oEnd.CompareTo(((TextElement) (inline as InlineUIContainer)).ContentEnd) >= 0 && !this.imageAnchors.ContainsKey((inline as InlineUIContainer).Child as Image))
            {
              Image key = (inline as InlineUIContainer).Child as Image;
              if (isChart && key.Name.StartsWith("Chart"))
                this.imageAnchors.Add((inline as InlineUIContainer).Child as Image, ((TextElement) inline).ContentStart);
              else if (!isChart && key.Name.StartsWith("Image"))
                this.imageAnchors.Add((inline as InlineUIContainer).Child as Image, ((TextElement) inline).ContentStart);
            }
          }
          else if (inline is Span)
          {
            // Only the span's direct children are visited; inlines nested in a deeper span are not
            // reached.
            for (Inline inline1 = (inline as Span).Inlines.FirstInline; inline1 != null; inline1 = inline1.NextInline)
            {
              if (inline1 is InlineUIContainer && (inline1 as InlineUIContainer).Child is Image)
              {
                if (oStart.CompareTo(((TextElement) (inline1 as InlineUIContainer)).ContentStart) <= 0 && oEnd.CompareTo(((TextElement) (inline1 as InlineUIContainer)).ContentEnd) >= 0 && !this.imageAnchors.ContainsKey((inline1 as InlineUIContainer).Child as Image))
                {
                  Image key = (inline1 as InlineUIContainer).Child as Image;
                  if (isChart && key.Name.StartsWith("Chart"))
                    this.imageAnchors.Add((inline1 as InlineUIContainer).Child as Image, ((TextElement) inline).ContentStart);
                  else if (!isChart && key.Name.StartsWith("Image"))
                    this.imageAnchors.Add((inline1 as InlineUIContainer).Child as Image, ((TextElement) inline).ContentStart);
                }
              }
              else if (inline1 is Figure)
              {
                // Both the normal path and the catch set done, so this loop body runs exactly
                // once. An exception in a figure is logged and the remaining figure content is
                // skipped.
                bool done = false;
                while (!done)
                {
                  try
                  {
                    foreach (Block block1 in ((Figure) inline1).Blocks)
                    {
                      if (block1 is Table)
                      {
                        foreach (TableRowGroup rowGroup in (IEnumerable<TableRowGroup>) ((Table) block1).RowGroups)
                        {
                          foreach (TableRow row in (IEnumerable<TableRow>) rowGroup.Rows)
                          {
                            foreach (TableCell cell in (IEnumerable<TableCell>) row.Cells)
                            {
                              foreach (Block block2 in cell.Blocks)
                              {
                                if (block2 is Paragraph)
                                  this.GetInnerImages(block2 as Paragraph, oStart, oEnd, isChart);
                              }
                            }
                          }
                        }
                      }
                      else if (block1 is Paragraph)
                        this.GetInnerImages(block1 as Paragraph, oStart, oEnd, isChart);
                    }
                    done = true;
                  }
                  catch (Exception ex)
                  {
                    Logger.Log(LogLevel.MessageSeverity.Error, ex);
                    done = true;
                  }
                }
              }
            }
          }
          else if (inline is Figure)
          {
            bool done = false;
            while (!done)
            {
              try
              {
                foreach (Block block1 in ((Figure) inline).Blocks)
                {
                  if (block1 is Table)
                  {
                    foreach (TableRowGroup rowGroup in (IEnumerable<TableRowGroup>) ((Table) block1).RowGroups)
                    {
                      foreach (TableRow row in (IEnumerable<TableRow>) rowGroup.Rows)
                      {
                        foreach (TableCell cell in (IEnumerable<TableCell>) row.Cells)
                        {
                          foreach (Block block2 in cell.Blocks)
                          {
                            if (block2 is Paragraph)
                              this.GetInnerImages(block2 as Paragraph, oStart, oEnd, isChart);
                          }
                        }
                      }
                    }
                  }
                  else if (block1 is Paragraph)
                    this.GetInnerImages(block1 as Paragraph, oStart, oEnd, isChart);
                }
                done = true;
              }
              catch (Exception ex)
              {
                Logger.Log(LogLevel.MessageSeverity.Error, ex);
                done = true;
              }
            }
          }
        }
      }
      return this.imageAnchors;
    }

    /// <summary>
    /// Uses its own dictionary, so it neither reads nor clears imageAnchors. Charts are matched by
    /// type only, with no name check.
    /// </summary>
    public Dictionary<MyChart, TextPointer> GetChart(TextRange currentSelection)
    {
      TextPointer start = currentSelection.Start;
      TextPointer end = currentSelection.End;
      Dictionary<MyChart, TextPointer> chart = new Dictionary<MyChart, TextPointer>();
      if (start == null || end == null)
        return (Dictionary<MyChart, TextPointer>) null;
      if (start.Paragraph != null)
      {
        // The walk stops at the first paragraph whose start is at or past the selection end, or at
        // a non-Paragraph block.
        for (Paragraph paragraph = start.Paragraph; paragraph != null && ((TextElement) paragraph).ContentStart.CompareTo(end) < 0; paragraph = paragraph.NextBlock as Paragraph)
        {
          foreach (Inline inline in paragraph.Inlines)
          {
            if (inline is InlineUIContainer && (inline as InlineUIContainer).Child is MyChart)
            {
              if (start.CompareTo(((TextElement) (inline as InlineUIContainer)).ContentStart) <= 0 && end.CompareTo(((TextElement) (inline as InlineUIContainer)).ContentEnd) >= 0 && !chart.ContainsKey((inline as InlineUIContainer).Child as MyChart))
                chart.Add((inline as InlineUIContainer).Child as MyChart, ((TextElement) inline).ContentStart);
            }
            else if (inline is Span)
            {
              for (Inline inline1 = (inline as Span).Inlines.FirstInline; inline1 != null; inline1 = inline1.NextInline)
              {
                // As in the image scan, a chart inside a span is mapped to the span's start
                // pointer.
                if (inline1 is InlineUIContainer && (inline1 as InlineUIContainer).Child is MyChart && start.CompareTo(((TextElement) (inline1 as InlineUIContainer)).ContentStart) <= 0 && end.CompareTo(((TextElement) (inline1 as InlineUIContainer)).ContentEnd) >= 0 && !chart.ContainsKey((inline1 as InlineUIContainer).Child as MyChart))
                  chart.Add((inline1 as InlineUIContainer).Child as MyChart, ((TextElement) inline).ContentStart);
              }
            }
          }
        }
      }
      return chart;
    }

    /// <summary>
    /// Keys are the Tag strings. Dictionary.Add throws ArgumentException if two matched elements
    /// share the same tag text.
    /// </summary>
    public Dictionary<string, object> GetTableAndDataGridObjects(TextRange currentSelection)
    {
      TextPointer start = currentSelection.Start;
      TextPointer end = currentSelection.End;
      Dictionary<string, object> tableAndDataGridObjects = new Dictionary<string, object>();
      if (start == null || end == null)
        return (Dictionary<string, object>) null;
      if (start.Paragraph != null)
      {
        Paragraph paragraph = start.Paragraph;
        while (paragraph != null && ((TextElement) paragraph).ContentStart.CompareTo(end) < 0)
        {
          foreach (Inline inline in paragraph.Inlines)
          {
            if (inline is Figure figure)
            {
              // A figure with its own Tag is recorded whole, and its inner tables are not
              // examined. An untagged figure contributes each of its tagged tables instead.
              if (inline.Tag != null)
                tableAndDataGridObjects.Add(inline.Tag.ToString(), (object) figure);
              else if (figure.Blocks != null)
              {
                foreach (Block block in figure.Blocks)
                {
                  if (block is Table table && table.Tag != null)
                    tableAndDataGridObjects.Add(table.Tag.ToString(), (object) table);
                }
              }
            }
          }
          // The walk moves on by taking the next insertion position after this paragraph's end,
          // rather than NextBlock. This lets it reach paragraphs that are not direct siblings.
          TextPointer contentEnd = ((TextElement) paragraph).ContentEnd;
          TextPointer nextInsertionPosition = contentEnd.GetNextInsertionPosition(LogicalDirection.Forward);
          // The walk ends when there is no next position, when that position is not inside a
          // Paragraph, or when it is still in the same paragraph. The last case prevents an
          // endless loop.
          paragraph = nextInsertionPosition == null || paragraph == nextInsertionPosition.Paragraph ? (Paragraph) null : nextInsertionPosition.Paragraph;
        }
      }
      return tableAndDataGridObjects;
    }

    /// <summary>
    /// Follows the same walk and tag rules as GetTableAndDataGridObjects, but stores the start
    /// pointer of each figure or table instead of the element.
    /// </summary>
    public Dictionary<string, TextPointer> GetTableAndDataGrid(
      TextRange currentSelection)
    {
      TextPointer start = currentSelection.Start;
      TextPointer end = currentSelection.End;
      Dictionary<string, TextPointer> tableAndDataGrid = new Dictionary<string, TextPointer>();
      if (start == null || end == null)
        return (Dictionary<string, TextPointer>) null;
      if (start.Paragraph != null)
      {
        Paragraph paragraph = start.Paragraph;
        while (paragraph != null && ((TextElement) paragraph).ContentStart.CompareTo(end) < 0)
        {
          foreach (Inline inline in paragraph.Inlines)
          {
            if (inline is Figure figure)
            {
              if (inline.Tag != null)
                tableAndDataGrid.Add(inline.Tag.ToString(), ((TextElement) figure).ContentStart);
              else if (figure.Blocks != null)
              {
                foreach (Block block in figure.Blocks)
                {
                  if (block is Table table && table.Tag != null)
                    tableAndDataGrid.Add(table.Tag.ToString(), ((TextElement) table).ContentStart);
                }
              }
            }
          }
          TextPointer contentEnd = ((TextElement) paragraph).ContentEnd;
          TextPointer nextInsertionPosition = contentEnd.GetNextInsertionPosition(LogicalDirection.Forward);
          paragraph = nextInsertionPosition == null || paragraph == nextInsertionPosition.Paragraph ? (Paragraph) null : nextInsertionPosition.Paragraph;
        }
      }
      return tableAndDataGrid;
    }

    /// <summary>
    /// A XAML round trip builds a new FlowDocument object graph, so changes to the copy do not
    /// touch the live editor document. CleanupParallelDataLists runs first, before serialization.
    /// </summary>
    public FlowDocument CopyFlowDocument()
    {
      this.CleanupParallelDataLists();
      string s = XamlWriter.Save((object) this.TextEditor.Document);
      new StringWriter().Write(s);
      return (FlowDocument) XamlReader.Load(XmlReader.Create((TextReader) new StringReader(s)));
    }

    /// <summary>
    /// Serializes the full document range in the WPF Xaml data format and decodes the bytes as
    /// UTF-8. If TextRange.Save throws, the stream is disposed and the exception propagates.
    /// </summary>
    public string DebugXAMLContents()
    {
      string str = "\n<FlowDocument xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\">Error: Invalid content!</FlowDocument>";
      TextRange textRange = new TextRange(this.TextEditor.Document.ContentStart, this.TextEditor.Document.ContentEnd);
      MemoryStream memoryStream = new MemoryStream();
      try
      {
        textRange.Save((Stream) memoryStream, DataFormats.Xaml);
        str = Encoding.UTF8.GetString(memoryStream.ToArray());
      }
      finally
      {
        memoryStream?.Dispose();
      }
      return str;
    }

    /// <summary>
    /// A document without a Path is silently not saved. One that has a path but no file yet goes
    /// through SaveAs instead.
    /// </summary>
    public override void Save()
    {
      if (this.Path == null)
        return;
      if (!this.HasFile)
      {
        this.SaveAs();
        return;
      }
      try
      {
        if (this.IsDirty)
        {
          TextRange textRange = new TextRange(this.TextEditor.Document.ContentStart, this.TextEditor.Document.ContentEnd);
          // The returned XAML is not used, but any exception it raises is caught by the handler
          // below and aborts the save.
          this.DebugXAMLContents();
          // A failed tag check only logs a warning, and the save continues. The check is skipped
          // while changes are suppressed.
          if (!this.isChangeSuppressed && !Editors.Controls.Validation.TagsValidationRules.ValScript(textRange.Text, false, true, true))
            Logger.Log(LogLevel.MessageSeverity.Warning, new MessageData(string.Format(StringTable.ReportInvalidTag, (object) this.Name), this.FullNameDocument, this.GetEditorReference()));
          MemoryStream memoryStream = new MemoryStream();
          // documentBytes is refreshed only when the document is dirty. A clean save reuses the
          // bytes from the last dirty save.
          XamlWriter.Save((object) this.TextEditor.Document, (Stream) memoryStream);
          memoryStream.Seek(0L, SeekOrigin.Begin);
          this.documentBytes = memoryStream.ToArray();
        }
        // BuildDll runs on every save, dirty or not, before base.Save. IsDirty is cleared only
        // when both calls succeed.
        this.BuildDll(false);
        base.Save();
        this.IsDirty = false;
      }
      catch (Exception ex)
      {
        // Failures are shown to the user as a notification and are not rethrown. IsDirty keeps its
        // value, so the document still counts as unsaved.
        WPFHelpers.MockHelper.Mock.notification.Show(string.Format(StringTable.AbstractDocument_Save_Exception_Alert, (object) ex.ToString()));
      }
    }
  }
}
