/*
 * Undoes or redoes a page-setup change. The constructor records the document, its printer settings
 * and the raw device buffers. Restore writes the stored buffers back onto the document's printer
 * settings. It then maps the stored paper size and orientation codes to the editor's page size and
 * orientation, and asks the report view to set the page width from them.
 */
namespace ReportEditor.Mementos.PageSetup
{
    using Memento;
    using System;
    using System.Collections;

    internal class PageSetupMemento : ReportMemento
    {
        private Object document;
        private Object pageSize;
        private Object reportView;
        private Object printerSettings;
        private Object devNames;
        private Object devMode;
        public PageSetupMemento(ReportDocument doc,
            ReportPrinterSettings pageSize, ReportView reportView)
        {
            this.document = doc;
            // A new PrinterSettings object is filled through GetPrinterSettings when the step is
            // made, so it holds the settings as they were at that moment.
            System.Drawing.Printing.PrinterSettings settings = new System.Drawing.Printing.PrinterSettings();
            pageSize.GetPrinterSettings(ref settings);
            this.printerSettings = settings;
            this.devNames = pageSize.buffer_devNames;
            this.devMode = pageSize.buffer_devMode;
            this.reportView = reportView;
            this.pageSize = pageSize;
        }

        public override IMemento<ArrayList> Restore(ArrayList arraylist)
        {
            // The opposite step is built from the document's current printer settings before the
            // stored buffers are written back.
            PageSetupMemento ret = new PageSetupMemento((ReportDocument)document, ((ReportDocument)document).RPrinterSettings, (ReportView)reportView);

            ((ReportDocument)document).RPrinterSettings.buffer_devNames = (byte[])devNames;
            ((ReportDocument)document).RPrinterSettings.buffer_devMode = (byte[])devMode;

            // Paper size defaults to A4 and becomes Letter only when the stored paper size code is
            // 1. Orientation is Portrait unless the stored code is 2, which selects Landscape.
            eReportPageSize reportPageSize = eReportPageSize.A4;

            if (((ReportPrinterSettings)this.pageSize).devMode.dmPaperSize == 1)
            {
                reportPageSize = eReportPageSize.Letter;
            }

            eReportOrientation reportOrientation = eReportOrientation.Portrait;

            if (((ReportPrinterSettings)this.pageSize).devMode.dmOrientation == 2)
            {
                reportOrientation = eReportOrientation.Landscape;
            }


            ((ReportView)reportView).SetPageWidth(reportOrientation, reportPageSize);

            return ret;
        }
    }
}
