/*
 * Runtime report helpers. They load stored XAML into a RichTextBox range, and pull Expr<...>
 * snippets and @-prefixed tag references out of plain text. They also collect the positions and
 * grid-line settings of tables placed in figures, and print a report. PrintReport gives the
 * document and the DTO a random PDF path in the report folder, then calls ProcessFileOutput. After
 * that it either moves the file to a name derived from the document, for printers whose name
 * contains pdf or xps, or passes it to an external command-line viewer and deletes it. A
 * dispatcher-timer handler stops its timer and pumps pending UI events.
 */
using System.Text.RegularExpressions;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using ReportEditor.Objects;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using WPFHelpers;
using TablesInfo = ReportEditor.Util.TablesInfo;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;
using Mock = WPFHelpers.MockHelper.Mock;

// ReSharper disable InconsistentNaming

namespace ReportEditor.Utils
{
    /// <summary>
    /// Clase estática para uso desde tipos del Report en tiempo de ejecución (RExt, Print?
    /// </summary>
    public abstract partial class ReportUtil
    {
        /// <summary>
        /// Tick handler: stops the sending timer through the application dispatcher, so the tick
        /// does its work once per start, then pumps pending events.
        /// </summary>
        private static void RunOnDispatcherTimer(object sender, object eventargs)
        {
            try
            {
                // A sender that is not a DispatcherTimer stops nothing, but events are still
                // pumped below.
                var t = sender as DispatcherTimer;
                if (t != null)
                {
                    Application.Current.Dispatcher.Invoke(() => t.Stop());
                }
            }
            catch (Exception)
            {
                // ignored
            }
            // Runs outside the try, so events are pumped even when stopping the timer throws.
            WPFHelper.DoEvents();
        }

        /// <summary>
        /// Builds a range over the whole RichTextBox document and loads the stored FDocument bytes
        /// into it as XAML, replacing the current content. On any load failure the document
        /// regenerates its flow content, is marked dirty and is saved. The returned range is not
        /// reloaded after that fallback.
        /// </summary>
        public static TextRange GetTextRange(ReportDocument doc, RichTextBox rtb)
        {
            TextRange textRange;
            textRange = new TextRange(rtb.Document.ContentStart, rtb.Document.ContentEnd);
            try
            {
                // The using declaration disposes the stream at the end of the try block.
                using var m = new MemoryStream(doc.FDocument);
                textRange.Load(m, DataFormats.Xaml);
            }
            catch 
            {
                doc.LoadFlowDocumentContent();
                doc.IsDirty = true;
                doc.Save();
            }
            return textRange;
        }

        /// <summary>
        /// Maps each distinct Expr&lt;...&gt; match text, including the Expr&lt; and &gt; wrapper,
        /// to a logical expression whose SourceCode is the inner text. Each new expression is also
        /// added as a unit of a compiler created here. Every expression gets the same name: the
        /// compiled group name of the document plus _Enable.
        /// </summary>
        public static Dictionary<string, ILogicalExpr>
            GetExpressionDictionary(ReportDocument doc, string plainText, LogicalFactory lfactory)
        {
            // The lazy quantifier stops at the first '>' and the class excludes line breaks, so
            // "Expr<a>b>" yields "a" and an expression never spans lines.
            string regexExpr = @"Expr<[^\r\n]*?>";
            var expressions = new Dictionary<string, ILogicalExpr>();
            var rx = new Regex(regexExpr);
            var matches = rx.Matches(plainText);
            if (matches.Count > 0)
            {
                var compiler = lfactory.CreateCompiler(true);
                // Each pass re-matches from the start of plainText, which works because the
                // handled text is removed at the end of the pass. Replace removes every identical
                // occurrence, so for "Expr<a> Expr<a> Expr<b>" pass one takes "a" and drops both
                // copies, pass two takes "b" and pass three finds nothing.
                foreach (Match match in matches)
                {
                    var expr = lfactory.CreateExpr(Paths.ReturnCompiledGroupName(doc.FullName, doc.Editor.DocDirectory) + "_Enable", false);
                    var reExtractExpr = new Regex("Expr<([^\r\n]*?)>");
                    var mExtractedExpr = reExtractExpr.Match(plainText);
                    // Non-short-circuit '&' evaluates both sides. A failed match still returns an
                    // empty group, so this does not throw. "Expr<>" is removed from the text but
                    // not added.
                    if (mExtractedExpr.Success & mExtractedExpr.Groups[1].Value.Length > 0)
                    {
                        expr.SourceCode = mExtractedExpr.Groups[1].Value;
                        if (!expressions.ContainsKey(mExtractedExpr.Value))
                        {
                            expressions.Add(mExtractedExpr.Value, expr);
                            compiler.Units.Add(expr);
                        }
                        plainText = plainText.Replace(mExtractedExpr.Value, "");
                    }
                    else if (mExtractedExpr.Success)
                    {
                        plainText = plainText.Replace(mExtractedExpr.Value, "");
                    }
                }                
            }
            return expressions;
        }

        public static List<string> GetTagList(string plainText)
        {
            Regex reTags = new Regex(@"@[_A-Za-z]([_A-Za-z0-9]*(\[[0-9]+(,\s?[0-9]+){0,2}\])?)(\.[_A-Za-z]([_A-Za-z0-9]*(\[[0-9]+(,\s?[0-9]+){0,2}\])?))*");
            var tagMatches = reTags.Matches(plainText);
            var tags = new List<string>();
            if (tagMatches.Count > 0)
            {
                // Replaces one empty list with another, so the result is the same either way.
                tags = new List<string>();
                foreach (Match m in tagMatches)
                {
                    tags.Add(m.Value);
                }
            }
            return tags;
        }

        /// <summary>
        /// Scans only top-level paragraphs, looking for tables inside figures placed directly in
        /// the paragraph or directly inside a Span. Each table adds a position string for its
        /// figure anchor. A grid-line value is added only when an RDataGrid whose Name equals the
        /// table Tag text has a Config, so the two lists can differ in length and need not line up
        /// by index.
        /// </summary>
        public static TablesInfo GetTablesInfo(BlockCollection blocks, List<RDataGrid> rDataGrids)
        {
            var posiciones = new List<string>();
            var lineasGrid = new List<int>();
            foreach (Block block in blocks)
            {
                if (block is Paragraph p)
                {
                    foreach (Inline inline in p.Inlines)
                    {
                        if (inline is Figure figure)
                        {
                            foreach (Block blocket in figure.Blocks)
                            {
                                // Every table block of a paragraph-level figure is considered,
                                // unlike the Span case below.
                                if (blocket is Table table)
                                {
                                    var dg = rDataGrids.FirstOrDefault(w => w.Name == table.Tag?.ToString());
                                    if (dg != null && dg.Config != null)
                                    {
                                        lineasGrid.Add(dg.Config.GridLinesVisibility);
                                    }
                                    // ContentLeft, ContentCenter and ContentRight match no case
                                    // and add no position. All Column anchors, including
                                    // ColumnCenter and ColumnRight, map to "Left".
                                    switch (((Figure) inline).HorizontalAnchor)
                                    {
                                        case FigureHorizontalAnchor.PageCenter:
                                            posiciones.Add("Center");
                                            break;
                                        case FigureHorizontalAnchor.PageLeft:
                                        case FigureHorizontalAnchor.ColumnLeft:
                                        case FigureHorizontalAnchor.ColumnCenter:
                                        case FigureHorizontalAnchor.ColumnRight:
                                            posiciones.Add("Left");
                                            break;
                                        case FigureHorizontalAnchor.PageRight:
                                            posiciones.Add("Right");
                                            break;
                                    }
                                }
                            }
                        }                        
                        else if (inline is Span)
                        {
                            // Walks only the direct children of the Span, so figures inside nested
                            // spans are not found.
                            for (var child = ((Span)inline).Inlines.FirstInline; child != null; child = child.NextInline)
                            {
                                if (child is Figure spanFigure)
                                {
                                    // Only the first block of a figure inside a Span is checked
                                    // for a table.
                                    if (spanFigure.Blocks.FirstBlock is Table table)
                                    {
                                        var dg = rDataGrids.FirstOrDefault(w =>
                                            w.Name == table.Tag?.ToString());
                                        if (dg != null && dg.Config != null)
                                        {
                                            lineasGrid.Add(dg.Config.GridLinesVisibility);
                                        }
                                        switch (spanFigure.HorizontalAnchor)
                                        {
                                            case FigureHorizontalAnchor.PageCenter:
                                                posiciones.Add("Center");
                                                break;
                                            case FigureHorizontalAnchor.PageLeft:
                                            case FigureHorizontalAnchor.ColumnLeft:
                                            case FigureHorizontalAnchor.ColumnCenter:
                                            case FigureHorizontalAnchor.ColumnRight:
                                                posiciones.Add("Left");
                                                break;
                                            case FigureHorizontalAnchor.PageRight:
                                                posiciones.Add("Right");
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return new TablesInfo(posiciones, lineasGrid);
        }

        /// <summary>
        /// Método estático para imprimir un report.
        /// </summary>
        /// <param name="reportInfo">DTO específico para dialogar entre el editor y el PrintDocument propiamente dicho!</param>
        public static void PrintReport(ReportInfo reportInfo) {
            try
            {
                var doc = reportInfo.doc;
                // GetRandomFileName returns an 8.3 name; everything up to and including the last
                // dot is kept and PDF is appended, so "k3f9a2bq.x1z" becomes "k3f9a2bq.PDF".
                string filename = Path.GetRandomFileName();
                filename = filename.Substring(0, filename.LastIndexOf('.') + 1) + "PDF";
                var output = Path.Combine(Paths.ReportPath, filename);
                // The document and the DTO both carry this path. The move or print step below
                // expects a file here once ProcessFileOutput returns.
                doc.FileName = output;
                reportInfo.fileName = output;
                var printerSettings = doc.RPrinterSettings;

                // Paper size 1 selects Letter and any other value falls back to ISO A4.
                // Orientation 2 selects landscape and any other value selects portrait.
                var paperSize = printerSettings.devMode.dmPaperSize;
                var paperOrientation = printerSettings.devMode.dmOrientation;

                // Convert to a print ticket.
                PrintTicket pt = new PrintTicket();
                if (paperSize == 1 /*Letter*/)
                {
                  pt.PageMediaSize = new PageMediaSize(PageMediaSizeName.NorthAmericaLetter);
                  if (paperOrientation == 2 /*Landscape*/)
                  {
                    pt.PageOrientation = PageOrientation.Landscape;
                  }
                  else
                  {
                    pt.PageOrientation = PageOrientation.Portrait;
                  }
                } else
                {
                  pt.PageMediaSize = new PageMediaSize(PageMediaSizeName.ISOA4);
                  if (paperOrientation == 2 /*Landscape*/)
                  {
                    pt.PageOrientation = PageOrientation.Landscape;
                  }
                  else
                  {
                    pt.PageOrientation = PageOrientation.Portrait;
                  }
                }

                ProcessFileOutput(reportInfo, false);

                PrintDialog printDialog = new PrintDialog();

                // Copies the stored settings into a PrinterSettings object to read the printer
                // name, which is kept on the shared notification object.
                PrinterSettings printerSetting = new PrinterSettings();
                printerSettings.GetPrinterSettings(ref printerSetting);
                Mock.notification.printerName = printerSetting.PrinterName;

                string printerPath = Mock.notification.printerName;
                string printerName = printerPath, serverPath = null;
                // extract server name from path, then the printer name
                if (printerPath.StartsWith("\\\\"))
                {
                    var i = printerPath.LastIndexOf("\\");
                    serverPath = printerPath.Substring(0, i);
                    printerName = printerPath.Substring(i + 1);
                }

                using PrintServer printServer = new PrintServer(serverPath);
                // Final file name used when the printer is a file printer: the report folder plus
                // the document full name plus ".pdf".
                string outputPath = Path.Combine(Paths.ReportPath, doc.FullNameDocument) + ".pdf";
                using PrintQueue queue = new PrintQueue(printServer, printerName);
                printDialog.PageRangeSelection = PageRangeSelection.AllPages;
                printDialog.UserPageRangeEnabled = true;
                // The ticket is merged with the queue defaults and validated; the validated result
                // becomes the dialog ticket.
                Mock.notification.MergeAndValidatePrintTicket(queue, pt);
                printDialog.PrintTicket = Mock.notification.ValidatedPrintTicket;
                printDialog.PrintQueue = queue;

                // The match is a case-insensitive substring test, so "Microsoft Print to PDF"
                // takes this branch. No physical printing happens; the temporary file is renamed
                // instead.
                if (printerName.Contains("pdf", StringComparison.OrdinalIgnoreCase) ||
                    printerName.Contains("xps", StringComparison.OrdinalIgnoreCase))
                {                    
                    // File.Move throws if the destination exists, so an earlier report with the
                    // same name is deleted first.
                    if (File.Exists(outputPath))
                    {
                        File.Delete(outputPath);
                    }
                    File.Move(output, outputPath);
                    RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Reports, outputPath);
                }
                else
                {
                    // Other printers receive the temporary PDF through an external executable with
                    // -print-to. Double quotes are stripped from the printer name so it can be
                    // wrapped in quotes safely.
                    Process toPDFconvert = new Process();
                    toPDFconvert.StartInfo.FileName = "SumatraPDF.exe";
                    toPDFconvert.StartInfo.Arguments = "-print-to " + "\"" + printerName.Replace("\"", string.Empty) + "\"" + " " + "\"" + output + "\"";
                    toPDFconvert.StartInfo.RedirectStandardError = false;
                    toPDFconvert.StartInfo.RedirectStandardOutput = false;
                    toPDFconvert.StartInfo.UseShellExecute = true;
                    toPDFconvert.Start();
                    // Blocks until the external program exits, so the temporary file is not
                    // deleted while it may still be reading it.
                    toPDFconvert.WaitForExit();
                    toPDFconvert.Dispose();

                    RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Reports,
                        string.Concat("File: ", output, " has been sent to the printer: ", printerName,
                                                                    " and will be deleted."));
                    File.Delete(output);
                    RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Reports, outputPath);
                }
            } catch (Exception ex)
            {
                // Any failure in the steps above, such as an unknown print queue or a missing
                // temporary file, is logged and swallowed; callers receive no error.
                Logger.Log(MessageSeverity.Error, ex);
            }
        }
    }
}
