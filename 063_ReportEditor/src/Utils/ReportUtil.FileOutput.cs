/*
 * Writes a prepared report to disk in the format chosen by the file name's extension.
 * ProcessFileOutput resolves and checks the target path, then holds a named system mutex keyed by
 * that path while it writes. TXT and CSV are written from the document's plain text, and RTF from
 * generated RTF. PDF and HTML are made by converting that RTF to HTML, which
 * WrapHtmlWithTableStyles wraps in a page with per-table CSS built from the report's table
 * alignment and grid-line lists. Errors raised while writing are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Documents;
using Kernel.Helpers;
using Object = System.Object;
using RtfPipe;
using Mutex = System.Threading.Mutex;
using OpenHtmlToPdf;
using ConfigSuite.Internationalization;
using Kernel.Messages;
using ConfigSuite.ProjectSettings;
using ReportEditor.Util;

namespace ReportEditor.Utils
{
    public abstract partial class ReportUtil
    {
        #region private methods
        /// <summary>
        /// Builds a complete HTML page around the converted report body, adding one CSS rule per
        /// table that needs a non-default alignment or has its borders hidden.
        /// </summary>
        private static string WrapHtmlWithTableStyles(object text, object tablesInfoObj)
        {
            string styles;
            List<string> aligns;
            List<int> gridLinesVisibility;
            int i;
            int j;

            // Changes the border width unit in the HTML from pt to px.
            text = ((string)text).Replace("border:solid 1pt", "border:solid 1px");
            styles = "";

            // With no table info, both lists stay null and the page gets only the base style
            // rules.
            if (tablesInfoObj != null)
            {
                TablesInfo tablesInfo = (TablesInfo)tablesInfoObj;
                aligns = tablesInfo.Aligns;
                gridLinesVisibility = tablesInfo.GridLinesVisibility;
            }
            else
            {
                aligns = null;
                gridLinesVisibility = null;
            }

            if (aligns != null)
            {
                // List index i targets the (i+1)th table, because nth-of-type counts from 1. For
                // example, aligns ["Left","Center"] adds a rule only for table:nth-of-type(2).
                // Values other than Center and Right add nothing.
                for (i = 0; i < aligns.Count; i++)
                {
                    string align = aligns[i];

                    if (align == "Center")
                    {
                        styles += " table:nth-of-type(" + (i + 1) + ") { margin: auto!important; } ";
                    }
                    else if (align == "Right")
                    {
                        styles += " table:nth-of-type(" + (i + 1) + ") { margin: auto 0 auto auto!important; } ";
                    }
                }
            }

            if (gridLinesVisibility != null)
            {
                for (j = 0; j < gridLinesVisibility.Count; j++)
                {
                    // Any nonzero entry removes that table's outer border. A zero entry keeps the
                    // base 1px border.
                    if (gridLinesVisibility[j] != 0)
                    {
                        styles += "table:nth-of-type(" + (j + 1) + ") { border: 0px;} ";
                    }
                }
            }

            // The base rules come before the per-table rules, so for equal selectors the later
            // per-table rules win.
            return "<!DOCTYPE html><html><head><meta charset='UTF-8'/><style> table, th, td { border: 1px solid; border-collapse: collapse; } div { white-space: pre-wrap; tab-size: 15; } " + styles + "</style><title>QUAMELIN SmartView</title></head><body>" + (string)text + "</body> </html>";
        }
        #endregion

        /// <summary>
        /// Steps run in a fixed order: prepare the report, resolve the path, validate name, format
        /// and folder, then write under the mutex. Each validation failure logs and returns without
        /// writing anything.
        /// </summary>
        public static void ProcessFileOutput(ReportInfo reportInfo, bool fromTimer)
        {
            List<Table> tableCollection = new List<Table>();
            string fileName;
            string onlyFileName;
            string fileFormat;
            string errorMessage;
            Mutex mutex;
            bool wasCreated;
            FileInfo file;
            eReportOrientation orientation;
            PaperSize size;
            string rtf;
            byte[] pdf;
            string txt;

            reportInfo = ReportUtil.PrepareReportInfo(reportInfo, ref tableCollection, true, true);
            fileName = reportInfo.fileName;

            // A relative file name is resolved against the document's folder. If the URI cannot be
            // built, the path is logged as invalid.
            if (reportInfo.doc.IsRelativePath)
            {
                try
                {
                    fileName = new Uri(new Uri(reportInfo.doc.Folder), reportInfo.fileName).LocalPath;
                }
                catch
                {
                    ReportUtil.LogInvalidSavePath(reportInfo.fileName);
                    return;
                }
            }

            if (string.IsNullOrEmpty(fileName))
            {
                errorMessage = string.Format(StringTable.Report_OpenFile, fileName);
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.Reports, errorMessage);
                return;
            }

            file = new FileInfo(fileName);

            // A file that exists and is in use is skipped with a warning instead of being
            // overwritten.
            if (file.Exists && IsFileInUse(fileName))
            {
                errorMessage = string.Format(StringTable.Report_OpenFile, fileName);
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.Reports, errorMessage);
                return;
            }

            // Only the part after the last backslash is checked for a dot, so a dot in a folder
            // name does not count as an extension.
            onlyFileName = fileName.Substring(fileName.LastIndexOf('\\') + 1);

            if (onlyFileName.LastIndexOf('.') == -1)
            {
                ReportUtil.LogInvalidSavePath(fileName);
                return;
            }

            // The format is the upper-cased text after the last dot. For example, report.pdf gives
            // PDF.
            fileFormat = fileName.Substring(fileName.LastIndexOf('.') + 1).ToUpper();

            if (!IsValidFormat(fileFormat))
            {
                ReportUtil.LogInvalidSavePath(fileName);
                return;
            }

            if (!IsParentDirectoryValid(fileName))
            {
                // When called from the timer, an invalid parent directory is skipped without
                // logging.
                if (!fromTimer)
                {
                    ReportUtil.LogInvalidSavePath(fileName);
                }
                return;
            }

            mutex = null;

            try
            {
                try
                {
                    // Backslashes are replaced because a mutex name treats them as namespace
                    // separators. The constructor requests initial ownership. If the mutex already
                    // existed, WaitOne blocks until the other holder releases it, so only one
                    // writer at a time targets this path.
                    mutex = new Mutex(true, fileName.Replace("\\", "/"), out wasCreated);
                    if (!wasCreated)
                    {
                        mutex.WaitOne();
                    }

                    if (fileFormat == "TXT")
                    {
                        SaveTextFile(fileName, new TextRange(reportInfo.fd.ContentStart, reportInfo.fd.ContentEnd).Text, null);
                        // Returning here still passes through the finally block, so the mutex is
                        // released.
                        return;
                    }

                    if (fileFormat == "CSV")
                    {
                        FormatCsvLines(new TextRange(reportInfo.fd.ContentStart, reportInfo.fd.ContentEnd).Text, fileName);
                        return;
                    }

                    GenerateRtf(reportInfo, out rtf);
                    // The $$sp placeholder becomes a space for every RTF-based format.
                    rtf = rtf.Replace("$$sp", " ");

                    if (fileFormat == "RTF")
                    {
                        // RTF and PDF insert different default tab widths at the same fixed offset
                        // in the RTF text.
                        rtf = rtf.Replace("$$tb", "\\tab ").Replace("$$*", "$$").Insert(11, "\\deftab1100");
                        SaveTextFile(fileName, rtf, null);
                    }
                    else if (fileFormat == "PDF")
                    {
                        rtf = rtf.Replace("$$tb", "\\tab ").Replace("$$*", "$$").Insert(11, "\\deftab1000");

                        orientation = reportInfo.doc.Orientation;

                        // Any page size other than Letter falls back to A4, with the rotated
                        // variant used for landscape.
                        if (reportInfo.doc.PageSize != eReportPageSize.Letter)
                        {
                            size = orientation == eReportOrientation.Portrait ? PaperSize.A4 : PaperSize.A4Rotated;
                        }
                        else
                        {
                            size = orientation == eReportOrientation.Portrait ? PaperSize.Letter : PaperSize.LetterRotated;
                        }

                        pdf = Pdf
                          .From(WrapHtmlWithTableStyles(Rtf.ToHtml(rtf), reportInfo.tablesInfo))
                          .OfSize(size)
                          .Content();

                        File.WriteAllBytes(fileName, pdf);
                    }
                    else if (fileFormat == "HTML")
                    {
                        txt = Rtf.ToHtml(rtf);
                        // For HTML, $$tb becomes a tab character after wrapping, whereas RTF and
                        // PDF turn it into an RTF tab beforehand.
                        txt = WrapHtmlWithTableStyles(txt, reportInfo.tablesInfo).Replace("$$tb", "\t").Replace("$$*", "$$");
                        File.WriteAllText(fileName, txt);
                    }
                }
                catch (Exception ex)
                {
                    // Only the bare file name goes into the logged error, together with the
                    // exception message.
                    errorMessage = string.Format(ConfigSuite.Internationalization.StringTable.Report_Error_OnGenerate, onlyFileName, ex.Message);
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Reports, errorMessage);
                }
            }
            finally
            {
                // The mutex stays null if its constructor threw, so there is nothing to release in
                // that case.
                if (mutex != null)
                {
                    mutex.ReleaseMutex();
                    mutex.Dispose();
                }
            }
        }
    }
}
