/*
 * Code-behind for the report editor view that sets the flow document's page width from the
 * report's output target, lets the user pick printer settings and saves them back to the report,
 * and keeps chart containers in the document in step with the report's chart collection. The
 * page-width path runs on load: the size and orientation come from the document's own settings for
 * file output or from the stored printer DEVMODE for printer output, then feed SetPageWidth. The
 * chart handlers share the focusedChart and _selectedChart fields, which HasChartAtSelection and
 * the selection code set and ClearSelection resets.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Documents;
using Editors;
using ReportEditor.Objects;
using WPFHelpers.Utils;

namespace ReportEditor
{
    public partial class ReportView : ScrollViewer, INotifyPropertyChanged, IView, ISelectable, IDisposable
    {
        /// <summary>
        /// Compared against the stored DEVMODE fields dmPaperSize and dmOrientation, and passed as
        /// the GetDeviceCaps index, in the handlers below.
        /// </summary>
        private const int DmPaperLetter = 1;
        private const int DmOrientLandscape = 2;
        private const int LogPixelsX = 88;

        #region private members
        private void OnObjectSearchPopulating(Object sender, PopulatingEventArgs e)
        {
            autoCompleteBox.ItemsSource = objectsList;
            suppressEvents = true;

            if (autoCompleteBox == null)
                return;

            // suppressEvents stays true while the list is populated, so handlers that check it can
            // ignore changes raised by PopulateComplete.
            autoCompleteBox.PopulateComplete(true);
            suppressEvents = false;

            // With no objects left to offer, the auto-complete box is detached rather than left
            // showing an empty list.
            if (objectsList.Count == 0)
                DetachAutoComplete();
        }

        private void ClearSelection(Object sender, RoutedEventArgs e)
        {
            // UpdateAdorners runs before the chart and image fields are cleared.
            UpdateAdorners();
            chartImage = null;
            _selectedImage = null;
            activeChart = null;
            _selectedChart = null;
        }

        public void ReportView_Loaded(Object sender, EventArgs e)
        {
            // A4 portrait is the default, kept for any output that is neither File nor Printer and
            // for any setting that does not match.
            eReportPageSize size = eReportPageSize.A4;
            eReportOrientation orientation = eReportOrientation.Portrait;

            if (reportDocument.Output == eReportOutput.File)
            {
                if (reportDocument.PageSize == eReportPageSize.Letter)
                    size = eReportPageSize.Letter;
            }
            else if (reportDocument.Output == eReportOutput.Printer && reportDocument.RPrinterSettings.devMode.dmPaperSize == DmPaperLetter)
                size = eReportPageSize.Letter;

            if (reportDocument.Output == eReportOutput.File)
            {
                if (reportDocument.Orientation == eReportOrientation.Landscape)
                    orientation = eReportOrientation.Landscape;
            }
            else if (reportDocument.Output == eReportOutput.Printer && reportDocument.RPrinterSettings.devMode.dmOrientation == DmOrientLandscape)
                orientation = eReportOrientation.Landscape;

            SetPageWidth(orientation, size);
        }

        /// <summary>
        /// Takes value in units of 1/1440 inch and returns device pixels, e.g. 14400 at 96 pixels
        /// per inch gives 14400 * 96 / 1440 = 960; multiplying before the integer division keeps
        /// the fraction until the end, which truncates.
        /// </summary>
        private int GetScaledPageWidth(int value, System.Drawing.Printing.PrinterSettings settings, IntPtr hdc)
        {
            int aNumberOfPixelsPerInchX = ReportHelper.GetDeviceCaps(hdc, LogPixelsX);
            int aPxMultiplier = 1440; // this is standard in win api - used to scale later.
            int result;
      
            result = value * aNumberOfPixelsPerInchX / aPxMultiplier;

            return result;
        }

        /// <summary>
        /// Any orientation and size pair other than the four handled leaves the current PageWidth
        /// unchanged.
        /// </summary>
        public void SetPageWidth(eReportOrientation orientation, eReportPageSize pageSize)
        {
            if (orientation == eReportOrientation.Portrait)
            {
                if (pageSize == eReportPageSize.Letter)
                {
                    rtbReport.Document.PageWidth = 753d;
                }
                else if (pageSize == eReportPageSize.A4)
                {
                    rtbReport.Document.PageWidth = 737d;
                }
            }
            else if (orientation == eReportOrientation.Landscape)
            {
                if (pageSize == eReportPageSize.Letter)
                {
                    rtbReport.Document.PageWidth = 1002d;
                }
                else if (pageSize == eReportPageSize.A4)
                {
                    rtbReport.Document.PageWidth = 1065d;
                }
            }
        }

        private void PrintReport(object sender, RoutedEventArgs e)
        {
            System.Drawing.Printing.PrinterSettings ps;
            ReportHelper.PRINTDLG pd;

            ps = new System.Drawing.Printing.PrinterSettings();
            // Starts from the settings stored with the report, so the DEVMODE and DEVNAMES handles
            // reflect its current printer.
            reportDocument.RPrinterSettings.GetPrinterSettings(ref ps);

            pd = new ReportHelper.PRINTDLG();
            pd.lStructSize = Marshal.SizeOf(pd);
            pd.hDevMode = ps.GetHdevmode();
            pd.hDevNames = ps.GetHdevnames();
            // PD_PRINTSETUP | PD_USEDEVMODECOPIESANDCOLLATE | PD_HIDEPRINTTOFILE
            pd.Flags = 0x140040;
            pd.nCopies = 1;
            // The page range fields use 65535, the largest value they accept.
            pd.nFromPage = 65535;
            pd.nToPage = 65535;
            pd.nMinPage = 1;
            pd.nMaxPage = 65535;

            //Set initial values
            DEVMODE_TYPE dt = new DEVMODE_TYPE();
            Marshal.PtrToStructure(ReportHelper.GlobalLock(pd.hDevMode), dt);

            System.Windows.Forms.PrintDialog dialog = new System.Windows.Forms.PrintDialog();
            dialog.UseEXDialog = true;
            dialog.AllowPrintToFile = false;

            // On cancel the stored settings and the dirty flag are left untouched.
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            ps = dialog.PrinterSettings;
            // The settings returned by the dialog replace the stored ones, and the report is
            // marked dirty so the change is saved.
            reportDocument.RPrinterSettings.SetPrinterSettings(ps);
            reportDocument.IsDirty = true;
        }
        
        #endregion private members

        #region private methods
        bool HasChartAtSelection()
        {
            // When several charts are at the selection, the last non-null one wins; focusedChart
            // becomes null if the document has no chart with that name, and keeps its earlier
            // value when the selection holds no chart.
            foreach (MyChart chart in reportDocument.GetChart(rtbReport.Selection).Keys.ToList())
            {
                if (chart != null)
                {
                    focusedChart = reportDocument.Charts.FirstOrDefault(c => c.Name == chart.Name);
                }
            }
            return focusedChart != null;
        }

        private void OnChartsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Changes raised while the document is cleaning its parallel lists are ignored here.
            if (reportDocument.isCleaningParallelLists)
                return;
            IEnumerator<Block> enumerator;
            if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Reset)
            {
                // The enumerator is taken by hand so the finally block can dispose it even if
                // removing a container throws.
                enumerator = rtbReport.Document.Blocks.GetEnumerator();

                try
                {
                    InlineUIContainer view = null;

                    Paragraph par;
                    while (enumerator.MoveNext())
                    {
                        Block block = enumerator.Current;

                        if (block is Paragraph == false)
                            continue;

                        par = (Paragraph)block;

                        view = null;
                        // The container to remove is chosen from focusedChart first, then
                        // _selectedChart, not from the event's removed items; with neither set,
                        // nothing is removed.
                        if (focusedChart != null)
                            view = FindChartContainer(focusedChart.Name);
                        else if (_selectedChart != null)
                            view = FindChartContainer(_selectedChart.Name);

                        if (view == null)
                            continue;

                        if (par.Inlines.Contains(view))
                        {
                            ((Chart)view.Child).Series.Clear();
                            par.Inlines.Remove(view);
                            break;
                        }
                    }
                }
                finally
                {
                    if (enumerator != null)
                        enumerator.Dispose();
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // On Add the same field order picks the chart whose container EnsureChart should
                // create, passing false as its second argument.
                if (focusedChart != null)
                    EnsureChart(focusedChart, false);
                else if (_selectedChart != null)
                    EnsureChart(_selectedChart, false);
            }
        }
        #endregion
    }
}
