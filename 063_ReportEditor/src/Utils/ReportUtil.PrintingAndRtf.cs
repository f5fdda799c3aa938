/*
 * Prints a text file line by line to a named printer and exports a report as post-processed RTF
 * text. Printing sets the static reportReader and reportFont, which PrintReportPage then reads for
 * each page raised by PrintDocument.Print, so both must be assigned before printing starts.
 * GenerateRtf builds the report's FlowDocument on the WPF dispatcher, saves it as RTF into a
 * memory stream, then passes the decoded string through a fixed chain of text transforms.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using IWshRuntimeLibrary;
using System.Windows.Controls.DataVisualization.Charting;
using System.Printing;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using System.Windows;
using System.Windows.Documents;
using System.Drawing.Printing;
using System.Drawing;
using Kernel;
using Editors;
using System.Drawing.Text;
using TextBox = System.Windows.Controls.TextBox;
using Label = System.Windows.Controls.Label;
using VerticalAlignment = System.Windows.VerticalAlignment;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using FontFamily = System.Windows.Media.FontFamily;
using Size = System.Windows.Size;
using PointCollection = System.Windows.Media.PointCollection;
using Color = System.Windows.Media.Color;
using Graphics = System.Drawing.Graphics;
using Point = System.Windows.Point;
using SolidColorBrush = System.Windows.Media.SolidColorBrush;
using Font = System.Drawing.Font;
using WpfFontStyle = System.Windows.FontStyle;
using WpfFontWeight = System.Windows.FontWeight;
using WpfFontStyles = System.Windows.FontStyles;
using FontStyle = System.Drawing.FontStyle;
using OpenHtmlToPdf;
using System.Windows.Media;
using System.Windows.Threading;

namespace ReportEditor.Utils
{
    public abstract partial class ReportUtil
    {
        public static void Printing(string filePath, string printerName)
        {
            try
            {
                // Any failure, including a missing file or an unknown printer, ends in the catch
                // below and is shown in a message box rather than thrown.
                reportReader = new StreamReader(filePath);

                try
                {
                    reportFont = new Font("Arial", 10);
                    PrintDocument printDocument = new PrintDocument();
                    printDocument.PrinterSettings.PrinterName = printerName;
                    printDocument.PrintPage += new PrintPageEventHandler(PrintReportPage);
                    // The PrintPage handler reads from reportReader, so the reader stays open
                    // until Print returns and is closed only afterwards in the finally.
                    printDocument.Print();
                }
                finally
                {
                    reportReader.Close();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        static void PrintReportPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            //Variaveis
            float PageY;
            int cont = 0;
            float LeftMargin;
            float linhasPorPagina;
            float TopMargin;
            TopMargin = e.MarginBounds.Top;
            //Altura da pagina para aceitar as linhas
            linhasPorPagina = e.MarginBounds.Height / reportFont.GetHeight(e.Graphics);
            //inicio da linha
            LeftMargin = e.MarginBounds.Left;
            string line = null;
            // The reader keeps its position between calls, so each page continues where the
            // previous one stopped; with 56.25 the loop runs for cont 0 through 56.
            while (cont < linhasPorPagina && ((line = reportReader.ReadLine()) != null))
            {
                PageY = TopMargin + (cont * reportFont.GetHeight(e.Graphics));
                e.Graphics.DrawString(line, reportFont, System.Drawing.Brushes.Black, LeftMargin, PageY, new System.Drawing.StringFormat());
                cont++;
            }
            // Another page is requested whenever the last line read was not null, that is,
            // whenever the loop stopped because the page was full.
            e.HasMorePages = (line == null) ? false : true;
        }

        /// <summary>
        /// Holds the report and output stream so the dispatcher lambda and the code after it use
        /// the same objects.
        /// </summary>
        private class ReportRenderState
        {
            public ReportInfo Report;
            public MemoryStream OutputStream;
        }

        public static void GenerateRtf(ReportInfo reportInfo, out string treatedRtfText)
        {
            var dataStruct = new ReportRenderState();
            dataStruct.OutputStream = new MemoryStream();
            string rtfText = "";
            dataStruct.Report = reportInfo;
            try
            {
                // FlowDocument and TextRange are WPF objects, so they are built on the UI
                // dispatcher; Invoke waits, so the stream is filled before it is read below.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    FlowDocument flowDocument = WRichTextBox.PaginateReport(dataStruct.Report, out VisualCollection headerItems, out VisualCollection footerItems);

                    // Replaces the document and overwrites the header and footer collections
                    // produced by PaginateReport.
                    flowDocument = WRichTextBox.UpdateReferences(flowDocument, dataStruct.Report, out headerItems, out footerItems);

                    TextRange textRange = new TextRange(flowDocument.ContentStart, flowDocument.ContentEnd);
                    textRange.Save(dataStruct.OutputStream, DataFormats.Rtf);
                }));
                // The saved RTF bytes are decoded as UTF-8 before the string transforms run in
                // this fixed order.
                rtfText = System.Text.Encoding.UTF8.GetString(dataStruct.OutputStream.ToArray());
                rtfText = ApplyPaperSize(rtfText, dataStruct.Report.doc.Orientation == eReportOrientation.Portrait, dataStruct.Report.doc.PageSize == eReportPageSize.A4);
                rtfText = RestoreRtfTables(rtfText);
                rtfText = FixBulletGlyph(rtfText);
                rtfText = AdjustListIndent(rtfText);
                rtfText = InjectHeaderStyles(rtfText);
                treatedRtfText = ApplyTableAlignment(rtfText, dataStruct.Report);
            }
            finally
            {
                // Disposed even when the export or a transform throws; treatedRtfText is then
                // never assigned and the exception propagates.
                if (dataStruct.OutputStream != null)
                    dataStruct.OutputStream.Dispose();
            }
        }
    }
}
